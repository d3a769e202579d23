// Stand-in for the commercial Windows Forms UI library (Syncfusion namespaces), written from the
// callers in DorreRel and RalviNor: called members only, each built on the Windows Forms control it stands for.
// This file: Syncfusion.Windows.Forms (themes, message box, rich tooltip) and Syncfusion.Drawing.
using System.ComponentModel;
using System.Drawing.Drawing2D;
using Syncfusion.WinForms.Controls;

namespace Syncfusion.Windows.Forms
{
    /// <summary>Theme names; shown in the settings dialog and stored by name. Managed stays 0.</summary>
    public enum VisualTheme
    {
        Managed,
        Office2007Blue,
        Office2007Silver,
        Office2007Black,
        Office2010Blue,
        Office2010Silver,
        Office2010Black,
        Metro,
        Office2016Colorful,
        Office2016White,
        Office2016Black,
        Office2016DarkGray,
        Office2019Colorful,
        HighContrastBlack,
    }

    /// <summary>Office 2007 colour schemes (designer settings).</summary>
    public enum Office2007Theme { Default, Blue, Managed }

    /// <summary>Office 2010 colour schemes (designer settings).</summary>
    public enum Office2010Theme { Default, Blue, Managed }

    /// <summary>
    /// Theme switching. The stand-in draws every control with the Windows Forms look: every theme
    /// name is accepted, the application theme name is kept and the controls are left as they are.
    /// </summary>
    public static class SkinManager
    {
        public static string ApplicationVisualTheme { get; set; } = nameof(VisualTheme.Managed);

        public static void SetVisualStyle(Control control, string visualTheme) { }

        public static void SetVisualStyle(Control control, VisualTheme visualTheme) { }
    }

    /// <summary>Message box; shows the Windows Forms message box and returns the user's choice.</summary>
    public static class MessageBoxAdv
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            => System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            => System.Windows.Forms.MessageBox.Show(text, caption, buttons, icon);
    }

    /// <summary>
    /// Tooltip component: plain text or a <see cref="ToolTipInfo"/> (image and text) per control,
    /// drawn by an owner-drawn Windows Forms tooltip. A new call for a control replaces its tooltip.
    /// </summary>
    public class SfToolTip : Component
    {
        private readonly ToolTip _toolTip = new ToolTip { OwnerDraw = true, ShowAlways = true };
        private readonly Dictionary<Control, ToolTipInfo> _infos = new Dictionary<Control, ToolTipInfo>();

        public SfToolTip() { _toolTip.Popup += OnPopup; _toolTip.Draw += OnDraw; }

        public SfToolTip(IContainer container) : this() { container?.Add(this); }

        public string ThemeName { get; set; } = "";

        public void SetToolTip(Control control, string text)
        {
            var info = new ToolTipInfo();
            info.Items.Add(new ToolTipItem { Text = text });
            SetToolTipInfo(control, info);
        }

        public void SetToolTipInfo(Control control, ToolTipInfo info)
        {
            _infos[control] = info;
            string text = string.Join(Environment.NewLine, info.Items.Select(i => i.Text));
            _toolTip.SetToolTip(control, text);
        }

        private static Font ItemFont(ToolTipItem item) => item.Style?.Font ?? SystemFonts.DefaultFont;

        private static Size ItemImageSize(ToolTipItem item)
            => item.Image == null ? Size.Empty : item.Style?.ImageSize ?? item.Image.Size;

        private Size MeasureItem(ToolTipItem item, int maxWidth)
        {
            Size image = ItemImageSize(item);
            int textWidth = Math.Max(1, maxWidth - image.Width - item.Padding.Horizontal - 4);
            Size text = TextRenderer.MeasureText(item.Text ?? "", ItemFont(item), new Size(textWidth, 0), TextFormatFlags.WordBreak);
            return new Size(image.Width + (image.Width > 0 ? 4 : 0) + text.Width + item.Padding.Horizontal,
                            Math.Max(image.Height, text.Height) + item.Padding.Vertical);
        }

        private void OnPopup(object? sender, PopupEventArgs e)
        {
            if (e.AssociatedControl == null || !_infos.TryGetValue(e.AssociatedControl, out var info)) return;
            int width = 0, height = 0;
            foreach (var item in info.Items)
            {
                Size s = MeasureItem(item, info.MaxWidth);
                width = Math.Max(width, s.Width);
                height += s.Height;
            }
            e.ToolTipSize = new Size(width + 6, height + 6);
        }

        private void OnDraw(object? sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            if (e.AssociatedControl == null || !_infos.TryGetValue(e.AssociatedControl, out var info)) return;
            int y = e.Bounds.Top + 3;
            foreach (var item in info.Items)
            {
                Size s = MeasureItem(item, info.MaxWidth);
                int x = e.Bounds.Left + 3 + item.Padding.Left;
                Size image = ItemImageSize(item);
                if (item.Image != null)
                {
                    e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    e.Graphics.DrawImage(item.Image, new Rectangle(x, y + item.Padding.Top, image.Width, image.Height));
                    x += image.Width + 4;
                }
                var textRect = new Rectangle(x, y + item.Padding.Top, e.Bounds.Right - x - 3, s.Height - item.Padding.Vertical);
                TextRenderer.DrawText(e.Graphics, item.Text ?? "", ItemFont(item), textRect, SystemColors.InfoText,
                    TextFormatFlags.WordBreak | TextFormatFlags.VerticalCenter);
                y += s.Height;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace Syncfusion.Drawing
{
    /// <summary>A fill described by its colour.</summary>
    public class BrushInfo
    {
        public BrushInfo(Color color) { BackColor = color; }

        public Color BackColor { get; }
    }
}
