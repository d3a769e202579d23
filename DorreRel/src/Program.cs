using DorreRel.Forms;
using DorreRel.Services;
using SDTranslation.Strings;

namespace DorreRel
{
    internal static class Program
    {
        /// <summary>
        /// Entry point: window states and settings are loaded and the culture is applied before
        /// the dashboard opens, so the first screen already uses the stored language.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();

            WindowStateManager.Initialize();

            AppSettings.ApplyCulture(AppSettings.Current.Language);
            AppStrings.Culture = AppSettings.Current.Culture;

            Application.Run(new frmMainDashBoard());
        }
    }
}
