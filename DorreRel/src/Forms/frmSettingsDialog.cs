/*
 * Shows and edits application settings in a dialog. Load applies the theme and translation, fills
 * the language and style lists from enum names, and copies port, server path and license state
 * into the controls. Language and style choices are written to AppSettings as soon as the user
 * picks them. Port and server path are written only in FormClosing, together with the window
 * state. The license button copies a chosen System.liz next to the executable, rechecks the
 * license and recolours the button.
 */
using DorreRel.Services;
using ZallaFen;
using BriraLio.Helpers;
using SDTranslation;
using SDTranslation.Images;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.WinForms.Controls;
using Syncfusion.Windows.Forms.Tools;
using DorreRel.Helpers;


namespace DorreRel.Forms
{
    public partial class frmSettingsDialog : SfForm
    {
        /// <summary>
        /// Stays true until the end of Load so that the SelectedValueChanged events raised while
        /// the lists are filled and preselected are ignored; clearing it earlier would write
        /// settings back during setup.
        /// </summary>
        private bool _isFormLoading = true;

        public frmSettingsDialog()
        {
            InitializeComponent();
            WindowStateManager.RestoreWindowState(this);
        }

        private void frmSettingsDialog_Load(object sender, EventArgs e)
        {
            FormHelpers.SetVisualTheme(this, AppSettings.Current.VisualTheme);
            FormHelpers.TranslateForm(this, AppSettings.Current.Culture);
            var hIcon = SDTranslation.Images.AppImages.Settings.GetHicon();
            FormHelpers.SetTitleBar(this, 0, System.Drawing.Icon.FromHandle(hIcon));
            this.DestroyIconOnClose(hIcon);
            cmbLanguage.Items.Clear();
            cmbLanguage.ImageList = ImageHelper.GetImageListFromRessourceManager(LanguageImages.ResourceManager);
            foreach (var languageItem in Enum.GetNames(typeof(Languages.SupportedLanguages)))
            {
                cmbLanguage.Items.Add(languageItem);
                // Each item's image is found by using the enum name as the image list key;
                // IndexOfKey gives -1 when no image has that key.
                cmbLanguage.ImageIndexes[cmbLanguage.Items.Count - 1] = cmbLanguage.ImageList.Images.IndexOfKey(languageItem);
            }
            // The stored language name is turned into its enum value, whose string form matches
            // the names added above.
            cmbLanguage.SelectedItem = Languages.GetLanguageFromName(AppSettings.Current.Language).ToString();
            txtPort.Text = AppSettings.Current.Port.ToString();
            txtServerPath.Text = AppSettings.Current.ServerPath;

            string visualTheme = AppSettings.Current.VisualTheme.ToString();
            // Theme names containing Office2010, and Managed itself, are left out of the list. The
            // current theme is then selected by its name string.
            cmbStyle.DataSource = Enum.GetNames(typeof(VisualTheme))
                              .Where(name => !name.Contains("Office2010") && name != "Managed")
                              .ToList();
            cmbStyle.SelectedItem = visualTheme;

            // The key image is 4 pixels smaller than the button height; a 57-pixel button gives a
            // 53x53 image.
            btnLicense.ImageSize = new System.Drawing.Size(btnLicense.Height - 4, btnLicense.Height - 4);
            btnLicense.Image = SDTranslation.Images.IntellisenseImages.Key;
            ShowLicenseInfos();
            _isFormLoading = false;
        }

        private void cmbLanguage_SelectedValueChanged(Object sender, EventArgs e)
        {
            if (cmbLanguage.SelectedItem == null || _isFormLoading)
                return;

            var language = cmbLanguage.SelectedItem.ToString() ?? "English";
            try
            {
                // The display name is mapped to the enum and then to the stored name. If the
                // lookup throws, the setting keeps its old value. If the translation throws, the
                // new language is already stored.
                AppSettings.Current.Language = Languages.GetLanguageName(Languages.GetLanguageFromDisplayName(language));
                FormHelpers.TranslateForm(this, AppSettings.Current.Culture);
            }
            catch (Exception)
            {
                MessageBoxAdv.Show(SDTranslation.Strings.AppStrings.UnsupportedLanguage + ": " + language, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmbStyle_SelectedValueChanged(Object sender, EventArgs e)
        {
            if (cmbStyle.SelectedItem == null || _isFormLoading)
                return;

            // Parsing works because the list holds only VisualTheme names. The theme is applied
            // application-wide at once.
            AppSettings.Current.VisualTheme = (VisualTheme)Enum.Parse(typeof(VisualTheme), cmbStyle.SelectedItem.ToString());
            SkinManager.ApplicationVisualTheme = AppSettings.Current.VisualTheme.ToString();
        }

        private void btnLicense_Click(object sender, EventArgs e)
        {
            try
            {
                using (var openFileDialog = new OpenFileDialog())
                {
                    // Only a file named System.liz can be picked.
                    openFileDialog.Filter = "License Files (System.liz)|System.liz";

                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string selectedFile = openFileDialog.FileName;

                        if (selectedFile != null)
                        {
                            string destinationFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "System.liz");

                            // The old copy is deleted first because File.Copy without overwrite
                            // throws when the target exists.
                            if (File.Exists(destinationFile))
                            {
                                File.Delete(destinationFile);
                            }

                            File.Copy(selectedFile, destinationFile);

                            // Any failure in the copy or the check lands in the catch, which shows
                            // the message.
                            AppSettings.Current.CheckLicense();
                            ShowLicenseInfos();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxAdv.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void frmSettingsDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Port and path are committed only here, when the dialog closes.
            AppSettings.Current.Port = DataHandlerBase.CInt(txtPort.Text);
            AppSettings.Current.ServerPath = txtServerPath.Text;
            WindowStateManager.SaveWindowState(this);
        }

        private void frmSettingsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppSettings.Current.ShowHelp();
        }

        private void ShowLicenseInfos()
        {
            // Demo state keeps the designer text and turns the button red. A valid license changes
            // the text and turns it green.
            if (AppSettings.Current.IsDemoVersion)
            {
                btnLicense.BackColor = ColorUtilities.ColorFromHex("#E53935");
            }
            else
            {
                btnLicense.Text = "V A L I D";
                btnLicense.BackColor = ColorUtilities.ColorFromHex("#4CAF50");
            }
        }
    }
}
