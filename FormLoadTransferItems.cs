/*
 * Runs a terminal screen that records item moves for one transfer: the user scans a source
 * location, an item code, optionally an amount, then a destination location. Each completed line
 * goes to a stored procedure. Enter on the focused field drives the steps through LoadSrcLoc,
 * LoadSkz and LoadDestLoc. Each of these looks the input up in the database, stores the result in
 * a field and moves focus on. UploadTransferItem checks those fields before inserting, and
 * ResetForm clears them afterwards. Locations fixed on the transfer record are loaded once at Load
 * and survive every reset.
 */
namespace CYBEREL.WMS.Terminal
{
    using CYBEREL.WMS.Common;
    using CYBEREL.WMS.Database.Client;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Form for entering the items of one transfer; its state lives in the _act* fields between
    /// scans, not in the text boxes.
    /// </summary>
    public class FormLoadTransferItems : Form
    {
        /// <summary>
        /// Item ID of the loaded stock, or -1 when none is loaded; UploadTransferItem treats any
        /// value below 1 as "no item".
        /// </summary>
        private int _actSkzID;
        /// <summary>
        /// Source location found by LoadSrcLoc or taken from the transfer record; null until one is
        /// loaded.
        /// </summary>
        private CYBEREL.WMS.Common.Location _actSrcLoc;
        /// <summary>
        /// Destination location found by LoadDestLoc or taken from the transfer record; null until
        /// one is loaded.
        /// </summary>
        private CYBEREL.WMS.Common.Location _actDestLoc;
        private int _actSourceItemID;
        /// <summary>
        /// Stock amount of the loaded item at the source location, used as the upper limit for the
        /// amount.
        /// </summary>
        private decimal _maxAmount;
        private int _transferID;
        /// <summary>
        /// Set by LoadTransferInfo when the transfer record names a source location; ResetForm then
        /// keeps that location and disables its field.
        /// </summary>
        private bool _fixedSrcLoc;
        /// <summary>
        /// Set by LoadTransferInfo when the transfer record names a destination; the scan flow then
        /// uploads straight after the amount instead of asking for a destination.
        /// </summary>
        private bool _fixedDestLoc;
        /// <summary>
        /// When true the amount field is disabled and keeps its value across items, so each scan
        /// uploads the same quantity.
        /// </summary>
        private bool _lockedAmount;
        private IContainer components;
        private Label labelStatus;
        private Panel panel1;
        private TextBox textBoxEAN;
        private Label label1;
        private Button buttonBack;
        private Button buttonTransfer;
        private Label labelHeader;
        private NumericUpDown numericUpDownMnozstvi;
        private Label label3;
        private TextBox textBoxItem;
        private TextBox textBoxDestLoc;
        private Label label4;
        private TextBox textBoxSrcLoc;
        private Label label2;
        private CheckBox checkBoxAmountLock;

        /// <summary>
        /// transferNumber is used only for the header text; transferID is kept for the database
        /// calls.
        /// </summary>
        public FormLoadTransferItems(int transferID, string transferNumber)
        {
            this.InitializeComponent();
            this._transferID = transferID;
            this.labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            this.labelHeader.Text = "Převod: č. " + transferNumber;
            // This is the default before Load runs. FormLoadTransferItems_Load then replaces the
            // checkbox state with the configured value. The CheckedChanged handler keeps
            // _lockedAmount and the amount field's Enabled flag in step with the checkbox.
            this._lockedAmount = true;
            this.checkBoxAmountLock.Checked = true;
            this.numericUpDownMnozstvi.Enabled = false;
            // Together with KeyPreview set in InitializeComponent, this handler sees Escape and
            // Enter before the focused control does.
            base.KeyDown += new KeyEventHandler(this.LoadTransferItems_KeyDown);
        }

        /// <summary>
        /// Escape closes the form. Enter acts on whichever field has focus and advances the scan
        /// sequence: source location, item code, amount, destination, upload. A disabled location
        /// field (a fixed location) ignores Enter.
        /// </summary>
        private void LoadTransferItems_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.end();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                if (this.textBoxSrcLoc.Focused && this.textBoxSrcLoc.Enabled)
                {
                    this.LoadSrcLoc();
                }
                else if (this.textBoxEAN.Focused)
                {
                    this.LoadSkz();
                }
                else if (this.numericUpDownMnozstvi.Focused)
                {
                    // With a fixed destination nothing more is needed, so Enter on the amount
                    // uploads at once.
                    if (this._fixedDestLoc)
                    {
                        this.UploadTransferItem();
                    }
                    else
                    {
                        this.textBoxDestLoc.Focus();
                        this.textBoxDestLoc.SelectAll();
                    }
                }
                else if (this.textBoxDestLoc.Focused && this.textBoxDestLoc.Enabled)
                {
                    this.LoadDestLoc();
                }
            }
        }

        /// <summary>
        /// Shared by Escape and the Back button.
        /// </summary>
        private void end()
        {
            base.Close();
        }

        /// <summary>
        /// Resolves the typed source code and accepts it only if it exists and is not blocked; on
        /// success focus moves to the item code field. On failure _actSrcLoc stays null or holds
        /// the blocked location, and the field is reselected for a rescan.
        /// </summary>
        private void LoadSrcLoc()
        {
            this._actSrcLoc = this.LoadLocation(this.textBoxSrcLoc.Text);
            if (this._actSrcLoc == null)
            {
                MessageBox.Show("Zdrojová lokace nebyla nalezena!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.textBoxSrcLoc.Focus();
                this.textBoxSrcLoc.SelectAll();
            }
            else if (this._actSrcLoc.Blocked)
            {
                MessageBox.Show("Zdrojová lokace je blokovaná!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.textBoxSrcLoc.Focus();
                this.textBoxSrcLoc.SelectAll();
            }
            else
            {
                SoundHelper.PlayOK();
                this.textBoxEAN.Focus();
                this.textBoxEAN.SelectAll();
            }
        }

        /// <summary>
        /// Same checks as LoadSrcLoc for the destination, but on success it uploads the line
        /// immediately, since the destination is the last input.
        /// </summary>
        private void LoadDestLoc()
        {
            this._actDestLoc = this.LoadLocation(this.textBoxDestLoc.Text);
            if (this._actDestLoc == null)
            {
                MessageBox.Show("Cílová lokace nebyla nalezena!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.textBoxDestLoc.Focus();
                this.textBoxDestLoc.SelectAll();
            }
            else if (this._actDestLoc.Blocked)
            {
                MessageBox.Show("Cílová lokace je blokovaná!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.textBoxDestLoc.Focus();
                this.textBoxDestLoc.SelectAll();
            }
            else
            {
                SoundHelper.PlayOK();
                this.UploadTransferItem();
            }
        }

        /// <summary>
        /// Parses the code into hall, aisle, rack, floor and window parts and looks up the matching
        /// location; when several rows match, the one first in location order is used. Returns null
        /// for an empty code, no match or any exception.
        /// </summary>
        private CYBEREL.WMS.Common.Location LoadLocation(string code)
        {
            if (!string.IsNullOrEmpty(code))
            {
                try
                {
                    CYBEREL.WMS.Common.Location result = new CYBEREL.WMS.Common.Location(code);
                    DataTable table = DatabaseClient.ExecuteQuery("SELECT Locations.ID, Locations.ToExpedition, Locations.ToReceipt, Locations.Blocked FROM CYBEREL_WMS.dbo.Locations INNER JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall WHERE Halls.ShortCut = @Hall AND Locations.Aisle = @Aisle AND Locations.Rack = @Rack AND Locations.Floor = @Floor AND Locations.Window = @Window ORDER BY Locations.[Order]", new CYBEREL.WMS.Database.SQLParameter[] { new CYBEREL.WMS.Database.SQLParameter("@Hall", result.Hall), new CYBEREL.WMS.Database.SQLParameter("@Aisle", result.Aisle), new CYBEREL.WMS.Database.SQLParameter("@Rack", result.Rack), new CYBEREL.WMS.Database.SQLParameter("@Floor", result.Floor), new CYBEREL.WMS.Database.SQLParameter("@Window", result.Window) }).Tables[0];
                    if ((table != null) && (table.Rows.Count > 0))
                    {
                        result.ID = Convert.ToInt32(table.Rows[0]["ID"]);
                        result.ToExpedition = Convert.ToBoolean(table.Rows[0]["ToExpedition"]);
                        result.ToReceipt = Convert.ToBoolean(table.Rows[0]["ToReceipt"]);
                        result.Blocked = Convert.ToBoolean(table.Rows[0]["Blocked"]);
                        return result;
                    }
                    return null;
                }
                catch (Exception exception)
                {
                    // After this message the caller gets null and also reports the location as not
                    // found.
                    MessageBox.Show(exception.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds stock of the scanned item at the current source location, so _actSrcLoc must
        /// already be loaded. On success it stores the stock row and item IDs and the available
        /// amount, fills the info box and moves to the next step. That step is the amount field
        /// when it is unlocked, otherwise the upload or the destination field.
        /// </summary>
        private void LoadSkz()
        {
            if (!string.IsNullOrEmpty(this.textBoxEAN.Text))
            {
                try
                {
                    GoodsCode code = new GoodsCode(this.textBoxEAN.Text);
                    // Both queries below share these parameters; the @EAN value comes from the
                    // parsed code, not from the raw text.
                    CYBEREL.WMS.Database.SQLParameter[] parameters = new CYBEREL.WMS.Database.SQLParameter[] { new CYBEREL.WMS.Database.SQLParameter(), new CYBEREL.WMS.Database.SQLParameter() };
                    parameters[0].Name = "@EAN";
                    parameters[0].Value = code.EAN;
                    parameters[1].Name = "@IDLoc";
                    parameters[1].Value = this._actSrcLoc.ID;
                    // Each row also carries one other location holding the same item, via the left
                    // joins, for the info box. Every row repeats the source amount, so row 0 is
                    // enough for that.
                    DataTable table = DatabaseClient.ExecuteQuery("SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev, LocationItems.Amount, LocationItems.ID as LocItemID, Halls.ShortCut as Hall, destLocations.Aisle, destLocations.Rack, destLocations.Floor, destLocations.Window, destLocationItems.Amount as destLocationAmount\r\n                                                            FROM SKz \r\n                                                            INNER JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSKz = Skz.ID \r\n                                                            LEFT JOIN CYBEREL_WMS.dbo.LocationItems destLocationItems ON destLocationItems.RefPhSKz = Skz.ID AND destLocationItems.RefLocation <> @IDLoc\r\n                                                            LEFT JOIN CYBEREL_WMS.dbo.Locations destLocations ON destLocationItems.RefLocation = destLocations.ID\r\n                                                            LEFT JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = destLocations.RefHall\r\n                                                            WHERE LocationItems.Amount > 0 AND (Skz.EAN = @EAN OR EXISTS(SELECT ID FROM SkzNC WHERE SKzNC.RefAg = SKz.ID AND SkzNC.EAN = @EAN)) AND LocationItems.RefLocation = @IDLoc ORDER BY destLocations.[Order]", parameters).Tables[0];
                    // First try matches the item's own EAN or one of its extra codes in SkzNC; if
                    // nothing is found, the same value is tried against the item code IDS.
                    if ((table == null) || (table.Rows.Count < 1))
                    {
                        table = DatabaseClient.ExecuteQuery("SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev, LocationItems.Amount, LocationItems.ID as LocItemID, Halls.ShortCut as Hall, destLocations.Aisle, destLocations.Rack, destLocations.Floor, destLocations.Window, destLocationItems.Amount as destLocationAmount\r\n                                                            FROM SKz \r\n                                                            INNER JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSKz = Skz.ID \r\n                                                            LEFT JOIN CYBEREL_WMS.dbo.LocationItems destLocationItems ON destLocationItems.RefPhSKz = Skz.ID AND destLocationItems.RefLocation <> @IDLoc\r\n                                                            LEFT JOIN CYBEREL_WMS.dbo.Locations destLocations ON destLocationItems.RefLocation = destLocations.ID\r\n                                                            LEFT JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = destLocations.RefHall\r\n                                                            WHERE LocationItems.Amount > 0 AND Skz.IDS = @EAN AND LocationItems.RefLocation = @IDLoc ORDER BY destLocations.[Order]", parameters).Tables[0];
                    }
                    if ((table != null) && (table.Rows.Count > 0))
                    {
                        this._maxAmount = Convert.ToDecimal(table.Rows[0]["Amount"]);
                        // Stock below one whole piece cannot be moved, e.g. an amount of 0.5 is
                        // rejected here.
                        if (this._maxAmount < 1M)
                        {
                            MessageBox.Show("Položka " + table.Rows[0]["IDS"].ToString() + " je na zdrojové lokaci v množství " + this._maxAmount.ToString() + " Ks a proto nelze převést!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            this.textBoxEAN.Focus();
                            this.textBoxEAN.SelectAll();
                        }
                        else
                        {
                            this._actSourceItemID = Convert.ToInt32(table.Rows[0]["LocItemID"]);
                            this._actSkzID = Convert.ToInt32(table.Rows[0]["SkzID"]);
                            // A code that carries its own quantity presets the amount, but only
                            // when the stock covers it. E.g. stock 5 and code amount 3 give
                            // Maximum 5 and Value 3; with code amount 8 only the error is shown
                            // and the previous amount stays.
                            if (code.Amount.HasValue)
                            {
                                if (code.Amount.Value > this._maxAmount)
                                {
                                    MessageBox.Show("Položka " + table.Rows[0]["IDS"].ToString() + " je na zdrojové lokaci v množství " + this._maxAmount.ToString() + " Ks a proto nelze načtené množství převést!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                }
                                else
                                {
                                    this.numericUpDownMnozstvi.Maximum = this._maxAmount;
                                    this.numericUpDownMnozstvi.Value = code.Amount.Value;
                                }
                            }
                            SoundHelper.PlayOK();
                            this.loadItemToTextBox(table);
                            if (this.numericUpDownMnozstvi.Value > this._maxAmount)
                            {
                                MessageBox.Show("Zadané množství je menší než dostupné množství na zásobě! Zadané množství bude změněno.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            }
                            // The range is set to the stock after the value check, e.g. stock 5
                            // gives a range of 1 to 5 for the typed or scanned amount.
                            this.numericUpDownMnozstvi.Maximum = this._maxAmount;
                            this.numericUpDownMnozstvi.Minimum = (this._maxAmount > 0M) ? 1M : 0M;
                            if (!this._lockedAmount)
                            {
                                this.numericUpDownMnozstvi.Focus();
                                // The select-all helper runs only when the platform reports WinCE.
                                if (Environment.OSVersion.Platform.ToString() == "WinCE")
                                {
                                    FormsHelpers.NumericUpDownSelectAll(this.numericUpDownMnozstvi);
                                }
                            }
                            else if (this._fixedDestLoc)
                            {
                                this.UploadTransferItem();
                            }
                            else
                            {
                                this.textBoxDestLoc.Focus();
                                this.textBoxDestLoc.SelectAll();
                            }
                        }
                    }
                    else
                    {
                        // A failed lookup clears the item so that a later upload is refused until
                        // a valid scan.
                        this._actSourceItemID = -1;
                        this._actSkzID = -1;
                        MessageBox.Show("Zásoba nenalezena!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        this.textBoxEAN.Focus();
                        this.textBoxEAN.SelectAll();
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                MessageBox.Show("Musíte zadat EAN zásoby!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.textBoxEAN.Focus();
            }
        }

        /// <summary>
        /// Checks the inputs in order (source, item, amount within stock, destination) and focuses
        /// the first missing or invalid one. Only when all pass does it call the insert procedure.
        /// On success the form is reset for the next item; on failure the inputs are kept so the
        /// user can retry.
        /// </summary>
        private void UploadTransferItem()
        {
            this.buttonTransfer.Focus();
            if (this._actSrcLoc == null)
            {
                MessageBox.Show("Nebyla načtena zdrojová lokace!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.textBoxSrcLoc.Focus();
                this.textBoxSrcLoc.SelectAll();
            }
            else if (this._actSkzID < 1)
            {
                MessageBox.Show("Nebyla načtena zásoba!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.textBoxEAN.Focus();
                this.textBoxEAN.SelectAll();
            }
            else if (this.numericUpDownMnozstvi.Value > this._maxAmount)
            {
                MessageBox.Show("Zadané množství je větší než množství produktu na zdrojové lokaci!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.numericUpDownMnozstvi.Focus();
                if (Environment.OSVersion.Platform.ToString() == "WinCE")
                {
                    FormsHelpers.NumericUpDownSelectAll(this.numericUpDownMnozstvi);
                }
            }
            else if (this._actDestLoc == null)
            {
                MessageBox.Show("Nebyla načtena cílová lokace!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.textBoxDestLoc.Focus();
                this.textBoxDestLoc.SelectAll();
            }
            else
            {
                try
                {
                    CYBEREL.WMS.Database.SQLParameter[] parameters = new CYBEREL.WMS.Database.SQLParameter[] { new CYBEREL.WMS.Database.SQLParameter(), new CYBEREL.WMS.Database.SQLParameter(), new CYBEREL.WMS.Database.SQLParameter(), new CYBEREL.WMS.Database.SQLParameter(), new CYBEREL.WMS.Database.SQLParameter(), new CYBEREL.WMS.Database.SQLParameter(), new CYBEREL.WMS.Database.SQLParameter() };
                    parameters[0].Name = "@refInventary";
                    parameters[0].Value = this._transferID;
                    parameters[1].Name = "@refLocationItem";
                    parameters[1].Value = this._actSourceItemID;
                    parameters[2].Name = "@refDestLocation";
                    parameters[2].Value = this._actDestLoc.ID;
                    parameters[3].Name = "@amount";
                    parameters[3].Value = this.numericUpDownMnozstvi.Value;
                    parameters[4].Name = "@movementType";
                    // The movement type is passed as the enum's integer value.
                    parameters[4].Value = (int)WMSMovementType.LocationTransfer;
                    parameters[5].Name = "@user";
                    parameters[5].Value = UserObject.Instance.ID;
                    parameters[6].Name = "@terminal";
                    parameters[6].Value = UserObject.Instance.Terminal;
                    DatabaseClient.ExecuteNonQuery("EXEC PROC_InsertTransferItemToWMS @refInventary, @refLocationItem, @refDestLocation, @amount, @movementType, @user, @terminal", parameters);
                    // Runs only after the procedure returns without an exception, so a failed
                    // insert keeps the scanned state.
                    this.ResetForm();
                }
                catch (Exception exception)
                {
                    MessageBox.Show("Převod položky se nezdařil! " + exception.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Fills the info box with the item code, name and source amount from row 0, then one line
        /// per other location that holds a positive amount of the item. Rows with no other location
        /// have a null amount and are skipped.
        /// </summary>
        private void loadItemToTextBox(DataTable items)
        {
            this.textBoxItem.Text = "Kód: " + items.Rows[0]["IDS"].ToString() + "\r\n" + "Název: " + items.Rows[0]["Nazev"].ToString() + "\r\n" + "Množství: " + items.Rows[0]["Amount"].ToString();
            foreach (DataRow row in items.Rows)
            {
                if ((row["destLocationAmount"] != DBNull.Value) && (Convert.ToDecimal(row["destLocationAmount"]) > 0M))
                {
                    CYBEREL.WMS.Common.Location location = new CYBEREL.WMS.Common.Location();
                    location.Hall = row["Hall"].ToString();
                    location.Aisle = row["Aisle"].ToString();
                    location.Rack = row["Rack"].ToString();
                    location.Floor = row["Floor"].ToString();
                    location.Window = row["Window"].ToString();
                    location.Amount = Convert.ToDecimal(row["destLocationAmount"]);
                    this.textBoxItem.Text = this.textBoxItem.Text + "\r\n" + location.ToString() + " - " + location.Amount.ToString() + " Ks";
                }
            }
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            this.end();
        }

        /// <summary>
        /// LoadTransferInfo must run before ResetForm, because ResetForm reads the fixed-location
        /// flags and locations it sets.
        /// </summary>
        private void FormLoadTransferItems_Load(object sender, EventArgs e)
        {
            // Assigning Checked raises CheckedChanged when the value differs, which applies the
            // configured lock state.
            this.checkBoxAmountLock.Checked = ConfigHelper.Configuration.AmountLockOn;
            FormsHelpers.SetFullScreen(this);
            this.LoadTransferInfo();
            this.ResetForm();
        }

        private void buttonOKEAN_Click(object sender, EventArgs e)
        {
            this.LoadSkz();
        }

        /// <summary>
        /// If locations are set but no item is loaded yet, the button first tries the typed item
        /// code; otherwise it goes straight to the checks in UploadTransferItem.
        /// </summary>
        private void buttonTransfer_Click(object sender, EventArgs e)
        {
            if ((this._actSkzID < 1) && ((this._actDestLoc != null) && (this._actSrcLoc != null)))
            {
                this.LoadSkz();
            }
            else
            {
                this.UploadTransferItem();
            }
        }

        private void buttonStorno_Click(object sender, EventArgs e)
        {
            this.ResetForm();
        }

        /// <summary>
        /// Clears everything entered for one item. Fixed locations are kept and shown, and the
        /// other location fields are emptied and their fields nulled. A locked amount keeps its
        /// value; an unlocked one goes back to 1. Focus goes to the first field still to be
        /// scanned.
        /// </summary>
        private void ResetForm()
        {
            if (this._fixedSrcLoc)
            {
                // Relies on LoadTransferInfo having set _actSrcLoc whenever _fixedSrcLoc is true.
                this.textBoxSrcLoc.Text = this._actSrcLoc.ToString();
                this.textBoxSrcLoc.Enabled = false;
                this.textBoxEAN.Focus();
            }
            else
            {
                this._actSrcLoc = null;
                this.textBoxSrcLoc.Text = string.Empty;
                this.textBoxSrcLoc.Focus();
            }
            if (this._fixedDestLoc)
            {
                this.textBoxDestLoc.Text = this._actDestLoc.ToString();
                this.textBoxDestLoc.Enabled = false;
            }
            else
            {
                this._actDestLoc = null;
                this.textBoxDestLoc.Text = string.Empty;
            }
            this.textBoxEAN.Text = string.Empty;
            if (!this._lockedAmount)
            {
                this.numericUpDownMnozstvi.Value = 1M;
            }
            this.textBoxItem.Text = string.Empty;
            this._actSkzID = -1;
            this._actSourceItemID = -1;
        }

        /// <summary>
        /// Reads the transfer's optional source and destination locations. Each one that is present
        /// is stored and marked fixed for the rest of the session, and the user is not asked for
        /// it. If there is no row or both are null, both locations stay free to scan.
        /// </summary>
        private void LoadTransferInfo()
        {
            CYBEREL.WMS.Database.SQLParameter[] parameters = new CYBEREL.WMS.Database.SQLParameter[] { new CYBEREL.WMS.Database.SQLParameter("@RefInventary", this._transferID) };
            DataTable table = DatabaseClient.ExecuteQuery("SELECT srcLoc.ID as SrcID, srcHalls.ShortCut as SrcHall, srcLoc.Aisle as SrcAisle, srcLoc.Rack as SrcRack, srcLoc.Floor as SrcFloor, srcLoc.Window as SrcWindow,\r\n\t                                                               destLoc.ID as destID, destHalls.ShortCut as destHall, destLoc.Aisle as destAisle, destLoc.Rack as destRack, destLoc.Floor as destFloor, destLoc.Window as destWindow \r\n                                                            FROM CYBEREL_WMS.dbo.Transfers \r\n                                                            LEFT JOIN CYBEREL_WMS.dbo.Locations srcLoc ON srcLoc.ID = Transfers.RefSrcLocation\r\n                                                            LEFT JOIN CYBEREL_WMS.dbo.Locations destLoc ON destLoc.ID = Transfers.RefDestLocation\r\n                                                            LEFT JOIN CYBEREL_WMS.dbo.Halls srcHalls ON srcHalls.ID = srcLoc.RefHall\r\n                                                            LEFT JOIN CYBEREL_WMS.dbo.Halls destHalls ON destHalls.ID = destLoc.RefHall\r\n                                                            WHERE RefInventary = @RefInventary", parameters).Tables[0];
            if ((table != null) && (table.Rows.Count > 0))
            {
                if (table.Rows[0]["SrcID"] != DBNull.Value)
                {
                    this._actSrcLoc = new CYBEREL.WMS.Common.Location();
                    this._actSrcLoc.ID = Convert.ToInt32(table.Rows[0]["SrcID"]);
                    this._actSrcLoc.Hall = table.Rows[0]["SrcHall"].ToString();
                    this._actSrcLoc.Aisle = table.Rows[0]["SrcAisle"].ToString();
                    this._actSrcLoc.Rack = table.Rows[0]["SrcRack"].ToString();
                    this._actSrcLoc.Floor = table.Rows[0]["SrcFloor"].ToString();
                    this._actSrcLoc.Window = table.Rows[0]["SrcWindow"].ToString();
                    this._fixedSrcLoc = true;
                }
                if (table.Rows[0]["destID"] != DBNull.Value)
                {
                    this._actDestLoc = new CYBEREL.WMS.Common.Location();
                    this._actDestLoc.ID = Convert.ToInt32(table.Rows[0]["DestID"]);
                    this._actDestLoc.Hall = table.Rows[0]["DestHall"].ToString();
                    this._actDestLoc.Aisle = table.Rows[0]["DestAisle"].ToString();
                    this._actDestLoc.Rack = table.Rows[0]["DestRack"].ToString();
                    this._actDestLoc.Floor = table.Rows[0]["DestFloor"].ToString();
                    this._actDestLoc.Window = table.Rows[0]["DestWindow"].ToString();
                    this._fixedDestLoc = true;
                }
            }
        }

        private void buttonOKSourLoc_Click(object sender, EventArgs e)
        {
            this.LoadSrcLoc();
        }

        private void buttonSelectDestLoc_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the lock flag and the amount field's Enabled state in step with the checkbox and
        /// returns focus to the item code field for the next scan.
        /// </summary>
        private void checkBoxAmountLock_CheckStateChanged_1(object sender, EventArgs e)
        {
            this.numericUpDownMnozstvi.Enabled = !this.checkBoxAmountLock.Checked;
            this._lockedAmount = this.checkBoxAmountLock.Checked;
            this.textBoxEAN.Focus();
            this.textBoxEAN.SelectAll();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls for a 240-pixel-wide screen. The amount starts with a range of 1 to
        /// 1,000,000 and a value of 1 until LoadSkz narrows the range to the stock.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelStatus = new Label();
            this.panel1 = new Panel();
            this.checkBoxAmountLock = new CheckBox();
            this.textBoxDestLoc = new TextBox();
            this.label4 = new Label();
            this.textBoxSrcLoc = new TextBox();
            this.label2 = new Label();
            this.numericUpDownMnozstvi = new AmountUpDown(); // keeps a typed amount under Mono (see AmountUpDown)
            this.label3 = new Label();
            this.textBoxEAN = new TextBox();
            this.label1 = new Label();
            this.buttonBack = new Button();
            this.buttonTransfer = new Button();
            this.labelHeader = new Label();
            this.textBoxItem = new TextBox();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.labelStatus.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.labelStatus.BackColor = Color.Black;
            this.labelStatus.ForeColor = Color.White;
            this.labelStatus.Location = new Point(0, 277);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new Size(240, 18);
            this.labelStatus.TextAlign = ContentAlignment.TopCenter;
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.Controls.Add(this.checkBoxAmountLock);
            this.panel1.Controls.Add(this.textBoxDestLoc);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.textBoxSrcLoc);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.numericUpDownMnozstvi);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.textBoxEAN);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(3, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(232, 149);
            this.checkBoxAmountLock.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.checkBoxAmountLock.Location = new Point(3, 92);
            this.checkBoxAmountLock.Name = "checkBoxAmountLock";
            this.checkBoxAmountLock.Size = new Size(206, 20);
            this.checkBoxAmountLock.TabIndex = 31;
            this.checkBoxAmountLock.Text = "Uzamknout množství";
            // CheckedChanged: Mono raises CheckStateChanged only when CheckState is set, not Checked.
            this.checkBoxAmountLock.CheckedChanged += new EventHandler(this.checkBoxAmountLock_CheckStateChanged_1);
            this.textBoxDestLoc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxDestLoc.Font = new Font("Tahoma", 12f, FontStyle.Regular);
            this.textBoxDestLoc.Location = new Point(56, 116);
            this.textBoxDestLoc.Name = "textBoxDestLoc";
            this.textBoxDestLoc.Size = new Size(172, 26);
            this.textBoxDestLoc.TabIndex = 26;
            this.label4.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.label4.Location = new Point(3, 121);
            this.label4.Name = "label4";
            this.label4.Size = new Size(55, 18);
            this.label4.Text = "Cíl";
            this.textBoxSrcLoc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxSrcLoc.Font = new Font("Tahoma", 12f, FontStyle.Regular);
            this.textBoxSrcLoc.Location = new Point(56, 4);
            this.textBoxSrcLoc.Name = "textBoxSrcLoc";
            this.textBoxSrcLoc.Size = new Size(172, 26);
            this.textBoxSrcLoc.TabIndex = 22;
            this.label2.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.label2.Location = new Point(3, 9);
            this.label2.Name = "label2";
            this.label2.Size = new Size(55, 18);
            this.label2.Text = "Zdroj";
            this.numericUpDownMnozstvi.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.numericUpDownMnozstvi.Font = new Font("Tahoma", 12f, FontStyle.Regular);
            this.numericUpDownMnozstvi.Location = new Point(128, 63);
            this.numericUpDownMnozstvi.Maximum = new Decimal(new int[] { 1000000, 0, 0, 0 });
            this.numericUpDownMnozstvi.Minimum = new Decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownMnozstvi.Name = "numericUpDownMnozstvi";
            this.numericUpDownMnozstvi.Size = new Size(100, 27);
            this.numericUpDownMnozstvi.TabIndex = 15;
            this.numericUpDownMnozstvi.Value = new Decimal(new int[] { 1, 0, 0, 0 });
            this.label3.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.label3.Location = new Point(3, 63);
            this.label3.Name = "label3";
            this.label3.Size = new Size(92, 20);
            this.label3.Text = "Množství";
            this.textBoxEAN.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxEAN.Font = new Font("Tahoma", 12f, FontStyle.Regular);
            this.textBoxEAN.Location = new Point(84, 33);
            this.textBoxEAN.Name = "textBoxEAN";
            this.textBoxEAN.Size = new Size(144, 26);
            this.textBoxEAN.TabIndex = 0;
            this.label1.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.label1.Location = new Point(3, 36);
            this.label1.Name = "label1";
            this.label1.Size = new Size(81, 18);
            this.label1.Text = "EAN/Kód";
            this.buttonBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonBack.Font = new Font("Tahoma", 12f, FontStyle.Regular);
            this.buttonBack.Location = new Point(3, 242);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new Size(64, 32);
            this.buttonBack.TabIndex = 10;
            this.buttonBack.Text = "Zpět";
            this.buttonBack.Click += new EventHandler(this.buttonBack_Click);
            this.buttonTransfer.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonTransfer.Font = new Font("Tahoma", 12f, FontStyle.Regular);
            this.buttonTransfer.Location = new Point(169, 242);
            this.buttonTransfer.Name = "buttonTransfer";
            this.buttonTransfer.Size = new Size(66, 32);
            this.buttonTransfer.TabIndex = 9;
            this.buttonTransfer.Text = "Převést";
            this.buttonTransfer.Click += new EventHandler(this.buttonTransfer_Click);
            this.labelHeader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelHeader.BackColor = Color.Black;
            this.labelHeader.Font = new Font("Tahoma", 15f, FontStyle.Regular);
            this.labelHeader.ForeColor = Color.White;
            this.labelHeader.Location = new Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new Size(240, 25);
            this.labelHeader.Text = "Převod";
            this.labelHeader.TextAlign = ContentAlignment.TopCenter;
            this.textBoxItem.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.textBoxItem.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.textBoxItem.Location = new Point(3, 177);
            this.textBoxItem.Multiline = true;
            this.textBoxItem.Name = "textBoxItem";
            this.textBoxItem.ReadOnly = true;
            this.textBoxItem.ScrollBars = ScrollBars.Vertical;
            this.textBoxItem.Size = new Size(232, 64);
            this.textBoxItem.TabIndex = 12;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.AutoScroll = true;
            this.BackColor = SystemColors.AppWorkspace;
            base.ClientSize = new Size(238, 295);
            base.Controls.Add(this.textBoxItem);
            base.Controls.Add(this.labelStatus);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.buttonBack);
            base.Controls.Add(this.buttonTransfer);
            base.Controls.Add(this.labelHeader);
            this.Font = new Font("Arial", 12f, FontStyle.Regular);
            base.FormBorderStyle = FormBorderStyle.None;
            base.KeyPreview = true;
            base.Name = "FormLoadTransferItems";
            this.Text = "WMS";
            base.Load += new EventHandler(this.FormLoadTransferItems_Load);
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
