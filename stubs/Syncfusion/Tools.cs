// Stand-in for the commercial Windows Forms UI library (Syncfusion namespaces), written from the
// callers in DorreRel and RalviNor: called members only, each built on the Windows Forms control it stands for.
// This file: Syncfusion.Windows.Forms.Tools (labels, text boxes, check/radio boxes, combo box,
// progress bar, tab control) and the status bar enum.
using System.ComponentModel;
using Syncfusion.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public enum CheckBoxAdvStyle { Metro }

    public enum CheckBoxAdvBackStyle { Gradient }

    /// <summary>A label that sizes itself to its text.</summary>
    public class AutoLabel : Label
    {
        public AutoLabel() { AutoSize = true; }

        public string ThemeName { get; set; } = "";
    }

    /// <summary>A text box that shows <see cref="PlaceholderText"/> while it is empty and not focused.</summary>
    public class TextBoxExt : TextBox, ISupportInitialize
    {
        /// <summary>Designer look names.</summary>
        public enum theme { Default, Metro, Office2007 }

        private string _placeholderText = "";

        public string PlaceholderText
        {
            get => _placeholderText;
            set { _placeholderText = value ?? ""; Invalidate(); }
        }

        public Size BeforeTouchSize { get; set; }

        public Color BorderColor { get; set; }

        public Office2007Theme Office2007ColorScheme { get; set; }

        public Office2010Theme Office2010ColorScheme { get; set; }

        public theme Style { get; set; }

        public string ThemeName { get; set; } = "";

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }

        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            const int WM_PAINT = 0x000F;
            if (m.Msg == WM_PAINT && TextLength == 0 && !Focused && PlaceholderText.Length > 0)
            {
                using Graphics g = CreateGraphics();
                TextRenderer.DrawText(g, PlaceholderText, Font, ClientRectangle, SystemColors.GrayText,
                    TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.NoPadding);
            }
        }
    }

    /// <summary>A text box that takes whole numbers; <see cref="IntegerValue"/> follows the text.</summary>
    public class IntegerTextBox : TextBoxExt
    {
        public long IntegerValue
        {
            get => long.TryParse(Text, out long value) ? value : 0;
            set => Text = value.ToString();
        }

        public Color BackGroundColor
        {
            get => BackColor;
            set => BackColor = value;
        }

        public bool AccessibilityEnabled { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '-')
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    /// <summary>A check box; CheckedChanged is raised only when the state changes.</summary>
    public class CheckBoxAdv : CheckBox, ISupportInitialize
    {
        public bool AccessibilityEnabled { get; set; }

        public Size BeforeTouchSize { get; set; }

        public Border3DStyle Border3DStyle { get; set; }

        public Size ImageCheckBoxSize { get; set; }

        public CheckBoxAdvStyle Style { get; set; }

        public string ThemeName { get; set; } = "";

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>A radio button; checking one unchecks its siblings in the same container.</summary>
    public class RadioButtonAdv : RadioButton, ISupportInitialize
    {
        public bool AccessibilityEnabled { get; set; }

        public CheckBoxAdvBackStyle BackgroundStyle { get; set; }

        public Size BeforeTouchSize { get; set; }

        public Border3DStyle Border3DStyle { get; set; }

        /// <summary>A data value carried by the button; it does not check it.</summary>
        public int CheckedInt { get; set; }

        public Color GradientStart { get; set; }

        public Size ImageCheckBoxSize { get; set; }

        public Color MetroColor { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>
    /// A drop-down list whose items can carry an image from <see cref="ImageList"/>, chosen per item
    /// position through <see cref="ImageIndexes"/>. SelectedValueChanged follows every change of the
    /// selection, also when code sets SelectedItem or DataSource.
    /// </summary>
    public class ComboBoxAdv : ComboBox, ISupportInitialize
    {
        private bool _raisingValueChanged;
        private ImageList? _imageList;
        private object? _dataSource;

        public ComboBoxAdv()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public ImageList? ImageList
        {
            get => _imageList;
            set { _imageList = value; Invalidate(); }
        }

        /// <summary>Image index per item position; -1 or a missing entry means no image.</summary>
        public ImageIndexCollection ImageIndexes { get; } = new ImageIndexCollection();

        /// <summary>The items are taken from the list given; the first one is selected.</summary>
        public new object? DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                BeginUpdate();
                Items.Clear();
                if (value is System.Collections.IEnumerable items)
                    foreach (object item in items) Items.Add(item);
                EndUpdate();
                SelectedIndex = Items.Count > 0 ? 0 : -1;
            }
        }

        /// <summary>Selects the item equal to the value; a value not in the list clears the selection.</summary>
        public new object? SelectedItem
        {
            get => base.SelectedItem;
            set => SelectedIndex = value == null ? -1 : Items.IndexOf(value);
        }

        public bool ForceImageIndent { get; set; }

        public bool ShowImageInTextBox { get; set; }

        public bool ShowImagesInComboListBox { get; set; }

        public int TextBoxHeight { get; set; }

        public string ThemeName { get; set; } = "";

        public bool UseMetroButtonColor { get; set; }

        public bool UseMetroColorsInActiveMode { get; set; }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            _raisingValueChanged = true;
            try { base.OnSelectedValueChanged(e); }
            finally { _raisingValueChanged = false; }
        }

        /// <summary>Raised from <see cref="OnSelectedIndexChanged"/> only, so once per change.</summary>
        protected override void OnSelectedValueChanged(EventArgs e)
        {
            if (_raisingValueChanged) base.OnSelectedValueChanged(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= Items.Count) return;
            bool inTextBox = (e.State & DrawItemState.ComboBoxEdit) != 0;
            bool showImage = _imageList != null && (inTextBox ? ShowImageInTextBox : ShowImagesInComboListBox);
            int x = e.Bounds.Left + 2;
            if (showImage)
            {
                // The image is scaled to the item height.
                int imageIndex = ImageIndexes[e.Index];
                int size = Math.Max(1, e.Bounds.Height - 2);
                if (imageIndex >= 0 && imageIndex < _imageList!.Images.Count)
                    e.Graphics.DrawImage(_imageList.Images[imageIndex], x, e.Bounds.Top + 1, size, size);
                if (imageIndex >= 0 || ForceImageIndent) x += size + 4;
            }
            var textBounds = new Rectangle(x, e.Bounds.Top, e.Bounds.Right - x, e.Bounds.Height);
            TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font ?? Font, textBounds,
                (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
        }

        /// <summary>Image indexes by item position; grows on demand.</summary>
        public class ImageIndexCollection
        {
            private readonly List<int> _indexes = new List<int>();

            public int this[int index]
            {
                get => index >= 0 && index < _indexes.Count ? _indexes[index] : -1;
                set
                {
                    while (_indexes.Count <= index) _indexes.Add(-1);
                    _indexes[index] = value;
                }
            }
        }
    }

    /// <summary>A progress bar.</summary>
    public class ProgressBarAdv : ProgressBar, ISupportInitialize
    {
        public Color[] BackMultipleColors { get; set; } = new Color[0];

        public bool BackSegments { get; set; }

        public Border3DStyle Border3DStyle { get; set; }

        public string? CustomText { get; set; }

        public bool CustomWaitingRender { get; set; }

        public Image? ForegroundImage { get; set; }

        public Color[] MultipleColors { get; set; } = new Color[0];

        public int SegmentWidth { get; set; }

        public int WaitingGradientWidth { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>A tab control (pages enumerated as <see cref="TabPageAdv"/>).</summary>
    public class TabControlAdv : TabControl
    {
    }

    /// <summary>A tab page.</summary>
    public class TabPageAdv : TabPage
    {
    }
}

namespace Syncfusion.Windows.Forms.Tools.Controls.StatusBar
{
    public enum VisualStyle { Default }
}
