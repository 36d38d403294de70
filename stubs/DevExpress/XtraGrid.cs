// Stands in for the DevExpress WinForms controls (DevExpress.XtraGrid): the grid control, its
// view and columns, written from the project's callers over a WinForms DataGridView.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Hosts a DataGridView that its main view fills from DataSource (a DataTable, a list or a
    /// BindingSource over either).
    /// </summary>
    public class GridControl : EditorContainer, ISupportInitialize
    {
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AutoGenerateColumns = false,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            BackgroundColor = SystemColors.Window,
        };
        object dataSource;
        BaseView mainView;

        public GridControl()
        {
            Controls.Add(Grid);
        }

        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                (MainView as ColumnView)?.Bind();
            }
        }

        public BaseView MainView
        {
            get => mainView ?? (MainView = new GridView());
            set
            {
                mainView = value;
                if (value != null && value.GridControl != this) value.GridControl = this;
            }
        }

        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public Control EmbeddedNavigator { get; } = new BindingNavigator();
        public IDXMenuManager MenuManager { get; set; }

        public void BeginInit() { }
        public void EndInit() => (MainView as ColumnView)?.Bind();
    }

    public class ViewRepositoryCollection : OwnedCollection<BaseView>
    {
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
    }

    /// <summary>
    /// A column of the view, shown by a DataGridView column while Visible. A column whose editor is
    /// a button editor with a hidden text editor shows that editor's buttons in every row.
    /// </summary>
    public class GridColumn : Component
    {
        internal ColumnView View;
        internal DataGridViewColumn Column;
        string caption;
        int width = 75, visibleIndex = -1;

        public string Name { get; set; }
        public string FieldName { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public int MinWidth { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        public string Caption
        {
            get => caption;
            set
            {
                caption = value;
                if (Column != null) Column.HeaderText = value;
            }
        }

        public int Width
        {
            get => width;
            set
            {
                width = value;
                if (Column != null) Column.FillWeight = Math.Max(1, value);
            }
        }

        /// <summary>
        /// A new column is hidden; showing it puts it after the visible ones (before it joins a
        /// view, after every column shown in the view).
        /// </summary>
        public bool Visible
        {
            get => visibleIndex >= 0;
            set => VisibleIndex = !value ? -1 : Visible ? visibleIndex : View == null ? int.MaxValue : View.Columns.Where(c => c.Visible && c.visibleIndex < int.MaxValue).Select(c => c.visibleIndex + 1).DefaultIfEmpty(0).Max();
        }

        public int VisibleIndex
        {
            get => visibleIndex;
            set
            {
                visibleIndex = value;
                View?.Bind();
            }
        }

        internal DataGridViewColumn CreateColumn()
        {
            Column = ColumnEdit is RepositoryItemButtonEdit edit && edit.TextEditStyle == TextEditStyles.HideTextEditor
                ? new EditorButtonColumn(edit)
                : (DataGridViewColumn)new DataGridViewTextBoxColumn();
            Column.Name = Name;
            Column.DataPropertyName = FieldName;
            Column.HeaderText = caption ?? FieldName;
            Column.MinimumWidth = Math.Max(2, MinWidth);
            // The columns fill the grid's width in proportion to their widths.
            Column.FillWeight = Math.Max(1, width);
            Column.ReadOnly = !OptionsColumn.AllowEdit;
            Column.Tag = this;
            return Column;
        }
    }

    public class GridColumnCollection : OwnedCollection<GridColumn>
    {
    }

    /// <summary>
    /// Draws the editor's buttons side by side; buttons without a width share the room left.
    /// </summary>
    class EditorButtonColumn : DataGridViewColumn
    {
        internal readonly RepositoryItemButtonEdit Edit;

        public EditorButtonColumn(RepositoryItemButtonEdit edit) : base(new EditorButtonCell())
        {
            Edit = edit;
        }

        internal (EditorButton Button, Rectangle Bounds)[] Layout(Rectangle cell)
        {
            EditorButton[] buttons = Edit.Buttons.ToArray();
            int fixedWidth = buttons.Where(b => b.Width > 0).Sum(b => b.Width);
            int autoCount = buttons.Count(b => b.Width <= 0);
            int autoWidth = autoCount == 0 ? 0 : Math.Max(8, (cell.Width - 4 - fixedWidth) / autoCount);
            int x = cell.X + 2;
            return buttons.Select(b =>
            {
                int w = b.Width > 0 ? b.Width : autoWidth;
                Rectangle r = new Rectangle(x, cell.Y + 2, w, Math.Max(4, cell.Height - 4));
                x += w;
                return (b, r);
            }).ToArray();
        }
    }

    class EditorButtonCell : DataGridViewTextBoxCell
    {
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, null, errorText, cellStyle, advancedBorderStyle, paintParts);
            foreach ((EditorButton button, Rectangle bounds) in ((EditorButtonColumn)OwningColumn).Layout(cellBounds))
            {
                // The SVG glyphs cannot be drawn, so each button shows its caption or tooltip.
                ControlPaint.DrawButton(graphics, bounds, ButtonState.Normal);
                TextRenderer.DrawText(graphics, button.Caption ?? button.ToolTip, cellStyle.Font, bounds, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways }

    public class ColumnViewOptionsBehavior
    {
        public bool ReadOnly { get; set; }
    }

    public class BaseView : Component
    {
        GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get => gridControl;
            set
            {
                gridControl = value;
                if (value != null && value.MainView != this) value.MainView = this;
                Attach();
            }
        }

        internal virtual void Attach() { }
    }

    /// <summary>
    /// Drives the host DataGridView. Row handles are the rows' positions on screen; data-source
    /// indexes are the rows' positions in the bound table or list.
    /// </summary>
    public class ColumnView : BaseView
    {
        DataGridView attached;
        bool updating;

        public ColumnView()
        {
            Columns.Changed += (s, e) =>
            {
                foreach (GridColumn column in Columns) column.View = this;
                Bind();
            };
        }

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();

        public event EventHandler DoubleClick;
        public event CancelEventHandler ShowingEditor;

        DataGridView Grid => GridControl?.Grid;

        public GridColumn FocusedColumn => Grid?.CurrentCell?.OwningColumn?.Tag as GridColumn;

        public int DataRowCount => Grid?.Rows.Count ?? 0;

        public int FocusedRowHandle
        {
            get => Grid?.CurrentRow?.Index ?? (DataRowCount > 0 ? 0 : int.MinValue);
            set
            {
                if (value < 0 || value >= DataRowCount) return;
                DataGridViewCell cell = Grid.Rows[value].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                if (cell != null) Grid.CurrentCell = cell;
                Grid.ClearSelection();
                Grid.Rows[value].Selected = true;
            }
        }

        public int[] GetSelectedRows()
        {
            int[] rows = Grid?.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray() ?? new int[0];
            return rows.Length > 0 || FocusedRowHandle < 0 ? rows : new[] { FocusedRowHandle };
        }

        public object GetFocusedRow() => GetRow(FocusedRowHandle);

        public DataRow GetDataRow(int rowHandle) => (GetRow(rowHandle) as DataRowView)?.Row;

        public int GetDataSourceRowIndex(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row is DataRowView view) return view.Row.Table.Rows.IndexOf(view.Row);
            object source = GridControl?.DataSource is BindingSource binding ? binding.List : GridControl?.DataSource;
            IList list = source is IListSource listSource ? listSource.GetList() : source as IList;
            return row == null || list == null ? -1 : list.IndexOf(row);
        }

        internal object GetRow(int rowHandle) => rowHandle >= 0 && rowHandle < DataRowCount ? Grid.Rows[rowHandle].DataBoundItem : null;

        /// <summary>
        /// Makes one visible column for each field of the data source.
        /// </summary>
        public void PopulateColumns()
        {
            updating = true;
            Columns.Clear();
            foreach (PropertyDescriptor field in ListBindingHelper.GetListItemProperties(GridControl?.DataSource))
            {
                Columns.Add(new GridColumn { Name = "col" + field.Name, FieldName = field.Name, Caption = field.DisplayName, VisibleIndex = Columns.Count });
            }
            updating = false;
            Bind();
        }

        /// <summary>
        /// Rebuilds the grid's columns from the visible view columns (all fields when the view has
        /// none) and binds it to the control's data source.
        /// </summary>
        internal void Bind()
        {
            DataGridView grid = Grid;
            if (grid == null || updating) return;
            if (Columns.Count == 0 && GridControl.DataSource != null)
            {
                PopulateColumns();
                return;
            }
            updating = true;
            grid.DataSource = null;
            grid.Columns.Clear();
            grid.Columns.AddRange(Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).Select(c => c.CreateColumn()).ToArray());
            ApplyOptions(grid);
            grid.DataSource = GridControl.DataSource;
            updating = false;
        }

        internal virtual void ApplyOptions(DataGridView grid)
        {
            grid.ReadOnly = OptionsBehavior.ReadOnly;
        }

        internal override void Attach()
        {
            if (attached == Grid) return;
            attached = Grid;
            if (attached == null) return;
            attached.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            attached.CellBeginEdit += (s, e) =>
            {
                CancelEventArgs args = new CancelEventArgs();
                ShowingEditor?.Invoke(this, args);
                e.Cancel = args.Cancel;
            };
            attached.CellMouseClick += (s, e) =>
            {
                EditorButton button = ButtonAt(e.ColumnIndex, e.RowIndex, e.Location);
                if (button == null) return;
                FocusedRowHandle = e.RowIndex;
                button.PerformClick();
            };
            attached.CellMouseMove += (s, e) =>
            {
                EditorButton button = ButtonAt(e.ColumnIndex, e.RowIndex, e.Location);
                if (button != null) attached.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = button.ToolTip ?? "";
            };
            Bind();
        }

        EditorButton ButtonAt(int column, int row, Point location)
        {
            if (row < 0 || column < 0 || !(attached.Columns[column] is EditorButtonColumn buttons)) return null;
            Rectangle cell = attached.GetCellDisplayRectangle(column, row, false);
            return buttons.Layout(new Rectangle(0, 0, cell.Width, cell.Height)).FirstOrDefault(b => b.Bounds.Contains(location)).Button;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
    }

    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject TopNewRow { get; } = new AppearanceObject();
    }

    /// <summary>
    /// The grid's view; its options are applied to the DataGridView each time it binds.
    /// </summary>
    public class GridView : ColumnView, ISupportInitialize
    {
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();

        internal override void ApplyOptions(DataGridView grid)
        {
            base.ApplyOptions(grid);
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            grid.MultiSelect = OptionsSelection.MultiSelect;
        }

        public void BeginInit() { }
        public void EndInit() => Bind();
    }

    namespace ViewInfo
    {
        // The project imports this namespace without using a type from it.
        internal static class NamespaceMarker
        {
        }
    }
}

namespace DevExpress.XtraGrid.Repository
{
    // The project imports this namespace without using a type from it.
    internal static class NamespaceMarker
    {
    }
}
