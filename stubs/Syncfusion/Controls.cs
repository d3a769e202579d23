// Stand-in for the commercial Windows Forms UI library (Syncfusion namespaces), written from the
// callers in DorreRel and RalviNor: called members only, each built on the Windows Forms control it stands for.
// This file: Syncfusion.WinForms.Controls (form, button, tooltip data) with its Styles and Enums.
using Syncfusion.WinForms.Controls.Enums;
using Syncfusion.WinForms.Controls.Styles;

namespace Syncfusion.WinForms.Controls
{
    /// <summary>A form with title bar settings; the window system draws the title bar itself.</summary>
    public class SfForm : Form
    {
        public FormStyleInfo Style { get; } = new FormStyleInfo();

        public Size IconSize { get; set; } = new Size(16, 16);

        // Mono does not turn F1 into WM_HELP; raise HelpRequested as Windows does.
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F1) { OnHelpRequested(new HelpEventArgs(MousePosition)); return true; }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    /// <summary>A button whose image is drawn at <see cref="ImageSize"/>.</summary>
    public class SfButton : Button
    {
        private Image? _image;
        private Size _imageSize = Size.Empty;

        public string ThemeName { get; set; } = "";

        /// <summary>The image as given; the button shows it scaled to <see cref="ImageSize"/>.</summary>
        public new Image? Image
        {
            get => _image;
            set { _image = value; UpdateImage(); }
        }

        public Size ImageSize
        {
            get => _imageSize;
            set { _imageSize = value; UpdateImage(); }
        }

        private void UpdateImage()
        {
            Image? old = base.Image;
            if (_image == null || _imageSize.Width <= 0 || _imageSize.Height <= 0)
                base.Image = _image;
            else
                base.Image = new Bitmap(_image, _imageSize);
            if (old != null && old != _image && old != base.Image) old.Dispose();
        }

        /// <summary>
        /// Draws the text clipped to the button, as the control does, when its line is taller than the text area:
        /// Mono's Button then draws none, its line limit dropping the one line that does not fit whole.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle area = Rectangle.Inflate(ClientRectangle, -4, -4);
            if (TextRenderer.MeasureText(e.Graphics, Text, Font).Height <= Math.Max(area.Height, Font.Height)) return;
            int align = (int)TextAlign; // ContentAlignment: 0x222 the centre column, 0x444 the right one
            TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter
                | ((align & 0x444) != 0 ? TextFormatFlags.Right : (align & 0x222) != 0 ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(area.X, 0, area.Width, Height), Enabled ? ForeColor : SystemColors.GrayText, flags);
        }
    }

    /// <summary>The content of a rich tooltip.</summary>
    public class ToolTipInfo
    {
        public ToolTipStyle ToolTipStyle { get; set; }

        public ToolTipLocation ToolTipLocation { get; set; }

        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();

        public int MaxWidth { get; set; } = 400;
    }

    /// <summary>One block of a rich tooltip: image and text.</summary>
    public class ToolTipItem
    {
        public string Text { get; set; } = "";

        public Padding Padding { get; set; }

        public ToolTipVisualStyle? Style { get; set; }

        public Image? Image { get; set; }
    }
}

namespace Syncfusion.WinForms.Controls.Styles
{
    /// <summary>Look of a tooltip item.</summary>
    public class ToolTipVisualStyle
    {
        public Size ImageSize { get; set; } = new Size(16, 16);

        public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;

        public Font? Font { get; set; }
    }

    /// <summary>Settings of an <see cref="SfForm"/>.</summary>
    public class FormStyleInfo
    {
        public TitleBarStyleInfo TitleBar { get; } = new TitleBarStyleInfo();

        public MdiChildStyleInfo MdiChild { get; } = new MdiChildStyleInfo();
    }

    public class TitleBarStyleInfo
    {
        public int Height { get; set; }

        public HorizontalAlignment TextHorizontalAlignment { get; set; }
    }

    public class MdiChildStyleInfo
    {
        public HorizontalAlignment IconHorizontalAlignment { get; set; }

        public System.Windows.Forms.VisualStyles.VerticalAlignment IconVerticalAlignment { get; set; }
    }
}

namespace Syncfusion.WinForms.Controls.Enums
{
    public enum ToolTipStyle { Rectangle }

    public enum ToolTipLocation { Default }
}
