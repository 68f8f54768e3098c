/*
 * Runs a terminal screen that moves stock of one inventory item from a scanned source location to
 * a destination location and records the move through a stored procedure. The operator scans
 * destination, source and product code, and Enter in each text box runs LoadDestLoc, LoadSrcLoc or
 * LoadSkz. These fill the shared fields _actDestLoc, _actSrcLoc, _actSkzID and _maxAmount, and
 * InsertTransfer writes nothing until all three scans are loaded. The host passes the item table
 * to LoadData, and _actRow picks the row whose product the scan must match and whose LoadedAmount
 * is updated after each transfer. Status text goes to labelState through error and ok, and error
 * also starts a red blink of the top panel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYBEREL.WMS.Common;
using CYBEREL.WMS.Database;
using CYBEREL.WMS.Database.Client;
using System.Linq;

namespace CYBEREL.WMS.Terminal
{
    public partial class UserControlTransferLoading : UserControl
    {
        /// <summary>
        /// Index into _items of the row being worked on. Every product check, LoadedAmount update
        /// and product-detail form uses this row.
        /// </summary>
        int _actRow;
        /// <summary>
        /// Item table from the host. Rows are read for ID, RefPhSkz, IDS, Amount and LoadedAmount,
        /// and row 0 also for InventaryType and the dest* location columns. LoadedAmount cells are
        /// written back here.
        /// </summary>
        DataTable _items;
        string _filter;

        /// <summary>
        /// Amount still to load for the current row, as last read in InsertTransfer. resetForm sets
        /// it to 0.
        /// </summary>
        decimal _mnozstvi;

        /// <summary>
        /// Source location from the last successful LoadSrcLoc. It is null when none is loaded or
        /// the scanned one was blocked, and resetForm clears it after each transfer.
        /// </summary>
        Location _actSrcLoc;
        /// <summary>
        /// Destination location. Unlike the source it survives resetForm, so several transfers can
        /// go to the same destination without rescanning it.
        /// </summary>
        Location _actDestLoc;

        int _actSourceItemID;
        /// <summary>
        /// Stock of the product on the source location. LoadSkz sets it first and InsertTransfer
        /// refreshes it from the database, and it caps the amount that can be moved.
        /// </summary>
        decimal _maxAmount;
        /// <summary>
        /// Product ID of the scanned stock, or -1 when none is loaded. InsertTransfer refuses to
        /// run while it is below 1.
        /// </summary>
        int _actSkzID;

        bool _fixedSrcLoc;
        /// <summary>
        /// When true, a scan with the amount locked inserts the transfer at once, and a key in the
        /// amount field no longer jumps to the destination box.
        /// </summary>
        bool _fixedDestLoc;

        /// <summary>
        /// This is a Windows Forms timer, so Tick runs on the UI thread and can change panel1
        /// directly.
        /// </summary>
        Timer _timer = new Timer();

        /// <summary>
        /// Other unblocked locations that hold the current product, each mapped to its display
        /// text. loadItemDesc builds it, and every FormProductDetail opened from this control
        /// receives it.
        /// </summary>
        Dictionary<Location, string> _locations;

        public UserControlTransferLoading()
        {
            InitializeComponent();

            _actRow = 0;

            // Assigning Checked raises CheckStateChanged when the value changes, so the amount
            // field's Enabled state follows the configured lock from the start.
            this.checkBoxAmountLock.Checked = ConfigHelper.Configuration.AmountLockOn;
            // Each tick flips the colour, so at 500 ms the panel shows red for half of every
            // second.
            _timer.Interval = 500;
            _timer.Enabled = false;
            _timer.Tick += new EventHandler(_timer_Tick);
        }

        void _timer_Tick(object sender, EventArgs e)
        {
            // Any colour other than Control becomes Red, so the first tick turns the panel red
            // whatever colour it had before.
            this.panel1.BackColor = this.panel1.BackColor == SystemColors.Control ? Color.Red : SystemColors.Control;
        }

        void StartPanelBlink()
        {
            _timer.Enabled = true;
        }

        public void StopPanelBlink()
        {
            _timer.Enabled = false;
            // Stopping the timer alone could leave the panel red, so its colour is reset
            // explicitly.
            this.panel1.BackColor = SystemColors.Control;
        }

        public void LoadData(DataTable items, string filter)
        {
            LoadData(items, filter, null);
        }

        public void LoadData(DataTable items, string filter, int? selectedItemID)
        {
            // Status text and blink from the previous item are cleared before the new table is
            // taken.
            this.labelState.Text = string.Empty;

            this.StopPanelBlink();

            _items = items;
            _filter = filter;

            // resetForm runs before _actRow is chosen, so its destination auto-fill reads row 0,
            // not the selected row.
            this.resetForm();

            // Without a selected ID, _actRow keeps its previous value. First throws
            // InvalidOperationException when no row has the given ID, and Convert.ToInt32 needs
            // every ID cell to be convertible.
            if(_items != null && _items.Rows.Count > 0 && selectedItemID.HasValue)
            _actRow = _items.Rows.IndexOf(_items.Select().First(p => Convert.ToInt32(p["ID"]) == selectedItemID));
        }

        void LoadSrcLoc()
        {
            try
            {
                // LoadLocation returns null for empty text or an unknown location. Exceptions from
                // parsing the code or from the query land in the catch below.
                _actSrcLoc = LoadLocation(this.textBoxSrcLoc.Text);

                if (_actSrcLoc == null)
                {
                    this.error("Zdrojová lokace nebyla nalezena!");
                    this.textBoxSrcLoc.Focus();
                    this.textBoxSrcLoc.SelectAll();
                }
                else
                    if (_actSrcLoc.Blocked)
                {
                    // A blocked location is dropped, so later steps see no source, just as when it
                    // is not found.
                    _actSrcLoc = null;
                    this.error("Zdrojová lokace je blokovaná!");
                    this.textBoxSrcLoc.Focus();
                    this.textBoxSrcLoc.SelectAll();
                    return;
                }
                else
                {
                    this.ok("Zdrojová lokace načtena.");
                    // On success, focus moves on to the product code, which is the next scan.
                    this.textBoxEAN.Focus();
                    this.textBoxEAN.SelectAll();
                }
            }
            catch (Exception ex)
            {
                this.error(ex.Message);
                this.textBoxSrcLoc.Focus();
                this.textBoxSrcLoc.SelectAll();
            }
        }

        void LoadDestLoc()
        {
            try
            {
                // Same three outcomes as LoadSrcLoc: not found, blocked (the field is set back to
                // null), or loaded.
                _actDestLoc = LoadLocation(this.textBoxDestLoc.Text);

                if (_actDestLoc == null)
                {
                    this.error("Cílová lokace nebyla nalezena!");
                    this.textBoxDestLoc.Focus();
                    this.textBoxDestLoc.SelectAll();
                }
                else
                    if (_actDestLoc.Blocked)
                {
                    _actDestLoc = null;
                    this.error("Cílová lokace je blokovaná!");
                    this.textBoxDestLoc.Focus();
                    this.textBoxDestLoc.SelectAll();
                    return;
                }
                else
                {
                    // Unlike LoadSrcLoc, success here does not move focus.
                    this.ok("Cílová lokace načtena.");
                }
            }
            catch (Exception ex)
            {
                this.error(ex.Message);
                this.textBoxDestLoc.Focus();
                this.textBoxDestLoc.SelectAll();
            }
        }

        /// <summary>
        /// Builds a Location from the scanned code and looks it up by hall shortcut, aisle, rack,
        /// floor and window. When several rows match, the one with the lowest [Order] wins, and
        /// only ID and the three flags are copied onto the returned object.
        /// </summary>
        Location LoadLocation(string code)
        {
            // A null or empty code yields null without touching the database.
            if (!string.IsNullOrEmpty(code))
            {
                Location loc = new Location(code);

                DataTable found = DatabaseClient.ExecuteQuery(@"SELECT Locations.ID, Locations.ToExpedition, Locations.ToReceipt, Locations.Blocked, Locations.RefPickUpZone 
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

                if (found != null && found.Rows.Count > 0)
                {
                    loc.ID = Convert.ToInt32(found.Rows[0]["ID"]);
                    loc.ToExpedition = Convert.ToBoolean(found.Rows[0]["ToExpedition"]);
                    loc.ToReceipt = Convert.ToBoolean(found.Rows[0]["ToReceipt"]);
                    loc.Blocked = Convert.ToBoolean(found.Rows[0]["Blocked"]);
                    
                    return loc;
                }
                else
                    return null;
            }
            else
                return null;
        }

        void LoadSkz()
        {
            // An empty code is rejected before the source check is made.
            if (!string.IsNullOrEmpty(this.textBoxEAN.Text))
            {
                try
                {
                    // Stock is looked up on the source location, so the source must be loaded
                    // first.
                    if (_actSrcLoc == null)
                    {
                        this.error("Načtěte zdrojovou lokaci!");
                        this.textBoxSrcLoc.SelectAll();
                        this.textBoxSrcLoc.Focus(); 
                        return;
                    }

                    // The scanned text is wrapped in GoodsCode. Its EAN goes to both queries, and
                    // its optional Amount may preset the quantity further down.
                    GoodsCode code = new GoodsCode(this.textBoxEAN.Text);

                    // First query: stock with a positive amount on the source location, matching
                    // the code against the product's EAN or any EAN in SkzNC linked to it. The
                    // left joins add one row per other location holding the product, ordered by
                    // [Order], so several rows can come back. Only row 0 is read, and its Amount
                    // is the source stock.
                    DataTable stock = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev, LocationItems.Amount, LocationItems.ID as LocItemID, Halls.ShortCut as Hall, destLocations.Aisle, destLocations.Rack, destLocations.Floor, destLocations.Window, destLocationItems.Amount as destLocationAmount
                                                            FROM SKz 
                                                            INNER JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSKz = Skz.ID 
                                                            LEFT JOIN CYBEREL_WMS.dbo.LocationItems destLocationItems ON destLocationItems.RefPhSKz = Skz.ID AND destLocationItems.RefLocation <> @IDLoc
                                                            LEFT JOIN CYBEREL_WMS.dbo.Locations destLocations ON destLocationItems.RefLocation = destLocations.ID
                                                            LEFT JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = destLocations.RefHall
                                                            WHERE LocationItems.Amount > 0 AND (Skz.EAN = @EAN OR EXISTS(SELECT ID FROM SkzNC WHERE SKzNC.RefAg = SKz.ID AND SkzNC.EAN = @EAN)) AND LocationItems.RefLocation = @IDLoc ORDER BY destLocations.[Order]",
                        new SQLParameter { Name = "@EAN", Value = code.EAN },
                        new SQLParameter { Name = "@IDLoc", Value = _actSrcLoc.ID }).Tables[0];

                    // Fallback when the EAN matches nothing: the same query, with the code
                    // compared to the product's IDS instead.
                    if (stock == null || stock.Rows.Count < 1)
                    {
                        stock = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev, LocationItems.Amount, LocationItems.ID as LocItemID, Halls.ShortCut as Hall, destLocations.Aisle, destLocations.Rack, destLocations.Floor, destLocations.Window, destLocationItems.Amount as destLocationAmount
                                                            FROM SKz 
                                                            INNER JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSKz = Skz.ID 
                                                            LEFT JOIN CYBEREL_WMS.dbo.LocationItems destLocationItems ON destLocationItems.RefPhSKz = Skz.ID AND destLocationItems.RefLocation <> @IDLoc
                                                            LEFT JOIN CYBEREL_WMS.dbo.Locations destLocations ON destLocationItems.RefLocation = destLocations.ID
                                                            LEFT JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = destLocations.RefHall
                                                            WHERE LocationItems.Amount > 0 AND Skz.IDS = @EAN AND LocationItems.RefLocation = @IDLoc ORDER BY destLocations.[Order]",
                        new SQLParameter { Name = "@EAN", Value = code.EAN },
                        new SQLParameter { Name = "@IDLoc", Value = _actSrcLoc.ID }).Tables[0];
                    }

                    // Both _items and _actRow must be set at this point. Row 0 of stock is taken
                    // as the scanned product.
                    if (stock != null && stock.Rows.Count > 0)
                    {
                        // The scanned product must be the product of the current item row.
                        if (_items.Rows[_actRow]["RefPhSkz"].ToString() != stock.Rows[0]["SkzID"].ToString())
                        {
                            this.error("Chybný kód!");
                            this.textBoxEAN.Focus();
                            this.textBoxEAN.SelectAll();
                            return;
                        }

                        // The query already requires Amount > 0, so the check below only rejects
                        // fractional stock such as 0.5.
                        _maxAmount = Convert.ToDecimal(stock.Rows[0]["Amount"]);

                        if (_maxAmount < 1)
                        {
                            this.error("Položka " + stock.Rows[0]["IDS"].ToString() + " je na zdrojové lokaci v množství " + _maxAmount + " Ks a proto nelze načíst!");
                            this.textBoxEAN.Focus();
                            this.textBoxEAN.SelectAll();
                            return;
                        }

                        // These values mark the stock as loaded, which InsertTransfer checks
                        // through _actSkzID.
                        _actSourceItemID = Convert.ToInt32(stock.Rows[0]["LocItemID"]);
                        _actSkzID = Convert.ToInt32(stock.Rows[0]["SkzID"]);

                        // A quantity carried in the code presets the amount field when it fits.
                        // With 5 on the source, a code amount of 3 sets the field to 3, while 8
                        // reports an error and leaves the field unchanged. Loading continues in
                        // both cases.
                        if (code.Amount.HasValue)
                        {
                            if (code.Amount > _maxAmount)
                                this.error("Položka " + stock.Rows[0]["IDS"].ToString() + " je na zdrojové lokaci v množství " + _maxAmount + " Ks a proto nelze načtené množství převést!");
                            else
                                this.numericUpDownMnozstvi.Value = code.Amount.Value;
                        }

                        // Fills the product labels and _locations. It needs _actSrcLoc, which is
                        // loaded at this point.
                        this.loadItemDesc(stock.Rows[0]);

                        // With the amount locked, the field's current value is used as is. The
                        // transfer is inserted at once when _fixedDestLoc is set; otherwise the
                        // operator moves on to the destination box.
                        if (this.checkBoxAmountLock.Checked)
                        {
                            if (_fixedDestLoc)
                                this.InsertTransfer(this.numericUpDownMnozstvi.Value);
                            else
                            {
                                this.textBoxDestLoc.Focus();
                                this.textBoxDestLoc.SelectAll();
                            }
                        }
                        else
                        {
                            this.ok("Zásoba načtena.");
                            this.numericUpDownMnozstvi.Focus();
                            // The select-all helper for the amount field is called only when the
                            // platform reports PlatformID.WinCE.
                            if (Environment.OSVersion.Platform.ToString() == "WinCE")
                            {
                                FormsHelpers.NumericUpDownSelectAll(this.numericUpDownMnozstvi);
                            }
                        }
                    }
                    else
                    {
                        // A failed lookup clears the loaded stock, so InsertTransfer refuses to
                        // run until a valid code is scanned.
                        _actSourceItemID = -1;
                        _actSkzID = -1;
                        this.error("Zásoba na lokaci nenalezena!");
                        this.textBoxEAN.Focus();
                        this.textBoxEAN.SelectAll();
                    }

                }
                catch (Exception ex)
                {
                    // Errors from the queries are only reported; focus stays where it was.
                    this.error(ex.Message);
                }
            }
            else
            {
                this.error("Musíte zadat EAN zásoby!");
                this.textBoxEAN.Focus();
            }
        }

        /// <summary>
        /// Checks the three scans in the order source, stock, destination. It then asks for
        /// confirmation above the configured threshold, rereads stock and remaining amount from the
        /// database, and only after that runs the stored procedure. Each failed check reports,
        /// refocuses the field to fix and returns without writing.
        /// </summary>
        void InsertTransfer(decimal count)
        {

            if (_actSrcLoc == null)
            {
                this.error("Nebyla načtena zdrojová lokace!");
                this.textBoxSrcLoc.Focus();
                this.textBoxSrcLoc.SelectAll();
                return;
            }
            else
                if (_actSkzID < 1)
                {
                    this.error("Nebyla načtena zásoba!");
                    this.textBoxEAN.Focus();
                    this.textBoxEAN.SelectAll();
                    return;
                }
                else
                    if (_actDestLoc == null)
                    {
                        this.error("Nebyla načtena cílová lokace!");
                        this.textBoxDestLoc.Focus();
                        this.textBoxDestLoc.SelectAll();
                        return;
                    }

            // The threshold test reads the field, not count; both callers pass the field value.
            // Button2 makes No the default answer, and answering No puts the source stock into the
            // field instead of inserting.
            if (this.numericUpDownMnozstvi.Value > ConfigHelper.Configuration.MaxAmountTreshold)
                if (MessageBox.Show("Bude načteno " + this.numericUpDownMnozstvi.Value + " ks! Chcete pokračovat?", "Chyba", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    this.numericUpDownMnozstvi.Value = _maxAmount;
                    this.numericUpDownMnozstvi.Focus();

                    if (Environment.OSVersion.Platform.ToString() == "WinCE")
                    {
                        FormsHelpers.NumericUpDownSelectAll(this.numericUpDownMnozstvi);
                    }

                    return;
                }

            // The same seven parameters feed both the check query and the stored procedure. The
            // query uses only @refSrcLocation and @refInventaryItem.
            SQLParameter[] parameters = new SQLParameter[7];
            parameters[0] = new SQLParameter();
            parameters[0].Name = "@refInventaryItem";
            parameters[0].Value = _items.Rows[_actRow]["ID"];
            parameters[1] = new SQLParameter();
            parameters[1].Name = "@refSrcLocation";
            parameters[1].Value = _actSrcLoc.ID;
            parameters[2] = new SQLParameter();
            parameters[2].Name = "@refDestLocation";
            parameters[2].Value = _actDestLoc.ID;
            parameters[3] = new SQLParameter();
            parameters[3].Name = "@amount";
            parameters[3].Value = count;
            parameters[4] = new SQLParameter();
            parameters[4].Name = "@movementType";
            parameters[4].Value = (int)WMSMovementType.LocationTransfer;
            parameters[5] = new SQLParameter();
            parameters[5].Name = "@user";
            parameters[5].Value = UserObject.Instance.ID;
            parameters[6] = new SQLParameter();
            parameters[6].Name = "@terminal";
            parameters[6].Value = UserObject.Instance.Terminal;

            // Reads the current source stock of the item's product and the amount still to load,
            // which is Amount minus LoadedAmount with nulls counted as 0.
            DataTable tab = DatabaseClient.ExecuteQuery(@"SELECT LocationItems.Amount as maxAmount, ISNULL(InventaryItems.Amount, 0) - ISNULL(InventaryItems.LoadedAmount, 0) as amountToLoad FROM CYBEREL_WMS.dbo.InventaryItems 
				                                            INNER JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefLocation = @refSrcLocation AND LocationItems.RefPhSkz = InventaryItems.RefPhSkz
				                                            WHERE InventaryItems.ID = @refInventaryItem", parameters).Tables[0];

            // If no row comes back, _maxAmount and _mnozstvi keep their earlier values.
            if (tab != null && tab.Rows.Count > 0)
            {
                _maxAmount = Convert.ToDecimal(tab.Rows[0]["maxAmount"]);
                _mnozstvi = Convert.ToDecimal(tab.Rows[0]["amountToLoad"]);
                // The local LoadedAmount is synced with the database: Amount 10 with 6 still to
                // load gives 4.
                _items.Rows[_actRow]["LoadedAmount"] = Convert.ToDecimal(_items.Rows[_actRow]["Amount"]) - _mnozstvi;
            }

            // Source stock cap: with 5 on the source, a count of 7 is refused and the field is set
            // to 5.
            if (count > _maxAmount)
            {
                this.error("Položka " + _items.Rows[_actRow]["IDS"].ToString() + " je na zdrojové lokaci v množství " + _maxAmount + " Ks!");
                this.numericUpDownMnozstvi.Value = _maxAmount;
                this.numericUpDownMnozstvi.Focus();

                if (Environment.OSVersion.Platform.ToString() == "WinCE")
                {
                    FormsHelpers.NumericUpDownSelectAll(this.numericUpDownMnozstvi);
                }

                return;
            }

            // Remaining-amount cap: with 6 still to load, a count of 7 is refused and the field is
            // set to 6.
            if (count > _mnozstvi)
            {
                this.error("Zbývá načíst pouze " + _mnozstvi + " Ks položky " + _items.Rows[_actRow]["IDS"].ToString() + "!");
                this.numericUpDownMnozstvi.Focus();

                this.numericUpDownMnozstvi.Value = _mnozstvi;

                if (Environment.OSVersion.Platform.ToString() == "WinCE")
                {
                    FormsHelpers.NumericUpDownSelectAll(this.numericUpDownMnozstvi);
                }

                return;
            }

            #region PickUpZone
            // The procedure receives the inventory item, both locations, the amount, the
            // LocationTransfer movement type, and the current user and terminal.
            string query = "EXEC PROC_InsertPickUpTransferToWMS @refInventaryItem, @refSrcLocation, @refDestLocation, @amount, @movementType, @user, @terminal";

            try
            {
                DatabaseClient.ExecuteNonQuery(query, parameters);
                    
                // After success, the local row adds count to the synced value. In the example
                // above, moving 6 brings LoadedAmount from 4 to 10.
                _items.Rows[_actRow]["LoadedAmount"] = Convert.ToDecimal(_items.Rows[_actRow]["LoadedAmount"]) + count;

                this.ok("Zásoba byla převedena.");
                // resetForm keeps the destination, so the next transfer starts at the source scan.
                this.resetForm();
            }
            catch (Exception ex)
            {
                // On failure the form keeps its state, so the operator can retry with the same
                // scans.
                this.error(ex.Message);
            }
            #endregion

        }

        /// <summary>
        /// Lists the other locations that hold the product, fills _locations, and shows the product
        /// code and name in the labels.
        /// </summary>
        void loadItemDesc(DataRow row)
        {
            //Nacteme dalsi adresy, na kterych se muze vyskytovat ta samna zasoba
            this.labelLocation.Text = string.Empty;

            // Only unblocked locations with positive stock are listed, excluding the source,
            // ordered by [Order].
            DataTable tab = DatabaseClient.ExecuteQuery(@"SELECT Locations.ID, Locations.Aisle, Locations.Rack, Locations.Floor, Locations.Window, Halls.Shortcut, Locations.[Order], LocationItems.Amount
                                                                    FROM CYBEREL_WMS.dbo.LocationItems
                                                                    INNER JOIN CYBEREL_WMS.dbo.Locations ON Locations.ID = LocationItems.RefLocation AND Locations.Blocked = 0
                                                                    INNER JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall
                                                                    WHERE LocationItems.RefPhSKz = @RefPhSkz AND LocationItems.Amount > 0 AND Locations.ID <> @SrcLocID ORDER BY Locations.[Order]", new SQLParameter("@RefPhSkz", row["SkzID"]), new SQLParameter("@SrcLocID", _actSrcLoc.ID)).Tables[0];

            // A new dictionary is built on each call, so it never keeps the locations of a
            // previous product.
            _locations = new Dictionary<Location, string>();

            if (tab != null && tab.Rows.Count > 0)
            {
                foreach (DataRow location in tab.Rows)
                {
                    Location loc = new Location();
                    // Unboxing cast: the ID column must come back as Int32.
                    loc.ID = (int)location["ID"];
                    loc.Hall = location["ShortCut"].ToString();
                    loc.Aisle = location["Aisle"].ToString();
                    loc.Rack = location["Rack"].ToString();
                    loc.Floor = location["Floor"].ToString();
                    loc.Window = location["Window"].ToString();
                    // Display text is the location's ToString, three spaces and the amount, for
                    // example "<location>   12 ks".
                    _locations.Add(loc, loc.ToString() + "   " + location["Amount"].ToString() + " ks");
                }

                // The warning icon appears only when the product sits in more than one other
                // location. When no other location is found, this block is skipped and the icon
                // keeps its earlier visibility.
                if (tab.Rows.Count > 1)
                {
                    this.pictureBoxLocationWarning.Show();
                }
                else
                {
                    this.pictureBoxLocationWarning.Hide();
                }

                if (string.IsNullOrEmpty(this.labelLocation.Text))
                {
                    // The location label shows the first entry of _locations.
                    this.labelLocation.Text = _locations.First().Value;
                }
            }

            this.pictureBoxImages.Show();
            this.linkLabelCode.Text = row["IDS"].ToString();
            this.linkLabelName.Text = row["Nazev"].ToString();
        }

        /// <summary>
        /// Clears everything tied to the last scan: source, stock, limits and product labels. It
        /// leaves _actDestLoc and the destination text, then moves focus to the next scan.
        /// </summary>
        public void resetForm()
        {
            _actSkzID = -1;
            _actSourceItemID = -1;
            _actSrcLoc = null;
            _maxAmount = 0;
            _mnozstvi = 0;

            this.pictureBoxImages.Hide();

            this.textBoxSrcLoc.Text = string.Empty;
            this.textBoxEAN.Text = string.Empty;
            this.labelLocation.Text = string.Empty;
            this.pictureBoxLocationWarning.Hide();

            this.linkLabelName.Text = string.Empty;
            this.linkLabelCode.Text = string.Empty;

            // A locked amount survives the reset, so the same quantity applies to the next scan.
            if (!this.checkBoxAmountLock.Checked)
                this.numericUpDownMnozstvi.Value = 1;

            // With a destination already loaded, the next step is the source.
            if (_actDestLoc != null)
            {
                this.textBoxSrcLoc.Focus();
                this.textBoxSrcLoc.SelectAll();
            }
            else
            {
                // Auto-fill only writes the destination text from row 0's dest columns.
                // _actDestLoc stays null until Enter in that box runs LoadDestLoc.
                if (ConfigHelper.Configuration.AutoFillPickupDestLocation)
                {
                    if (_items != null && _items.Rows.Count > 0)
                    {
                        // The InventaryType cell is unboxed straight to int, so it must hold an
                        // Int32.
                        if ((int)_items.Rows[0]["InventaryType"] == (int)InventaryType.Pickup)
                        {
                            Location loc = new Location();
                            loc.Hall = _items.Rows[0]["destHall"].ToString();
                            loc.Aisle = _items.Rows[0]["destAisle"].ToString();
                            loc.Rack = _items.Rows[0]["destRack"].ToString();
                            loc.Floor = _items.Rows[0]["destFloor"].ToString();
                            loc.Window = _items.Rows[0]["destWindow"].ToString();
                            
                            textBoxDestLoc.Text = loc.ToString(true);
                            textBoxDestLoc.SelectAll();
                        }
                        else
                        {
                            this.textBoxDestLoc.Focus();
                        }
                    }
                }

                // Focus ends on the destination box in every path through this else branch.
                this.textBoxDestLoc.Focus();
            }
        }

        private void buttonBack_Click_1(object sender, EventArgs e)
        {
            this.resetForm();
        }

        private void buttonForward_Click_1(object sender, EventArgs e)
        {
            this.resetForm();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Uses the field value, so a manual save and a locked scan go through the same checks.
            this.InsertTransfer(this.numericUpDownMnozstvi.Value);
        }

        /// <summary>
        /// Enables the amount field only while the lock is off. Focus then moves to the first
        /// missing step in the order destination, source, stock, or to the amount field when all
        /// three are loaded.
        /// </summary>
        private void checkBoxAmountLock_CheckStateChanged_1(object sender, EventArgs e)
        {
            this.numericUpDownMnozstvi.Enabled = !this.checkBoxAmountLock.Checked;

            if (_actDestLoc == null || string.IsNullOrEmpty(this.textBoxDestLoc.Text))
            {
                this.textBoxDestLoc.Focus();
                this.textBoxDestLoc.SelectAll();
                return;
            }
            if (_actSrcLoc == null || string.IsNullOrEmpty(this.textBoxSrcLoc.Text))
            {
                this.textBoxSrcLoc.Focus();
                this.textBoxSrcLoc.SelectAll();
                return;
            }
            if (_actSkzID <= 0 || string.IsNullOrEmpty(this.textBoxEAN.Text))
            {
                this.textBoxEAN.Focus();
                this.textBoxEAN.SelectAll();
                return;
            }
            else
            {
                this.numericUpDownMnozstvi.Focus();
                if (Environment.OSVersion.Platform.ToString() == "WinCE")
                {
                    FormsHelpers.NumericUpDownSelectAll(this.numericUpDownMnozstvi);
                }
                return;
            }
        }

        private void labelLocation_Click(object sender, EventArgs e)
        {
            if (_items != null && _items.Rows.Count > 0)
            {
                // Opens the product of the current row on the locations tab. It passes _locations,
                // which is null until loadItemDesc has run once.
                var frm = new FormProductDetail(Convert.ToInt32(_items.Rows[_actRow]["RefPhSkz"]), this._locations, FormProductDetail.TabIndex.LOCATIONS);
                frm.ShowDialog();
            }
        }

        private void pictureBoxImages_Click(object sender, EventArgs e)
        {
            if (_items != null && _items.Rows.Count > 0)
            {
                // Same as labelLocation_Click, but opens the images tab.
                var frm = new FormProductDetail(Convert.ToInt32(_items.Rows[_actRow]["RefPhSkz"]), this._locations, FormProductDetail.TabIndex.IMAGES);
                frm.ShowDialog();
            }
        }

        //**************Error funkce************************
        void error(string error)
        {
            // error starts the blink. ok does not stop it; only StopPanelBlink stops it, which
            // runs from the text-box key handlers and LoadData.
            StartPanelBlink();
            this.labelState.Text = error;
            this.labelState.ForeColor = Color.Red;
            SoundHelper.PlayError();
        }

        void ok(string info)
        {
            this.labelState.Text = info;
            this.labelState.ForeColor = Color.Green;
            SoundHelper.PlayOK();
        }

        private void labelState_Click(object sender, EventArgs e)
        {
            // Shows the whole status text in a message box, since a long message may not fit the
            // single-line label.
            MessageBox.Show(labelState.Text);
        }

        private void textBoxDestLoc_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key in the box stops the blink; only Enter loads the location.
            this.StopPanelBlink();

            if (e.KeyCode == Keys.Enter)
            {
                this.LoadDestLoc();
            }
        }

        private void textBoxSrcLoc_KeyDown(object sender, KeyEventArgs e)
        {
            this.StopPanelBlink();

            if (e.KeyCode == Keys.Enter)
            {
                this.LoadSrcLoc();
            }
        }

        private void textBoxEAN_KeyDown(object sender, KeyEventArgs e)
        {
            this.StopPanelBlink();

            if (e.KeyCode == Keys.Enter)
            {
                this.LoadSkz();
            }
        }

        private void numericUpDownMnozstvi_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key here, not just Enter, moves focus to the destination box, unless
            // _fixedDestLoc is set.
            if (_fixedDestLoc)
                return;

            this.textBoxDestLoc.Focus();
            this.textBoxDestLoc.SelectAll();
        }

        private void linkLabelCode_Click(object sender, EventArgs e)
        {
            if (_items != null && _items.Rows.Count > 0)
            {
                // Code and name labels both open the detail tab for the current row's product.
                var frm = new FormProductDetail(Convert.ToInt32(_items.Rows[_actRow]["RefPhSkz"]), this._locations, FormProductDetail.TabIndex.DETAIL);
                frm.ShowDialog();
            }
        }

        private void linkLabelName_Click(object sender, EventArgs e)
        {
            if (_items != null && _items.Rows.Count > 0)
            {
                var frm = new FormProductDetail(Convert.ToInt32(_items.Rows[_actRow]["RefPhSkz"]), this._locations, FormProductDetail.TabIndex.DETAIL);
                frm.ShowDialog();
            }
        }

        private void pictureBoxLocationWarning_Click(object sender, EventArgs e)
        {
            if (_items != null && _items.Rows.Count > 0)
            {
                var frm = new FormProductDetail(Convert.ToInt32(_items.Rows[_actRow]["RefPhSkz"]), this._locations, FormProductDetail.TabIndex.LOCATIONS);
                frm.ShowDialog();
            }
        }

    }
}
