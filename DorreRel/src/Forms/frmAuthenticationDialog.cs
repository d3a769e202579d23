/*
 * Lets the user pick one of five authentication methods for an McpConfig and edit that method's
 * settings, writing them straight into the config object handed to the constructor. Load fills the
 * method combo, sets default control values, then FillFormFromConfig copies the stored settings
 * into every control and shows only the selected method's controls. _isFormLoading stays true
 * until Load ends. After that, each text Leave, checkbox change and combo change calls
 * AcceptConfigFromForm. The Test button first copies the form into the config, then builds a
 * provider and checks required fields, showing the outcome through the button's colour, text and
 * tooltip.
 */
using ZallaFen;
using DorreRel.Services;

using RaltaVik.Authorization;
using RaltaVik.Mcp;
using RalviNor;
using BriraLio.Helpers;

using SDTranslation.Images;
using SDTranslation.Strings;

using Syncfusion.Drawing;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.WinForms.Controls;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DorreRel.Helpers;

namespace DorreRel.Forms
{
    public partial class frmAuthenticationDialog : SfForm
    {
        /// <summary>
        /// Holds the caller's own config object, not a copy, so every write made by
        /// AcceptConfigFromForm is visible to the caller through its reference and through Config.
        /// </summary>
        private McpConfig _config;
        /// <summary>
        /// Working list of Basic users. It is copied out of the config in FillFormFromConfig and
        /// replaced by the users dialog's result. It reaches AuthSettings.BasicUsers only when
        /// AcceptConfigFromForm runs with "Basic" selected.
        /// </summary>
        private List<BasicUser> _basicUsers = new List<BasicUser>();
        /// <summary>
        /// True from construction until the last step of Load. Load sets Checked and combo values,
        /// which raise change events. Without this flag, AcceptConfigFromForm would write
        /// half-filled controls, such as the default checkbox states, over the stored settings.
        /// </summary>
        private bool _isFormLoading = true;
        private CancellationTokenSource? _cts;

        /// <summary>
        /// RestoreWindowState runs after InitializeComponent, so the restored size and position are
        /// applied after the designer's ClientSize and are not overwritten by it.
        /// </summary>
        public frmAuthenticationDialog(McpConfig config)
        {
            InitializeComponent();
            _config = config;
            WindowStateManager.RestoreWindowState(this);
        }

        /// <summary>
        /// Replacing the config after Load does not refresh the controls, because
        /// FillFormFromConfig only runs from Load. Later edits are then written into the new
        /// object.
        /// </summary>
        public McpConfig Config
        {
            get => _config;
            set => _config = value;
        }

        /// <summary>
        /// Copies the visible controls into _config.AuthSettings. Only the fields of the selected
        /// method are written, so values already stored for the other methods stay as they were.
        /// This runs on every field Leave and checkbox change and when the dialog closes, so the
        /// config always tracks the form.
        /// </summary>
        private void AcceptConfigFromForm()
        {
            try
            {
                if (_isFormLoading)
                    return;

                // Creates the settings on the first real edit of a config that had none.
                // FillFormFromConfig returns early for such a config, so the form starts from the
                // Load defaults.
                if (_config.AuthSettings == null)
                    _config.AuthSettings = new AuthenticationSettings();

                // No selection counts as "None". That value matches no case below, so only Method
                // is stored and every per-method value is kept.
                var method = cmbAuthMethod.SelectedItem?.ToString() ?? "None";
                _config.AuthSettings.Method = method;

                switch (method)
                {
                    case "ApiKey":
                        _config.AuthSettings.ApiKey = txtApiKey.Text;
                        // A blank or whitespace header box stores "X-API-KEY" in the config. The
                        // text box itself is left as typed.
                        _config.AuthSettings.ApiKeyHeaderName = string.IsNullOrWhiteSpace(txtApiKeyHeader.Text) ? "X-API-KEY" : txtApiKeyHeader.Text;
                        _config.AuthSettings.ApiKeyAllowQueryParameter = chkApiKeyQueryParam.Checked;
                        break;

                    case "Basic":
                        // The config gets a new list and new user objects. Later changes to
                        // _basicUsers, or to its items, only reach the config on the next call.
                        _config.AuthSettings.BasicUsers = new List<BasicUser>();
                        foreach (var user in _basicUsers)
                        {
                            _config.AuthSettings.BasicUsers.Add(new BasicUser
                            {
                                Username = user.Username,
                                Password_Encrypted = user.Password_Encrypted
                            });
                        }
                        _config.AuthSettings.BasicRequireSecureConnection = chkBasicSecureConnection.Checked;
                        break;

                    case "Jwt":
                        _config.AuthSettings.JwtKey = txtJwtKey.Text;
                        _config.AuthSettings.JwtIssuer = txtJwtIssuer.Text;
                        _config.AuthSettings.JwtAudience = txtJwtAudience.Text;
                        _config.AuthSettings.JwtValidateIssuer = chkJwtValidateIssuer.Checked;
                        _config.AuthSettings.JwtValidateAudience = chkJwtValidateAudience.Checked;
                        _config.AuthSettings.JwtValidateLifetime = chkJwtValidateLifetime.Checked;
                        // IntegerValue is a long. In C#'s default unchecked context, a value
                        // outside the int range wraps instead of throwing.
                        _config.AuthSettings.JwtClockSkewMinutes = (int)txtJwtClockSkew.IntegerValue;
                        break;

                    case "OAuth2":
                        _config.AuthSettings.OAuth2Authority = txtOAuth2Authority.Text;
                        _config.AuthSettings.OAuth2ClientId = txtOAuth2ClientId.Text;
                        _config.AuthSettings.OAuth2Audience = txtOAuth2Audience.Text;
                        _config.AuthSettings.OAuth2Scope = txtOAuth2Scope.Text;
                        _config.AuthSettings.OAuth2ValidateIssuer = chkOAuth2ValidateIssuer.Checked;
                        _config.AuthSettings.OAuth2ValidateAudience = chkOAuth2ValidateAudience.Checked;
                        _config.AuthSettings.OAuth2MetadataAddress = txtOAuth2MetadataAddress.Text;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Fields assigned before the exception stay written, so after a failure the config
                // can hold a mix of new and old values.
                MessageBoxAdv.Show(ex.Message, "Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Covers every per-method label and input. The method combo, its label and the Test button
        /// are not touched.
        /// </summary>
        private void SetVisibleAll(bool visible)
        {
            lblApiKey.Visible = visible;
            txtApiKey.Visible = visible;
            lblApiKeyHeader.Visible = visible;
            txtApiKeyHeader.Visible = visible;
            lblApiKeyQueryParam.Visible = visible;
            chkApiKeyQueryParam.Visible = visible;

            lblBasicUsers.Visible = visible;
            btnManageUsers.Visible = visible;
            lblBasicSecureConnection.Visible = visible;
            chkBasicSecureConnection.Visible = visible;

            lblJwtKey.Visible = visible;
            txtJwtKey.Visible = visible;
            lblJwtIssuer.Visible = visible;
            txtJwtIssuer.Visible = visible;
            lblJwtAudience.Visible = visible;
            txtJwtAudience.Visible = visible;
            lblJwtValidateIssuer.Visible = visible;
            chkJwtValidateIssuer.Visible = visible;
            lblJwtValidateAudience.Visible = visible;
            chkJwtValidateAudience.Visible = visible;
            lblJwtValidateLifetime.Visible = visible;
            chkJwtValidateLifetime.Visible = visible;
            lblJwtClockSkew.Visible = visible;
            txtJwtClockSkew.Visible = visible;

            lblOAuth2Authority.Visible = visible;
            txtOAuth2Authority.Visible = visible;
            lblOAuth2ClientId.Visible = visible;
            txtOAuth2ClientId.Visible = visible;
            lblOAuth2Audience.Visible = visible;
            txtOAuth2Audience.Visible = visible;
            lblOAuth2Scope.Visible = visible;
            txtOAuth2Scope.Visible = visible;
            lblOAuth2ValidateIssuer.Visible = visible;
            chkOAuth2ValidateIssuer.Visible = visible;
            lblOAuth2ValidateAudience.Visible = visible;
            chkOAuth2ValidateAudience.Visible = visible;
            lblOAuth2MetadataAddress.Visible = visible;
            txtOAuth2MetadataAddress.Visible = visible;
        }

        private void FillFormFromConfig()
        {
            // With no settings, the controls keep the Load defaults. ShowControlsForMethod is then
            // never called, so all per-method controls stay hidden.
            if (_config?.AuthSettings == null)
                return;

            var authSettings = _config.AuthSettings;

            // All four methods' fields are filled below, not just the selected one. Switching
            // methods in the combo then shows the values previously stored for that method.
            cmbAuthMethod.SelectedItem = authSettings.Method;

            txtApiKey.Text = authSettings.ApiKey;
            txtApiKeyHeader.Text = authSettings.ApiKeyHeaderName;
            chkApiKeyQueryParam.Checked = authSettings.ApiKeyAllowQueryParameter;

            // Copies each user into a new object, so work done through the users dialog does not
            // touch the config's own list until AcceptConfigFromForm copies it back.
            _basicUsers = new List<BasicUser>();
            if (authSettings.BasicUsers != null)
            {
                foreach (var user in authSettings.BasicUsers)
                {
                    _basicUsers.Add(new BasicUser
                    {
                        Username = user.Username,
                        Password_Encrypted = user.Password_Encrypted
                    });
                }
            }
            chkBasicSecureConnection.Checked = authSettings.BasicRequireSecureConnection;

            txtJwtKey.Text = authSettings.JwtKey;
            txtJwtIssuer.Text = authSettings.JwtIssuer;
            txtJwtAudience.Text = authSettings.JwtAudience;
            chkJwtValidateIssuer.Checked = authSettings.JwtValidateIssuer;
            chkJwtValidateAudience.Checked = authSettings.JwtValidateAudience;
            chkJwtValidateLifetime.Checked = authSettings.JwtValidateLifetime;
            // The stored minutes replace the Load default of 5.
            txtJwtClockSkew.IntegerValue = authSettings.JwtClockSkewMinutes;

            txtOAuth2Authority.Text = authSettings.OAuth2Authority;
            txtOAuth2ClientId.Text = authSettings.OAuth2ClientId;
            txtOAuth2Audience.Text = authSettings.OAuth2Audience;
            txtOAuth2Scope.Text = authSettings.OAuth2Scope;
            chkOAuth2ValidateIssuer.Checked = authSettings.OAuth2ValidateIssuer;
            chkOAuth2ValidateAudience.Checked = authSettings.OAuth2ValidateAudience;
            txtOAuth2MetadataAddress.Text = authSettings.OAuth2MetadataAddress;

            // A stored Method of "None", or any value outside the four cases, leaves every
            // per-method control hidden.
            ShowControlsForMethod(authSettings.Method);
        }

        private void ShowControlsForMethod(string method)
        {
            // Hiding everything first matters because the methods reuse the same positions. For
            // example, txtApiKey, btnManageUsers, txtJwtKey and txtOAuth2Authority all sit at
            // (443, 153). A control left visible from the previous method would overlap the new
            // one.
            SetVisibleAll(false);

            switch (method)
            {
                case "ApiKey":
                    lblApiKey.Visible = true;
                    txtApiKey.Visible = true;
                    lblApiKeyHeader.Visible = true;
                    txtApiKeyHeader.Visible = true;
                    lblApiKeyQueryParam.Visible = true;
                    chkApiKeyQueryParam.Visible = true;
                    break;

                case "Basic":
                    lblBasicUsers.Visible = true;
                    btnManageUsers.Visible = true;
                    lblBasicSecureConnection.Visible = true;
                    chkBasicSecureConnection.Visible = true;
                    break;

                case "Jwt":
                    lblJwtKey.Visible = true;
                    txtJwtKey.Visible = true;
                    lblJwtIssuer.Visible = true;
                    txtJwtIssuer.Visible = true;
                    lblJwtAudience.Visible = true;
                    txtJwtAudience.Visible = true;
                    lblJwtValidateIssuer.Visible = true;
                    chkJwtValidateIssuer.Visible = true;
                    lblJwtValidateAudience.Visible = true;
                    chkJwtValidateAudience.Visible = true;
                    lblJwtValidateLifetime.Visible = true;
                    chkJwtValidateLifetime.Visible = true;
                    lblJwtClockSkew.Visible = true;
                    txtJwtClockSkew.Visible = true;
                    break;

                case "OAuth2":
                    lblOAuth2Authority.Visible = true;
                    txtOAuth2Authority.Visible = true;
                    lblOAuth2ClientId.Visible = true;
                    txtOAuth2ClientId.Visible = true;
                    lblOAuth2Audience.Visible = true;
                    txtOAuth2Audience.Visible = true;
                    lblOAuth2Scope.Visible = true;
                    txtOAuth2Scope.Visible = true;
                    lblOAuth2ValidateIssuer.Visible = true;
                    chkOAuth2ValidateIssuer.Visible = true;
                    lblOAuth2ValidateAudience.Visible = true;
                    chkOAuth2ValidateAudience.Visible = true;
                    lblOAuth2MetadataAddress.Visible = true;
                    txtOAuth2MetadataAddress.Visible = true;
                    break;
            }
        }

        private async Task TestAuthenticationAsync()
        {
            try
            {
                // Copies the current control values into the config, so the check below sees what
                // is on screen rather than the last written values.
                AcceptConfigFromForm();

                // After the call above, this is only null if AcceptConfigFromForm returned during
                // loading or failed before creating the settings.
                if (_config.AuthSettings == null)
                {
                    MessageBoxAdv.Show(
                        AppStrings.ConfigureAuthentication,
                        AppStrings.Authentication,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );
                    return;
                }

                btnTestAuthentication.BackColor = Color.Gold;
                btnTestAuthentication.Text = "Testing...";
                // The button stays disabled until the finally block, so a second click cannot
                // start an overlapping run during the two awaits.
                btnTestAuthentication.Enabled = false;

                await Task.Delay(1000);

                // Any exception from building the provider, or from the validation, lands in the
                // catch below. It then shows as a red "Configuration Error" with the exception
                // message in the tooltip.
                var provider = AuthProviderFactory.Create(_config.AuthSettings);

                var issues = ValidateAuthConfiguration(_config.AuthSettings);

                // ValidateAuthConfiguration returns an empty string when it finds nothing.
                if (string.IsNullOrEmpty(issues))
                {
                    btnTestAuthentication.BackColor = Color.LightGreen;
                    btnTestAuthentication.Text = AppStrings.ConfigurationValid;
                    TooltipHelper.SetTooltipInfo(sfToolTip1, btnTestAuthentication, "Authentication configuration is valid and ready to use.", AppImages.Check);
                }
                else
                {
                    btnTestAuthentication.BackColor = Color.Orange;
                    btnTestAuthentication.Text = "Configuration Issues";
                    TooltipHelper.SetTooltipInfo(sfToolTip1, btnTestAuthentication, issues, AppImages.Info);
                }
            }
            catch (Exception ex)
            {
                btnTestAuthentication.BackColor = Color.Red;
                btnTestAuthentication.Text = "Configuration Error";
                TooltipHelper.SetTooltipInfo(sfToolTip1, btnTestAuthentication, ex.Message, AppImages.Error);
            }
            finally
            {
                // Runs after success, issues, an error, and also after the early return above. The
                // result stays on the button for two seconds before the text, colour and Enabled
                // state are reset.
                await Task.Delay(2000);
                btnTestAuthentication.BackColor = SystemColors.Control;
                btnTestAuthentication.Text = "Test Authentication";
                btnTestAuthentication.Enabled = true;
            }
        }

        /// <summary>
        /// Collects one message per missing or inconsistent field of the selected method and joins
        /// them with newlines. "None" and unknown methods always give an empty string. Example: Jwt
        /// with key "abc" and ValidateIssuer on but no issuer gives "JWT Key should be at least 256
        /// bits (32 characters)\nJWT Issuer is required when validation is enabled".
        /// </summary>
        private string ValidateAuthConfiguration(AuthenticationSettings settings)
        {
            var issues = new List<string>();

            switch (settings.Method)
            {
                case "ApiKey":
                    if (string.IsNullOrWhiteSpace(settings.ApiKey))
                        issues.Add("API Key is required");
                    if (string.IsNullOrWhiteSpace(settings.ApiKeyHeaderName))
                        issues.Add("API Key Header Name is required");
                    break;

                case "Basic":
                    if (settings.BasicUsers == null || settings.BasicUsers.Count == 0)
                        issues.Add("At least one user must be configured");
                    break;

                case "Jwt":
                    // The length check counts characters, not bytes. A 31-character key is
                    // reported, and a 32-character key passes.
                    if (string.IsNullOrWhiteSpace(settings.JwtKey))
                        issues.Add("JWT Key is required");
                    else if (settings.JwtKey.Length < 32)
                        issues.Add("JWT Key should be at least 256 bits (32 characters)");

                    // An empty issuer or audience is only reported when the matching validation
                    // checkbox is on.
                    if (settings.JwtValidateIssuer && string.IsNullOrWhiteSpace(settings.JwtIssuer))
                        issues.Add("JWT Issuer is required when validation is enabled");

                    if (settings.JwtValidateAudience && string.IsNullOrWhiteSpace(settings.JwtAudience))
                        issues.Add("JWT Audience is required when validation is enabled");
                    break;

                case "OAuth2":
                    if (string.IsNullOrWhiteSpace(settings.OAuth2Authority))
                        issues.Add("OAuth2 Authority is required");
                    if (string.IsNullOrWhiteSpace(settings.OAuth2ClientId))
                        issues.Add("OAuth2 Client ID is required");
                    if (settings.OAuth2ValidateAudience && string.IsNullOrWhiteSpace(settings.OAuth2Audience))
                        issues.Add("OAuth2 Audience is required when validation is enabled");
                    break;
            }

            return issues.Count > 0 ? string.Join("\n", issues) : string.Empty;
        }

        /// <summary>
        /// The dialog receives the current list. On OK, that list is replaced by dialog.Users and
        /// written into the config. Any other result keeps the previous list. The button is only
        /// visible for "Basic", so the write includes the users.
        /// </summary>
        private void ShowBasicUsersDialog()
        {
            using (var dialog = new frmBasicUsersDialog(_basicUsers))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _basicUsers = dialog.Users;
                    AcceptConfigFromForm();
                }
            }
        }

        /// <summary>
        /// Replaces the working list with one BasicUser per dictionary entry, taking the key as
        /// username. Dictionary keys are unique, so no username repeats. Nothing reaches the config
        /// until AcceptConfigFromForm runs with "Basic" selected.
        /// </summary>
        private void MigrateOldUsers(Dictionary<string, string> oldUsers)
        {
            _basicUsers.Clear();
            foreach (var kvp in oldUsers)
            {
                _basicUsers.Add(new BasicUser(kvp.Key, kvp.Value));
            }
        }

        #region Events auth dialog

        /// <summary>
        /// The order matters: theme, translation and title bar first, then combo items and
        /// defaults, then the stored values, and only then is _isFormLoading cleared.
        /// </summary>
        private void frmAuthenticationDialog_Load(object sender, EventArgs e)
        {
            // Apply visual theme
            FormHelpers.SetVisualTheme(this, AppSettings.Current.VisualTheme);

            // translate form
            FormHelpers.TranslateForm(this, AppSettings.Current.Culture);

            // set title bar
            var hIcon = AppImages.Authentication.GetHicon();
            // Icon.FromHandle does not take ownership of the handle from GetHicon. The next call
            // ties releasing that handle to the form closing.
            FormHelpers.SetTitleBar(this, 0, Icon.FromHandle(hIcon));
            this.DestroyIconOnClose(hIcon);

            // Combo-Box Items
            cmbAuthMethod.Items.Clear();
            // These strings must match the case labels in AcceptConfigFromForm,
            // ShowControlsForMethod and ValidateAuthConfiguration exactly. A method added here
            // without matching cases stores only Method and shows no fields.
            string[] authMethods = { "None", "ApiKey", "Basic", "Jwt", "OAuth2" };
            foreach (var method in authMethods)
            {
                cmbAuthMethod.Items.Add(method);
            }

            // This default and the ones below are set before FillFormFromConfig. Stored values
            // overwrite them, including an empty stored header name.
            txtApiKeyHeader.Text = "X-API-KEY";

            // Intialize default values
            txtJwtClockSkew.IntegerValue = 5;
            chkJwtValidateLifetime.Checked = true;
            chkBasicSecureConnection.Checked = true;
            chkOAuth2ValidateIssuer.Checked = true;

            // Hides every per-method control before the fill. This matters when the config has no
            // settings, because FillFormFromConfig then returns before ShowControlsForMethod.
            SetVisibleAll(false);

            FillFormFromConfig();

            // Set the inherited ThemeName property value.
            sfToolTip1.ThemeName = AppSettings.Current.VisualTheme.ToString();

            btnTestAuthentication.Text = "Test Authentication";

            // From here on, every control event writes back into the config.
            _isFormLoading = false;
        }

        /// <summary>
        /// The form's values reach _config whichever way the dialog is closed.
        /// </summary>
        private void frmAuthenticationDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A field still holding the cursor has not run its Leave handler yet.
            AcceptConfigFromForm();
            // save this window state
            WindowStateManager.SaveWindowState(this);
        }

        /// <summary>
        /// Showing the controls comes first, then the newly selected method's fields are written
        /// from the controls. Those hold stored values or Load defaults. During Load the write is
        /// skipped by the _isFormLoading guard, but the visibility still follows the selection.
        /// </summary>
        private void cmbAuthMethod_SelectedValueChanged(object sender, EventArgs e)
        {
            var method = cmbAuthMethod.SelectedItem?.ToString() ?? "None";
            ShowControlsForMethod(method);
            AcceptConfigFromForm();
        }

        /// <summary>
        /// This handler and the ones below only forward to AcceptConfigFromForm. Text boxes use
        /// Leave, so the config is updated once per edited field rather than per keystroke.
        /// </summary>
        private void txtApiKey_Leave(object sender, EventArgs e)
        {
            AcceptConfigFromForm();
        }

        private void txtApiKeyHeader_Leave(object sender, EventArgs e)
        {
            AcceptConfigFromForm();
        }

        private void chkApiKeyQueryParam_CheckedChanged(object sender, EventArgs e)
        {
            AcceptConfigFromForm();
        }

        private void chkBasicSecureConnection_CheckedChanged(object sender, EventArgs e)
        {
            AcceptConfigFromForm();
        }

        private void txtJwtKey_Leave(object sender, EventArgs e)
        {
            AcceptConfigFromForm();
        }

        private void txtJwtIssuer_Leave(object sender, EventArgs e)
        {
            AcceptConfigFromForm();
        }

        private void txtJwtAudience_Leave(object sender, EventArgs e)
        {
            AcceptConfigFromForm();
        }

        private void chkJwtValidateIssuer_CheckedChanged(object sender, EventArgs e)
        {
            AcceptConfigFromForm();
        }

        private void chkJwtValidateAudience_CheckedChanged(object sender, EventArgs e)
        {
            AcceptConfigFromForm();
        }

        private void chkJwtValidateLifetime_CheckedChanged(object sender, EventArgs e)
        {
            AcceptConfigFromForm();
        }

        /// <summary>
        /// IntegerValue is read at Leave, so the config takes whatever value the integer box holds
        /// when the focus moves away.
        /// </summary>
        private void txtJwtClockSkew_Leave(object sender, EventArgs e)
        {
            AcceptConfigFromForm();
        }

        private void txtOAuth2Authority_Leave(object sender, EventArgs e)
        {
            AcceptConfigFromForm();
        }

        private void txtOAuth2ClientId_Leave(object sender, EventArgs e)
        {
            AcceptConfigFromForm();
        }

        private void txtOAuth2Audience_Leave(object sender, EventArgs e)
        {
            AcceptConfigFromForm();
        }

        private void txtOAuth2Scope_Leave(object sender, EventArgs e)
        {
            AcceptConfigFromForm();
        }

        private void chkOAuth2ValidateIssuer_CheckedChanged(object sender, EventArgs e)
        {
            AcceptConfigFromForm();
        }

        private void chkOAuth2ValidateAudience_CheckedChanged(object sender, EventArgs e)
        {
            AcceptConfigFromForm();
        }

        private void txtOAuth2MetadataAddress_Leave(object sender, EventArgs e)
        {
            AcceptConfigFromForm();
        }

        /// <summary>
        /// The list returned by the users dialog is only written into the config when the dialog
        /// ends with OK.
        /// </summary>
        private void btnManageUsers_Click(object sender, EventArgs e)
        {
            ShowBasicUsersDialog();
        }

        /// <summary>
        /// TestAuthenticationAsync catches its own exceptions in its body. What can still escape
        /// from this async void handler is an exception from its finally block.
        /// </summary>
        private async void btnTestAuthentication_Click(object sender, EventArgs e)
        {
            await TestAuthenticationAsync();
        }

        /// <summary>
        /// F1 opens the application's general help rather than a page for this dialog.
        /// </summary>
        private void frmAuthenticationDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Show help
            AppSettings.Current.ShowHelp();
        }

        #endregion Events auth dialog
    }
}
