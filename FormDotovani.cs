/*
 * Lists the product locations whose stock is below their set minimum, limited to the halls and
 * aisle ranges passed in as filters, and reloads that list every 15 seconds. `loadProducts` builds
 * the query and fills `_products`, then `loadDataToGridView` binds that table to the grid and
 * restores the marked row. `selectProduct` opens the transfer dialog for the marked row and
 * reloads afterwards. `_products` is the shared state that all three read. On load the form goes
 * full screen, loads once and only then starts the timer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using CYBEREL.WMS.Database.Client;
using CYBEREL.WMS.Common;

namespace CYBEREL.WMS.Terminal
{
    public partial class FormDotovani : Form
    {
        /// <summary>
        /// Holds the result of the latest query and is replaced on every reload; the grid binding,
        /// the row restore and `selectProduct` all read it.
        /// </summary>
        private DataTable _products = null;
        /// <summary>
        /// Each item becomes one hall and aisle range in the query; an empty list leaves the halls
        /// and aisles unrestricted.
        /// </summary>
        private List<FilterItem> _filters = null;

        public string SelectedProduct { get; set; }

        public FormDotovani(List<FilterItem> filters)
        {
            InitializeComponent();
            this.labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            this._filters = filters;

            this.SelectedProduct = string.Empty;
            // The designer sets KeyPreview, so Enter and Escape reach this handler even while the
            // grid has the focus.
            this.KeyDown += new KeyEventHandler(this.Dotovani_KeyDown);
            // The handler is wired here, but the timer is enabled only in the Load handler, after
            // the first load.
            this.timer1.Tick +=new System.EventHandler(this.timer1_Tick);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            loadProducts();
        }

        private void Dotovani_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.selectProduct();
            else if (e.KeyCode == Keys.Escape)
                this.end();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            this.end();
        }

        private void end()
        {
            this.Close();
        }

        private void buttonSelect_Click(object sender, EventArgs e)
        {
            this.selectProduct();
        }

        private void selectProduct()
        {
            // CurrentRowIndex is -1 when the grid has no current row, so nothing opens on an empty
            // list.
            if (this.dataGridProducts.CurrentRowIndex >= 0 && this.dataGridProducts.CurrentRowIndex < this._products.Rows.Count)
            {
                // The transfer dialog receives the raw DataRow, read through the list's view, which
                // a tap on a column header sorts; the list is reloaded afterwards because the
                // transfer may have brought the location up to its minimum.
                FormLoadTransferItem f = new FormLoadTransferItem(this._products.DefaultView[this.dataGridProducts.CurrentRowIndex].Row);
                f.ShowDialog();
                f.Dispose();
                this.loadProducts();
            }
        }

        private static string sqlText(object value)
        {
            // `Convert.ToString` turns null or DBNull into an empty string, and doubling each
            // quote keeps the value inside its SQL literal, e.g. A'1 becomes A''1.
            return Convert.ToString(value).Replace("'", "''");
        }

        private void loadProducts()
        {
            string query = string.Empty;
            Location loc = null;

            // With two filters the result is "(hall H1 AND aisle range) OR (hall H2 AND aisle
            // range)". The aisle bounds are inclusive and compared as text literals.
            foreach (FilterItem item in this._filters)
            {
                query = query + (string.IsNullOrEmpty(query) ? string.Empty : " OR ") + "(Locations.RefHall = '" + sqlText(item.RefHall) + "'" +
                         " AND Locations.Aisle >= '" + sqlText(item.AisleFrom) + "' AND Locations.Aisle <= '" + sqlText(item.AisleTo) + "')";
            }

            // Amount is the shortfall: with a minimum of 10 and 4 in stock it is 6. Missing values
            // count as 0, so a NULL stock against a minimum of 5 is listed with 5. Only items of
            // Type 1 that are below their minimum are kept. Because of the inner join, items with
            // no LocationLimits row never appear.
            this._products = DatabaseClient.ExecuteQuery("SELECT SKz.IDS, SKz.EAN, SKz.Nazev, LocationItems.RefPhSKz, LocationItems.RefLocation, ISNULL(LocationLimits.MinAmount, 0) - ISNULL(LocationItems.Amount, 0) as Amount, \r\n" +
		                                                "Halls.ShortCut as Hall, Locations.Aisle, Locations.Rack, Locations.Floor, Locations.Window \r\n" +
                                                        "FROM CYBEREL_WMS.dbo.LocationItems \r\n" + 
                                                        "INNER JOIN CYBEREL_WMS.dbo.LocationLimits ON LocationLimits.RefLocation = LocationItems.RefLocation AND LocationLimits.RefPhSkz = LocationItems.RefPhSKz \r\n" +
                                                        "INNEr JOIN CYBEREL_WMS.dbo.Locations ON Locations.ID = LocationItems.RefLocation \r\n" +
                                                        "INNEr JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall\r\n" +
                                                        "INNEr JOIN Skz ON Skz.ID = LocationItems.RefPhSKz\r\n" +
                                                        "WHERE (ISNULL(LocationItems.Amount, 0) < ISNULL(LocationLimits.MinAmount, 0) AND LocationItems.[Type] = 1)" + (string.IsNullOrEmpty(query) ? string.Empty : " AND (" + query + ")")).Tables[0];
            
            // On an empty result the select button is disabled and the grid is unbound, so a stale
            // list does not stay on screen.
            if (this._products == null || this._products.Rows.Count < 1)
            {
                this.buttonSelect.Enabled = false;
                this.loadDataToGridView();
            }
            else
            {
                this.buttonSelect.Enabled = true;
                // The readable location text is not in the query. It is added as a column after
                // loading and filled per row by `Location.ToString`.
                this._products.Columns.Add(new DataColumn("Location", typeof(string)));
                foreach (DataRow row in this._products.Rows)
                {
                    loc = new Location();
                    loc.Hall = row["Hall"].ToString();
                    loc.Aisle = row["Aisle"].ToString();
                    loc.Rack = row["Rack"].ToString();
                    loc.Floor = row["Floor"].ToString();
                    loc.Window = row["Window"].ToString();

                    row["Location"] = loc.ToString();
                }
                this.loadDataToGridView();
            }
        }

        private void loadDataToGridView()
        {
            if (this._products == null || this._products.Rows.Count < 1)
            {
                this.dataGridProducts.DataSource = null;
                return;
            }

            // The rebinding moves the grid back to its first row, unsorted, so the marked row is
            // found again in the new table by its product and location once the columns are set.
            DataTable shown = this.dataGridProducts.DataSource as DataTable;
            DataRow marked = shown != null && this.dataGridProducts.CurrentRowIndex >= 0 && this.dataGridProducts.CurrentRowIndex < shown.DefaultView.Count ? shown.DefaultView[this.dataGridProducts.CurrentRowIndex].Row : null;

            this.dataGridProducts.DataSource = null;
            this.dataGridProducts.DataSource = this._products;

            DataGridTableStyle tableStyle = new DataGridTableStyle();
            tableStyle.MappingName = this._products.TableName;

            DataGridTextBoxColumn textStyleCol = new DataGridTextBoxColumn();

            // The two zero-width key columns stay bound but hidden; the row restore below compares
            // their values.
            textStyleCol.Width = 0;
            textStyleCol.MappingName = "RefPhSkz";
            textStyleCol.HeaderText = "RefPhSkz";
            tableStyle.GridColumnStyles.Add(textStyleCol);

            textStyleCol = new DataGridTextBoxColumn();
            textStyleCol.Width = 0;
            textStyleCol.MappingName = "RefLocation";
            textStyleCol.HeaderText = "RefLocation";
            tableStyle.GridColumnStyles.Add(textStyleCol);

            textStyleCol = new DataGridTextBoxColumn();
            // With the grid 232 wide, (232 - 25) / 6 = 34, so Kód gets 68, Lokace 102 and Množství
            // 34. The division truncates before the multiplication.
            textStyleCol.Width = 2 * ((this.dataGridProducts.Width - 25) / 6);
            textStyleCol.MappingName = "IDS";
            textStyleCol.HeaderText = "Kód";
            tableStyle.GridColumnStyles.Add(textStyleCol);

            textStyleCol = new DataGridTextBoxColumn();
            textStyleCol.Width = 3 * ((this.dataGridProducts.Width - 25) / 6);
            textStyleCol.MappingName = "Location";
            textStyleCol.HeaderText = "Lokace";
            tableStyle.GridColumnStyles.Add(textStyleCol);

            textStyleCol = new DataGridTextBoxColumn();
            textStyleCol.Width = (this.dataGridProducts.Width - 25) / 6;
            textStyleCol.MappingName = "Amount";
            textStyleCol.HeaderText = "Množství";
            tableStyle.GridColumnStyles.Add(textStyleCol);

            // Clearing first leaves exactly one style mapped to the table, however often the list
            // reloads.
            this.dataGridProducts.TableStyles.Clear();
            this.dataGridProducts.TableStyles.Add(tableStyle);

            // The loop does not stop at the first match, so if several rows match, the last one
            // becomes current.
            if (marked != null)
                for (int i = 0; i < this._products.Rows.Count; i++)
                    if (this._products.Rows[i]["RefPhSKz"].Equals(marked["RefPhSKz"]) && this._products.Rows[i]["RefLocation"].Equals(marked["RefLocation"]))
                        this.dataGridProducts.CurrentRowIndex = i;
        }

        private void FormDotovani_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);
            this.loadProducts();
            // The first tick therefore comes 15 seconds after the initial load.
            this.timer1.Enabled = true;
        }
    }
}
