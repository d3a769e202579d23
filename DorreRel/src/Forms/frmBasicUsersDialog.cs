/*
 * Lets a user edit a list of basic-auth usernames and passwords on a working copy that the caller
 * reads back through Users once the dialog closes with OK. The constructor copies the incoming
 * users. Load applies the theme, translation and button images, then defines the grid columns
 * before binding the list. Add, remove and edit actions come from the buttons, the Enter key in
 * the password box, and keys or double-clicks on the grid. Each change to the list rebuilds the
 * grid's data source from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZallaFen;
using RaltaVik.Authorization;
using Syncfusion.WinForms.Controls;
using Syncfusion.WinForms.DataGrid;
using Syncfusion.WinForms.DataGrid.Events;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.WinForms.DataGrid.Styles;
using RalviNor;
using SDTranslation.Strings;
using SDTranslation.Images;
using Syncfusion.WinForms.Core.Enums;
using AppSettings = RaltaVik.AppSettings;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;
using BriraLio.Helpers;
using Syncfusion.WinForms.Core;
using Font = System.Drawing.Font;
using Size = System.Drawing.Size;

namespace DorreRel.Forms
{
    /// <summary>
    /// Form for managing basic authentication users locally.
    /// </summary>
    public partial class frmBasicUsersDialog : SfForm
    {
        /// <summary>
        /// Working list shown in the grid and returned by Users; rows bind to projections of these
        /// objects, not to the objects themselves.
        /// </summary>
        private List<BasicUser> _users;

        /// <summary>
        /// Expects a non-null list; a null argument throws in the foreach below.
        /// </summary>
        public frmBasicUsersDialog(List<BasicUser> users)
        {
            InitializeComponent();
            _users = new List<BasicUser>();

            // Deep clone users to avoid modifying original list directly until OK
            foreach (var u in users)
            {
                _users.Add(new BasicUser { Username = u.Username, Password_Encrypted = u.Password_Encrypted });
            }
        }

        /// <summary>
        /// Returns the same list instance the dialog edits, so callers should read it only after an
        /// OK result.
        /// </summary>
        public List<BasicUser> Users => _users;

        /// <summary>
        /// Turns off automatic columns so only Username and PasswordDisplay appear. Without that,
        /// the grid could also generate a column for the UserObject property of the bound rows.
        /// </summary>
        private void SetupGrid()
        {
            sfDataGrid1.SuspendLayout();
            sfDataGrid1.Columns.Clear();

            sfDataGrid1.AutoGenerateColumns = false;

            // MappingName must match a property name of the anonymous rows built in
            // RefreshUsersList.
            sfDataGrid1.Columns.Add(new GridTextColumn
            {
                MappingName = "Username",
                HeaderText = AppStrings.UserName,
                Width = 200
            });

            sfDataGrid1.Columns.Add(new GridTextColumn
            {
                MappingName = "PasswordDisplay",
                HeaderText = AppStrings.Password,
                AutoSizeColumnsMode = AutoSizeColumnsMode.Fill
            });


            sfDataGrid1.AutoSizeColumnsMode = AutoSizeColumnsMode.Fill;
            sfDataGrid1.AllowEditing = false;
            sfDataGrid1.AllowSorting = true;
            sfDataGrid1.AllowFiltering = false;
            sfDataGrid1.ResumeLayout();
        }

        /// <summary>
        /// Builds an anonymous-type projection per user, so every row shows a masked password while
        /// still carrying the user instance for remove and edit.
        /// </summary>
        private void RefreshUsersList()
        {
            var displayList = _users.Select(u => new
            {
                Username = u.Username,
                PasswordDisplay = "***", // Don't show actual encrypted password in list
                UserObject = u // Reference to the actual user for operations
            }).ToList();

            sfDataGrid1.DataSource = displayList;

            if (displayList.Count > 0)
            {
                // Selection resets to the first row after every rebuild, including after an add or
                // a remove.
                sfDataGrid1.SelectedIndex = 0;
            }
        }

        private void AddUser()
        {
            // Only the username is trimmed, so "  Alice " is stored as "Alice". The password is
            // kept exactly as typed, but one made only of whitespace is rejected below.
            string username = txtUsername.Text.Trim();
            string password = txtPassword.Text;

            if (string.IsNullOrWhiteSpace(username))
            {
                MessageBoxAdv.Show("Username is required.", AppStrings.AddUser, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (string.IsNullOrWhiteSpace(password))
            {
                MessageBoxAdv.Show("Password is required.", AppStrings.AddUser, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Check for existing user
            var existingUser = _users.FirstOrDefault(u => u.Username.Equals(username, StringComparison.OrdinalIgnoreCase));
            // The match ignores case, so typing "ALICE" when "alice" exists goes to the update
            // prompt. Only the password changes, and the stored name keeps its "alice" casing.
            if (existingUser != null)
            {
                if (MessageBoxAdv.Show($"User '{username}' already exists. Do you want to update the password?",
                    "User Exists", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    // Declining leaves the list and both text boxes unchanged.
                    return;
                }
                existingUser.Password = password;
            }
            else
            {
                _users.Add(new BasicUser(username, password));
            }

            // Inputs are cleared only after a successful add or update, so a rejected entry stays
            // editable.
            RefreshUsersList();

            // Clear inputs
            txtUsername.Text = "";
            txtPassword.Text = "";
            txtUsername.Focus();
        }

        private void RemoveSelectedUser()
        {
            if (sfDataGrid1.SelectedItem == null)
            {
                MessageBoxAdv.Show("Please select a user to remove.", "Remove User", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var selectedItem = sfDataGrid1.SelectedItem;
            // Reflection is needed because the row type is anonymous; if the UserObject property
            // in RefreshUsersList were renamed, this lookup would return null and the method would
            // quietly do nothing.
            var userProperty = selectedItem.GetType().GetProperty("UserObject");
            if (userProperty == null) return;

            var user = (BasicUser)userProperty.GetValue(selectedItem);

            if (MessageBoxAdv.Show($"Are you sure you want to remove user '{user.Username}'?",
                "Remove User", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Removes the instance taken from the selected row, then rebuilds the grid so the
                // deleted row disappears.
                _users.Remove(user);
                RefreshUsersList();
            }
        }

        private void ToggleUserStatus()
        {
            if (sfDataGrid1.SelectedItem == null)
            {
                MessageBoxAdv.Show("Please select a user to toggle status.", "Toggle Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Refresh view to be safe
            RefreshUsersList();
        }

        /// <summary>
        /// Only loads the selected username into the input box; the user stays in the list.
        /// Pressing Add with a new password then takes the existing-user branch of AddUser and
        /// updates that entry.
        /// </summary>
        private void EditSelectedUser()
        {
            if (sfDataGrid1.SelectedItem == null)
            {
                MessageBoxAdv.Show("Please select a user to edit.", "Edit User", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var selectedItem = sfDataGrid1.SelectedItem;
            // Same reflective lookup as in RemoveSelectedUser, with the same silent return if the
            // property is missing.
            var userProperty = selectedItem.GetType().GetProperty("UserObject");
            if (userProperty == null) return;

            var user = (BasicUser)userProperty.GetValue(selectedItem);

            txtUsername.Text = user.Username;
            txtPassword.Text = ""; // We don't know the old password, so we must ask for a new one

            txtUsername.Focus();
        }

        private void frmBasicUsersDialog_Load(object sender, EventArgs e)
        {
            // Theme syncfusion winform components
            FormHelpers.SetVisualTheme(this, AppSettings.Current.VisualTheme);

            // Adjust internationalization at control level
            FormHelpers.TranslateForm(this, AppSettings.Current.Culture);

            // 56-pixel images fit inside the 60-by-60 buttons set by the designer.
            Size sz = new Size(56, 56);
            btnOK.ImageSize = sz;
            btnCancel.ImageSize = sz;
            btnAdd.ImageSize = sz;
            btnRemove.ImageSize = sz;

            btnCancel.Image = global::SDTranslation.Images.AppImages.Error;
            btnOK.Image = global::SDTranslation.Images.AppImages.Check;
            btnAdd.Image = global::SDTranslation.Images.AppImages.Add;
            btnRemove.Image = global::SDTranslation.Images.AppImages.Delete;

            sfToolTip1.ThemeName = AppSettings.Current.VisualTheme.ToString();

            TooltipHelper.SetTooltipInfo(sfToolTip1, btnAdd, AppStrings.Add);
            TooltipHelper.SetTooltipInfo(sfToolTip1, btnRemove, AppStrings.Delete);

            // Columns must be defined before RefreshUsersList assigns the data source.
            SetupGrid();
            RefreshUsersList();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddUser();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            RemoveSelectedUser();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it; the caller then reads Users.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes the dialog without the caller needing Users, so the caller's own list
            // stays untouched.
            DialogResult = DialogResult.Cancel;
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                AddUser();
                // Marking the key handled stops the Enter key from being processed further after
                // the add.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Delete removes, Space calls ToggleUserStatus, and F2 edits the selected row; other keys
        /// pass through to the grid.
        /// </summary>
        private void sfDataGrid1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                RemoveSelectedUser();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Space)
            {
                ToggleUserStatus();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F2)
            {
                EditSelectedUser();
                e.Handled = true;
            }
        }

        private void sfDataGrid1_CellDoubleClick(object sender, CellClickEventArgs e)
        {
            // Acts on the grid's current selection rather than on the cell in the event arguments.
            EditSelectedUser();
        }

        private void frmBasicUsersDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 on the form opens the application's help instead of a per-control topic.
            AppSettings.Current.ShowHelp();
        }
    }
}
