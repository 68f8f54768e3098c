/*
 * Shows one FA, SKPV or SKMP document on a three-tab terminal form: header text, a grid of its
 * stock items and a loading page. On load the header row and its SQLWhere filter are read, then
 * the form jumps to the loading tab. Every switch to the items or loading tab re-queries _items
 * through ReloadItems and hands that table to the tab's control. Picking an item stores its
 * RefPhSkz in _selectedItemID and switches to the loading tab, which passes it on once and clears
 * it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;

using CYBEREL.WMS.Database;
using CYBEREL.WMS.Database.Client;
using CYBEREL.WMS.Common;
using CYBEREL.WMS.Common.SystemTypes;

namespace CYBEREL.WMS.Terminal
{
    public partial class FormVykryvaniItems : Form
    {
        /// <summary>
        /// Put into the item queries as the ORDER value of items with no matching location, so the
        /// ascending sort puts them before any location whose Order is above -1.
        /// </summary>
        private const int NULL_LOCATION_ORDER = -1;

        private int _docID;
        /// <summary>
        /// Selects the FA, SKPV or SKMP tables for the queries; any other value leaves the header
        /// empty and _items unchanged.
        /// </summary>
        private PhDocTypes _docType;
        
        /// <summary>
        /// SQLWhere text from the header query, read once on load and passed to the loading
        /// control; it stays null if no header row was found.
        /// </summary>
        private string _filter;
        
        /// <summary>
        /// Latest ReloadItems result, shared by the items grid and the loading control.
        /// </summary>
        private DataTable _items;

        /// <summary>
        /// Item picked on the items tab, kept only until the next switch to the loading tab.
        /// </summary>
        private int? _selectedItemID;

        /// <summary>
        /// Number is only shown in the title label; docID must be a row of the table that docType
        /// selects.
        /// </summary>
        public FormVykryvaniItems(int docID, string Number, PhDocTypes docType)
        {
            InitializeComponent();
            _docID = docID;
            _docType = docType;
            
            label1.Text = Number;
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;

            //zaregistrování zachytávačů událostí pro komponenty na formuláři
            userControlSupplyPickupHeader1.OnCloseHandler += new UserControlSupplyPickupHeader.CloseHandler(userControlSupplyPickupHeader1_OnCloseHandler);
            userControlSelectItem1.OnSelectHandler += new UserControlSelectBase.SelectHandler(userControlSelectItem1_OnSelectHandler);
            userControlSupplyPickupHeader1.OnCompleteHandler += new UserControlSupplyPickupHeader.CompleteHandler(userControlSupplyPickupHeader1_OnCompleteHandler);
            // Lets the loading control ask for fresh data without a tab change.
            userControlVykryvaniLoading1.OnReloadRequestHandler += new UserControlVykryvaniLoading.ReloadRequestHandler(userControlVykryvaniLoading1_OnReloadRequestHandler);
            // Completion from the loading control reuses the header control's handler, so both end
            // with the same message and close the form.
            userControlVykryvaniLoading1.OnCompleteHandler += new UserControlVykryvaniLoading.CompleteHandler(userControlSupplyPickupHeader1_OnCompleteHandler);

            _selectedItemID = null;
        }

        /// <summary>
        /// Re-reads the items and reloads the loading control with no preselected item and true as
        /// the fourth argument, where the tab-change path passes false.
        /// </summary>
        void userControlVykryvaniLoading1_OnReloadRequestHandler(object sender, EventArgs e)
        {
            ReloadItems();
            userControlVykryvaniLoading1.LoadData(_items, _filter, null, true, _docType);
        }

        void userControlSupplyPickupHeader1_OnCompleteHandler(object sender, EventArgs e)
        {
            MessageBox.Show("Doklad byl úspěšně uzavřen.", "Info", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            Close();
        }

        /// <summary>
        /// The grid row still carries RefPhSkz through its hidden column. Switching to tab 2 raises
        /// tabControl1_SelectedIndexChanged, which passes the ID on. A null row does nothing; a
        /// RefPhSkz that cannot be converted to int shows the error, and the form stays on the
        /// items tab.
        /// </summary>
        void userControlSelectItem1_OnSelectHandler(object sender, DataRowEventArgs e)
        {
            try
            {
                if (e.Row != null)
                {
                    
                    _selectedItemID = Convert.ToInt32(e.Row["RefPhSkz"]);
                    tabControl1.SelectedIndex = 2;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        void userControlSupplyPickupHeader1_OnCloseHandler(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Any failure in a query or in reading a header column shows the error text and leaves the
        /// form open on its current tab.
        /// </summary>
        private void FormVykryvaniItems_Load(object sender, EventArgs e)
        {
            try
            {
                FormsHelpers.SetFullScreen(this);

                // Starts as an empty table, so an unrecognised document type skips the filling
                // step instead of failing on null.
                DataTable header = new DataTable();
                if (_docType == PhDocTypes.FA)
                {
                    // The LEFT JOIN on Filters.ID = 0 adds that one Filters row's SQLWhere column
                    // to the header row; if the Filters row is missing, the document is still
                    // returned with SQLWhere NULL.
                    header = DatabaseClient.ExecuteQuery(@"SELECT *
                                                                            FROM FA 
                                                                            LEFT JOIN CYBEREL_WMS.dbo.Filters ON Filters.ID = 0
                                                                            WHERE FA.ID = @ID", new SQLParameter("@ID", _docID)).Tables[0];
                }
                else if (_docType == PhDocTypes.SKPV)
                {
                    header = DatabaseClient.ExecuteQuery(@"SELECT *
                                                                            FROM SKPV
                                                                            LEFT JOIN CYBEREL_WMS.dbo.Filters ON Filters.ID = 0
                                                                            WHERE SKPV.ID = @ID", new SQLParameter("@ID", _docID)).Tables[0];
                }
                else if (_docType == PhDocTypes.SKMP)
                {
                    header = DatabaseClient.ExecuteQuery(@"SELECT *
                                                                            FROM SKMP
                                                                            LEFT JOIN CYBEREL_WMS.dbo.Filters ON Filters.ID = 0
                                                                            WHERE SKMP.ID = @ID", new SQLParameter("@ID", _docID)).Tables[0];
                }

                //naplnění formuláře
                if (header != null && header.Rows.Count > 0)
                {
                    // A NULL SQLWhere is DBNull, whose ToString gives an empty string, so _filter
                    // is not null once a header row exists.
                    _filter = header.Rows[0]["SQLWhere"].ToString();
                                        
                    StringBuilder info = new StringBuilder();
                    info.AppendLine("Číslo: " + header.Rows[0]["Cislo"].ToString());

                    // A NULL Datum leaves out the whole line instead of failing in
                    // Convert.ToDateTime.
                    if (header.Rows[0]["Datum"] != DBNull.Value)
                    {
                        info.AppendLine("Datum: " + Convert.ToDateTime(header.Rows[0]["Datum"]).ToString("dd.MM.yyyy"));
                    }

                    // These columns go through ToString, so NULLs appear as empty text after the
                    // label.
                    info.AppendLine("Firma: " + header.Rows[0]["Firma"].ToString());
                    info.AppendLine("Jméno: " + header.Rows[0]["Jmeno"].ToString());
                    info.AppendLine("Ulice: " + header.Rows[0]["Ulice"].ToString());
                    info.AppendLine("Obec: " + header.Rows[0]["Obec"].ToString());

                    userControlSupplyPickupHeader1.LoadData(info.ToString());
                }

                // Moving from the initial tab 0 to tab 2 raises SelectedIndexChanged, which loads
                // _items and fills the loading control, so the form opens on the loading page.
                tabControl1.SelectedIndex = 2;

            
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Rebuilds _items for the current document: one row per stock item with summed quantities
        /// and one source location. Items whose RefSklad is not the configured store or whose
        /// RelSkTyp is not 1 or 5 are left out.
        /// </summary>
        private void ReloadItems()
        {
            string additionalWhere = string.Empty;
            // The Filters row is looked up by the FA type value; its SQLWhere, when not empty,
            // narrows which locations the subquery below may pick.
            DataTable filter = DatabaseClient.ExecuteQuery("SELECT TOP 1 SQLWHere FROM CYBEREL_WMS.dbo.Filters WHERE [Type] = @Type", new SQLParameter("Type", (int)PhDocTypes.FA)).Tables[0];
            if (filter != null && filter.Rows.Count > 0 && !string.IsNullOrEmpty(filter.Rows[0][0].ToString()))
            {
                // The text is put into the SQL as it stands, so it must be a valid condition over
                // the subquery's Locations, Halls and LocationItems columns.
                additionalWhere += " AND " + filter.Rows[0][0].ToString();
            }

            if (_docType == PhDocTypes.FA)
            { 
                // Lines of one item are summed, NULL counted as 0: lines of 3 and 2 give Amount 5.
                // Per item, the subquery picks the one location with stock above 0, ToExpedition =
                // 1 and the lowest Order; the LEFT JOINs keep items without one, with NULL
                // location columns and ORDER -1. Since each item has at most one location, MIN
                // only lets those columns stand beside GROUP BY and mixes nothing.
                _items = DatabaseClient.ExecuteQuery(@"SELECT SUM(ISNULL(FApol.Mnozstvi, 0)) as Amount, SUM(ISNULL(FApol.VPrWMSVychPoc, 0)) as LoadedAmount, Skz.ID as RefPhSkz, Skz.IDS, SKz.Nazev, Skz.EAN, FA.ID as DocID, Fa.Cislo as DocNumber, 
                                                                    MIN(Locations.Aisle) as srcAisle, MIN(Locations.Rack) as srcRack, MIN(Locations.Floor) as srcFloor, MIN(Locations.Window) as srcWindow, MIN(Halls.ShortCut) as srcHall, ISNULL(Locations.[Order], " + NULL_LOCATION_ORDER + @") as [ORDER]
                                                                        FROM FApol
                                                                        INNER JOIN FA ON FA.ID = FApol.RefAg 
                                                                        INNER JOIN SKz ON SKz.ID = FApol.RefSkz0 
	                                                                    LEFT JOIN CYBEREL_WMS.dbo.Locations ON Locations.ID = (SELECT TOP 1 Locations.ID FROM CYBEREL_WMS.dbo.Locations INNER JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall INNER JOIN CYBEREL_WMS.dbo.LocationItems ON Locations.ID = LocationItems.RefLocation WHERE LocationItems.RefPhSKz = SKz.ID AND LocationItems.Amount > 0 AND Locations.ToExpedition = 1 "+ additionalWhere + @" ORDER BY Locations.[Order] ASC)
	                                                                    LEFT JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall
                                                                        WHERE FA.ID = @ID AND Skz.RefSklad = @Sklad AND (Skz.RelSkTyp = 1 OR Skz.RelSkTyp = 5)
	                                                                    GROUP BY Skz.ID, Skz.IDS, SKz.Nazev, Skz.EAN, FA.ID, 
	                                                                    FA.Cislo, Locations.[Order]
	                                                                    ORDER BY ISNULL(Locations.[Order], " + NULL_LOCATION_ORDER + @"), Skz.ID", new SQLParameter("@ID", _docID),
																		new SQLParameter("@Sklad", ConfigHelper.Configuration.Store)).Tables[0];
            }
            else if (_docType == PhDocTypes.SKPV)
            {
                // Same shape as the FA query, reading SKPV and its lines in SKPVpol.
                _items = DatabaseClient.ExecuteQuery(@"SELECT SUM(ISNULL(SKPVpol.Mnozstvi, 0)) as Amount, SUM(ISNULL(SKPVpol.VPrWMSVychPoc, 0)) as LoadedAmount, Skz.ID as RefPhSkz, Skz.IDS, SKz.Nazev, Skz.EAN, SKPV.ID as DocID, SKPV.Cislo as DocNumber, 
                                                                        MIN(Locations.Aisle) as srcAisle, MIN(Locations.Rack) as srcRack, MIN(Locations.Floor) as srcFloor, MIN(Locations.Window) as srcWindow, MIN(Halls.ShortCut) as srcHall, ISNULL(Locations.[Order], " + NULL_LOCATION_ORDER + @") as [ORDER]
                                                                        FROM SKPVpol
                                                                        INNER JOIN SKPV ON SKPV.ID = SKPVpol.RefAg 
                                                                        INNER JOIN SKz ON SKz.ID = SKPVpol.RefSkz0 
                                                                        LEFT JOIN CYBEREL_WMS.dbo.Locations ON Locations.ID = (SELECT TOP 1 Locations.ID FROM CYBEREL_WMS.dbo.Locations INNER JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall INNER JOIN CYBEREL_WMS.dbo.LocationItems ON Locations.ID = LocationItems.RefLocation WHERE LocationItems.RefPhSKz = SKz.ID AND LocationItems.Amount > 0 AND Locations.ToExpedition = 1 " + additionalWhere + @" ORDER BY Locations.[Order] ASC)
                                                                        LEFT JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall
                                                                        WHERE SKPV.ID = @ID AND Skz.RefSklad = @Sklad AND (Skz.RelSkTyp = 1 OR Skz.RelSkTyp = 5)
                                                                        GROUP BY Skz.ID, Skz.IDS, SKz.Nazev, Skz.EAN, SKPV.ID, 
                                                                        SKPV.Cislo, Locations.[Order]
                                                                        ORDER BY ISNULL(Locations.[Order], " + NULL_LOCATION_ORDER + @"), Skz.ID", new SQLParameter("@ID", _docID),
                                                                        new SQLParameter("@Sklad", ConfigHelper.Configuration.Store)).Tables[0];
            }
            else if (_docType == PhDocTypes.SKMP)
            {
                // Same shape again, except that the lines link to SKz through RefSkz instead of
                // RefSkz0.
                _items = DatabaseClient.ExecuteQuery(@"SELECT SUM(ISNULL(SKMPpol.Mnozstvi, 0)) as Amount, SUM(ISNULL(SKMPpol.VPrWMSVychPoc, 0)) as LoadedAmount, Skz.ID as RefPhSkz, Skz.IDS, SKz.Nazev, Skz.EAN, SKMP.ID as DocID, SKMP.Cislo as DocNumber, 
                                                                        MIN(Locations.Aisle) as srcAisle, MIN(Locations.Rack) as srcRack, MIN(Locations.Floor) as srcFloor, MIN(Locations.Window) as srcWindow, MIN(Halls.ShortCut) as srcHall, ISNULL(Locations.[Order], " + NULL_LOCATION_ORDER + @") as [ORDER]
                                                                        FROM SKMPpol
                                                                        INNER JOIN SKMP ON SKMP.ID = SKMPpol.RefAg 
                                                                        INNER JOIN SKz ON SKz.ID = SKMPpol.RefSkz 
                                                                        LEFT JOIN CYBEREL_WMS.dbo.Locations ON Locations.ID = (SELECT TOP 1 Locations.ID FROM CYBEREL_WMS.dbo.Locations INNER JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall INNER JOIN CYBEREL_WMS.dbo.LocationItems ON Locations.ID = LocationItems.RefLocation WHERE LocationItems.RefPhSKz = SKz.ID AND LocationItems.Amount > 0 AND Locations.ToExpedition = 1 " + additionalWhere + @" ORDER BY Locations.[Order] ASC)
                                                                        LEFT JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall
                                                                        WHERE SKMP.ID = @ID AND Skz.RefSklad = @Sklad AND (Skz.RelSkTyp = 1 OR Skz.RelSkTyp = 5)
                                                                        GROUP BY Skz.ID, Skz.IDS, SKz.Nazev, Skz.EAN, SKMP.ID, 
                                                                        SKMP.Cislo, Locations.[Order]
                                                                        ORDER BY ISNULL(Locations.[Order], " + NULL_LOCATION_ORDER + @"), Skz.ID", new SQLParameter("@ID", _docID),
                                                                        new SQLParameter("@Sklad", ConfigHelper.Configuration.Store)).Tables[0];
            }
        }

        /// <summary>
        /// Only tabs 1 and 2 react; tab 0 keeps the header text loaded once. Each visit re-queries,
        /// so both lists show the database state at that moment.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //naplnění formuláře - položky, načítání
                int page = (sender as TabControl).SelectedIndex;
                if (page == 1 || page == 2)
                {
                    ReloadItems();

                    if (page == 1)
                    {
                        // With no rows the grid is not reloaded and keeps what it showed before.
                        if (_items != null && _items.Rows.Count > 0)
                        {
                            // The style limits the grid to four columns in this order: hidden
                            // RefPhSkz, IDS, LoadedAmount and Amount.
                            DataGridTableStyle tableStyleItems = new DataGridTableStyle();

                            DataGridTextBoxColumn column1 = new DataGridTextBoxColumn();
                            // A width of 0 hides the ID column in the grid. The column is still
                            // mapped so that the row passed on select contains RefPhSkz.
                            column1.Width = 0;
                            column1.MappingName = "RefPhSkz";
                            column1.HeaderText = "SkzID";
                            tableStyleItems.GridColumnStyles.Add(column1);

                            DataGridTextBoxColumn column2 = new DataGridTextBoxColumn();
                            column2.MappingName = "IDS";
                            column2.HeaderText = "Kód";
                            tableStyleItems.GridColumnStyles.Add(column2);

                            DataGridTextBoxColumn column3 = new DataGridTextBoxColumn();
                            column3.MappingName = "LoadedAmount";
                            column3.HeaderText = "Vloženo";
                            tableStyleItems.GridColumnStyles.Add(column3);

                            DataGridTextBoxColumn column4 = new DataGridTextBoxColumn();
                            column4.MappingName = "Amount";
                            column4.HeaderText = "Celkem";
                            tableStyleItems.GridColumnStyles.Add(column4);

                            userControlSelectItem1.LoadData(_items, tableStyleItems);
                        }
                    }
                    else if (page == 2)
                    {
                        // Passes the picked item ID, or null if the tab was opened directly, and
                        // clears it so a later visit does not preselect the same item.
                        userControlVykryvaniLoading1.LoadData(_items, _filter, _selectedItemID, false, _docType);
                        _selectedItemID = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the query or a control are shown; the tab change itself is kept.
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
