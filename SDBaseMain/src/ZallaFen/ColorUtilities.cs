/*
 * Converts System.Drawing colors to and from text and integers, and derives new colors from
 * existing ones. ColorFromString reads the text forms that ColorToRGB, ColorToHex and ColorToName
 * produce, so stored values can be read back. The hex and RGB writers drop alpha. Every method is
 * static and keeps no state.
 */
using System;
using System.Drawing;

namespace ZallaFen
{
    public class ColorUtilities
    {
        /// <summary>
        /// Accepts "R,G,B", "RGB(R,G,B)", "#..." HTML notation or a color name. Any parse failure,
        /// including a null input, is swallowed and yields Color.Empty, as does comma text with
        /// other than three parts.
        /// </summary>
        public static Color ColorFromString(string sValue)
        {
            Color color = Color.Empty;
            try
            {
                if (sValue.Contains(","))
                {
                    // "RGB(10,20,30)" loses its first four characters and becomes "10,20,30)";
                    // removing the parentheses then leaves "10,20,30".
                    if (sValue.StartsWith("RGB"))
                    {
                        sValue = sValue.Substring(4).Replace("(", "").Replace(")", "");
                    }
                    string[] sParts = sValue.Split(',');
                    if (sParts.Length==3)
                    {
                        color = Color.FromArgb(DataHandlerBase.CInt(sParts[0]), DataHandlerBase.CInt(sParts[1]), DataHandlerBase.CInt(sParts[2]));
                    }
                }
                else if (sValue.StartsWith("#"))
                {
                    color = ColorTranslator.FromHtml(sValue);
                }
                else
                {
                    color = Color.FromName(sValue);
                }
            }
            catch (Exception)
            {
            }
            return color;
        }

        public static string ColorToName(Color color)
        {
            return color.Name;
        }

        /// <summary>
        /// Alpha is not written, so Color.FromArgb(255, 10, 20) becomes "#FF0A14".
        /// </summary>
        public static string ColorToHex(Color color)
        {
            return "#" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
        }

        public static string ColorToRGB(Color color)
        {
            return "RGB(" + color.R.ToString() + "," + color.G.ToString() + "," + color.B.ToString() + ")";
        }

        public static Color RemoveTransparency(Color col)
        {
            byte nRed = col.R;
            byte nGreen = col.G;
            byte nBlue = col.B;
            return Color.FromArgb(255, nRed, nGreen, nBlue);
        }

        /// <summary>
        /// Reads a 0xRRGGBB integer, so 0x123456 gives R 0x12, G 0x34 and B 0x56. Each byte cast
        /// keeps only the low eight bits, so bits above red are ignored, and alpha is always 255.
        /// </summary>
        public static Color IntToColor(int rgb)
        {
            byte nRed = (byte)(rgb >> 16);
            byte nGreen = (byte)(rgb >> 8);
            byte nBlue = (byte)rgb;
            return Color.FromArgb(255, nRed, nGreen, nBlue);
        }

        public static Color ColorFromInt(int rgb)
        {
            return IntToColor(rgb);
        }

        /// <summary>
        /// Six digits are read as RRGGBB at full opacity and eight digits as AARRGGBB. Any other
        /// length returns Color.Empty, and non-hex digits make int.Parse throw. Null or blank input
        /// throws ArgumentNullException.
        /// </summary>
        public static Color ColorFromHex(string hex)
        {
            if (string.IsNullOrWhiteSpace(hex))
                throw new ArgumentNullException(nameof(hex));

            hex = hex.Replace("#", "").Trim(); // evtl. # entfernen
            if (hex.Length == 6)
            {
                // RRGGBB
                return Color.FromArgb(255,
                    int.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber),
                    int.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber),
                    int.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));
            }
            if (hex.Length == 8)
            {
                return Color.FromArgb(
                    int.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber),
                    int.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber),
                    int.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber),
                    int.Parse(hex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber)
                );
            }
            return Color.Empty;
        }

        /// <summary>
        /// A negative factor scales the channels down: -0.25 becomes a multiplier of 0.75, so R 200
        /// turns into 150. A positive factor moves each channel that fraction of the way to 255:
        /// 0.5 turns R 100 into 155*0.5+100 = 177.5, which is truncated to 177. Alpha is kept.
        /// </summary>
        public static Color ChangeColorBrightness(Color color, float correctionFactor)
        {
            float red = color.R;
            float green = color.G;
            float blue = color.B;

            if (correctionFactor < 0)
            {
                correctionFactor = 1 + correctionFactor;
                red *= correctionFactor;
                green *= correctionFactor;
                blue *= correctionFactor;
            }
            else
            {
                red = (255 - red) * correctionFactor + red;
                green = (255 - green) * correctionFactor + green;
                blue = (255 - blue) * correctionFactor + blue;
            }

            return Color.FromArgb(color.A, (int)red, (int)green, (int)blue);
        }

        /// <summary>
        /// amount weights color1 and 1 - amount weights color2. With amount 0.25 and reds of 200
        /// and 40, the result is 50 + 30 = 80. The byte casts truncate, and the result is opaque.
        /// </summary>
        public static Color Blend(Color color1, Color color2, double amount)
        {
            byte r = (byte)(color1.R * amount + color2.R * (1 - amount));
            byte g = (byte)(color1.G * amount + color2.G * (1 - amount));
            byte b = (byte)(color1.B * amount + color2.B * (1 - amount));
            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Each channel is mirrored around 255, so R 55 becomes 200. The input's alpha is not
        /// carried over, so the result is opaque.
        /// </summary>
        public static Color ComplementaryColor(Color color)
        {
            // Komplementärfarbe invertiert den RGB-Wert
            int r = 255 - color.R;
            int g = 255 - color.G;
            int b = 255 - color.B;
            return Color.FromArgb(r, g, b);
        }

        public static Color FromHtml(string htmlColor)
        {
            return ColorTranslator.FromHtml(htmlColor);
        }

        public static string ToHtml(Color color)
        {
            return ColorTranslator.ToHtml(color);
        }
    }
}
