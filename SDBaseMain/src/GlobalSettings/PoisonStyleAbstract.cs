/*
 * Holds a pair of integer style codes, a color code and a theme code, which callers read and write
 * freely; the parameterless constructor leaves both codes at zero.
 */
namespace GlobalSettings
{
    public class PoisonStyleAbstract
    {
        // Backing fields
        private int _PoisonColorStyle;
        private int _PoisonThemeStyle;

        public PoisonStyleAbstract()
        {
        }

        /// <summary>
        /// Stores both codes exactly as given, with no range check.
        /// </summary>
        public PoisonStyleAbstract(int colorStyle, int themeStyle)
        {
            _PoisonColorStyle = colorStyle;
            _PoisonThemeStyle = themeStyle;
        }

        // Public properties with explicit backing fields
        public int PoisonColorStyle
        {
            get => _PoisonColorStyle;
            set => _PoisonColorStyle = value;
        }

        public int PoisonThemeStyle
        {
            get => _PoisonThemeStyle;
            set => _PoisonThemeStyle = value;
        }
    }
}
