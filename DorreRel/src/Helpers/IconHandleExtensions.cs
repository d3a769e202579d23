using System.Runtime.InteropServices;

namespace DorreRel.Helpers
{
    public static class IconHandleExtensions
    {
        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// An icon made with Icon.FromHandle does not own the handle from GetHicon, so the handle is
        /// destroyed once the form has closed. user32 is Windows-only: elsewhere nothing is done.
        /// </summary>
        public static void DestroyIconOnClose(this Form form, IntPtr hIcon)
        {
            form.FormClosed += (s, a) => { if (Environment.OSVersion.Platform == PlatformID.Win32NT) DestroyIcon(hIcon); };
        }
    }
}
