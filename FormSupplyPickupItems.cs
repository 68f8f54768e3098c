/*
 * Works through one supply order, an Inventaries row, on three tabs. Load reads the header, keeps
 * the zone's SQLWhere in _filter and switches to the loading tab. Every switch to the items or
 * loading tab re-reads the per-product list into _items. Choosing a row on the items tab stores
 * its RefPhSkz in _selectedItemID and jumps to loading, which receives it once, after which it is
 * cleared. The loading control can ask for a reload, and its completion event stamps the order
 * loaded and complete, then closes the form.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYBEREL.WMS.Common;
using CYBEREL.WMS.Database;
using CYBEREL.WMS.Database.Client;

namespace CYBEREL.WMS.Terminal
{
    /// <summary>
    /// A supply order (pick-up zone or expedition): header (0), items (1) and loading (2), one item
    /// per product. Loading everything and confirming marks the order loaded and complete.
    /// </summary>
    public partial class FormSupplyPickupItems : Form
    {
        /// <summary>
        /// Inventaries ID used by the header query, ReloadItems and the completion update.
        /// </summary>
        private int _inventaryID;

        /// <summary>
        /// The supply zone's SQLWhere: limits the source locations the loading tab suggests.
        /// </summary>
        private string _filter;

        /// <summary>
        /// Shared by the items grid and the loading control. Each reload replaces the whole table
        /// instead of updating it.
        /// </summary>
        private DataTable _items;

        /// <summary>
        /// Null means no product is preselected. Set from the items tab and consumed by the next
        /// switch to the loading tab.
        /// </summary>
        private int? _selectedItemID;

        public FormSupplyPickupItems(int inventaryID, string number)
        {
            InitializeComponent();
            _inventaryID = inventaryID;

            // The number comes from the caller and is shown as the title as given, not read from
            // the database.
            label1.Text = number;
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;

            userControlSupplyPickupHeader1.OnCloseHandler += new UserControlSupplyPickupHeader.CloseHandler(userControlSupplyPickupHeader1_OnCloseHandler);
            userControlSelectItem1.OnSelectHandler += new UserControlSelectBase.SelectHandler(userControlSelectItem1_OnSelectHandler);
            userControlSupplyPickupLoading1.OnReloadRequestHandler += new UserControlSupplyPickupLoading.ReloadRequestHandler(userControlSupplyPickupLoading1_OnReloadRequestHandler);
            userControlSupplyPickupLoading1.OnCompleteHandler += new UserControlSupplyPickupLoading.CompleteHandler(userControlSupplyPickupLoading1_OnCompleteHandler);
            KeyDown += new KeyEventHandler(FormSupplyPickupItems_KeyDown);
        }

        void FormSupplyPickupItems_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // The loading control's blinking is stopped on both close paths this form handles:
                // Escape here and the header's close event.
                userControlSupplyPickupLoading1.StopPanelBlink();
                Close();
            }
        }

        void userControlSupplyPickupLoading1_OnReloadRequestHandler(object sender, EventArgs e)
        {
            try
            {
                ReloadItems();
                // Unlike the tab switch, this passes no preselected item and true as the last
                // argument.
                userControlSupplyPickupLoading1.LoadData(_items, _filter, null, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        void userControlSupplyPickupLoading1_OnCompleteHandler(object sender, EventArgs e)
        {
            try
            {
                // Both dates get the same server time from GETDATE(). If the update throws, the
                // error is shown and the form stays open.
                DatabaseClient.ExecuteNonQuery("UPDATE CYBEREL_WMS.dbo.Inventaries SET DateLoaded = GETDATE(), DateComplete = GETDATE() WHERE ID = @ID",
                    new SQLParameter("@ID", _inventaryID));
                MessageBox.Show("Předpis byl úspěšně uzavřen.", "Info", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        void userControlSelectItem1_OnSelectHandler(object sender, DataRowEventArgs e)
        {
            try
            {
                // A null row is ignored, so nothing changes. A DBNull RefPhSkz makes
                // Convert.ToInt32 throw, and the catch below shows that.
                if (e.Row != null)
                {
                    // RefPhSkz identifies the item; the tab switch hands it to the loading tab once.
                    _selectedItemID = Convert.ToInt32(e.Row["RefPhSkz"]);
                    // Selection happens on tab 1, so setting index 2 changes the tab and raises
                    // SelectedIndexChanged.
                    tabControl1.SelectedIndex = 2;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        void userControlSupplyPickupHeader1_OnCloseHandler(object sender, EventArgs e)
        {
            userControlSupplyPickupLoading1.StopPanelBlink();
            Close();
        }

        private void FormSupplyPickupItems_Load(object sender, EventArgs e)
        {
            try
            {
                FormsHelpers.SetFullScreen(this);

                // The LEFT JOINs keep the header row when the creator, filter or pick-up zone is
                // missing. Those columns are then DBNull, and ToString prints them as empty.
                DataTable header = DatabaseClient.ExecuteQuery(@"SELECT Inventaries.Number, Inventaries.DateCreate, Users.[Text] as Creator, Filters.Name as FilterName, Filters.SQLWhere, PickUpZones.Name as PickUpZoneName
                                                                FROM CYBEREL_WMS.dbo.Inventaries
                                                                LEFT JOIN CYBEREL_WMS.dbo.Users ON Users.ID = Inventaries.Creator
                                                                LEFT JOIN CYBEREL_WMS.dbo.Filters ON Filters.ID = Inventaries.RefFilter
                                                                LEFT JOIN CYBEREL_WMS.dbo.PickUpZones ON PickUpZones.ID = Inventaries.RefPickUpZone
                                                                WHERE Inventaries.ID = @ID", new SQLParameter("@ID", _inventaryID)).Tables[0];

                // With no header row, _filter stays null and the header tab stays unfilled, but
                // the loading tab still opens.
                if (header != null && header.Rows.Count > 0)
                {
                    // SQLWhere is passed unchanged to the loading control as its location filter.
                    _filter = header.Rows[0]["SQLWhere"].ToString();

                    StringBuilder info = new StringBuilder();
                    info.AppendLine("Číslo: " + header.Rows[0]["Number"].ToString());
                    info.AppendLine("Zóna: " + header.Rows[0]["FilterName"].ToString());
                    info.AppendLine("Pick-up zóna: " + header.Rows[0]["PickUpZoneName"].ToString());
                    info.AppendLine("Datum: " + header.Rows[0]["DateCreate"].ToString());
                    info.AppendLine("Vytvořil: " + header.Rows[0]["Creator"].ToString());
                    userControlSupplyPickupHeader1.LoadData(info.ToString());
                }

                // Opening on the loading tab raises SelectedIndexChanged, which loads the items.
                tabControl1.SelectedIndex = 2;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// One row per product with the columns the loading control reads; sorted by the source
        /// location's Order (-1 without one) as the control's counter is.
        /// </summary>
        private void ReloadItems()
        {
            // Groups the order's lines by product, summing Amount and LoadedAmount with NULL
            // counted as 0. For example, lines with Amount 5 and NULL and LoadedAmount 2 and 3
            // give Amount 5 and LoadedAmount 5. Each destination part (hall, aisle, rack, floor,
            // window) is its own MIN, so for a product with several destination locations the
            // parts can come from different locations. Lines whose product has no SKz row are
            // dropped by the INNER JOIN, and ties in Order are broken by RefPhSkz.
            _items = DatabaseClient.ExecuteQuery(@"SELECT Inventaries.ID as InventaryID, Inventaries.[Type] as InventaryType, Inventaries.RefPickUpZone as PickUpZone, PickUpZones.Name as PickUpZoneName,
                                                    InventaryItems.RefPhSkz, SKz.IDS, SKz.Nazev, SUM(ISNULL(InventaryItems.Amount, 0)) as Amount, SUM(ISNULL(InventaryItems.LoadedAmount, 0)) as LoadedAmount,
                                                    ISNULL(MIN(srcLocations.[Order]), -1) as [Order],
                                                    MIN(destHalls.ShortCut) as destHall, MIN(destLocations.Aisle) as destAisle, MIN(destLocations.Rack) as destRack, MIN(destLocations.Floor) as destFloor, MIN(destLocations.Window) as destWindow
                                                    FROM CYBEREL_WMS.dbo.Inventaries
                                                    INNER JOIN CYBEREL_WMS.dbo.InventaryItems ON InventaryItems.RefInventary = Inventaries.ID
                                                    INNER JOIN SKz ON SKz.ID = InventaryItems.RefPhSkz
                                                    LEFT JOIN CYBEREL_WMS.dbo.PickUpZones ON PickUpZones.ID = Inventaries.RefPickUpZone
                                                    LEFT JOIN CYBEREL_WMS.dbo.Locations srcLocations ON srcLocations.ID = InventaryItems.RefSrcLocation
                                                    LEFT JOIN CYBEREL_WMS.dbo.Locations destLocations ON destLocations.ID = InventaryItems.RefDestLocation
                                                    LEFT JOIN CYBEREL_WMS.dbo.Halls destHalls ON destHalls.ID = destLocations.RefHall
                                                    WHERE Inventaries.ID = @ID
                                                    GROUP BY Inventaries.ID, Inventaries.[Type], Inventaries.RefPickUpZone, PickUpZones.Name, InventaryItems.RefPhSkz, SKz.IDS, SKz.Nazev
                                                    ORDER BY [Order], InventaryItems.RefPhSkz", new SQLParameter("@ID", _inventaryID)).Tables[0];
        }

        /// <summary>
        /// The header tab (0) does nothing here because its text is filled once in Load. Tabs 1 and
        /// 2 both re-read the items from the database before showing them.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The only control wired to this handler in the designer is tabControl1.
                int page = (sender as TabControl).SelectedIndex;
                if (page == 1 || page == 2)
                {
                    ReloadItems();

                    if (page == 1)
                    {
                        // With no rows, the grid is not reloaded and keeps whatever it showed
                        // before.
                        if (_items != null && _items.Rows.Count > 0)
                        {
                            // The style is rebuilt on every visit. Only three of the item columns
                            // are shown, and each MappingName must match an alias in ReloadItems.
                            DataGridTableStyle tableStyle = new DataGridTableStyle();

                            DataGridTextBoxColumn column1 = new DataGridTextBoxColumn();
                            column1.MappingName = "IDS";
                            column1.HeaderText = "Kód";
                            tableStyle.GridColumnStyles.Add(column1);

                            DataGridTextBoxColumn column2 = new DataGridTextBoxColumn();
                            column2.MappingName = "LoadedAmount";
                            column2.HeaderText = "Vloženo";
                            tableStyle.GridColumnStyles.Add(column2);

                            DataGridTextBoxColumn column3 = new DataGridTextBoxColumn();
                            column3.MappingName = "Amount";
                            column3.HeaderText = "Celkem";
                            tableStyle.GridColumnStyles.Add(column3);

                            userControlSelectItem1.LoadData(_items, tableStyle);
                        }
                    }
                    else
                    {
                        // The preselected product, or null, is passed with false as the last
                        // argument, unlike the reload request, which passes true.
                        userControlSupplyPickupLoading1.LoadData(_items, _filter, _selectedItemID, false);
                        // Cleared at once so a later manual switch to the loading tab opens with
                        // no preselection.
                        _selectedItemID = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // An error is shown, and the tab that was switched to stays selected.
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
