// Stand-in for the commercial Windows Forms UI library (Syncfusion namespaces), written from the
// callers in DorreRel and RalviNor: called members only, each built on the Windows Forms control it stands for.
// This file: Syncfusion.WinForms.Core (busy indicator; the namespaces the forms import).
using System.Drawing.Drawing2D;

namespace Syncfusion.WinForms.Core
{
    // The forms import this namespace without naming a type from it; this keeps it defined.
    internal static class NamespaceMarker { }
}

namespace Syncfusion.WinForms.Core.Enums
{
    // The forms import this namespace without naming a type from it; this keeps it defined.
    internal static class NamespaceMarker { }
}

namespace Syncfusion.WinForms.Core.Utils
{
    /// <summary>
    /// Shows a spinning busy mark over a control until <see cref="Hide"/>; Hide may be called any
    /// number of times, also before Show.
    /// </summary>
    public class BusyIndicator : IDisposable
    {
        private Spinner? _spinner;

        public void Show(Control control)
        {
            Hide();
            int size = Math.Max(8, Math.Min(32, Math.Min(control.ClientSize.Width, control.ClientSize.Height) - 4));
            _spinner = new Spinner
            {
                Size = new Size(size, size),
                Location = new Point((control.ClientSize.Width - size) / 2, (control.ClientSize.Height - size) / 2),
            };
            control.Controls.Add(_spinner);
            _spinner.BringToFront();
            _spinner.Start();
        }

        public void Hide()
        {
            if (_spinner == null) return;
            Spinner spinner = _spinner;
            _spinner = null;
            spinner.Parent?.Controls.Remove(spinner);
            spinner.Dispose();
        }

        public void Dispose() => Hide();

        private sealed class Spinner : Control
        {
            private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 80 };
            private int _angle;

            public Spinner()
            {
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
                _timer.Tick += (s, e) => { _angle = (_angle + 30) % 360; Invalidate(); };
            }

            public void Start() => _timer.Start();

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                using var pen = new Pen(SystemColors.Highlight, Math.Max(2, Width / 8));
                var rect = new Rectangle(3, 3, Width - 7, Height - 7);
                e.Graphics.DrawArc(pen, rect, _angle, 270);
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing) _timer.Dispose();
                base.Dispose(disposing);
            }
        }
    }
}
