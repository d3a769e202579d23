using System.Drawing;

namespace RalviNor.SqlIntellisense
{
    /// <summary>
    /// Encapsulates appearance settings for the IntelliSense suggestion window.
    /// </summary>
    public class SqlIntellisenseAppearance
    {
        /// <summary>
        /// Size of the context choice popup.
        /// </summary>
        public Size? ContextChoiceSize { get; set; }

        /// <summary>
        /// Background color of context choice items.
        /// </summary>
        public Color? BackColor { get; set; }

        /// <summary>
        /// Foreground (text) color of context choice items.
        /// </summary>
        public Color? ForeColor { get; set; }

        /// <summary>
        /// Border color of the context choice popup.
        /// </summary>
        public Color? BorderColor { get; set; }

        /// <summary>
        /// Font of context choice items.
        /// </summary>
        public Font? Font { get; set; }
    }
}
