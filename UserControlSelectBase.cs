using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CYBEREL.WMS.Terminal
{
    /// <summary>
    /// Base of the item lists: a grid over a filtered view of the items; choosing a row raises
    /// OnSelectHandler with that row. A derived designer places dataGridItems.
    /// </summary>
    public class UserControlSelectBase : UserControl
    {
        public delegate void SelectHandler(object sender, DataRowEventArgs e);
        public event SelectHandler OnSelectHandler;

        protected DataGrid dataGridItems;

        private DataView _view;

        public UserControlSelectBase()
        {
            // Laid out at the size the derived designer expects, so its anchors keep the grid
            // between the filter row and the buttons.
            this.Size = new Size(216, 291);
            this.dataGridItems = new ListGrid(); // an empty list takes and loses the focus under Mono (see ListGrid)
            this.dataGridItems.Name = "dataGridItems";
            this.dataGridItems.Size = new Size(216, 232);
            this.dataGridItems.CaptionVisible = false;
            this.dataGridItems.ReadOnly = true;
            this.Controls.Add(this.dataGridItems);
        }

        /// <summary>
        /// The row under the grid's cursor, or null when the list is empty.
        /// </summary>
        public DataRow SelectedRow
        {
            get
            {
                int index = dataGridItems.CurrentRowIndex;
                if (_view == null || index < 0 || index >= _view.Count)
                    return null;
                return _view[index].Row;
            }
        }

        protected void LoadData(DataTable items, DataGridTableStyle style, string filter)
        {
            style.MappingName = items.TableName;
            dataGridItems.TableStyles.Clear();
            dataGridItems.TableStyles.Add(style);
            Bind(items, filter);
        }

        /// <summary>
        /// Shows only the rows matching the DataView expression (empty: all rows); with focusGrid
        /// the grid takes the focus. Each filter gets a view of its own: under Mono a grid whose
        /// view is filtered from no row back to rows keeps showing none.
        /// </summary>
        protected void ChangeFilter(string filter, bool focusGrid)
        {
            if (_view != null)
                Bind(_view.Table, filter);
            if (focusGrid)
                dataGridItems.Focus();
        }

        private void Bind(DataTable items, string filter)
        {
            _view = new DataView(items, filter, "", DataViewRowState.CurrentRows);
            dataGridItems.DataSource = _view;
        }

        /// <summary>
        /// Selects the list; with choose, the current row is also handed to OnSelectHandler.
        /// </summary>
        public void Select(bool choose)
        {
            dataGridItems.Focus();
            if (choose && OnSelectHandler != null)
                OnSelectHandler(this, new DataRowEventArgs(SelectedRow));
        }
    }
}
