/*
 * Guides a handheld operator through a table of goods to be moved, where each row has an Amount
 * and a LoadedAmount: scan a destination location, then a source location, then a goods code, then
 * confirm an amount that a stored procedure records as a transfer. LoadData must run first,
 * because navigation, the scan checks and the transfer all read _items at _actRow. LoadNextItem
 * and LoadPrevItem choose the row, and updateNextItem shows it together with the locations that
 * hold that goods. LoadDestLoc, LoadSrcLoc and LoadSkz check each scan and store it in fields that
 * InsertTransfer reads; resetForm then clears everything except the destination. Errors make the
 * top panel blink red until the next key press.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYBEREL.WMS.Common;
using CYBEREL.WMS.Database;
using CYBEREL.WMS.Database.Client;
using Microsoft.WindowsCE.Forms;

namespace CYBEREL.WMS.Terminal
{
    public partial class UserControlSupplyPickupLoading : UserControl
    {
        /// <summary>
        /// Raised only by the private Close method; the owner decides what closing the screen
        /// means.
        /// </summary>
        public delegate void CloseHandler(object sender, EventArgs e);
        public event CloseHandler OnCloseHandler;

        /// <summary>
        /// Raised when the operator taps the item counter, so the owner can fetch fresh data and
        /// call LoadData again.
        /// </summary>
        public delegate void ReloadRequestHandler(object sender, EventArgs e);
        public event ReloadRequestHandler OnReloadRequestHandler;

        /// <summary>
        /// Raised from LoadNextItem when no row has anything left to load and the operator answers
        /// Yes to the question about closing the document.
        /// </summary>
        public delegate void CompleteHandler(object sender, EventArgs e);
        public event CompleteHandler OnCompleteHandler;

        /// <summary>
        /// Drives the red blink of panel1 after an error. It stays disabled until error starts it,
        /// and StopPanelBlink both stops it and restores the panel colour.
        /// </summary>
        private System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Index into _items of the row being worked on. Navigation wraps it around both ends of
        /// the table, and a scan of a different goods can move it.
        /// </summary>
        private int _actRow;
        /// <summary>
        /// Rows must provide Amount, LoadedAmount, RefPhSkz, InventaryType, InventaryID, IDS, Nazev
        /// and Order. PickUpZone and PickUpZoneName are needed for pick-up zone loading, and
        /// destHall to destWindow for auto-filling the destination.
        /// </summary>
        private DataTable _items;
        /// <summary>
        /// An SQL condition that is appended after AND to the query choosing the single suggested
        /// source location. An empty value skips that query entirely.
        /// </summary>
        private string _filter;
        /// <summary>
        /// Set to Amount minus LoadedAmount of the current row while navigating. InsertTransfer
        /// overwrites it with the remaining amount summed in the database.
        /// </summary>
        private decimal _mnozstvi; //množství, které zbývá načíst

        private Location _actSrcLoc; //aktuální zdojová lokace
        private Location _actDestLoc; //aktuální cílová lokace
        /// <summary>
        /// ID of the LocationItems row matched by the last goods scan, or -1 after a reset or a
        /// failed scan.
        /// </summary>
        private int _actSourceItemID;
        /// <summary>
        /// Stock of the scanned goods at the source location. It is read during the goods scan and
        /// read again just before the transfer.
        /// </summary>
        private decimal _maxAmount; //initial amount in source
        /// <summary>
        /// Goods ID from the last successful scan. InsertTransfer treats any value below 1 as "no
        /// goods scanned", and resetForm sets it to -1.
        /// </summary>
        private int _actSkzID; //aktuální zboží

        /// <summary>
        /// Rebuilt for each displayed row in updateNextItem and handed to the product detail
        /// dialog. Each value is the location text followed by its amount in pieces.
        /// </summary>
        private Dictionary<Location, string> _locations; //obsahuje umístění zboží (Lokace, text)

        public UserControlSupplyPickupLoading()
        {
            InitializeComponent();

            _actRow = 0;
            // The lock state comes from configuration. While it is checked, the amount box is
            // disabled and each goods scan transfers the current amount straight away.
            checkBoxAmountLock.Checked = ConfigHelper.Configuration.AmountLockOn;
            numericUpDownMnozstvi.Enabled = !checkBoxAmountLock.Checked;
            // The handler is attached only after Checked has been set, so setting the initial
            // value does not run the focus logic during construction.
            checkBoxAmountLock.CheckStateChanged += new EventHandler(checkBoxAmountLock_CheckStateChanged_1);

            // The panel toggles colour every 500 ms, so one full red and normal cycle takes one
            // second.
            _timer.Interval = 500;
            _timer.Enabled = false;
            _timer.Tick += new EventHandler(_timer_Tick);
              

        }

        /// <summary>
        /// Raises OnCloseHandler when someone is subscribed; nothing happens otherwise.
        /// </summary>
        private void Close()
        {
            if (OnCloseHandler != null)
            {
                OnCloseHandler(this, new EventArgs());
            }
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // Any colour other than SystemColors.Control switches the panel back to Control. The
            // panel therefore alternates even if it began in some other colour.
            panel1.BackColor = panel1.BackColor == SystemColors.Control ? Color.Red : SystemColors.Control;
        }

        private void StartPanelBlink()
        {
            _timer.Enabled = true;
        }

        /// <summary>
        /// Every input KeyDown handler calls this first, so the blink lasts only until the operator
        /// next types or scans.
        /// </summary>
        public void StopPanelBlink()
        {
            _timer.Enabled = false;
            panel1.BackColor = SystemColors.Control;
        }

        /// <summary>
        /// Shortcut that keeps the current _actRow and does not pre-select any goods.
        /// </summary>
        public void LoadData(DataTable items, string filter)
        {
            this.LoadData(items, filter, null, false);
        }

        /// <summary>
        /// Replaces the item table and filter, clears the form, and then shows either the chosen
        /// goods or the next row that still has an amount to load.
        /// </summary>
        public void LoadData(DataTable items, string filter, int? selectedItemID, bool resetFirstItem)
        {
            labelState.Text = string.Empty;
            StopPanelBlink();
            _items = items;
            _filter = filter;
            // The form is reset before _actRow is changed. resetForm may auto-fill and check the
            // destination, and that check reads the row at the current _actRow.
            resetForm();

            // When this is false, the previous _actRow is kept. A reload therefore continues at
            // the same position, as long as the new table is at least that long.
            if (resetFirstItem)
                _actRow = 0; //zobrazí se první položka v seznamu
            
            if (_items != null && _items.Rows.Count > 0)
            {
                if (selectedItemID != null)
                {
                    // Jumps to the first row whose RefPhSkz equals selectedItemID. ignoreAmount is
                    // then passed as true so that this row is shown even if it is already fully
                    // loaded.
                    _actRow = _items.Rows.IndexOf(items.Select().First(p => Convert.ToInt32(p["RefPhSkz"]) == selectedItemID && selectedItemID != null));
                    LoadNextItem(false, true);
                }
                else
                {
                    LoadNextItem(false, false);
                }
            }
        }

        /// <summary>
        /// Shows the current row, or when next is true moves forward, skipping rows with nothing
        /// left and wrapping past the end. When every row is done, it offers to close the document
        /// instead. Example with remaining amounts [0, 3, 0, 5] and _actRow = 1 with next = true:
        /// the loop reaches row 2 (0, skipped) and stops at row 3. From row 3 with next it wraps to
        /// row 0 (0) and stops at row 1. With ignoreAmount true the loop is skipped and the current
        /// row is shown as it is.
        /// </summary>
        private void LoadNextItem(bool next, bool ignoreAmount)
        {
            //kontrola, zda je jestě co načítat
            if (_items.Select("(Amount - LoadedAmount) > 0").Count() == 0)
            {
                // Yes is the default button. Answering No leaves the screen on the previous
                // display without raising any event.
                if (MessageBox.Show("Všechny položky byly načteny. Chcete předpis označit jako uzavřený?", "Info", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    if (OnCompleteHandler != null)
                    {
                        OnCompleteHandler(this, new EventArgs());
                    }
                }
                return;
            }

            _mnozstvi = Convert.ToDecimal(_items.Rows[_actRow]["Amount"]) - Convert.ToDecimal(_items.Rows[_actRow]["LoadedAmount"]);
            // The all-loaded check above guarantees that some row has a positive remainder, so
            // this loop always ends within one pass around the table.
            while (!ignoreAmount && (_mnozstvi <= 0 || next))
            {
                next = false;
                _actRow++;
                if (_actRow >= _items.Rows.Count)//po uplynutí poslední položky se vrátím na 1
                    _actRow = 0;
                _mnozstvi = Convert.ToDecimal(_items.Rows[_actRow]["Amount"]) - Convert.ToDecimal(_items.Rows[_actRow]["LoadedAmount"]);
            }

            updateNextItem(_items.Rows[_actRow], _mnozstvi);
        }

        /// <summary>
        /// Mirror of LoadNextItem that moves backwards and wraps from row 0 to the last row. It has
        /// no ignoreAmount option, so it never stops on a fully loaded row. When everything is
        /// loaded it only shows a message and raises no event.
        /// </summary>
        private void LoadPrevItem(bool prev)
        {
            if (_items.Select("(Amount - LoadedAmount) > 0").Count() == 0)
            {
                MessageBox.Show("Všechny položky byly načteny.", "Info", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }

            _mnozstvi = Convert.ToDecimal(_items.Rows[_actRow]["Amount"]) - Convert.ToDecimal(_items.Rows[_actRow]["LoadedAmount"]);
            // Example with remaining amounts [2, 0, 0] and _actRow = 0 with prev = true: it wraps
            // to row 2 (0), then row 1 (0), then back to row 0 (2) and stops there.
            while (_mnozstvi <= 0 || prev)
            {
                prev = false;
                _actRow--;
                if (_actRow < 0) //po uplynutí první položky se vrátím na poslední
                    _actRow = _items.Rows.Count - 1;
                _mnozstvi = Convert.ToDecimal(_items.Rows[_actRow]["Amount"]) - Convert.ToDecimal(_items.Rows[_actRow]["LoadedAmount"]);
            }

            updateNextItem(_items.Rows[_actRow], _mnozstvi);
        }

        /// <summary>
        /// Fills the item panel for a row. It queries the suggested source location and all
        /// locations with stock, updates the location warning icon, and writes the code, name,
        /// remaining amount and position counter. count is the remaining amount shown in
        /// labelAmount.
        /// </summary>
        private void updateNextItem(DataRow row, decimal count)
        {
            // Cleared first, so a later empty check can tell whether the filtered query found a
            // location.
            labelLocation.Text = string.Empty;

            //načítat lze pouze do tam, kam to nevizí na pick-up zónu. V cílových lokacích mohou existovat i lokace z pick-up zóny
            if (!string.IsNullOrEmpty(_filter))
            {
                // Takes the first unblocked location with stock in Locations.[Order] that also
                // meets _filter. For pick-up zone loading, locations inside a pick-up zone are
                // excluded. Inside this branch _filter is always non-empty, so the inner null
                // check always appends it.
                DataTable fromLoc = DatabaseClient.ExecuteQuery(string.Format(
                                    @"SELECT TOP 1 Locations.ID, Locations.Aisle, Locations.Rack, Locations.Floor, Locations.Window, Halls.Shortcut, Locations.[Order], LocationItems.Amount
                                    FROM CYBEREL_WMS.dbo.LocationItems
                                    INNER JOIN CYBEREL_WMS.dbo.Locations ON Locations.ID = LocationItems.RefLocation AND Locations.Blocked = 0
                                    INNER JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall
                                    WHERE LocationItems.RefPhSKz = @RefPhSkz AND LocationItems.Amount > 0{0}{1} ORDER BY Locations.[Order]",
                                    Convert.ToInt32(_items.Rows[_actRow]["InventaryType"]) == (int)InventaryType.PickUpZoneLoading ? " AND Locations.RefPickUpZone is null" : string.Empty,
                                    string.IsNullOrEmpty(_filter) ? string.Empty : " AND " + _filter), new SQLParameter("@RefPhSkz", row["RefPhSkz"])).Tables[0];

                if (fromLoc != null && fromLoc.Rows.Count > 0)
                {
                    Location loc = new Location();

                    loc.ID = (int)fromLoc.Rows[0]["ID"];
                    loc.Hall = fromLoc.Rows[0]["ShortCut"].ToString();
                    loc.Aisle = fromLoc.Rows[0]["Aisle"].ToString();
                    loc.Rack = fromLoc.Rows[0]["Rack"].ToString();
                    loc.Floor = fromLoc.Rows[0]["Floor"].ToString();
                    loc.Window = fromLoc.Rows[0]["Window"].ToString();
                    
                    labelLocation.Text = loc.ToString() + "  " + fromLoc.Rows[0]["Amount"].ToString() + " ks";
                }
            }

            //načítám všechna umístění daného zboží
            DataTable dtLocations = DatabaseClient.ExecuteQuery(string.Format(
                @"SELECT Locations.ID, Locations.Aisle, Locations.Rack, Locations.Floor, Locations.Window, Halls.Shortcut, Locations.[Order], LocationItems.Amount
                                    FROM CYBEREL_WMS.dbo.LocationItems
                                    INNER JOIN CYBEREL_WMS.dbo.Locations ON Locations.ID = LocationItems.RefLocation AND Locations.Blocked = 0
                                    INNER JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall
                                    WHERE LocationItems.RefPhSKz = @RefPhSkz AND LocationItems.Amount > 0{0} ORDER BY Locations.[Order]",
                                    Convert.ToInt32(_items.Rows[_actRow]["InventaryType"]) == (int)InventaryType.PickUpZoneLoading ? " AND Locations.RefPickUpZone is null" : string.Empty
                                    ), new SQLParameter("@RefPhSkz", row["RefPhSkz"])).Tables[0];

            // A new dictionary is built on every call, so the detail dialog always sees the
            // locations of the row on screen.
            _locations = new Dictionary<Location, string>();

            if (dtLocations != null && dtLocations.Rows.Count > 0)
            {
                foreach (DataRow dr in dtLocations.Rows)
                {
                    Location loc = new Location();

                    loc.ID = (int)dr["ID"];
                    loc.Hall = dr["ShortCut"].ToString();
                    loc.Aisle = dr["Aisle"].ToString();
                    loc.Rack = dr["Rack"].ToString();
                    loc.Floor = dr["Floor"].ToString();
                    loc.Window = dr["Window"].ToString();

                    // The second query has no _filter, so the dictionary and the warning icon
                    // cover every unblocked location with stock, not only those that pass the
                    // filter.
                    _locations.Add(loc, loc.ToString() + "  " + dr["Amount"].ToString() + " ks");
                }
                // The warning icon appears when the goods sits in two or more locations. Tapping
                // it opens the location list.
                if (dtLocations.Rows.Count > 1)
                    pictureBoxLocationWarning.Show();
                else
                    pictureBoxLocationWarning.Hide();

                // Falls back to the first location in [Order] when the filter is empty or matched
                // nothing. With no location at all, the label stays empty.
                if (string.IsNullOrEmpty(labelLocation.Text))
                    labelLocation.Text = _locations.First().Value;
            }
            pictureBoxImages.Show();

            linkLabelCode.Text = row["IDS"].ToString();
            linkLabelName.Text = row["Nazev"].ToString();
            // The counter below ranks the rows that still have an amount to load by Order, then
            // RefPhSkz, and shows the 1-based rank of the current row over their count. Example:
            // five rows pending, current row third in that order, result "3/5". A fully loaded row
            // shown through ignoreAmount is not in the list, so IndexOf gives -1 and the text
            // becomes "0/5".
            labelAmount.Text = count.ToString() + " ks";

            //zobrazení aktuální polože ze všech, které se mají načíst
            linkLabelCounter.Text = ((_items.Select("(Amount - LoadedAmount) > 0").OrderBy(p => p["Order"]).ThenBy(p => p["RefPhSkz"])).ToList()).IndexOf(_items.Rows[_actRow]) + 1 + "/" + _items.Select("(Amount - LoadedAmount) > 0").Count();
        }
     
        #region events

        private void numericUpDownMnozstvi_KeyDown(object sender, KeyEventArgs e)
        {
            StopPanelBlink();
            // Enter in the amount box submits the transfer, the same as the save button.
            if (e.KeyCode == Keys.Enter)
            {
                InsertTransfer(numericUpDownMnozstvi.Value);
            }
        }

        private void textBoxDestLoc_KeyDown(object sender, KeyEventArgs e)
        {
            StopPanelBlink();
            if (e.KeyCode == Keys.Enter)
            {
                LoadDestLoc( );
            }
        }

        private void textBoxSrcLoc_KeyDown(object sender, KeyEventArgs e)
        {
            StopPanelBlink();
            if (e.KeyCode == Keys.Enter)
            {
                LoadSrcLoc();
            }
        }

        private void textBoxEAN_KeyDown(object sender, KeyEventArgs e)
        {
            StopPanelBlink();
            if (e.KeyCode == Keys.Enter)
            {
                LoadSkz();
            }
        }

        #endregion

        /// <summary>
        /// Checks the scanned source code. On success it moves focus to the goods code box; on any
        /// failure it refocuses and selects the source box so the next scan replaces the text.
        /// _actSrcLoc keeps whatever LoadLocation returned, including null.
        /// </summary>
        private void LoadSrcLoc()
        {
            try
            {
                // LoadLocation returns null for empty text or an unknown code. Exceptions from
                // parsing the code are reported by the catch below.
                _actSrcLoc = LoadLocation(textBoxSrcLoc.Text);

                //kontrola načítané lokace
                if (_actSrcLoc == null)
                {
                    error("Zdrojová lokace nebyla nalezena!");
                    textBoxSrcLoc.Focus();
                    textBoxSrcLoc.SelectAll();
                    return;
                }

                // The pick-up zone rule depends on the type of the current row, so the same
                // location can pass for one row and fail for another.
                if (Convert.ToInt32(_items.Rows[_actRow]["InventaryType"]) == (int)InventaryType.PickUpZoneLoading && _actSrcLoc.RefPickUpZone != null) //zdroj pro pick-up dokumentaci nesmí být v PICK-UP zóně
                {
                    error("Zdrojová lokace nesmí být v pick-up zóně!");
                    textBoxSrcLoc.Focus();
                    textBoxSrcLoc.SelectAll();
                    return;
                }

                // The check for blocking happens here because LoadLocation does not filter blocked
                // locations, unlike the queries in updateNextItem.
                if (_actSrcLoc.Blocked)
                {
                    error("Zdrojová lokace je blokovaná!");
                    textBoxSrcLoc.Focus();
                    textBoxSrcLoc.SelectAll();
                    return;
                }

                ok("Zdrojová lokace načtena.");
                textBoxEAN.Focus();
                textBoxEAN.SelectAll();
            }
            catch (Exception ex)
            {
                error(ex.Message);
                textBoxSrcLoc.Focus();
                textBoxSrcLoc.SelectAll();
            }
        }

        /// <summary>
        /// Checks the scanned destination and then moves focus to the source box, which gives the
        /// scan order destination, source, goods.
        /// </summary>
        private void LoadDestLoc()
        {
            try
            {
                _actDestLoc = LoadLocation(textBoxDestLoc.Text);

                //kontrola načítané lokace
                if (_actDestLoc == null)
                {
                    error("Cílová lokace nebyla nalezena!");
                    textBoxDestLoc.Focus();
                    textBoxDestLoc.SelectAll();
                    return;
                }

                // For pick-up zone loading, the destination must lie in a pick-up zone equal to
                // the row's PickUpZone. A row without a PickUpZone value rejects every
                // destination. Other item types skip this check.
                if (Convert.ToInt32(_items.Rows[_actRow]["InventaryType"]) == (int)InventaryType.PickUpZoneLoading && (_actDestLoc.RefPickUpZone == null || _items.Rows[_actRow]["PickUpZone"] == DBNull.Value || _actDestLoc.RefPickUpZone != (int)_items.Rows[_actRow]["PickUpZone"]))
                {
                    error("Cílová lokace musí být v Pick-up zóně " + _items.Rows[_actRow]["PickUpZoneName"] + "!");
                    textBoxDestLoc.Focus();
                    textBoxDestLoc.SelectAll();
                    return;
                }

                if (_actDestLoc.Blocked)
                {
                    error("Cílová lokace je blokovaná!");
                    textBoxDestLoc.Focus();
                    textBoxDestLoc.SelectAll();
                    return;
                }

                ok("Cílová lokace načtena.");
                textBoxSrcLoc.Focus();
                textBoxSrcLoc.SelectAll();
            }
            catch (Exception ex)
            {
                error(ex.Message);
                textBoxDestLoc.Focus();
                textBoxDestLoc.SelectAll();
            }
        }

        /// <summary>
        /// Turns a scanned code into a Location by splitting it with the Location constructor and
        /// looking up its hall, aisle, rack, floor and window. When several rows match, the first
        /// in [Order] is used. Returns null for empty text or no match, and lets exceptions from
        /// parsing or the database reach the caller.
        /// </summary>
        private Location LoadLocation(string code)
        {
            if (!string.IsNullOrEmpty(code))
            {
                Location loc = new Location(code);
                
                DataTable locDT = DatabaseClient.ExecuteQuery(@"SELECT Locations.ID, Locations.ToExpedition, Locations.ToReceipt, Locations.Blocked, Locations.RefPickUpZone 
                                        FROM CYBEREL_WMS.dbo.Locations 
                                        INNER JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall 
                                        WHERE Halls.ShortCut = @Hall AND Locations.Aisle = @Aisle 
                                        AND Locations.Rack = @Rack AND Locations.Floor = @Floor 
                                        AND Locations.Window = @Window ORDER BY Locations.[Order]",
                    new SQLParameter("@Hall", loc.Hall),
                    new SQLParameter("@Aisle", loc.Aisle),
                    new SQLParameter("@Rack", loc.Rack),
                    new SQLParameter("@Floor", loc.Floor),
                    new SQLParameter("@Window", loc.Window)).Tables[0];


                //kontrola položky načítání
                if (locDT != null && locDT.Rows.Count > 0)
                {
                    //načtení info o lokaci
                    loc.ID = Convert.ToInt32(locDT.Rows[0]["ID"]);
                    loc.ToExpedition = Convert.ToBoolean(locDT.Rows[0]["ToExpedition"]);
                    loc.ToReceipt = Convert.ToBoolean(locDT.Rows[0]["ToReceipt"]);
                    loc.Blocked = Convert.ToBoolean(locDT.Rows[0]["Blocked"]);
                    // RefPickUpZone is set only when the column is not NULL. Callers use its null
                    // value to mean "not in any pick-up zone".
                    if (locDT.Rows[0]["RefPickUpZone"] != DBNull.Value)
                        loc.RefPickUpZone = Convert.ToInt32(locDT.Rows[0]["RefPickUpZone"]);

                    return loc;
                }
                else //lokace nenalezena
                    return null;
            }
            return null;
        }
    
        /// <summary>
        /// Handles a scan in the goods box. Location codes are redirected to the location boxes.
        /// Goods codes require both locations to be loaded, are looked up in the source location's
        /// stock, may move the current row to the scanned goods, and then either transfer at once
        /// when the amount is locked or move focus to the amount box.
        /// </summary>
        private void LoadSkz()
        {
            if (!string.IsNullOrEmpty(textBoxEAN.Text))
            {
                try
                {
                    //pokud mi do textboxu kódu/EAN zboží někdo zadá kód lokace, pak ho použiju jako lokaci
                    // A Location is built from the text only to test its format. If the
                    // constructor throws, the text is treated as a goods code. If it succeeds, the
                    // text fills the destination while that box is empty, otherwise the source.
                    try
                    { 
                        new Location(textBoxEAN.Text);
                        if (string.IsNullOrEmpty(textBoxDestLoc.Text))
                        {
                            textBoxDestLoc.Text = textBoxEAN.Text;
                            textBoxEAN.Text = string.Empty;
                            LoadDestLoc();
                        }
                        else
                        {
                            textBoxSrcLoc.Text = textBoxEAN.Text;
                            textBoxEAN.Text = string.Empty;
                            LoadSrcLoc();
                        }

                        // Returning here means a location scan never continues on to the goods
                        // lookup.
                        return;
                    }
                    catch (Exception)
                    {
                    }

                    //načítám zásoby ze zdrojové lokace
                    if (_actDestLoc == null)
                    {
                        // The destination is checked before the source, following the scan order
                        // the form guides the operator through.
                        error("Načtěte cílovou lokaci!");
                        textBoxDestLoc.SelectAll();
                        textBoxDestLoc.Focus();
                        return;
                    }

                    if (_actSrcLoc == null)
                    {
                        error("Načtěte zdrojovou lokaci!");
                        textBoxSrcLoc.SelectAll();
                        textBoxSrcLoc.Focus();
                        return;
                    }
                    
                    // Only code.EAN and code.Amount are read below. The same code is searched
                    // first as an EAN and then again as an IDS.
                    GoodsCode code = new GoodsCode(textBoxEAN.Text);
                    DataTable locCont;
                    // With a configured Store, both queries also require RefSklad to match that
                    // store. Without one, stock from any store at the source location counts.
                    if (ConfigHelper.Configuration.Store == null)
                    {
                        // Matches the primary EAN or any alternative EAN row in SkzNC that points
                        // to the same goods, limited to stock above zero at the scanned source
                        // location.
                        locCont = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev, LocationItems.Amount, LocationItems.ID as LocItemID
                                            FROM SKz 
                                            INNER JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSKz = Skz.ID 
                                            WHERE LocationItems.Amount > 0 AND (Skz.EAN = @EAN OR EXISTS(SELECT ID FROM SkzNC WHERE SKzNC.RefAg = SKz.ID AND SkzNC.EAN = @EAN)) AND LocationItems.RefLocation = @IDLoc",
                                            new SQLParameter("@EAN", code.EAN),
                                            new SQLParameter("@IDLoc", _actSrcLoc.ID)).Tables[0];
                    }
                    else
                    {
                        locCont = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev, LocationItems.Amount, LocationItems.ID as LocItemID
                                            FROM SKz 
                                            INNER JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSKz = Skz.ID 
                                            WHERE LocationItems.Amount > 0 AND (Skz.EAN = @EAN OR EXISTS(SELECT ID FROM SkzNC WHERE SKzNC.RefAg = SKz.ID AND SkzNC.EAN = @EAN)) AND LocationItems.RefLocation = @IDLoc AND RefSklad = @Sklad",
                                            new SQLParameter("@EAN", code.EAN),
                                            new SQLParameter("@IDLoc", _actSrcLoc.ID),
                                            new SQLParameter("@Sklad", ConfigHelper.Configuration.Store)).Tables[0];
                    }

                    // Runs the fallback only when the EAN search found nothing: the scanned text
                    // is then compared with Skz.IDS at the same location.
                    if (locCont == null || locCont.Rows.Count < 1)
                    {
                        if (ConfigHelper.Configuration.Store == null)
                        {
                            locCont = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev, LocationItems.Amount, LocationItems.ID as LocItemID
                                                FROM SKz 
                                                INNER JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSKz = Skz.ID 
                                                WHERE LocationItems.Amount > 0 AND Skz.IDS = @EAN AND LocationItems.RefLocation = @IDLoc",
                                                new SQLParameter("@EAN", code.EAN),
                                                new SQLParameter("@IDLoc", _actSrcLoc.ID)).Tables[0];
                        }
                        else
                        {
                            locCont = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev, LocationItems.Amount, LocationItems.ID as LocItemID
                                                FROM SKz 
                                                INNER JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSKz = Skz.ID 
                                                WHERE LocationItems.Amount > 0 AND Skz.IDS = @EAN AND LocationItems.RefLocation = @IDLoc AND RefSklad = @Sklad",
                                                new SQLParameter("@EAN", code.EAN),
                                                new SQLParameter("@IDLoc", _actSrcLoc.ID),
                                                new SQLParameter("@Sklad", ConfigHelper.Configuration.Store)).Tables[0];
                        }
                    }
                    
                    // When several stock rows match, only the first row returned is used.
                    if (locCont != null && locCont.Rows.Count > 0)
                    {
                        //kontrola, jestli je zboží na lokaci uvedené v editační tabulce
                        if (_items.Rows[_actRow]["RefPhSkz"].ToString() != locCont.Rows[0]["SkzID"].ToString()) //načítaný produkt není aktuální položka, nutné ho vyhledat v produktech, které chci načítat a nastavit aktuální row na něj
                        {
                            //kontrola, jestli je načítané zboží v tabulce produkty, které se budou načítat
                            if (_items.Select().Any(p => Convert.ToInt32(p["RefPhSkz"]) == (int)locCont.Rows[0]["SkzID"] && Convert.ToDecimal(p["Amount"]) - Convert.ToDecimal(p["LoadedAmount"]) > 0))
                            {
                                // Moves to the first row for this goods that still has something
                                // to load. Because Any has just confirmed such a row exists,
                                // LoadNextItem cannot take its all-loaded branch here. Passing
                                // ignoreAmount keeps it on this row and only refreshes the
                                // display.
                                _actRow = _items.Rows.IndexOf(_items.Select().First(p => Convert.ToInt32(p["RefPhSkz"]) == (int)locCont.Rows[0]["SkzID"] && Convert.ToDecimal(p["Amount"]) - Convert.ToDecimal(p["LoadedAmount"]) > 0));
                                LoadNextItem(false, true);
                            }
                            else
                            {
                                // The goods exists at the source location but has no pending row
                                // in this document.
                                error("Chybný kód!");
                                textBoxEAN.Focus();
                                textBoxEAN.SelectAll();
                                return;
                            }
                        }
                        _maxAmount = Convert.ToDecimal(locCont.Rows[0]["Amount"]);
                        // The queries only return Amount > 0, so this rejects fractional stock,
                        // for example 0.5 pieces.
                        if (_maxAmount < 1)
                        {
                            error("Položka " + locCont.Rows[0]["IDS"].ToString() + " je na zdrojové lokaci v množství " + _maxAmount + " Ks a proto nelze načíst!");
                            textBoxEAN.Focus();
                            textBoxEAN.SelectAll();
                            return;
                        }
                        _actSourceItemID = Convert.ToInt32(locCont.Rows[0]["LocItemID"]);
                        _actSkzID = Convert.ToInt32(locCont.Rows[0]["SkzID"]);
                        // When the scanned code carries its own amount, it replaces the typed
                        // amount, but only if the source stock can cover it. Example: code amount
                        // 12 with stock 10 gives an error and leaves the box unchanged.
                        if (code.Amount != null)
                        {
                            if (code.Amount > _maxAmount)
                            {
                                error("Položka " + locCont.Rows[0]["IDS"].ToString() + " je na zdrojové lokaci v množství " + _maxAmount + " Ks a proto nelze načtené množství převést!");
                            }
                            else
                            {
                                numericUpDownMnozstvi.Value = (decimal)code.Amount;
                            }
                        }
                        // With the lock on, the amount box keeps its previous value (resetForm
                        // does not reset it). The same amount is then transferred again on every
                        // scan.
                        if (checkBoxAmountLock.Checked)
                        {
                            InsertTransfer(numericUpDownMnozstvi.Value);
                        }
                        else
                        {
                            ok("Zásoba načtena.");
                            numericUpDownMnozstvi.Focus();
                            // The select-all helper is called only when the platform string is
                            // "WinCE".
                            if (Environment.OSVersion.Platform.ToString() == "WinCE")
                                FormsHelpers.NumericUpDownSelectAll(numericUpDownMnozstvi);
                        }
                    }
                    else //nenalezena zásoba
                    {
                        // Clearing these makes a later save fail the "no goods scanned" check
                        // instead of reusing the previous goods.
                        _actSourceItemID = -1;
                        _actSkzID = -1;

                        error("Zásoba na lokaci nenalezena!");
                        textBoxEAN.Focus();
                        textBoxEAN.SelectAll();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    error(ex.Message);
                }
            }
            else
            {
                // An empty scan only shows an error; focus stays in the goods box.
                error("Musíte zadat EAN zásoby!");
                textBoxEAN.Focus();
            }
        }

        /// <summary>
        /// Transfers count pieces of the current row's goods from the source to the destination
        /// location. It checks the scanned state first, then rechecks stock and the remaining
        /// amount in the database, calls the transfer procedure, and on success advances to the
        /// next pending row. Every caller shown passes numericUpDownMnozstvi.Value, so count and
        /// the control's value are the same here.
        /// </summary>
        private void InsertTransfer(decimal count)
        {
            if (_actSrcLoc == null)
            {
                error("Nebyla načtena zdrojová lokace!");
                textBoxSrcLoc.Focus();
                textBoxSrcLoc.SelectAll();
                return;
            }
            
            // The source is checked before the goods and the destination, so the first error shown
            // follows that order and not the scan order.
            if (_actSkzID < 1)
            {
                error("Nebyla načtena zásoba!");
                textBoxEAN.Focus();
                textBoxEAN.SelectAll();
                return;
            }

            if (_actDestLoc == null)
            {
                error("Nebyla načtena cílová lokace!");
                textBoxDestLoc.Focus();
                textBoxDestLoc.SelectAll();
                return;
            }

            // Amounts above the configured threshold need confirmation. No is the default button,
            // so pressing Enter on the dialog cancels, and the amount box is then set to the
            // source stock.
            if (numericUpDownMnozstvi.Value > ConfigHelper.Configuration.MaxAmountTreshold)
            {
                //načítám přes treshold
                if (MessageBox.Show("Bude načteno " + numericUpDownMnozstvi.Value + " ks! Chcete pokračovat?", "Chyba", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    numericUpDownMnozstvi.Value = _maxAmount;
                    numericUpDownMnozstvi.Focus();
                    if (Environment.OSVersion.Platform.ToString() == "WinCE")
                        FormsHelpers.NumericUpDownSelectAll(numericUpDownMnozstvi);
                    return;
                }
            }
            
            //params for transfer proc
            SQLParameter[] parametersPickUpTransfer = new SQLParameter[8];
            // The same eight parameters are given to the stock query and the procedure call below.
            // RefPhSkz and InventaryID are taken from the current row, not from the scanned stock
            // row.
            parametersPickUpTransfer[0] = new SQLParameter();
            parametersPickUpTransfer[0].Name = "@refPhSkz";
            parametersPickUpTransfer[0].Value = _items.Rows[_actRow]["refPhSkz"];

            parametersPickUpTransfer[1] = new SQLParameter();
            parametersPickUpTransfer[1].Name = "@refSrcLocation";
            parametersPickUpTransfer[1].Value = _actSrcLoc.ID;

            parametersPickUpTransfer[2] = new SQLParameter();
            parametersPickUpTransfer[2].Name = "@refDestLocation";
            parametersPickUpTransfer[2].Value = _actDestLoc.ID;

            parametersPickUpTransfer[3] = new SQLParameter();
            parametersPickUpTransfer[3].Name = "@amount";
            parametersPickUpTransfer[3].Value = count;

            parametersPickUpTransfer[4] = new SQLParameter();
            parametersPickUpTransfer[4].Name = "@movementType";
            parametersPickUpTransfer[4].Value = (int)WMSMovementType.LocationTransfer;
            
            parametersPickUpTransfer[5] = new SQLParameter();
            parametersPickUpTransfer[5].Name = "@user";
            parametersPickUpTransfer[5].Value = UserObject.Instance.ID;

            parametersPickUpTransfer[6] = new SQLParameter();
            parametersPickUpTransfer[6].Name = "@terminal";
            parametersPickUpTransfer[6].Value = UserObject.Instance.Terminal;
            
            parametersPickUpTransfer[7] = new SQLParameter();
            parametersPickUpTransfer[7].Name = "@inventaryID";
            parametersPickUpTransfer[7].Value = _items.Rows[_actRow]["InventaryID"];

            
            //načtu aktuální maximální množství zboží na zdrojové lokaci
            DataTable locCont = DatabaseClient.ExecuteQuery(@"SELECT LocationItems.Amount as maxAmount, (SELECT SUM(ISNULL(InventaryItems.Amount, 0)) - SUM(ISNULL(InventaryItems.LoadedAmount, 0)) FROM CYBEREL_WMS.dbo.InventaryItems WHERE InventaryItems.RefInventary = @inventaryID AND InventaryItems.RefPhSkz = LocationItems.RefPhSkz) as amountToLoad 
                                                            FROM CYBEREL_WMS.dbo.LocationItems
				                                            WHERE LocationItems.RefLocation = @refSrcLocation AND LocationItems.RefPhSkz = @refPhSkz", parametersPickUpTransfer).Tables[0];

            // When the source location no longer has a stock row for this goods, the values from
            // the scan and from navigation are kept.
            if (locCont != null && locCont.Rows.Count > 0)
            {
                _maxAmount = Convert.ToDecimal(locCont.Rows[0]["maxAmount"]);
                // This is the remaining amount for the whole document and goods, summed across all
                // its InventaryItems. It can differ from the local row when other terminals have
                // loaded the same goods.
                _mnozstvi = Convert.ToDecimal(locCont.Rows[0]["amountToLoad"]);
                // Re-syncs the local row with the database. Example: Amount 10 with 4 still to
                // load in the database makes LoadedAmount 6.
                _items.Rows[_actRow]["LoadedAmount"] = Convert.ToDecimal(_items.Rows[_actRow]["Amount"]) - _mnozstvi;
            }

            // Example: count 7, stock 12 and remaining 4 pass this check and fail the next one.
            // The box is then set to 4, and the operator has to confirm again.
            if (count > _maxAmount)
            {
                error("Položka " + _items.Rows[_actRow]["IDS"].ToString() + " je na zdrojové lokaci v množství " + _maxAmount + " Ks!");
                numericUpDownMnozstvi.Value = _maxAmount; //nastavení množství na maximum v lokaci
                numericUpDownMnozstvi.Focus();
                if (Environment.OSVersion.Platform.ToString() == "WinCE")
                    FormsHelpers.NumericUpDownSelectAll(numericUpDownMnozstvi);
                return;
            }

            if (count > _mnozstvi)
            {
                error("Zbývá načíst pouze " + _mnozstvi + " Ks položky " + _items.Rows[_actRow]["IDS"].ToString() + "!");
                numericUpDownMnozstvi.Focus();
                numericUpDownMnozstvi.Value = _mnozstvi; //nastavení množství na maximum k načtení
                if (Environment.OSVersion.Platform.ToString() == "WinCE")
                    FormsHelpers.NumericUpDownSelectAll(numericUpDownMnozstvi);
                return;
            }
            
            try
            {
                DataTable result = DatabaseClient.ExecuteQuery(@"DECLARE @MovementID int
                                                EXEC PROC_InsertPickUpGroupedTransferToWMSOut @inventaryID, @refPhSkz, @refSrcLocation, @refDestLocation, @amount, @movementType, @user, @terminal, @MovementID OUTPUT
                                                SELECT @MovementID",
                                                                                    parametersPickUpTransfer).Tables[0];
                
                // The procedure returns the new movement ID through its OUTPUT parameter. A NULL
                // ID is treated as a failed transfer.
                if (result != null && result.Rows.Count > 0 && result.Rows[0][0] != DBNull.Value)
                {
                    // Increments the LoadedAmount that was just synced. Example: 6 + 4 gives 10
                    // and clears the row. LoadNextItem then skips it, or asks to close the
                    // document when this was the last pending row.
                    _items.Rows[_actRow]["LoadedAmount"] = Convert.ToDecimal(_items.Rows[_actRow]["LoadedAmount"]) + count;
                    ok("Zásoba byla převedena.");

                    // resetForm runs before LoadNextItem, because resetForm clears the item labels
                    // that LoadNextItem fills again.
                    resetForm();
                    LoadNextItem(false, false);
                }
                else
                {
                    // After a failed transfer the form is cleared but stays on the same row.
                    error("Zásobu se nepodařilo převést!");
                    resetForm();
                }
            }
            catch (Exception e)
            {
                error(e.Message);
           }  
        }

        /// <summary>
        /// Clears the state of a single transfer: source, goods, amounts and item labels.
        /// _actDestLoc and its text are kept, so one destination serves many transfers. Focus then
        /// goes to the first step still missing. The amount returns to 1 only when the lock is off.
        /// </summary>
        public void resetForm()
        {
            _actSkzID = -1;
            _actSourceItemID = -1;
            _actSrcLoc = null;
            _maxAmount = 0;
            _mnozstvi = 0;
            pictureBoxImages.Hide();
            textBoxSrcLoc.Text = string.Empty;
            textBoxEAN.Text = string.Empty;
            labelAmount.Text = string.Empty;
            labelLocation.Text = string.Empty;
            pictureBoxLocationWarning.Hide();
            linkLabelName.Text = string.Empty;
            linkLabelCode.Text = string.Empty;

            if (!checkBoxAmountLock.Checked)
                numericUpDownMnozstvi.Value = 1;

            // Once a destination is loaded, the next step is the source scan.
            if (_actDestLoc != null)
            {
                textBoxSrcLoc.Focus();
                textBoxSrcLoc.SelectAll();
            }
            else
            {
                // Auto-fill applies only when the first row is of type Pickup. The destination is
                // built from that row's dest columns and then checked through LoadDestLoc, which
                // on success moves focus to the source box.
                if (ConfigHelper.Configuration.AutoFillPickupDestLocation)
                {
                    if (_items != null && _items.Rows.Count > 0)
                    {
                        if ((int)_items.Rows[0]["InventaryType"] == (int)InventaryType.Pickup)
                        {
                            // vyplnit hodnotu dest lokace, na základě cílové lokace
                            Location destination = new Location();
                            destination.Hall = _items.Rows[0]["destHall"].ToString();
                            destination.Aisle = _items.Rows[0]["destAisle"].ToString();
                            destination.Rack = _items.Rows[0]["destRack"].ToString();
                            destination.Floor = _items.Rows[0]["destFloor"].ToString();
                            destination.Window = _items.Rows[0]["destWindow"].ToString();
                            // ToString(true) formats the destination code in the form the scan
                            // handler parses. LoadDestLoc reads it back from the text box.
                            textBoxDestLoc.Text = destination.ToString(true);
                            this.LoadDestLoc();
                        }
                        else
                        {
                            // For other item types, or with auto-fill off, the operator has to
                            // scan the destination. With auto-fill on and no rows at all, focus is
                            // not moved.
                            textBoxDestLoc.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    textBoxDestLoc.Focus();
                }
            }
        }

        /// <summary>
        /// Going back clears any half-finished scan before stepping to the previous pending row.
        /// </summary>
        private void buttonBack_Click_1(object sender, EventArgs e)
        {
            resetForm();
            LoadPrevItem(true);
        }

        /// <summary>
        /// next = true always moves off the current row, even when it still has an amount to load.
        /// </summary>
        private void buttonForward_Click_1(object sender, EventArgs e)
        {
            resetForm();
            LoadNextItem(true, false);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            InsertTransfer(numericUpDownMnozstvi.Value);
        }

        /// <summary>
        /// Besides enabling or disabling the amount box, it moves focus to the first step that is
        /// not done yet: destination, then source, then goods. Only when all three are done does it
        /// go to the amount box. Each step counts as done only when both its field and its text box
        /// are set.
        /// </summary>
        private void checkBoxAmountLock_CheckStateChanged_1(object sender, EventArgs e)
        {
            numericUpDownMnozstvi.Enabled = !checkBoxAmountLock.Checked;

            if (_actDestLoc == null || string.IsNullOrEmpty(textBoxDestLoc.Text))
            {
                textBoxDestLoc.Focus();
                textBoxDestLoc.SelectAll();
                return;
            }

            if (_actSrcLoc == null || string.IsNullOrEmpty(textBoxSrcLoc.Text))
            {
                textBoxSrcLoc.Focus();
                textBoxSrcLoc.SelectAll();
                return;
            }

            if (_actSkzID <= 0 || string.IsNullOrEmpty(textBoxEAN.Text))
            {
                textBoxEAN.Focus();
                textBoxEAN.SelectAll();
                return;
            }
           
            numericUpDownMnozstvi.Focus();
            if (Environment.OSVersion.Platform.ToString() == "WinCE")
                FormsHelpers.NumericUpDownSelectAll(numericUpDownMnozstvi);
        }

        /// <summary>
        /// This handler and the ones below differ only in the tab that FormProductDetail opens on.
        /// Each passes the current goods ID and _locations, and disposes the dialog after it
        /// closes.
        /// </summary>
        private void linkLabelCode_Click(object sender, EventArgs e)
        {
            if (_items != null && _items.Rows.Count > 0)
            {
                FormProductDetail frm = new FormProductDetail(Convert.ToInt32(_items.Rows[_actRow]["RefPhSkz"]), _locations, FormProductDetail.TabIndex.DETAIL);
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        private void linkLabelName_Click(object sender, EventArgs e)
        {
            if (_items != null && _items.Rows.Count > 0)
            {
                FormProductDetail frm = new FormProductDetail(Convert.ToInt32(_items.Rows[_actRow]["RefPhSkz"]), _locations, FormProductDetail.TabIndex.DETAIL);
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        private void pictureBoxLocationWarning_Click(object sender, EventArgs e)
        {
            if (_items != null && _items.Rows.Count > 0)
            {
                FormProductDetail frm = new FormProductDetail(Convert.ToInt32(_items.Rows[_actRow]["RefPhSkz"]), _locations, FormProductDetail.TabIndex.LOCATIONS);
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        private void labelLocation_Click(object sender, EventArgs e)
        {
            if (_items != null && _items.Rows.Count > 0)
            {
                FormProductDetail frm = new FormProductDetail(Convert.ToInt32(_items.Rows[_actRow]["RefPhSkz"]), _locations, FormProductDetail.TabIndex.LOCATIONS);
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        private void pictureBoxImages_Click(object sender, EventArgs e)
        {
            if (_items != null && _items.Rows.Count > 0)
            {
                FormProductDetail frm = new FormProductDetail(Convert.ToInt32(_items.Rows[_actRow]["RefPhSkz"]), _locations, FormProductDetail.TabIndex.IMAGES);
                frm.ShowDialog();
                frm.Dispose();
            }
        }

        /// <summary>
        /// Reports a failure with red text, the error sound and a blinking panel. The blink
        /// continues until the next key press in an input box or the next LoadData.
        /// </summary>
        private void error(string error)
        {
            StartPanelBlink();
            labelState.Text = error;
            labelState.ForeColor = Color.Red;
            SoundHelper.PlayError();
        }

        /// <summary>
        /// Reports success. It does not stop the blink itself, but every path that leads here
        /// starts with a key press that already stopped it.
        /// </summary>
        private void ok(string info)
        {
            labelState.Text = info;
            labelState.ForeColor = Color.Green;
            SoundHelper.PlayOK();
        }

        /// <summary>
        /// Shows the full status message in a dialog box.
        /// </summary>
        private void labelState_Click(object sender, EventArgs e)
        {
            MessageBox.Show(labelState.Text);
        }

        /// <summary>
        /// Requests a reload from the owner. The control itself does not reload its data.
        /// </summary>
        private void linkLabelCounter_Click(object sender, EventArgs e)
        {
            if (OnReloadRequestHandler != null)
            {
                OnReloadRequestHandler(this, new EventArgs());
            }
        }


    }
}
