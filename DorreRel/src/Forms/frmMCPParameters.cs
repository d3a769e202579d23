/*
 * Shows and edits one function's input parameters or return fields in a grid, chosen by the flag
 * passed to the constructor. On load, the form applies the theme, title icon, translation and
 * button images, then builds three fixed columns and binds the grid directly to the function's own
 * list. Add and Delete change that same list in place, so changes act on the McpFunction object
 * the caller passed in. Window size and position are restored in the constructor and saved when
 * the form closes.
 */
using System.Data;
using DorreRel.Services;
using RaltaVik.Mcp;
using Strings = SDTranslation.Strings;
using Images = SDTranslation.Images;
using Syncfusion.Windows.Forms;
using Syncfusion.WinForms.Controls;
using Syncfusion.WinForms.DataGrid;
using DorreRel.Helpers;

namespace DorreRel.Forms;

public partial class frmMCPParameters: SfForm
{
    /// <summary>
    /// Function whose parameter list is edited; every handler returns early or skips its work when
    /// this is null.
    /// </summary>
    private McpFunction? _function = null;
	/// <summary>
	/// Picks which list is bound, added to and removed from: true for InputParameters, false for
	/// ReturnFields.
	/// </summary>
	private bool _isInputParameter = true;

    public frmMCPParameters(McpFunction function, bool isInput)
	{
		InitializeComponent();
        _function = function;
        _isInputParameter = isInput;
        // Runs after InitializeComponent, so the restored window state replaces the designer's
        // size and position rather than being overwritten by them.
        WindowStateManager.RestoreWindowState(this);
    }

    /// <summary>
    /// Defines the columns by hand and turns off auto-generation, so only Name, Type and
    /// Description appear, in that order; Type is a combo box offering every DbType value.
    /// </summary>
    private void SetupGrid()
    {
        sfDataGrid1.SuspendLayout();
        sfDataGrid1.Columns.Clear();
        sfDataGrid1.AutoGenerateColumns = false;

        GridComboBoxColumn columnType = new GridComboBoxColumn()
        {
            MappingName = "Type",
            HeaderText = Strings.AppStrings.ColumnType,
            DataSource = Enum.GetValues(typeof(DbType)),
            Width = 200
        };

        sfDataGrid1.Columns.Add(new GridTextColumn()
        {
            MappingName = "Name",
            HeaderText = Strings.AppStrings.ParameterName,
            Width = 300
        });
        sfDataGrid1.Columns.Add(columnType);
        sfDataGrid1.Columns.Add(new GridTextColumn()
        {
            MappingName = "Description",
            HeaderText = Strings.AppStrings.Description
        });

        sfDataGrid1.AutoSizeColumnsMode = Syncfusion.WinForms.DataGrid.Enums.AutoSizeColumnsMode.AllCellsExceptHeader;
        // The designer leaves editing off; it is switched on here only after the columns exist.
        sfDataGrid1.AllowEditing = true;
        sfDataGrid1.AllowSorting = true;
        sfDataGrid1.AllowFiltering = true;
        
        sfDataGrid1.ResumeLayout();
        
        FillGrid();
    }

    /// <summary>
    /// Replaces a null list with an empty one before binding, so the grid always has a source and
    /// the Add handler can append to the list after the form has loaded.
    /// </summary>
    private void FillGrid()
    {
        if (_function != null)
            if (_isInputParameter)
            {
                if (_function.InputParameters == null)
                    _function.InputParameters = [];

                sfDataGrid1.DataSource = _function.InputParameters;
            }
            else
            {
                if (_function.ReturnFields == null)
                    _function.ReturnFields = [];

                sfDataGrid1.DataSource = _function.ReturnFields;
            }
    }

    private void FillForm()
    {
        if (_function == null)
            return;

        FillGrid();
    }

    private void frmMCPParameters_Load(Object sender, EventArgs e)
    {
        BriraLio.Helpers.FormHelpers.SetVisualTheme(this, AppSettings.Current.VisualTheme);
        // GetHicon creates an unmanaged icon handle that Icon.FromHandle does not take ownership
        // of, so the handle is also passed to DestroyIconOnClose.
        var hIcon = (_isInputParameter ? Images.AppImages.Parameter : Images.AppImages.OutputParameter).GetHicon();
        BriraLio.Helpers.FormHelpers.SetTitleBar(this, 0, Icon.FromHandle(hIcon));
        this.DestroyIconOnClose(hIcon);
        BriraLio.Helpers.FormHelpers.TranslateForm(this, AppSettings.Current.Culture);

		// 56 by 56 images fit inside the 60 by 60 buttons set in the designer.
		Size size = new Size(56, 56);

        btnAdd.ImageSize = size;
        btnDelete.ImageSize = size;
		
		btnAdd.Image = Images.AppImages.Add;
		btnDelete.Image = Images.AppImages.Delete;

		sfToolTip1.ThemeName = AppSettings.Current.VisualTheme.ToString();
        RalviNor.TooltipHelper.SetTooltipInfo(sfToolTip1, btnAdd, Strings.AppStrings.Add);
        RalviNor.TooltipHelper.SetTooltipInfo(sfToolTip1, btnDelete, Strings.AppStrings.Delete);

        // The grid is built and bound last, after theming and translation; FillForm then binds the
        // same list again.
        SetupGrid();
        FillForm();
    }

    /// <summary>
    /// Appends a String-typed entry named NewParameter whose IsInput matches the list being edited;
    /// repeated clicks each append another entry with that name.
    /// </summary>
    private void btnAdd_Click(Object sender, EventArgs e)
    {
        try
        {
            if (_function == null)
            {
                MessageBoxAdv.Show(this, Strings.AppStrings.ConfigurationNotSet, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (_isInputParameter)
                _function.InputParameters.Add(new McpFunctionParameter()
                {
                    Name = "NewParameter",
                    Type = DbType.String,
                    IsInput = true,
                    Description = ""
                });
            else
                _function.ReturnFields.Add(new McpFunctionParameter()
                {
                    Name = "NewParameter",
                    Type = DbType.String,
                    IsInput = false,
                    Description = ""
                });
        }
        catch (Exception ex)
        {
            MessageBoxAdv.Show(this, Strings.AppStrings.ErrorSavingFile + ": " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Removes the grid's selected row from the list chosen by the flag. It warns and stops when
    /// there is no function or nothing is selected.
    /// </summary>
    private void btnDelete_Click(Object sender, EventArgs e)
    {
        try
        {
            if (_function == null)
            {
                MessageBoxAdv.Show(this, Strings.AppStrings.ConfigurationNotSet, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (sfDataGrid1.SelectedItem == null)
            {
                MessageBoxAdv.Show(this, Strings.AppStrings.NothingSelected, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // SelectedItem can be non-null but not a McpFunctionParameter, so the cast result is
            // checked separately and gives the same warning.
            McpFunctionParameter? parameter = sfDataGrid1.SelectedItem as McpFunctionParameter;
            if (parameter == null)
            {
                MessageBoxAdv.Show(this, Strings.AppStrings.NothingSelected, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (_isInputParameter)
            {
                if (_function.InputParameters.Contains(parameter))
                   _function.InputParameters.Remove(parameter);
            }
            else
            {
                if (_function.ReturnFields.Contains(parameter))
                    _function.ReturnFields.Remove(parameter);
            }
        }
        catch (Exception ex)
        {
            MessageBoxAdv.Show(this, Strings.AppStrings.ErrorSavingFile + ": " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void frmMCPParameters_FormClosing(Object sender, FormClosingEventArgs e)
    {
        // Stores the current window state for RestoreWindowState to apply the next time the form
        // opens.
        WindowStateManager.SaveWindowState(this);
    }

    private void frmMCPParameters_HelpRequested(Object sender, HelpEventArgs hlpevent)
    {
        AppSettings.Current.ShowHelp();
    }
}
