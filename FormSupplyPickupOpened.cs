/*
 * Lists orders that match a caller-supplied condition and opens the chosen one's items in a modal
 * dialog. The constructor stores the condition, and Load sets the form to full screen before
 * LoadOrders queries the orders and binds them to the grid. Enter on the grid or the open button
 * runs OpenOrder. OpenOrder reads the current row through the grid's binding context and shows
 * FormSupplyPickupItems. Once that dialog returns, `_autoClose` decides whether the list closes or
 * reloads. Escape or the back button closes the list without opening anything.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYBEREL.WMS.Common;
using CYBEREL.WMS.Database.Client;

namespace CYBEREL.WMS.Terminal
{
    /// <summary>
    /// The open supply orders matching a WHERE fragment over Inventaries; choosing one opens its
    /// items. Once that order is left the list closes by itself (its caller then reloads the zone
    /// counts), unless DisableAutoClose was called: then it lists the rest, for order after order.
    /// </summary>
    public partial class FormSupplyPickupOpened : Form
    {
        /// <summary>
        /// The text is spliced between WHERE and ORDER BY as it stands, so it must be a complete
        /// condition over Inventaries.
        /// </summary>
        private string _where;

        /// <summary>
        /// This flag is only read in OpenOrder after the items dialog returns, so DisableAutoClose
        /// works if called at any point before that.
        /// </summary>
        private bool _autoClose = true;

        /// <summary>
        /// This stays null until the first successful query. If a later query throws, the previous
        /// table is kept.
        /// </summary>
        private DataTable _orders;

        public FormSupplyPickupOpened(string where)
        {
            InitializeComponent();
            _where = where;
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            KeyDown += new KeyEventHandler(FormSupplyPickupOpened_KeyDown);
        }

        public void DisableAutoClose()
        {
            _autoClose = false;
        }

        void FormSupplyPickupOpened_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter opens an order only when the grid itself has focus, while Escape closes the
            // form from any control.
            if (e.KeyCode == Keys.Enter && dataGridOrders.Focused)
                OpenOrder();
            else if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void FormSupplyPickupOpened_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);
            // The column widths below are taken from the grid's width at the moment of loading, so
            // loading runs after the screen setup.
            LoadOrders();
        }

        private void LoadOrders()
        {
            try
            {
                _orders = DatabaseClient.ExecuteQuery(@"SELECT Inventaries.ID, Inventaries.Number, Inventaries.DateCreate
                                                        FROM CYBEREL_WMS.dbo.Inventaries
                                                        WHERE " + _where + @"
                                                        ORDER BY Inventaries.ID").Tables[0];

                DataGridTableStyle ts = new DataGridTableStyle();
                // The DataGrid applies a table style only when its MappingName equals the bound
                // table's name.
                ts.MappingName = _orders.TableName;

                DataGridTextBoxColumn tbcNumber = new DataGridTextBoxColumn();
                // Each column gets half of the width left after subtracting 25, using integer
                // division. For example, a 232-wide grid gives (232 - 25) / 2 = 103 for each
                // column.
                tbcNumber.Width = (dataGridOrders.Width - 25) / 2;
                tbcNumber.MappingName = "Number";
                tbcNumber.HeaderText = "Číslo";
                ts.GridColumnStyles.Add(tbcNumber);

                DataGridTextBoxColumn tbcDate = new DataGridTextBoxColumn();
                tbcDate.Width = (dataGridOrders.Width - 25) / 2;
                tbcDate.MappingName = "DateCreate";
                tbcDate.HeaderText = "Vytvořen";
                // The format shows day, month and time but no year.
                tbcDate.Format = "dd.MM. HH:mm";
                ts.GridColumnStyles.Add(tbcDate);

                // Clearing first makes each reload replace the style rather than add another one
                // with the same mapping name.
                dataGridOrders.TableStyles.Clear();
                dataGridOrders.TableStyles.Add(ts);
                dataGridOrders.DataSource = _orders;

                // Mono's DataGrid, focused while empty, edits a cell that isn't there and throws:
                // an empty list leaves the focus on "Zpět".
                if (_orders.Rows.Count < 1)
                {
                    ActiveControl = buttonBack;
                    MessageBox.Show("Nejsou žádné otevřené předpisy.", "Info", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
                else
                    dataGridOrders.Focus();
            }
            catch (Exception ex)
            {
                // On a query error the form stays open, and the grid keeps whatever it showed
                // before.
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        private void OpenOrder()
        {
            // CurrentRowIndex is -1 when the grid has no current row.
            if (_orders == null || _orders.Rows.Count < 1 || dataGridOrders.CurrentRowIndex < 0)
                return;

            // The binding context's current item for the data source is the DataRowView of the
            // selected row.
            DataRow row = ((DataRowView)dataGridOrders.BindingContext[dataGridOrders.DataSource].Current).Row;
            FormSupplyPickupItems frm = new FormSupplyPickupItems(Convert.ToInt32(row["ID"]), row["Number"].ToString());
            // ShowDialog blocks until the items form closes.
            frm.ShowDialog();

            if (_autoClose)
                Close();
            else
                LoadOrders();
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            OpenOrder();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
