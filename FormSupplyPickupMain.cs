/*
 * Lists supply zones (Filters rows of type 1) with a per-zone count from a stored procedure,
 * filters them by the pick-up zone chosen in the combo box, and opens or creates supply orders for
 * them. Load runs loadZones before loadPickupZones. loadZones rebuilds the shared _zones table,
 * binds it through loadDataToGridView and reapplies the combo box's filter to the table's
 * DefaultView. CreateNew is reached from the button or from Enter on the grid. It asks DialogCount
 * for a quantity, creates the order by stored procedure and shows FormSupplyPickupItems. After
 * each dialog the zones are reloaded, the grid is focused and row 0 is selected.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYBEREL.WMS.Common;
using CYBEREL.WMS.Database;
using CYBEREL.WMS.Database.Client;

namespace CYBEREL.WMS.Terminal
{
    /// <summary>
    /// Zobrazí seznam zón pro přípavu zboží na pick-up zóny
    /// </summary>
    public partial class FormSupplyPickupMain : Form
    {
        #region Private fields

        /// <summary>
        /// Zóny pro přípravu zboží
        /// </summary>
        DataTable _zones = null;

        #endregion

        /// <summary>
        /// Konstruktor
        /// </summary>
        public FormSupplyPickupMain()
        {
            // InitializeComponent must run first because it creates labelStatus and the other
            // controls used below.
            InitializeComponent();

            // Replaces the label's initial text with the name of the logged-in user from the
            // UserObject singleton.
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;

            // zachycení klávesy ENTER
            this.KeyDown +=new KeyEventHandler(FormSupplyPickupMain_KeyDown);
        }


        /// <summary>
        /// Odchytí stisk klávesy a provede náležitou akci
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        void FormSupplyPickupMain_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so this handler sees keys before the focused control
            // does. Only Enter pressed while the grid has focus starts a new order, and any other
            // key is left alone.
            if (e.KeyCode == Keys.Enter)
            {
                if (dataGridZones.Focused)
                {
                    CreateNew();
                    return;
                }
            }
        }


        /// <summary>
        /// Načítá zóny
        /// </summary>
        private void loadZones()
        {
            string sQuery;
            // Only filters of type 1 are loaded. RefPickupZone links each one to a pick-up zone
            // and is what the row filters below test.
            sQuery = @"SELECT Filters.ID, Filters.Name, Filters.SQLWhere, Filters.RefPickupZone
                                                    FROM CYBEREL_WMS.dbo.Filters 
                                                    WHERE Filters.[Type] = @Type";

            SQLParameter[] parameters = new SQLParameter[1];
            parameters[0] = new SQLParameter("Type", 1);

            // Each call replaces _zones with a fresh table, so the client-side Cnt column added
            // below exists exactly once per table.
            _zones = DatabaseClient.ExecuteQuery(sQuery, parameters).Tables[0];

            // With no zones, both actions are disabled and the grid is cleared, because there is no
            // zone to create or open an order for. Zones found later enable them again.
            if (_zones == null || _zones.Rows.Count < 1)
            {
                buttonOpened.Enabled = false;
                buttonNew.Enabled = false;
            }
            else
            {
                buttonOpened.Enabled = true;
                buttonNew.Enabled = true;

                // Cnt is filled per row below. A row for which the procedure returns no rows keeps
                // DBNull there.
                DataColumn col = new DataColumn("Cnt",typeof(decimal));
                _zones.Columns.Add(col);

                DataTable dt;
                // načtení celkového počtu produktů v zóně aplikovaným filtrem
                foreach (DataRow row in _zones.Rows)
                {
                    // Runs one query per zone, so N zones cost N+1 database round trips per
                    // reload.
                    sQuery = @"DECLARE @Count int
                                                                        EXEC dbo.PROC_GetSupplyZoneRecordsCountFromWMS @FilterID, @Count = @Count OUTPUT
                                                                        SELECT @Count";
                    parameters = new SQLParameter[1];
                    parameters[0] = new SQLParameter("FilterID", row["ID"]);

                    dt = DatabaseClient.ExecuteQuery(sQuery, parameters).Tables[0];
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        row["Cnt"] = Convert.ToDecimal(dt.Rows[0][0]);
                    }
                }
            }
            // Binding happens after the counts are filled. When there are no zones, this clears
            // the grid's data source instead.
            loadDataToGridView();

            // načtení daných zón pro daný pickup
            DataRowView rv = (DataRowView)comboBoxPickUpZone.SelectedItem;
            // The new table's DefaultView starts unfiltered, so the pick-up zone filter must be
            // applied again. For example, a selected pick-up zone with ID 3 gives "RefPickUpZone =
            // 3". On first load the combo box is not yet bound, so SelectedItem is null and no
            // filter is set here.
            if (dataGridZones.DataSource != null)
            {
                if (rv != null)
                {
                    (dataGridZones.DataSource as DataTable).DefaultView.RowFilter = rv.Row["ID"] == DBNull.Value ? "RefPickUpZone is null" : "RefPickUpZone = " + rv.Row["ID"].ToString();
                }
            }
        }


        /// <summary>
        /// Načítá pickup zóny
        /// </summary>
        private void loadPickupZones()
        {
            string sQuery;
            // The combo box's data source is set only when pick-up zones exist. Otherwise
            // SelectedItem stays null and the grid is shown unfiltered.
            sQuery = @"SELECT * FROM CYBEREL_WMS.dbo.PickUpZones";

            DataTable dt;
            dt = DatabaseClient.ExecuteQuery(sQuery).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                // Sorting the view by ID fixes the order of the combo box items.
                dt.DefaultView.Sort = "ID";
                comboBoxPickUpZone.DataSource = dt.DefaultView;
                comboBoxPickUpZone.DisplayMember = "Name";
                // Gives the combo box the form's binding context, which also serves the grid.
                comboBoxPickUpZone.BindingContext = this.BindingContext;
            }
        }


        /// <summary>
        /// Načtení dat do gridu
        /// </summary>
        void loadDataToGridView()
        {
            // An empty or missing table unbinds the grid, so the key handler and CreateNew find
            // nothing to act on.
            if (_zones == null || _zones.Rows.Count < 1)
            {
                this.dataGridZones.DataSource = null;
                return;
            }

            // načtení dat do Gridu
            dataGridZones.DataSource = _zones;

            // nastavení sloupců
            DataGridTableStyle ts = new DataGridTableStyle();
            // The grid applies a table style only to the table whose name matches MappingName, so
            // this must be set from the bound table.
            ts.MappingName = _zones.TableName;

            DataGridTextBoxColumn tbcID = new DataGridTextBoxColumn();
            // A width of 0 hides the ID column. ID stays in the row for CreateNew.
            tbcID.Width = 0;
            tbcID.MappingName = "ID";
            tbcID.HeaderText = "ID";
            ts.GridColumnStyles.Add(tbcID);

            DataGridTextBoxColumn tbcName = new DataGridTextBoxColumn();
            // Name gets two thirds and Cnt one third of the grid width less 25. For a width of
            // 232: (232 − 25) / 3 = 69 by integer division, so Name is 138 and Cnt is 69.
            tbcName.Width = 2*((dataGridZones.Width - 25) / 3);
            tbcName.MappingName = "Name";
            tbcName.HeaderText = "Zóna";
            ts.GridColumnStyles.Add(tbcName);

            DataGridTextBoxColumn tbcCnt = new DataGridTextBoxColumn();
            tbcCnt.Width = (dataGridZones.Width - 25) / 3;
            tbcCnt.MappingName = "Cnt";
            tbcCnt.HeaderText = "Počet";
            ts.GridColumnStyles.Add(tbcCnt);

            // Clearing first leaves only the style built for the current table after repeated
            // reloads.
            dataGridZones.TableStyles.Clear();
            dataGridZones.TableStyles.Add(ts);

        }


        #region Handling events

        /// <summary>
        /// Ošetření tlačítka zpět
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion


        private void FormSupplyPickupMain_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);

            // Zones are loaded before the pick-up zones, so the initial filter is not applied
            // here.
            loadZones();

            loadPickupZones();

            // Focusing the grid lets Enter reach CreateNew through the key handler. Row 0 is
            // selected only when zones exist.
            dataGridZones.Focus();
            if (_zones != null && _zones.Rows.Count > 0)
            {
                dataGridZones.Select(0);
            }
        }

        /// <summary>
        /// Vytvoření nového inventàře
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            CreateNew();
        }


        /// <summary>
        /// Zobrazí otevřené inventáře
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOpened_Click(object sender, EventArgs e)
        {
            DataRowView rv = (DataRowView)comboBoxPickUpZone.SelectedItem;
            // Open orders are those of the supply pick-up type not yet loaded, limited to the
            // selected pick-up zone, or to orders without one when there is none to select. This
            // uses the same null rule as the grid filter.
            string sFilter = "Inventaries.[Type] = " + ((int)InventaryType.SupplyPickupZone).ToString() +
                                            " AND Inventaries.DateLoaded is null" +
                                            " AND " + (rv == null || rv.Row["ID"] == DBNull.Value ? "RefPickUpZone is null" : "RefPickUpZone = " + rv.Row["ID"].ToString());
            // The order list is modal. Zones are reloaded after it closes, because their counts
            // may have changed.
            FormSupplyPickupOpened frm = new FormSupplyPickupOpened(sFilter);
            frm.ShowDialog();

            loadZones();

            dataGridZones.Focus();
            if (_zones != null && _zones.Rows.Count > 0)
            {
                dataGridZones.Select(0);
            }
        }


        /// <summary>
        /// Metoda vytvoří nový inventář
        /// </summary>
        private void CreateNew()
        {
            DialogCount frmDialog;

            try
            {
                // The selected row index must be within the rows the filter shows. Otherwise no
                // order is created.
                if (_zones == null || _zones.Rows.Count < 1 || dataGridZones.CurrentRowIndex < 0 || dataGridZones.CurrentRowIndex >= _zones.DefaultView.Count)
                    return;

                // A grid bound to a DataTable goes through its DefaultView, so cm.Current is the
                // row the user sees selected in the filtered list and not an index into
                // _zones.Rows.
                BindingManagerBase cm = dataGridZones.BindingContext[dataGridZones.DataSource];
                // A zone with a count below 1 gets a warning and a reload instead of the quantity
                // dialog.
                if (Convert.ToInt32(((DataRowView)cm.Current).Row["Cnt"]) < 1)
                {
                    MessageBox.Show("Ve vybrané zóně se nenachází žádné produkty k dotování pick-up zóny!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    loadZones();
                    return;
                }

                frmDialog = new DialogCount(Convert.ToInt32(((DataRowView)cm.Current).Row["Cnt"]),Convert.ToInt32(((DataRowView)cm.Current).Row["Cnt"]));
                if (frmDialog.ShowDialog() == DialogResult.OK)
                {
                    int iCount = frmDialog.ReturnValue;
                    // A quantity of 0 or less creates nothing and only shows a message.
                    if (iCount > 0)
                    {
                        // Vytvoření inventáře ve WMS
                        string sQuery;
                        sQuery = @"DECLARE @Number varchar(50)
                                                                                DECLARE @ID int
                                                                                EXEC dbo.PROC_CreateSupplyPickupInventaryInWMS @FilterID, @Cnt, @User, @InventaryNumber = @Number OUTPUT, @InventaryID = @ID OUTPUT
                                                                                SELECT @ID as ID, @Number as Number";
                        SQLParameter[] parameters = new SQLParameter[3];
                        // The filter ID comes from the hidden ID column of the current row.
                        parameters[0] = new SQLParameter("FilterID", ((DataRowView)cm.Current).Row["ID"]);
                        parameters[1] = new SQLParameter("Cnt", iCount);
                        parameters[2] = new SQLParameter("User", UserObject.Instance.ID);

                        DataTable dt = DatabaseClient.ExecuteQuery(sQuery, parameters).Tables[0];

                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // A null ID means the procedure created no order, because the zone has
                            // no products left to supply since the counts were loaded.
                            if (dt.Rows[0]["ID"] == DBNull.Value)
                            {
                                MessageBox.Show("Ve vybrané zóně se již nenachází žádné produkty pro dotování pick-up lokace!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            }
                            else
                            {
                                FormSupplyPickupItems frm = new FormSupplyPickupItems(Convert.ToInt32(dt.Rows[0][0]), dt.Rows[0][1].ToString());
                                frm.ShowDialog();
                            } 
                        }
                        else
                        {
                            // Reached when the query returns no row at all.
                            MessageBox.Show("Chyba při vytváření předpisu!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Množství musí být větší než 0!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }
                }

                // Reloads whether the quantity dialog was confirmed or cancelled, so the counts
                // always reflect the database.
                loadZones();

                dataGridZones.Focus();
                if (_zones != null && _zones.Rows.Count > 0)
                {
                    dataGridZones.Select(0);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the queries or the dialogs ends up here. The zones are then
                // not reloaded.
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Uses the same rule as loadZones. While the grid is unbound, nothing is filtered.
        /// </summary>
        private void comboBoxPickUpZone_SelectedIndexChanged(object sender, EventArgs e)
        {
            // načtení daných zón pro daný pickup
            DataRowView rv = (DataRowView)comboBoxPickUpZone.SelectedItem;
            if (dataGridZones.DataSource != null)
            {
                if (rv != null)
                {
                    (dataGridZones.DataSource as DataTable).DefaultView.RowFilter = rv.Row["ID"] == DBNull.Value ? "RefPickUpZone is null" : "RefPickUpZone = " + rv.Row["ID"].ToString();
                }
            }
        }

        private void linkLabelRefresh_Click(object sender, EventArgs e)
        {
            // Reloads only the zones and their counts; the list of pick-up zones in the combo box
            // is kept.
            loadZones();

            dataGridZones.Focus();
            if (_zones != null && _zones.Rows.Count > 0)
            {
                dataGridZones.Select(0);
            }
        }


    }
}
