// Stand-in for the commercial Windows Forms UI library (Syncfusion namespaces), written from the
// callers in DorreRel and RalviNor: called members only, each built on the Windows Forms control it stands for.
// This file: Syncfusion.WinForms.DataGrid (a data grid hosting a Windows Forms DataGridView) with
// its Enums, Events and Styles.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using Syncfusion.WinForms.DataGrid.Enums;
using Syncfusion.WinForms.DataGrid.Events;
using Syncfusion.WinForms.DataGrid.Styles;

namespace Syncfusion.WinForms.DataGrid
{
    /// <summary>
    /// A data grid. It shows the object given as <see cref="DataSource"/> (a list, an observable
    /// collection it follows, or a DataTable), writes cell edits into the bound objects and raises
    /// KeyDown and <see cref="CellDoubleClick"/> for the rows.
    /// </summary>
    public class SfDataGrid : Control, ISupportInitialize
    {
        private readonly DataGridView _grid;
        private readonly BindingSource _binding = new BindingSource();
        private readonly List<DataGridViewColumn> _definedColumns = new List<DataGridViewColumn>();
        private object? _dataSource;
        private INotifyCollectionChanged? _observed;
        private bool _allowSorting = true;
        private AutoSizeColumnsMode _autoSizeColumnsMode;

        public SfDataGrid()
        {
            _grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                RowHeadersVisible = false,
                BackgroundColor = SystemColors.Window,
                BorderStyle = BorderStyle.FixedSingle,
            };
            Columns = new GridColumnCollection(this);
            _grid.KeyDown += (s, e) => OnKeyDown(e);
            _grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) CellDoubleClick?.Invoke(this, new CellClickEventArgs()); };
            // A choice in a combo cell is written to the row at once; leaving the grid ends an edit.
            _grid.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (_grid.IsCurrentCellDirty && _grid.CurrentCell is DataGridViewComboBoxCell)
                    _grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            _grid.Leave += (s, e) => _grid.EndEdit();
            _grid.DataBindingComplete += (s, e) => ApplyColumnSettings();
            _grid.DataError += (s, e) => e.ThrowException = false;
            Controls.Add(_grid);
        }

        public event CellClickEventHandler? CellDoubleClick;

        public GridColumnCollection Columns { get; }

        /// <summary>
        /// The colours set through this style are only stored and never applied to the inner grid,
        /// unlike the library, where they change the border, check box and hyperlink drawing.
        /// </summary>
        public DataGridStyle Style { get; } = new DataGridStyle();

        /// <summary>
        /// Stored only: this stub draws no preview rows, so the value changes nothing, unlike the
        /// library, where it sets the height of the preview row shown under a record.
        /// </summary>
        public int PreviewRowHeight { get; set; }

        /// <summary>The object last given; the same object is handed back.</summary>
        public object? DataSource
        {
            get => _dataSource;
            set
            {
                if (_observed != null) _observed.CollectionChanged -= OnCollectionChanged;
                _dataSource = value;
                _observed = value as INotifyCollectionChanged;
                if (_observed != null) _observed.CollectionChanged += OnCollectionChanged;
                // Rebinding drops the columns generated for the previous source, so a new table
                // shows its own columns.
                _grid.DataSource = null;
                foreach (DataGridViewColumn column in _grid.Columns.Cast<DataGridViewColumn>().Except(_definedColumns).ToList())
                    _grid.Columns.Remove(column);
                _binding.DataSource = value;
                _grid.DataSource = _binding;
                ApplyColumnSettings();
            }
        }

        public bool AutoGenerateColumns
        {
            get => _grid.AutoGenerateColumns;
            set => _grid.AutoGenerateColumns = value;
        }

        public AutoGenerateColumnsMode AutoGenerateColumnsMode { get; set; }

        /// <summary>
        /// This and AutoGenerateColumnsModeForCustomType are only stored; no columns are made for
        /// the properties of nested objects here, unlike the library, where setting it true
        /// generates such columns.
        /// </summary>
        public bool AutoGenerateColumnsForCustomType { get; set; }

        public AutoGenerateColumnsModeForCustomType AutoGenerateColumnsModeForCustomType { get; set; }

        public AutoSizeColumnsMode AutoSizeColumnsMode
        {
            get => _autoSizeColumnsMode;
            set { _autoSizeColumnsMode = value; ApplyColumnSettings(); }
        }

        public bool AllowEditing
        {
            get => !_grid.ReadOnly;
            set => _grid.ReadOnly = !value;
        }

        public bool AllowSorting
        {
            get => _allowSorting;
            set { _allowSorting = value; ApplyColumnSettings(); }
        }

        /// <summary>
        /// Stored only: this stub shows no filter UI in the headers, unlike the library, where
        /// setting it true lets the user filter rows from the column headers.
        /// </summary>
        public bool AllowFiltering { get; set; }

        /// <summary>The data object of the selected row, or null.</summary>
        public object? SelectedItem
        {
            get => _grid.SelectedRows.Count > 0 ? _grid.SelectedRows[0].DataBoundItem : null;
        }

        public int SelectedIndex
        {
            get => _grid.SelectedRows.Count > 0 ? _grid.SelectedRows[0].Index : _grid.CurrentRow?.Index ?? -1;
            set
            {
                _grid.ClearSelection();
                if (value < 0 || value >= _grid.Rows.Count) return;
                DataGridViewRow row = _grid.Rows[value];
                DataGridViewCell? cell = row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                if (cell != null) _grid.CurrentCell = cell;
                row.Selected = true;
            }
        }

        public void BeginInit() { }

        public void EndInit() { }

        private void OnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (InvokeRequired) BeginInvoke(new Action(() => _binding.ResetBindings(false)));
            else _binding.ResetBindings(false);
        }

        /// <summary>Replaces the defined columns in the inner grid by those in <see cref="Columns"/>.</summary>
        internal void RebuildColumns()
        {
            foreach (DataGridViewColumn column in _definedColumns)
            {
                _grid.Columns.Remove(column);
                column.Dispose();
            }
            _definedColumns.Clear();
            foreach (GridColumn column in Columns)
            {
                DataGridViewColumn created = column.CreateColumn();
                _definedColumns.Add(created);
                _grid.Columns.Add(created);
            }
            ApplyColumnSettings();
        }

        private void ApplyColumnSettings()
        {
            int last = _grid.Columns.Count - 1;
            foreach (DataGridViewColumn column in _grid.Columns)
            {
                column.SortMode = _allowSorting ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                int index = _definedColumns.IndexOf(column);
                GridColumn? defined = index >= 0 ? Columns[index] : null;
                AutoSizeColumnsMode mode = defined != null && defined.AutoSizeColumnsMode != AutoSizeColumnsMode.None
                    ? defined.AutoSizeColumnsMode : _autoSizeColumnsMode;
                if (defined != null && !double.IsNaN(defined.Width) && defined.AutoSizeColumnsMode == AutoSizeColumnsMode.None)
                {
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    column.Width = (int)defined.Width;
                    continue;
                }
                column.AutoSizeMode = mode switch
                {
                    AutoSizeColumnsMode.Fill => DataGridViewAutoSizeColumnMode.Fill,
                    AutoSizeColumnsMode.AllCellsExceptHeader => DataGridViewAutoSizeColumnMode.AllCellsExceptHeader,
                    AutoSizeColumnsMode.AllCellsWithLastColumnFill => column.Index == last
                        ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.AllCells,
                    _ => DataGridViewAutoSizeColumnMode.None,
                };
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_observed != null) _observed.CollectionChanged -= OnCollectionChanged;
                _observed = null;
                _binding.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>The columns defined for an <see cref="SfDataGrid"/>.</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly SfDataGrid _owner;

        internal GridColumnCollection(SfDataGrid owner) { _owner = owner; }

        protected override void InsertItem(int index, GridColumn item) { base.InsertItem(index, item); _owner.RebuildColumns(); }

        protected override void SetItem(int index, GridColumn item) { base.SetItem(index, item); _owner.RebuildColumns(); }

        protected override void RemoveItem(int index) { base.RemoveItem(index); _owner.RebuildColumns(); }

        protected override void ClearItems() { base.ClearItems(); _owner.RebuildColumns(); }
    }

    /// <summary>A column bound to the property named by <see cref="MappingName"/>.</summary>
    public abstract class GridColumn
    {
        public string MappingName { get; set; } = "";

        public string HeaderText { get; set; } = "";

        /// <summary>Column width in pixels; NaN leaves it to the grid's sizing.</summary>
        public double Width { get; set; } = double.NaN;

        public AutoSizeColumnsMode AutoSizeColumnsMode { get; set; }

        internal abstract DataGridViewColumn CreateColumn();

        protected T Configure<T>(T column) where T : DataGridViewColumn
        {
            column.DataPropertyName = MappingName;
            column.Name = MappingName;
            column.HeaderText = string.IsNullOrEmpty(HeaderText) ? MappingName : HeaderText;
            return column;
        }
    }

    /// <summary>A text column.</summary>
    public class GridTextColumn : GridColumn
    {
        internal override DataGridViewColumn CreateColumn() => Configure(new DataGridViewTextBoxColumn());
    }

    /// <summary>A column edited with a drop-down of the values in <see cref="DataSource"/>.</summary>
    public class GridComboBoxColumn : GridColumn
    {
        public object? DataSource { get; set; }

        internal override DataGridViewColumn CreateColumn()
        {
            var column = Configure(new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing, FlatStyle = FlatStyle.Flat });
            if (DataSource is IEnumerable values)
            {
                object[] items = values.Cast<object>().ToArray();
                column.Items.AddRange(items);
                if (items.Length > 0) column.ValueType = items[0].GetType();
            }
            return column;
        }
    }
}

namespace Syncfusion.WinForms.DataGrid.Enums
{
    public enum AutoSizeColumnsMode { None, AllCellsExceptHeader, AllCellsWithLastColumnFill, Fill }

    public enum AutoGenerateColumnsMode { RetainOld }

    public enum AutoGenerateColumnsModeForCustomType { Parent }
}

namespace Syncfusion.WinForms.DataGrid.Events
{
    /// <summary>
    /// The arguments raised here carry no data, since CellClickEventArgs is empty in this stub,
    /// unlike the library's, which give the clicked row and column.
    /// </summary>
    public delegate void CellClickEventHandler(object sender, CellClickEventArgs e);

    /// <summary>Arguments of a click on a row cell.</summary>
    public class CellClickEventArgs : EventArgs
    {
    }
}

namespace Syncfusion.WinForms.DataGrid.Styles
{
    /// <summary>Look settings of an <see cref="SfDataGrid"/>.</summary>
    public class DataGridStyle
    {
        public Color BorderColor { get; set; }

        public CheckBoxStyleInfo CheckBoxStyle { get; } = new CheckBoxStyleInfo();

        public HyperlinkStyleInfo HyperlinkStyle { get; } = new HyperlinkStyleInfo();
    }

    public class CheckBoxStyleInfo
    {
        public Color CheckedBackColor { get; set; }

        public Color CheckedBorderColor { get; set; }

        public Color IndeterminateBorderColor { get; set; }
    }

    public class HyperlinkStyleInfo
    {
        public Color DefaultLinkColor { get; set; }
    }
}
