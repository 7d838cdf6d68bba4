// Stand-in for the DevExpress WinForms library (no registry serves it): the grid that MainWnd
// uses, built on System.Windows.Forms.DataGridView. Only the members that the client calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>Shows the rows of its DataSource, one column per public property of the row type.</summary>
    public class GridControl : DataGridView
    {
        private BaseView mainView;

        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                mainView.GridControl = this;
            }
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            // Mono's DataGridView makes a text column for an Image property, so the columns are
            // made here, each named after its property.
            Columns.Clear();
            foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(DataSource))
            {
                DataGridViewColumn column = property.PropertyType == typeof(Image) ? new DataGridViewImageColumn()
                    : property.PropertyType == typeof(bool) ? new DataGridViewCheckBoxColumn()
                    : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                column.Name = column.DataPropertyName = property.Name;
                Columns.Add(column);
            }
            (mainView as GridView)?.ApplyOptions();
            base.OnDataSourceChanged(e);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            // Mono draws header text at the left whatever its alignment, so centred headers are drawn here.
            if (e.Handled || e.RowIndex != -1 || e.ColumnIndex < 0 || ColumnHeadersDefaultCellStyle.Alignment != DataGridViewContentAlignment.MiddleCenter)
                return;
            e.PaintBackground(e.ClipBounds, false);
            TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, e.CellBounds, e.CellStyle.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            e.Handled = true;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        private readonly DataGridViewColumn column;

        internal OptionsColumn(DataGridViewColumn column)
        {
            this.column = column;
        }

        public bool AllowEdit
        {
            get { return !column.ReadOnly; }
            set { column.ReadOnly = !value; }
        }
    }

    /// <summary>A view of one grid column; its settings live in the DataGridViewColumn.</summary>
    public class GridColumn
    {
        internal readonly DataGridViewColumn Column;

        internal GridColumn(DataGridViewColumn column)
        {
            Column = column;
            OptionsColumn = new OptionsColumn(column);
            AppearanceCell = new AppearanceObject(a => column.DefaultCellStyle.Alignment = a);
        }

        public string FieldName => Column.DataPropertyName;
        public OptionsColumn OptionsColumn { get; }
        public AppearanceObject AppearanceCell { get; }

        public bool Visible
        {
            get { return Column.Visible; }
            set { Column.Visible = value; }
        }

        public string Caption
        {
            get { return Column.HeaderText; }
            set { Column.HeaderText = value; }
        }

        public int Width
        {
            get { return Column.Width; }
            set { Column.Width = value; }
        }

        public RepositoryItem ColumnEdit
        {
            get { return Column.Tag as RepositoryItem; }
            set { Column.Tag = value; }
        }
    }

    public class GridColumnCollection
    {
        private readonly GridView view;

        internal GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        public GridColumn this[string fieldName]
        {
            get
            {
                DataGridViewColumn column = view.GridControl.Columns[fieldName];
                // Each lookup wraps a new GridColumn, so two lookups of one field give different
                // objects, unlike the single column object that DevExpress keeps.
                return column == null ? null : new GridColumn(column);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component
    {
        private GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value)
                    return;
                gridControl = value;
                OnGridControlChanged();
            }
        }

        protected virtual void OnGridControlChanged() { }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(GridColumn column, object value)
        {
            Column = column;
            Value = value;
        }

        public GridColumn Column { get; }
        public object Value { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class OptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
    }

    public class OptionsView
    {
        /// <summary>
        /// Only stored: no group panel is drawn either way here, unlike DevExpress, where false
        /// hides it.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
    }

    public class GridViewAppearances
    {
        internal GridViewAppearances(GridView view)
        {
            HeaderPanel = new AppearanceObject(a => view.GridControl.ColumnHeadersDefaultCellStyle.Alignment = a);
        }

        public AppearanceObject HeaderPanel { get; }
    }

    public class GridView : BaseView, ISupportInitialize
    {
        public GridView()
        {
            Columns = new GridColumnCollection(this);
            Appearance = new GridViewAppearances(this);
        }

        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;

        public OptionsBehavior OptionsBehavior { get; } = new OptionsBehavior();
        public OptionsView OptionsView { get; } = new OptionsView();
        public GridColumnCollection Columns { get; }
        public GridViewAppearances Appearance { get; }

        public int RowHeight
        {
            get { return GridControl.RowTemplate.Height; }
            set { GridControl.RowTemplate.Height = value; }
        }

        public object GetFocusedRowCellValue(string fieldName)
        {
            return GridControl.CurrentRow?.Cells[fieldName].Value;
        }

        public void BeginInit() { }

        public void EndInit() { }

        internal void ApplyOptions()
        {
            GridControl.AllowUserToAddRows = OptionsBehavior.AllowAddRows == DefaultBoolean.True;
            GridControl.AllowUserToDeleteRows = OptionsBehavior.AllowDeleteRows == DefaultBoolean.True;
        }

        protected override void OnGridControlChanged()
        {
            GridControl.CellContentClick += OnCellContentClick;
        }

        private void OnCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewColumn column = e.RowIndex < 0 ? null : GridControl.Columns[e.ColumnIndex];
            if (!(column?.Tag is RepositoryItemToggleSwitch))
                return;
            // The click has made that row current. The handler may rebuild the bound list, which
            // is safe only once the click has been handled.
            bool value = !(bool)GridControl[e.ColumnIndex, e.RowIndex].Value;
            CellValueChangedEventArgs args = new CellValueChangedEventArgs(new GridColumn(column), value);
            // The toggled value is never written to the cell or the row here, so handlers get it
            // only from args.Value. DevExpress raises CellValueChanging while the editor changes
            // and CellValueChanged after posting the value, not both together after the click.
            GridControl.BeginInvoke((Action)(() =>
            {
                CellValueChanging?.Invoke(this, args);
                CellValueChanged?.Invoke(this, args);
            }));
        }
    }
}
