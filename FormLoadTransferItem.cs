/*
 * Runs a handheld-terminal screen that moves stock of one goods code, taken from the passed row,
 * from a source location to a destination location. The destination defaults to the row's own
 * location. On load it draws a new document number from a number range and creates an inventory
 * record with a linked transfer row; every later move is attached to that record's ID. For each
 * move the user scans the source location (resolved, checked for blocking, then searched for stock
 * of the code), optionally sets an amount, and confirms the destination. A stored procedure then
 * records the move, the remaining needed amount drops and the form resets for the next move; Enter
 * walks focus through these steps and Escape closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYBEREL.WMS.Database;
using CYBEREL.WMS.Database.Client;
using CYBEREL.WMS.Common;

namespace CYBEREL.WMS.Terminal
{
    public class FormLoadTransferItem : System.Windows.Forms.Form
    {        
        /// <summary>
        /// ID of the goods record found at the source by LoadSkz. It is -1 after a reset or a
        /// failed lookup, and UploadTransferItem refuses to post while it is below 1.
        /// </summary>
        private int _actSkzID;
        /// <summary>
        /// Source location resolved by LoadSrcLoc; null until a lookup succeeds and again after
        /// every ResetForm.
        /// </summary>
        private Location _actSrcLoc;
        /// <summary>
        /// Destination resolved by LoadDestLoc; posting needs it non-null, and ResetForm clears it
        /// even though the text box keeps the default.
        /// </summary>
        private Location _actDestLoc;
        /// <summary>
        /// LocationItems row ID that holds the stock on the source; it is passed to the procedure
        /// as the item being moved.
        /// </summary>
        private int _actSourceItemID;
        /// <summary>
        /// Amount still to transfer, starting from the row's Amount and reduced by each posted
        /// amount; for example 10 needed and 4 posted shows "/6" in labelMax.
        /// </summary>
        private decimal _neededAmount;
        /// <summary>
        /// Stock of the found item on the source location; it becomes the amount control's Maximum
        /// and the bound checked again before posting.
        /// </summary>
        private decimal _maxAmount;        
        /// <summary>
        /// Inventory record ID created in Load; every posted move is attached to it.
        /// </summary>
        private int _transferID;
        /// <summary>
        /// Mirrors the lock checkbox. When true the amount control is disabled, LoadSkz jumps
        /// straight to the destination and ResetForm keeps the last amount instead of setting it to
        /// 1.
        /// </summary>
        private bool _lockedAmount;
        /// <summary>
        /// Destination text built from the passed row; ResetForm puts it back so each next move
        /// defaults to the same destination.
        /// </summary>
        private string _origDestLocation;
        private System.ComponentModel.IContainer components;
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
        private Label labelMax;

        /// <summary>
        /// The row must carry EAN, Amount, Hall, Aisle, Rack, Floor and Window columns, and Amount
        /// must convert to decimal or construction throws. The form starts locked; Load later
        /// replaces that with the configured default.
        /// </summary>
        public FormLoadTransferItem(DataRow item)
        {
            this.InitializeComponent();
            _lockedAmount = true;
            checkBoxAmountLock.Checked = true;
            this.numericUpDownMnozstvi.Enabled = false;

            // The EAN box is disabled in the designer, so the goods code stays fixed to the passed
            // row for the form's lifetime.
            textBoxEAN.Text = item["EAN"].ToString();
            
            _neededAmount = Convert.ToDecimal(item["Amount"]);
            labelMax.Text = "/" + _neededAmount.ToString();
            
            Location loc = new Location();
            loc.Hall = item["Hall"].ToString();
            loc.Aisle = item["Aisle"].ToString();
            loc.Rack = item["Rack"].ToString();
            loc.Floor = item["Floor"].ToString();
            loc.Window = item["Window"].ToString();

            // The same string goes into the box and into _origDestLocation, so the first move and
            // every reset start from the row's location.
            textBoxDestLoc.Text = loc.ToString(true);
            _origDestLocation = loc.ToString(true);

            // KeyPreview is set in InitializeComponent, so this handler sees keys before the
            // focused control does.
            this.KeyDown += new KeyEventHandler(LoadTransferItem_KeyDown);
        }

        /// <summary>
        /// Enter advances whichever step has focus: source leads to LoadSrcLoc, amount moves on to
        /// the destination, and destination leads to LoadDestLoc, which posts. Enter anywhere else
        /// does nothing here.
        /// </summary>
        private void LoadTransferItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                end();
            else
                if (e.KeyCode == Keys.Enter)
                {
                    if (this.textBoxSrcLoc.Focused && this.textBoxSrcLoc.Enabled)
                    {
                        LoadSrcLoc();
                    }
                    else
                        if (this.numericUpDownMnozstvi.Focused)
                        {
                            // The destination text is selected so a new scan overwrites the
                            // default instead of appending to it.
                            this.textBoxDestLoc.Focus();
                            this.textBoxDestLoc.SelectAll();
                        }
                        else
                            if (this.textBoxDestLoc.Focused && this.textBoxDestLoc.Enabled)
                            {
                                LoadDestLoc();
                            }
                }
        }

        private void end()
        {
            this.Close();
        }

        /// <summary>
        /// Each failure returns focus to the source box with its text selected so a rescan replaces
        /// it; only a found, unblocked location goes on to the stock lookup.
        /// </summary>
        private void LoadSrcLoc()
        {
            _actSrcLoc = LoadLocation(this.textBoxSrcLoc.Text);
            if (_actSrcLoc == null)
            {
                MessageBox.Show("Zdrojová lokace nebyla nalezena!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.textBoxSrcLoc.Focus();
                this.textBoxSrcLoc.SelectAll();
                return;
            }
            if (_actSrcLoc.Blocked)
            {
                MessageBox.Show("Zdrojová lokace je blokovaná!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.textBoxSrcLoc.Focus();
                this.textBoxSrcLoc.SelectAll();
            }
            else
            {
                LoadSkz();
            }
        }

        /// <summary>
        /// Runs the same checks as the source. An accepted destination posts at once, so Enter in
        /// this box is the usual commit of a move.
        /// </summary>
        private void LoadDestLoc()
        {
            _actDestLoc = LoadLocation(this.textBoxDestLoc.Text);
            if (_actDestLoc == null)
            {
                MessageBox.Show("Cílová lokace nebyla nalezena!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.textBoxDestLoc.Focus();
                this.textBoxDestLoc.SelectAll();
                return;
            }
            if (_actDestLoc.Blocked)
            {
                MessageBox.Show("Cílová lokace je blokovaná!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.textBoxDestLoc.Focus();
                this.textBoxDestLoc.SelectAll();
            }
            else
            {
                SoundHelper.PlayOK();
                UploadTransferItem();
            }
        }

        /// <summary>
        /// Returns null for an empty code, no matching row or any exception (after showing its
        /// message), so callers treat all three as not found. The code is split into hall, aisle,
        /// rack, floor and window by the Location constructor inside the try, so a malformed code
        /// also ends in the catch. When several rows match, the first by Locations.[Order] wins.
        /// </summary>
        private Location LoadLocation(string code)
        {
            if (!string.IsNullOrEmpty(code))
            {
                try
                {
                    Location loc = new Location(code);
                    DataTable locs = DatabaseClient.ExecuteQuery("SELECT Locations.ID, Locations.ToExpedition, Locations.ToReceipt, Locations.Blocked FROM CYBEREL_WMS.dbo.Locations INNER JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall WHERE Halls.ShortCut = @Hall AND Locations.Aisle = @Aisle AND Locations.Rack = @Rack AND Locations.Floor = @Floor AND Locations.Window = @Window ORDER BY Locations.[Order]", new SQLParameter[]{new SQLParameter("@Hall", loc.Hall),
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                           new SQLParameter("@Aisle", loc.Aisle),
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                           new SQLParameter("@Rack", loc.Rack),
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                           new SQLParameter("@Floor", loc.Floor),
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                           new SQLParameter("@Window", loc.Window)}).Tables[0]; 
                    if (locs != null && locs.Rows.Count > 0)
                    {
                        loc.ID = Convert.ToInt32(locs.Rows[0]["ID"]);
                        loc.ToExpedition = Convert.ToBoolean(locs.Rows[0]["ToExpedition"]);
                        loc.ToReceipt = Convert.ToBoolean(locs.Rows[0]["ToReceipt"]);
                        loc.Blocked = Convert.ToBoolean(locs.Rows[0]["Blocked"]);
                        return loc;
                    }
                    else
                        return null;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return null;
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Looks up stock of the form's goods code on _actSrcLoc, using the first row with a
        /// positive amount. The first query matches the main EAN or an alternative EAN in SkzNC. If
        /// that finds nothing, the second treats the text as the internal code IDS. _actSrcLoc.ID
        /// is read, so with no source loaded the resulting exception lands in the catch and only
        /// its message is shown.
        /// </summary>
        private void LoadSkz()
        {
            try
            {
                GoodsCode code = new GoodsCode(this.textBoxEAN.Text);
                DataTable skzs = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev, LocationItems.Amount, LocationItems.ID as LocItemID
                                                        FROM SKz 
                                                        INNER JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSKz = Skz.ID 
                                                        WHERE LocationItems.Amount > 0 AND (Skz.EAN = @EAN OR EXISTS(SELECT ID FROM SkzNC WHERE SKzNC.RefAg = SKz.ID AND SkzNC.EAN = @EAN)) AND LocationItems.RefLocation = @IDLoc", new SQLParameter{ Name = "@EAN", Value = code.EAN },
                                                                                                                                                                     new SQLParameter{ Name = "@IDLoc", Value = _actSrcLoc.ID}).Tables[0];
                if (skzs == null || skzs.Rows.Count < 1)
                    skzs = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev, LocationItems.Amount, LocationItems.ID as LocItemID
                                                        FROM SKz 
                                                        INNER JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSKz = Skz.ID 
                                                        WHERE LocationItems.Amount > 0 AND Skz.IDS = @EAN AND LocationItems.RefLocation = @IDLoc", new SQLParameter{ Name = "@EAN", Value = code.EAN },
                                                                                                                                                                     new SQLParameter{ Name = "@IDLoc", Value = _actSrcLoc.ID}).Tables[0];

                if (skzs != null && skzs.Rows.Count > 0)
                {
                    // The query already keeps only amounts above 0, so this check refuses
                    // fractional stock such as 0.5.
                    _maxAmount = Convert.ToDecimal(skzs.Rows[0]["Amount"]);
                    if (_maxAmount < 1)
                    {
                        MessageBox.Show("Položka " + skzs.Rows[0]["IDS"].ToString() + " je na zdrojové lokaci v množství " + _maxAmount + " Ks a proto nelze převést!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.textBoxSrcLoc.Focus();
                        this.textBoxSrcLoc.SelectAll();
                        return;
                    }
                    _actSourceItemID = Convert.ToInt32(skzs.Rows[0]["LocItemID"]);
                    _actSkzID = Convert.ToInt32(skzs.Rows[0]["SkzID"]);
                    SoundHelper.PlayOK();
                    // The warning comes before Maximum is lowered, which then pulls the current
                    // value down to the stock; for example value 5 with stock 3 ends at 3.
                    if (numericUpDownMnozstvi.Value > _maxAmount)
                        MessageBox.Show("Zadané množství je větší než dostupné množství na zásobě! Zadané množství bude změněno.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    numericUpDownMnozstvi.Maximum = _maxAmount;
                    // Here _maxAmount is at least 1, so the minimum is set to 1.
                    numericUpDownMnozstvi.Minimum = _maxAmount > 0 ? 1 : 0;
                    // Unlocked sends focus to the amount for editing; locked skips straight to the
                    // destination.
                    if (!this._lockedAmount)
                    {
                        this.numericUpDownMnozstvi.Focus();
                        // The select-all helper is called only when the platform name reads WinCE.
                        if (Environment.OSVersion.Platform.ToString() == "WinCE")
                        {
                            FormsHelpers.NumericUpDownSelectAll(numericUpDownMnozstvi);
                        }
                    }
                    else
                    {
                        this.textBoxDestLoc.Focus();
                        this.textBoxDestLoc.SelectAll();
                    }
                }
                else
                {
                    // Resetting both IDs to -1 makes a later post stop at the missing-stock check.
                    _actSourceItemID = -1;
                    _actSkzID = -1;
                    MessageBox.Show("Zásoba na lokaci nebyla nenalezena!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.textBoxSrcLoc.Focus();
                    this.textBoxSrcLoc.SelectAll();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Checks in order that a source is loaded, stock was found, the amount is within stock and
        /// a destination is loaded. Each failure focuses the field to correct and returns without
        /// posting.
        /// </summary>
        private void UploadTransferItem()
        {
            this.buttonTransfer.Focus();
            if (_actSrcLoc == null)
            {
                MessageBox.Show("Nebyla načtena zdrojová lokace!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.textBoxSrcLoc.Focus();
                this.textBoxSrcLoc.SelectAll();
                return;
            }
            if (_actSkzID < 1)
            {
                MessageBox.Show("Nebyla načtena zásoba!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.textBoxEAN.Focus();
                this.textBoxEAN.SelectAll();
                return;
            }
            if (numericUpDownMnozstvi.Value > _maxAmount)
            {
                MessageBox.Show("Zadané množství je větší než množství produktu na zdrojové lokaci!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.numericUpDownMnozstvi.Focus();
                if (Environment.OSVersion.Platform.ToString() == "WinCE")
                {
                    FormsHelpers.NumericUpDownSelectAll(numericUpDownMnozstvi);
                }
                return;
            }
            if (_actDestLoc == null)
            {
                MessageBox.Show("Nebyla načtena cílová lokace!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.textBoxDestLoc.Focus();
                this.textBoxDestLoc.SelectAll();
                return;
            }
            try
            {
                // Posts one move against the transfer record with the source item row, destination
                // location, amount, LocationTransfer movement type, current user and terminal.
                DatabaseClient.ExecuteNonQuery("EXEC PROC_InsertTransferItemToWMS @refInventary, @refLocationItem, @refDestLocation, @amount, @movementType, @user, @terminal", new SQLParameter{ Name = "@refInventary", Value=_transferID},
                                                                                                                                                                               new SQLParameter{ Name = "@refLocationItem", Value = this._actSourceItemID},
                                                                                                                                                                               new SQLParameter{ Name = "@refDestLocation", Value = this._actDestLoc.ID},
                                                                                                                                                                               new SQLParameter{ Name = "@amount", Value = this.numericUpDownMnozstvi.Value },
                                                                                                                                                                               new SQLParameter{ Name = "@movementType", Value = (int)WMSMovementType.LocationTransfer},
                                                                                                                                                                               new SQLParameter{ Name = "@user", Value = UserObject.Instance.ID},
                                                                                                                                                                               new SQLParameter{ Name = "@terminal", Value = UserObject.Instance.Terminal});
                // These steps run only when the procedure succeeds. On an exception nothing
                // changes, so the same move can be retried.
                _neededAmount -= this.numericUpDownMnozstvi.Value;
                labelMax.Text = "/" + _neededAmount.ToString();
                ResetForm();
            }
            catch (Exception exc)
            {
                MessageBox.Show("Převod položky se nezdařil! " + exc.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Rebuilds the info text from the first row's code and name plus the remaining needed
        /// amount, then adds one line per location holding positive stock of this EAN in location
        /// order. An example line is the location text followed by " - 12 Ks". The left joins still
        /// return a row for a product with no stock, with null location columns, which the DBNull
        /// check skips. This query matches only the main or alternative EAN, not IDS.
        /// </summary>
        private void loadItemToTextBox(string SKzEAN)
        {
            DataTable dt = DatabaseClient.ExecuteQuery(@"SELECT Skz.IDS, Skz.Nazev, srcLocations.Aisle, srcLocations.Rack, srcLocations.Floor, srcLocations.Window, srcLocationItems.Amount as srcLocationAmount, Halls.ShortCut as Hall
                                                        FROM SKz 
                                                        LEFT JOIN CYBEREL_WMS.dbo.LocationItems srcLocationItems ON srcLocationItems.RefPhSKz = Skz.ID
                                                        LEFT JOIN CYBEREL_WMS.dbo.Locations srcLocations ON srcLocationItems.RefLocation = srcLocations.ID
                                                        LEFT JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = srcLocations.RefHall
                                                        WHERE (Skz.EAN = @EAN OR EXISTS(SELECT ID FROM SkzNC WHERE SKzNC.RefAg = SKz.ID AND SkzNC.EAN = @EAN)) ORDER BY srcLocations.[Order]", new SQLParameter("@EAN", SKzEAN)).Tables[0];
            textBoxItem.Text = "Kód: " + dt.Rows[0]["IDS"].ToString() +
                                "\r\nNázev: " + dt.Rows[0]["Nazev"].ToString() +
                                "\r\nMnožství: " + this._neededAmount.ToString();
            foreach (DataRow row in dt.Rows)
            {
                if (row["srcLocationAmount"] != DBNull.Value && Convert.ToDecimal(row["srcLocationAmount"]) > 0)
                {
                    Location loc = new Location();
                    loc.Hall = row["Hall"].ToString();
                    loc.Aisle = row["Aisle"].ToString();
                    loc.Rack = row["Rack"].ToString();
                    loc.Floor = row["Floor"].ToString();
                    loc.Window = row["Window"].ToString();
                    loc.Amount = Convert.ToDecimal(row["srcLocationAmount"]);
                    textBoxItem.Text += "\r\n" + loc.ToString() + " - " + loc.Amount + " Ks";
                }   
            }
        }

        private void buttonBack_Click(object sender, System.EventArgs e)
        {
            end();
        }

        /// <summary>
        /// Runs once: it allocates a number, creates the records, sets the header and status,
        /// applies the configured lock default, goes full screen and calls ResetForm, which also
        /// fills the info text. When no number is returned the form closes before any record is
        /// created.
        /// </summary>
        private void FormLoadTransferItem_Load(object sender, EventArgs e)
        {
            // The transfer type is a numeric enum value concatenated into the SQL text. The
            // procedure advances the range for the prefix and returns the new number through the
            // output variable, and the final SELECT yields it as a single cell.
            DataTable number = DatabaseClient.ExecuteQuery(@"DECLARE @noveCislo varchar(20);
                                                        DECLARE @Prefix varchar(20);
                                                        SET @Prefix = (SELECT TOP 1 IDS FROM CYBEREL_WMS.dbo.NumRanges WHERE Type = "+(int)InventaryType.Transfer+@");
                                                        EXEC CYBEREL_WMS.dbo.PROC_NumRangeIncrease @Prefix, @noveCislo output,  Inventaries;
                                                        SELECT @noveCislo;").Tables[0];
            // Without a number range for type 601 the procedure returns no number (NULL).
            if (number == null || number.Rows.Count < 1 || number.Rows[0][0] == DBNull.Value)
            {
                MessageBox.Show("Číselná řada nebyla nalezena!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
                return;
            }
            // A single batch inserts the inventory with number, user and type, captures the new ID
            // through OUTPUT into a table variable, creates a Transfers row for it with null
            // source and destination, and returns the ID.
            DataTable tran = DatabaseClient.ExecuteQuery(@"declare @ID table (ID int);
                                                                    insert into CYBEREL_WMS.dbo.Inventaries ([Date],ToImport,Number,DateCreate,Creator, [Type]) output inserted.ID INTO @ID values (GETDATE(),0,@number,GETDATE(),@user, "+(int)InventaryType.Transfer+@"); 
                                                                    INSERT INTO CYBEREL_WMS.dbo.Transfers (RefInventary, RefSrcLocation, RefDestLocation) SELECT ID, null,null FROM @ID
                                                                    SELECT ID FROM @ID", new SQLParameter("number", number.Rows[0][0].ToString()),new SQLParameter("@user", UserObject.Instance.ID)).Tables[0];
            // This ID is sent as @refInventary with every posted move.
            _transferID = Convert.ToInt32(tran.Rows[0][0]);
            this.labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            this.labelHeader.Text = "Převod: č. " + number.Rows[0][0].ToString();
            // The configured default replaces the constructor's locked state; the
            // CheckedChanged handler fires only if the value actually changes.
            checkBoxAmountLock.Checked = ConfigHelper.Configuration.AmountLockOn;
            FormsHelpers.SetFullScreen(this);
            this.ResetForm();
        }

        private void buttonOKEAN_Click(object sender, EventArgs e)
        {
            LoadSkz();
        }

        /// <summary>
        /// If no stock is loaded yet but both locations are, the button retries the stock lookup;
        /// otherwise it posts, and UploadTransferItem reports whatever is still missing.
        /// </summary>
        private void buttonTransfer_Click(object sender, EventArgs e)
        {
            if (_actSkzID < 1 && _actDestLoc != null && _actSrcLoc != null)
                LoadSkz();
            else
                UploadTransferItem();
        }

        private void buttonStorno_Click(object sender, EventArgs e)
        {
            this.ResetForm();
        }

        /// <summary>
        /// Clears the per-move state so every move needs a fresh source scan and stock lookup. The
        /// destination text returns to the default but _actDestLoc is cleared, so the destination
        /// must be confirmed again. The amount goes back to 1 only when unlocked. The info text is
        /// refreshed last so it shows the reduced needed amount.
        /// </summary>
        private void ResetForm()
        {
            _actSrcLoc = null;
            this.textBoxSrcLoc.Text = string.Empty;
            this.textBoxSrcLoc.Focus();
            _actDestLoc = null;
            this.textBoxDestLoc.Text = _origDestLocation;
            if (!this._lockedAmount)
                this.numericUpDownMnozstvi.Value = 1;
            _actSkzID = -1;
            _actSourceItemID = -1;
            loadItemToTextBox(this.textBoxEAN.Text);
        }

        private void buttonOKSourLoc_Click(object sender, EventArgs e)
        {
            LoadSrcLoc();
        }


        private void buttonSelectDestLoc_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Wired to CheckedChanged in InitializeComponent. It enables or disables the amount
        /// control and syncs _lockedAmount; the new state takes effect at the next LoadSkz or
        /// ResetForm.
        /// </summary>
        private void checkBoxAmountLock_CheckStateChanged_1(object sender, EventArgs e)
        {
            this.numericUpDownMnozstvi.Enabled = !checkBoxAmountLock.Checked;
            _lockedAmount = checkBoxAmountLock.Checked;
            this.textBoxEAN.Focus();
            this.textBoxEAN.SelectAll();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit Dispose, not on finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelStatus = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelMax = new System.Windows.Forms.Label();
            this.checkBoxAmountLock = new System.Windows.Forms.CheckBox();
            this.textBoxDestLoc = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxSrcLoc = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDownMnozstvi = new AmountUpDown(); // keeps a typed amount under Mono (see AmountUpDown)
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxEAN = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonTransfer = new System.Windows.Forms.Button();
            this.labelHeader = new System.Windows.Forms.Label();
            this.textBoxItem = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus.BackColor = System.Drawing.Color.Black;
            this.labelStatus.ForeColor = System.Drawing.Color.White;
            this.labelStatus.Location = new System.Drawing.Point(0, 277);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(240, 18);
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.labelMax);
            this.panel1.Controls.Add(this.checkBoxAmountLock);
            this.panel1.Controls.Add(this.textBoxDestLoc);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.textBoxSrcLoc);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.numericUpDownMnozstvi);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.textBoxEAN);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(3, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(232, 149);
            // 
            // labelMax
            // 
            this.labelMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMax.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelMax.Location = new System.Drawing.Point(156, 66);
            this.labelMax.Name = "labelMax";
            this.labelMax.Size = new System.Drawing.Size(68, 20);
            this.labelMax.Text = "/100";
            // 
            // checkBoxAmountLock
            // 
            this.checkBoxAmountLock.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.checkBoxAmountLock.Location = new System.Drawing.Point(3, 92);
            this.checkBoxAmountLock.Name = "checkBoxAmountLock";
            this.checkBoxAmountLock.Size = new System.Drawing.Size(206, 20);
            this.checkBoxAmountLock.TabIndex = 31;
            this.checkBoxAmountLock.Text = "Uzamknout množství";
            // CheckedChanged: Mono raises CheckStateChanged only when CheckState is set, not Checked.
            this.checkBoxAmountLock.CheckedChanged += new System.EventHandler(this.checkBoxAmountLock_CheckStateChanged_1);
            // 
            // textBoxDestLoc
            // 
            this.textBoxDestLoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDestLoc.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.textBoxDestLoc.Location = new System.Drawing.Point(56, 116);
            this.textBoxDestLoc.Name = "textBoxDestLoc";
            this.textBoxDestLoc.Size = new System.Drawing.Size(172, 26);
            this.textBoxDestLoc.TabIndex = 26;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(3, 121);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 18);
            this.label4.Text = "Cíl";
            // 
            // textBoxSrcLoc
            // 
            this.textBoxSrcLoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSrcLoc.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.textBoxSrcLoc.Location = new System.Drawing.Point(56, 4);
            this.textBoxSrcLoc.Name = "textBoxSrcLoc";
            this.textBoxSrcLoc.Size = new System.Drawing.Size(172, 26);
            this.textBoxSrcLoc.TabIndex = 22;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(3, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 18);
            this.label2.Text = "Zdroj";
            // 
            // numericUpDownMnozstvi
            // 
            this.numericUpDownMnozstvi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownMnozstvi.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.numericUpDownMnozstvi.Location = new System.Drawing.Point(84, 63);
            this.numericUpDownMnozstvi.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownMnozstvi.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMnozstvi.Name = "numericUpDownMnozstvi";
            this.numericUpDownMnozstvi.Size = new System.Drawing.Size(67, 27);
            this.numericUpDownMnozstvi.TabIndex = 15;
            this.numericUpDownMnozstvi.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(3, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 20);
            this.label3.Text = "Množství";
            // 
            // textBoxEAN
            // 
            this.textBoxEAN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEAN.Enabled = false;
            this.textBoxEAN.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.textBoxEAN.Location = new System.Drawing.Point(84, 33);
            this.textBoxEAN.Name = "textBoxEAN";
            this.textBoxEAN.Size = new System.Drawing.Size(144, 26);
            this.textBoxEAN.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(3, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 18);
            this.label1.Text = "EAN/Kód";
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonBack.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonBack.Location = new System.Drawing.Point(3, 242);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(64, 32);
            this.buttonBack.TabIndex = 10;
            this.buttonBack.Text = "Zpět";
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonTransfer
            // 
            this.buttonTransfer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTransfer.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonTransfer.Location = new System.Drawing.Point(169, 242);
            this.buttonTransfer.Name = "buttonTransfer";
            this.buttonTransfer.Size = new System.Drawing.Size(66, 32);
            this.buttonTransfer.TabIndex = 9;
            this.buttonTransfer.Text = "Převést";
            this.buttonTransfer.Click += new System.EventHandler(this.buttonTransfer_Click);
            // 
            // labelHeader
            // 
            this.labelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelHeader.BackColor = System.Drawing.Color.Black;
            this.labelHeader.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Regular);
            this.labelHeader.ForeColor = System.Drawing.Color.White;
            this.labelHeader.Location = new System.Drawing.Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(240, 25);
            this.labelHeader.Text = "Převod";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxItem
            // 
            this.textBoxItem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxItem.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.textBoxItem.Location = new System.Drawing.Point(3, 177);
            this.textBoxItem.Multiline = true;
            this.textBoxItem.Name = "textBoxItem";
            this.textBoxItem.ReadOnly = true;
            this.textBoxItem.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxItem.Size = new System.Drawing.Size(232, 64);
            this.textBoxItem.TabIndex = 12;
            // 
            // FormLoadTransferItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.Controls.Add(this.textBoxItem);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonTransfer);
            this.Controls.Add(this.labelHeader);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FormLoadTransferItem";
            this.Text = "WMS";
            this.Load += new System.EventHandler(this.FormLoadTransferItem_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
