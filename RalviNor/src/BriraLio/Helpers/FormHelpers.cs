using Syncfusion.WinForms.Controls;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

using Syncfusion.Windows.Forms;
using ZallaFen;
using System.Drawing;

namespace BriraLio.Helpers
{
    /// <summary>
    /// Syncfusion-specific helper methods for working with forms
    /// </summary>
    public static class FormHelpers
    {
        /// <summary>
        /// Translates the form caption, every control below it and every owned form, each
        /// recursively; a null form or language does nothing.
        /// </summary>
        public static void TranslateForm(this Form form, CultureInfo language)
        {
            if (form == null || language == null) return;

            // As for the controls, Tag keeps the caption's key from the first translation, so a
            // later call with another language finds it again.
            string sTag = DataHandlerBase.CString(form.Tag);
            if (string.IsNullOrEmpty(sTag) && !string.IsNullOrEmpty(SDTranslation.Strings.AppStrings.ResourceManager.GetString(form.Text, language)))
                form.Tag = sTag = form.Text;
            form.Text = TranslateText(string.IsNullOrEmpty(sTag) ? form.Text : sTag, language);

            foreach (Control item in form.Controls)
            {
                TranslateControl(item, language);
            }

            foreach (Form childForm in form.OwnedForms)
            {
                TranslateForm(childForm, language);
            }
        }

        /// <summary>
        /// Chooses handling by the exact runtime type name, so subclasses of the listed types are
        /// not translated themselves, though their children still are. Tag keeps the untranslated
        /// key so a later call with another language can look it up again.
        /// </summary>
        public static void TranslateControl(Control control, CultureInfo language)
        {
            if (control == null || language == null) return;

            string text = string.Empty;
            string sTag = DataHandlerBase.CString(control.Tag);
            string sCtrType = control.GetType().Name;

            switch (sCtrType)
            {
                case "TextBoxExt":
                case "TextBox":
                    // Only TextBoxExt carries a placeholder; a plain TextBox becomes null here and
                    // is skipped.
                    TextBoxExt? textBox = control as TextBoxExt;
                    if (textBox == null) break;
                    if (!string.IsNullOrEmpty(sTag))
                    {
                        text = SDTranslation.Strings.AppStrings.ResourceManager.GetString(sTag, language);
                    }
                    // Without a tag, the current placeholder is used as the resource key.
                    if (string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(textBox.PlaceholderText))
                    {
                        text = SDTranslation.Strings.AppStrings.ResourceManager.GetString(textBox.PlaceholderText, language);
                    }

                    // Stores the original placeholder as the key before it is overwritten, so that
                    // switching language again still finds it.
                    if (string.IsNullOrEmpty(sTag) && !string.IsNullOrEmpty(textBox.PlaceholderText))
                    {
                        textBox.Tag = textBox.PlaceholderText;
                    }
                    if (string.IsNullOrEmpty(text)) break;
                    textBox.PlaceholderText = text;
                    break;

                case "AutoLabel":
                case "Label":
                    Label? label = control as Label;
                    if (label == null) break;
                    if (string.IsNullOrEmpty(label.Text)) break;

                    // First tries the current text as a key; after one translation that text is
                    // already translated, so the stored tag is the fallback.
                    text = SDTranslation.Strings.AppStrings.ResourceManager.GetString(label.Text, language);
                    if (!string.IsNullOrEmpty(text))
                    {
                        // An existing tag is never replaced, so it keeps the first key seen.
                        if (string.IsNullOrEmpty(sTag))
                        {
                            label.Tag = label.Text;
                        }
                        label.Text = text;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(sTag)) break;
                        text = SDTranslation.Strings.AppStrings.ResourceManager.GetString(sTag, language);
                        if (string.IsNullOrEmpty(text)) break;
                        label.Text = text;
                    }
                    break;

                case "SfButton":
                case "Button":
                    Button? button = control as Button;
                    if (button == null) break;
                    if (string.IsNullOrEmpty(button.Text)) break;

                    // Same order as for labels: current text as key, then the original kept in
                    // Tag.
                    text = SDTranslation.Strings.AppStrings.ResourceManager.GetString(button.Text, language);
                    if (!string.IsNullOrEmpty(text))
                    {
                        if (string.IsNullOrEmpty(sTag))
                        {
                            button.Tag = button.Text;
                        }
                        button.Text = text;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(sTag)) break;
                        text = SDTranslation.Strings.AppStrings.ResourceManager.GetString(sTag, language);
                        if (string.IsNullOrEmpty(text)) break;
                        button.Text = text;
                    }
                    break;

                // Tab page texts are looked up from their current text only, with no tag fallback,
                // so a second language switch may find no key.
                case "TabControlAdv":
                    TabControlAdv? tabControl = control as TabControlAdv;
                    if (tabControl == null) break;
                    foreach (TabPageAdv page in tabControl.TabPages)
                    {
                        if (!string.IsNullOrEmpty(page.Text))
                        {
                            text = SDTranslation.Strings.AppStrings.ResourceManager.GetString(page.Text, language);
                            if (!string.IsNullOrEmpty(text))
                                page.Text = text;
                        }
                    }
                    break;

                // Check boxes are looked up from their current text only, with no tag kept.
                case "CheckBoxAdv":
                    CheckBoxAdv? checkBox = control as CheckBoxAdv;
                    if (checkBox == null || string.IsNullOrEmpty(checkBox.Text)) break;

                    text = SDTranslation.Strings.AppStrings.ResourceManager.GetString(checkBox.Text, language);
                    if (string.IsNullOrEmpty(text)) break;
                    checkBox.Text = text;
                    break;

                case "GroupBox":
                    GroupBox? groupBox = control as GroupBox;
                    if (groupBox != null && !string.IsNullOrEmpty(groupBox.Text))
                    {
                        text = SDTranslation.Strings.AppStrings.ResourceManager.GetString(groupBox.Text, language);
                        if (!string.IsNullOrEmpty(text))
                        {
                            if (string.IsNullOrEmpty(sTag))
                            {
                                groupBox.Tag = groupBox.Text;
                            }
                            groupBox.Text = text;
                        }
                        else
                        {
                            // The break here leaves the switch, so child controls are still
                            // translated below.
                            if (string.IsNullOrEmpty(sTag)) break;
                            text = SDTranslation.Strings.AppStrings.ResourceManager.GetString(sTag, language);
                            if (string.IsNullOrEmpty(text)) break;
                            groupBox.Text = text;
                        }
                    }
                    break;

                default:
                    break;
            }

            // Runs for every control, whether or not its own type matched, so nested containers
            // are reached.
            foreach (Control item in control.Controls)
            {
                TranslateControl(item, language);
            }
        }

        /// <summary>
        /// Returns the text unchanged when no resource matches it.
        /// </summary>
        private static string TranslateText(string text, CultureInfo language)
        {
            string result = text;
            string translatedText = SDTranslation.Strings.AppStrings.ResourceManager.GetString(text, language);
            if (!string.IsNullOrEmpty(translatedText))
            {
                result = translatedText;
            }
            return result;
        }

        /// <summary>
        /// Configures a Syncfusion form's title bar settings
        /// </summary>
        /// <param name="form">The form to configure</param>
        /// <param name="height">The height of the title bar (0 for auto-calculation based on font size)</param>
        /// <param name="icon">Optional icon to set (null for default icon)</param>
        public static void SetTitleBar(this SfForm form, int height = 0, Icon icon = null)
        {
            if (form == null) return;

            // Calculate height based on font size if not provided
            if (height == 0)
            {
                // A 9pt font gives a 36 pixel title bar.
                height = (int)(form.Font.Size * 4f);
            }

            // Configure title bar settings
            form.Style.TitleBar.Height = height;
            form.Style.TitleBar.TextHorizontalAlignment = HorizontalAlignment.Center;
            form.ShowIcon = true;

            // Set icon - either the provided one or the default
            if (icon != null)
            {
                // The icon is kept 2 pixels smaller than the bar, e.g. 34x34 in a 36 pixel bar.
                form.IconSize = new System.Drawing.Size(form.Style.TitleBar.Height - 2, form.Style.TitleBar.Height - 2);
                form.Icon = icon;
            }
            else
            {
                SetDefaultIcon(form);
            }
        }

        /// <summary>
        /// Sets the default application icon
        /// </summary>
        /// <param name="form">The form to set the icon for</param>
        private static void SetDefaultIcon(SfForm form)
        {
            if (form == null) return;

            form.IconSize = new System.Drawing.Size(32, 32);
            form.Icon = new Icon(SystemIcons.Application, 32, 32);
        }

        /// <summary>
        /// Sets the visual theme for a form using Syncfusion's SkinManager
        /// </summary>
        /// <param name="form">The form to set the theme for</param>
        /// <param name="theme">The theme name to apply</param>
        public static void SetVisualTheme(this Form form, string theme)
        {
            if (form == null || string.IsNullOrEmpty(theme)) return;

            // Apply theme using Syncfusion's SkinManager
            SkinManager.SetVisualStyle(form, theme);
        }

        /// <summary>
        /// Sets the visual theme for a form using Syncfusion's SkinManager
        /// </summary>
        /// <param name="form">The form to set the theme for</param>
        /// <param name="theme">The Visual Theme to apply</param>
        public static void SetVisualTheme(this Form form, VisualTheme theme)
        {
            if (form == null) return;

            // Apply theme using Syncfusion's SkinManager
            SkinManager.SetVisualStyle(form, theme);
        }

        /// <summary>
        /// Sets the visual theme for a control using Syncfusion's SkinManager
        /// </summary>
        /// <param name="control">The control to set the theme for</param>
        /// <param name="theme">The theme name to apply</param>
        public static void SetVisualTheme(this Control control, string theme)
        {
            if (control == null || string.IsNullOrEmpty(theme)) return;

            // Apply theme using Syncfusion's SkinManager
            SkinManager.SetVisualStyle(control, theme);
        }

        /// <summary>
        /// Sets the visual theme for a control using Syncfusion's SkinManager
        /// </summary>
        /// <param name="control">The control to set the theme for</param>
        /// <param name="theme">The Visual Theme to apply</param>
        public static void SetVisualTheme(this Control control, VisualTheme theme)
        {
            if (control == null) return;

            // Apply theme using Syncfusion's SkinManager
            SkinManager.SetVisualStyle(control, theme);
        }

        /// <summary>
        /// Fits a square image into the smaller side of the button minus padding; an 80x40 button
        /// with padding 4 gives 36x36. Padding larger than a side gives a negative size.
        /// </summary>
        public static void SetButtonImageSize(this SfButton button, int padding = 0)
        {
            if (button == null) return;

            int size = Math.Min(button.Width - padding, button.Height - padding);
            button.ImageSize = new Size(size, size);
        }
    }
}
