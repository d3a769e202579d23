/*
 * Checks that TranslateForm treats each control's designer text as a resource key and replaces it
 * with the text for the given culture. The same controls are first translated to German and then
 * to English, so the second call must work on texts that are already translated, not only on the
 * original keys. Nested controls, such as the label inside the group box, and the placeholder of
 * TextBoxExt are covered too.
 */
using System.Globalization;
using System.Windows.Forms;
using BriraLio.Helpers;
using Syncfusion.WinForms.Controls;
using Syncfusion.Windows.Forms.Tools;

namespace RalviNor.Tests
{
    /// <summary>
    /// A window's designer texts are resource keys of SDTranslation: translating switches them to
    /// German and back to English.
    /// </summary>
    public class TranslateFormTests
    {
        [Fact]
        public void Form_texts_follow_the_language_both_ways()
        {
            using var form = new Form { Text = "SettingsDialog" };
            var group = new GroupBox { Text = "ServerDefaults" };
            var label = new AutoLabel { Text = "DatabasePath" };
            var button = new SfButton { Text = "ValidateCode" };
            var box = new TextBoxExt { PlaceholderText = "Path" };
            group.Controls.Add(label);
            form.Controls.AddRange(new Control[] { group, button, box });

            form.TranslateForm(CultureInfo.GetCultureInfo("de-DE"));
            Assert.Equal(new[] { "Einstellungen", "Server-Standardwerte", "Datenbankpfad", "Code prüfen", "Pfad" },
                new[] { form.Text, group.Text, label.Text, button.Text, box.PlaceholderText });

            form.TranslateForm(CultureInfo.GetCultureInfo("en-US"));
            Assert.Equal(new[] { "Server defaults", "Database path", "Validate code", "Path" },
                new[] { group.Text, label.Text, button.Text, box.PlaceholderText });
        }
    }
}
