/*
 * Runs a terminal screen for loading goods against a delivery note. The operator scans an EAN or
 * code, the screen looks up the item and its stock locations, and then inserts a quantity for the
 * note through a stored procedure. Lookups run from the key handlers and the save button through
 * LoadSkz and one of two GetSkzTable overloads. Saves run through LoadItem, which also checks
 * whether the item is on the note, whether too much was loaded and whether the note is now fully
 * loaded. The control keeps shared state across calls: the current item ID, its locations, the
 * items already checked and a once-per-note completion flag. LoadData sets the note ID that every
 * save uses and resets that state when the note changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYBEREL.WMS.Common;
using CYBEREL.WMS.Database;
using CYBEREL.WMS.Database.Client;

namespace CYBEREL.WMS.Terminal
{
    public class UserControlDeliveryNoteLoading : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// ID of the item currently looked up. It is -1 (or any value not above zero) when no item
        /// is loaded, and LoadItem and the save button use that to choose between saving and
        /// looking up.
        /// </summary>
        private int _actSkzID;
        private int _deliveryNoteID;
        /// <summary>
        /// Locations holding stock of the current item, with display text. LoadSkz rebuilds it on
        /// each successful lookup, and the detail form receives it.
        /// </summary>
        private Dictionary<Location, string> _locations;
        /// <summary>
        /// Item IDs whose first-load check has already run for the current note, so the server
        /// message appears only once per item.
        /// </summary>
        private List<int> _loadedSkz;
        /// <summary>
        /// Drives the red blinking of the top panel while an error is shown. Dispose disposes it,
        /// because it is not added to the designer's components container.
        /// </summary>
        private Timer _timer = new Timer();
        /// <summary>
        /// Set once Complete has fired for the current note, so the completion event is not raised
        /// again on later saves.
        /// </summary>
        private bool _closePromt;
        public delegate void CompleteHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised by Complete when a save leaves the note fully loaded.
        /// </summary>
        public event CompleteHandler OnCompleteHandler;

        private System.ComponentModel.IContainer components;
        private Panel panel2;
        private PictureBox pictureBoxImages;
        private LinkLabel linkLabelName;
        private LinkLabel linkLabelCode;
        private Button buttonSave;
        private Panel panel1;
        private LinkLabel labelState;
        private NumericUpDown numericUpDownMnozstvi;
        private TextBox textBoxEAN;
        private Label label1;
        private Label label3;
        private CheckBox checkBoxAmountLock;

        public UserControlDeliveryNoteLoading()
        {
            InitializeComponent();
            // The CheckedChanged handler is attached only below, so setting Checked here does not
            // run it. For that reason the next line sets the spin box state by hand.
            checkBoxAmountLock.Checked = ConfigHelper.Configuration.AmountLockOn;
            numericUpDownMnozstvi.Enabled = !checkBoxAmountLock.Checked;
            // CheckedChanged: Mono raises CheckStateChanged only when CheckState is set, not Checked.
            checkBoxAmountLock.CheckedChanged += new EventHandler(checkBoxAmountLock_CheckStateChanged);

            // With a 500 ms tick, the panel alternates between red and normal every half second,
            // which makes a full blink cycle one second.
            _timer.Interval = 500;
            _timer.Enabled = false;
            _timer.Tick += new EventHandler(_timer_Tick);

            _loadedSkz = new List<int>();
            _closePromt = false;

        }

        private void Complete()
        {
            // With no subscriber there is nothing to notify, and invoking the null delegate would
            // throw.
            if (OnCompleteHandler == null)
            {
                return;
            }

            OnCompleteHandler(this, new EventArgs());
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // Each tick swaps the colour, so the panel ends on whichever colour the last tick
            // left. StopPanelBlink is what restores the normal colour.
            panel1.BackColor = panel1.BackColor == System.Drawing.SystemColors.Control ? System.Drawing.Color.Red : System.Drawing.SystemColors.Control;
        }

        private void StartPanelBlink()
        {
            _timer.Enabled = true;
        }

        /// <summary>
        /// Besides stopping the timer, this resets the colour, because the panel may be red at the
        /// moment the timer stops.
        /// </summary>
        public void StopPanelBlink()
        {
            _timer.Enabled = false;
            panel1.BackColor = System.Drawing.SystemColors.Control;
        }

        /// <summary>
        /// Prepares the control for a note without looking up any item.
        /// </summary>
        public void LoadData(int deliveryNoteID)
        {
            LoadData(deliveryNoteID, null);
        }

        /// <summary>
        /// Resets all per-item state, and the per-note state when switching to another note. When
        /// skzID is given, that item is looked up at once through the ID query.
        /// </summary>
        public void LoadData(int deliveryNoteID, int? skzID)
        {
            labelState.Text = string.Empty;
            StopPanelBlink();
            resetForm();
            // This comparison must run before the assignment below, otherwise the note would never
            // appear to change and the per-note state would never be cleared.
            if (deliveryNoteID != _deliveryNoteID)
            {
                _loadedSkz.Clear();
                _closePromt = false;
            }
            _deliveryNoteID = deliveryNoteID;
            
            if (skzID.HasValue)
            {
                LoadSkz(skzID);
            }

        }

        /// <summary>
        /// Any key in the quantity box stops the error blink; Enter saves the shown quantity for
        /// the current item.
        /// </summary>
        private void numericUpDownMnozstvi_KeyDown(object sender, KeyEventArgs e)
        {
            StopPanelBlink();

            if (e.KeyCode == Keys.Enter)
            {
                LoadItem(numericUpDownMnozstvi.Value);
            }
        }

        /// <summary>
        /// Enter in the EAN box looks up the typed or scanned text; LoadSkz(null) means the lookup
        /// goes by text, not by ID.
        /// </summary>
        private void textBoxEAN_KeyDown(object sender, KeyEventArgs e)
        {
            StopPanelBlink();

            if (e.KeyCode == Keys.Enter)
            {
                LoadSkz(null);
            }
        }

        /// <summary>
        /// Returns one row per stock location of the item with a positive amount. Because of the
        /// LEFT JOINs, an item with no stock still gives one row with null location columns.
        /// </summary>
        private DataTable GetSkzTable(int SkzID)
        {
            DataTable Skz;

            // When a store is configured, the query is limited to items of that store; otherwise
            // items of every store match.
            if (!ConfigHelper.Configuration.Store.HasValue)
            {
                Skz = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev, LocationItems.Amount, LocationItems.ID as LocItemID,
                                                        Locations.ID as LocID, Locations.Aisle, Locations.Rack, Locations.Floor, Locations.Window, Halls.Shortcut,
                                                        ISNULL(Skz.EAN, Skz.IDS) as EAN
                                                        FROM SKz 
                                                        LEFT JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSKz = Skz.ID AND LocationItems.Amount > 0
                                                        LEFT JOIN CYBEREL_WMS.dbo.Locations ON Locations.ID = LocationItems.RefLocation
                                                        LEFT JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall
                                                        WHERE Skz.ID = @SKzID",
                                                    new SQLParameter("@SKzID", SkzID)).Tables[0];
            }
            else
            {
                Skz = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev, LocationItems.Amount, LocationItems.ID as LocItemID,
                                                        Locations.ID as LocID, Locations.Aisle, Locations.Rack, Locations.Floor, Locations.Window, Halls.Shortcut,
                                                        ISNULL(Skz.EAN, Skz.IDS) as EAN
                                                        FROM SKz 
                                                        LEFT JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSKz = Skz.ID AND LocationItems.Amount > 0
                                                        LEFT JOIN CYBEREL_WMS.dbo.Locations ON Locations.ID = LocationItems.RefLocation
                                                        LEFT JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall
                                                        WHERE Skz.ID = @SKzID AND RefSklad = @Sklad",
                                                    new SQLParameter("@SKzID", SkzID), new SQLParameter("@Sklad", ConfigHelper.Configuration.Store)).Tables[0];
            }

            // Writes the item's EAN, or its IDS when it has no EAN, back into the text box, so the
            // form looks as if the item had been scanned.
            if (Skz != null && Skz.Rows.Count > 0)
            {
                textBoxEAN.Text = Skz.Rows[0]["EAN"].ToString();
                // Looking up an item by ID always turns the amount lock off. This also fires the
                // CheckedChanged handler and moves the focus.
                checkBoxAmountLock.Checked = false;
            }

            return Skz;
        }

        /// <summary>
        /// Looks up an item by its main EAN or any alternative EAN in SkzNC. Several items may
        /// match, and each gives one row per stocked location.
        /// </summary>
        private DataTable GetSkzTable(string EAN)
        {
            DataTable Skz;
            if (!ConfigHelper.Configuration.Store.HasValue)
            {
                Skz = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev, LocationItems.Amount, LocationItems.ID as LocItemID,
                                                        Locations.ID as LocID, Locations.Aisle, Locations.Rack, Locations.Floor, Locations.Window, Halls.Shortcut
                                                        FROM SKz 
                                                        LEFT JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSKz = Skz.ID AND LocationItems.Amount > 0
                                                        LEFT JOIN CYBEREL_WMS.dbo.Locations ON Locations.ID = LocationItems.RefLocation
                                                        LEFT JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall
                                                        WHERE (Skz.EAN = @EAN OR EXISTS(SELECT SkzNC.ID FROM SkzNC WHERE SKzNC.RefAg = SKz.ID AND SkzNC.EAN = @EAN))",
                                                    new SQLParameter("@EAN", EAN)).Tables[0];
            }
            else
            {
                Skz = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev, LocationItems.Amount, LocationItems.ID as LocItemID,
                                                        Locations.ID as LocID, Locations.Aisle, Locations.Rack, Locations.Floor, Locations.Window, Halls.Shortcut
                                                        FROM SKz 
                                                        LEFT JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSKz = Skz.ID AND LocationItems.Amount > 0
                                                        LEFT JOIN CYBEREL_WMS.dbo.Locations ON Locations.ID = LocationItems.RefLocation
                                                        LEFT JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall
                                                        WHERE (Skz.EAN = @EAN OR EXISTS(SELECT SkzNC.ID FROM SkzNC WHERE SKzNC.RefAg = SKz.ID AND SkzNC.EAN = @EAN)) AND RefSklad = @Sklad",
                                                    new SQLParameter("@EAN", EAN), new SQLParameter("@Sklad", ConfigHelper.Configuration.Store)).Tables[0];
            }
            
            // When no item matches the EAN, the same text is tried as the item's IDS code, with
            // the same store filter.
            if (Skz == null || Skz.Rows.Count < 1)
            {
                if (!ConfigHelper.Configuration.Store.HasValue)
                {
                    Skz = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev, LocationItems.Amount, LocationItems.ID as LocItemID,
                                                        Locations.ID as LocID, Locations.Aisle, Locations.Rack, Locations.Floor, Locations.Window, Halls.Shortcut
                                                        FROM SKz 
                                                        LEFT JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSKz = Skz.ID AND LocationItems.Amount > 0
                                                        LEFT JOIN CYBEREL_WMS.dbo.Locations ON Locations.ID = LocationItems.RefLocation
                                                        LEFT JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall
                                                        WHERE Skz.IDS = @EAN",
                                                    new SQLParameter("@EAN", EAN)).Tables[0];
                }
                else
                {
                    Skz = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev, LocationItems.Amount, LocationItems.ID as LocItemID,
                                                        Locations.ID as LocID, Locations.Aisle, Locations.Rack, Locations.Floor, Locations.Window, Halls.Shortcut
                                                        FROM SKz 
                                                        LEFT JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSKz = Skz.ID AND LocationItems.Amount > 0
                                                        LEFT JOIN CYBEREL_WMS.dbo.Locations ON Locations.ID = LocationItems.RefLocation
                                                        LEFT JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall
                                                        WHERE Skz.IDS = @EAN AND RefSklad = @Sklad",
                                                    new SQLParameter("@EAN", EAN), new SQLParameter("@Sklad", ConfigHelper.Configuration.Store)).Tables[0];
                }
            }

            return Skz;
        }

        /// <summary>
        /// With an ID, the item is looked up directly. Without one, the text box content is parsed
        /// and looked up as a code. On success it either saves at once (amount lock on) or shows
        /// the item and waits for a quantity.
        /// </summary>
        private void LoadSkz(int? RefSkz)
        {
            try
            {
                // Starts as an empty table; the lookups below replace it.
                DataTable Skz = new DataTable();
                if (RefSkz.HasValue)
                {
                    Skz = GetSkzTable(RefSkz.Value);
                }

                decimal? Amount = null;

                if (!RefSkz.HasValue)
                {
                    if (!string.IsNullOrEmpty(textBoxEAN.Text))
                    {
                        // GoodsCode splits the scanned text into the EAN used for lookup and an
                        // amount. When the amount has a value, it is put into the quantity box
                        // further down.
                        GoodsCode code = new GoodsCode(textBoxEAN.Text);
                        Amount = code.Amount;

                        Skz = GetSkzTable(code.EAN);
                    }
                    else
                    {
                        error("Musíte zadat EAN zásoby!");
                        textBoxEAN.Focus();
                        return;
                    }
                }


                if (Skz != null && Skz.Rows.Count > 0)
                {
                    // When an EAN matches several items, the first row wins and locations are
                    // collected from that item's rows only.
                    _actSkzID = Convert.ToInt32(Skz.Rows[0]["SkzID"]);
                    _locations = new Dictionary<Location, string>();

                    if (Skz != null && Skz.Rows.Count > 0)
                    {
                        // For item 42 the filter reads "LocID is not null AND SkzID = 42". This
                        // skips the null-location row of an item without stock and rows of other
                        // matching items.
                        foreach (DataRow row in Skz.Select("LocID is not null AND SkzID = " + _actSkzID))
                        {
                            Location loc = new Location();
                            loc.ID = (int)row["LocID"];
                            loc.Hall = row["ShortCut"].ToString();
                            loc.Aisle = row["Aisle"].ToString();
                            loc.Rack = row["Rack"].ToString();
                            loc.Floor = row["Floor"].ToString();
                            loc.Window = row["Window"].ToString();
                            // The display text is the location text followed by its stock, for
                            // example three spaces, then 12, then " ks".
                            _locations.Add(loc, loc.ToString() + "   " + row["Amount"].ToString() + " ks");
                        }
                    }

                    if (Amount.HasValue)
                    {
                        numericUpDownMnozstvi.Value = Amount.Value;
                    }
                    // Because GetSkzTable(int) clears the lock whenever it finds the item, this
                    // branch is reached only after a lookup by text. Each scan then saves the
                    // locked quantity without stopping for input.
                    if (checkBoxAmountLock.Checked)
                    {
                        LoadItem(numericUpDownMnozstvi.Value);
                    }
                    else
                    {
                        linkLabelCode.Text = Skz.Rows[0]["IDS"].ToString();
                        linkLabelName.Text = Skz.Rows[0]["Nazev"].ToString();
                        pictureBoxImages.Show();

                        // The first-load check runs only once per item and note. LoadData clears
                        // _loadedSkz when it switches to another note.
                        if (!_loadedSkz.Contains(_actSkzID))
                        {
                            _loadedSkz.Add(_actSkzID);
                            // The server check for this note and item returns a message to show,
                            // or an empty result when there is nothing to report.
                            string result = SQLHelper.GetSqlString("DeliveryNoteFirstLoadCheck", new SQLParameter("DeliveryNoteID", _deliveryNoteID),
                                                                                                    new SQLParameter("RefPhSkz", _actSkzID));
                            if (!string.IsNullOrEmpty(result))
                            {
                                MessageBox.Show(result, "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            }
                        }

                        ok("Zásoba načtena.");
                        numericUpDownMnozstvi.Focus();
                        // On Windows CE the quantity is selected, so the next typed digits replace
                        // it instead of being appended.
                        if (Environment.OSVersion.Platform.ToString() == "WinCE")
                        {
                            FormsHelpers.NumericUpDownSelectAll(numericUpDownMnozstvi);
                        }
                    }
                }
                else
                {
                    // Clearing the ID makes the detail links inactive and makes the next save
                    // press look up again instead of saving.
                    _actSkzID = -1;
                    error("Zásoba nenalezena!");
                    textBoxEAN.Focus();
                    textBoxEAN.SelectAll();
                }

            }
            catch (Exception ex)
            {
                // Any failure in the queries is shown as an error in the status label with sound
                // and blink, and does not propagate.
                error(ex.Message);
            }
        }

        /// <summary>
        /// Saves a quantity of the current item to the note. Before saving, it checks the quantity
        /// against the configured threshold. After saving, it warns about over-loading and raises
        /// Complete once the whole note is loaded.
        /// </summary>
        private void LoadItem(decimal count)
        {
            if (_actSkzID <= 0)
            {
                error("Načtěte zásobu!");
                textBoxEAN.SelectAll();
                textBoxEAN.Focus();
                return;
            }

            // The threshold compares the quantity box, and every caller passes that same value as
            // count. For example, with a threshold of 100 and 150 entered, answering No resets the
            // box to 1 and saves nothing.
            if (numericUpDownMnozstvi.Value > ConfigHelper.Configuration.MaxAmountTreshold && MessageBox.Show("Bude načteno " + numericUpDownMnozstvi.Value.ToString() + " ks! Chcete pokračovat?", "Chyba", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                numericUpDownMnozstvi.Value = 1;
                numericUpDownMnozstvi.Focus();
                if (Environment.OSVersion.Platform.ToString() == "WinCE")
                {
                    FormsHelpers.NumericUpDownSelectAll(numericUpDownMnozstvi);
                }
                return;
            }

            // The same five parameters are passed to every statement below, and each statement
            // refers to the names it needs.
            SQLParameter[] parameters = new SQLParameter[5];
            parameters[0] = new SQLParameter();
            parameters[0].Name = "@deliveryNoteID";
            parameters[0].Value = _deliveryNoteID;

            parameters[1] = new SQLParameter();
            parameters[1].Name = "@refPhSkz";
            parameters[1].Value = _actSkzID;

            parameters[2] = new SQLParameter();
            parameters[2].Name = "@amount";
            parameters[2].Value = count;

            parameters[3] = new SQLParameter();
            parameters[3].Name = "@user";
            parameters[3].Value = UserObject.Instance.ID;

            parameters[4] = new SQLParameter();
            parameters[4].Name = "@terminal";
            parameters[4].Value = UserObject.Instance.Terminal;

            try
            {
                DataTable table = DatabaseClient.ExecuteQuery(@"SELECT 1 
                                                                FROM CYBEREL_WMS.dbo.DeliveryNoteItems 
                                                                WHERE RefDeliveryNote = @deliveryNoteID AND RefPhSkz = @refPhSkz", parameters).Tables[0];

                // An item that is not on the note gets only a warning; it is still inserted below.
                if (table == null || table.Rows.Count < 1)
                {
                    MessageBox.Show("Zásoba nebyla na dodacím listě!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }

                DatabaseClient.ExecuteNonQuery(@"EXEC PROC_InsertDeliveryNoteLoadedItemToWMS @deliveryNoteID, @refPhSkz, @amount, @user, @terminal", parameters);
                ok("Položka byla vložena.");
                // Clears the item after the insert. With the lock on, the quantity is kept for the
                // next scan.
                resetForm();
                // The over-load and completion checks run only for items that are on the note.
                // Otherwise the table still holds the empty result, and Complete cannot fire.
                if (table != null && table.Rows.Count > 0)
                {
                    // ToLoadAmount is the note's amount for the item minus everything loaded for
                    // it. For example, 10 on the note and 12 loaded gives -2, which triggers the
                    // warning.
                    table = DatabaseClient.ExecuteQuery(@"SELECT SUM(DeliveryNoteItems.Amount) - 
                                                                        (SELECT SUM(DeliveryNoteLoadedItems.Amount) 
                                                                        FROM CYBEREL_WMS.dbo.DeliveryNoteLoadedItems
	                                                                    INNER JOIN CYBEREL_WMS.dbo.DeliveryNoteItems ON DeliveryNoteLoadedItems.RefDeliveryNoteItem = DeliveryNoteItems.ID 
	                                                                    WHERE RefPhSkz = @refPhSkz AND RefDeliveryNote = @deliveryNoteID) as ToLoadAmount
                                                                FROM CYBEREL_WMS.dbo.DeliveryNoteItems 
                                                                WHERE RefDeliveryNote = @deliveryNoteID AND RefPhSkz = @refPhSkz GROUP BY RefPhSkz", parameters).Tables[0];

                    if (table != null && table.Rows.Count > 0 && Convert.ToDecimal(table.Rows[0]["ToLoadAmount"]) < 0)
                    {
                        MessageBox.Show("Bylo načteno více kusů než je na dodacím listě!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }

                    // Returns a row only while the note has no completion date and no note item
                    // has an amount above its loaded sum, with no loads counted as 0.
                    table = DatabaseClient.ExecuteQuery(@"SELECT 1
                                                        FROM CYBEREL_WMS.dbo.DeliveryNotes 
                                                        WHERE DeliveryNotes.ID = @deliveryNoteID AND DeliveryNotes.DateComplete is null AND NOT EXISTS((SELECT 1 
                                                            FROM CYBEREL_WMS.dbo.DeliveryNoteItems 
                                                            WHERE DeliveryNoteItems.RefDeliveryNote = DeliveryNotes.ID AND Amount > ISNULL((SELECT SUM(ISNULL(DeliveryNoteLoadedItems.Amount, 0))
                                                                                    FROM CYBEREL_WMS.dbo.DeliveryNoteLoadedItems
                                                                                    WHERE DeliveryNoteLoadedItems.RefDeliveryNoteItem = DeliveryNoteItems.ID), 0)))",
                                                        parameters).Tables[0];
                }
            
                // _closePromt makes Complete fire at most once per note. LoadData clears it when
                // it switches to another note.
                if (!_closePromt
                    && table != null
                    && table.Rows.Count > 0
                    && Convert.ToBoolean(table.Rows[0][0]) == true)
                {
                    // The flag is set before the event is raised, so a handler that saves again
                    // does not raise it a second time.
                    _closePromt = true;
                    Complete();
                }


            }
            catch (Exception ex)
            {
                error(ex.Message);
            }
        }

        /// <summary>
        /// Clears the current item and its display, and returns focus to the EAN box. LoadData and
        /// each successful save call it.
        /// </summary>
        public void resetForm()
        {
            _actSkzID = -1;
            textBoxEAN.Text = string.Empty;
            linkLabelName.Text = string.Empty;
            linkLabelCode.Text = string.Empty;
            pictureBoxImages.Hide();
            // With the amount lock on, the quantity is kept, so each scan reuses the same amount.
            if (!checkBoxAmountLock.Checked)
            {
                numericUpDownMnozstvi.Value = 1;
            }
            textBoxEAN.Focus();
        }

        /// <summary>
        /// The first press looks up the typed code; once an item is loaded, the next press saves
        /// the shown quantity.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (_actSkzID > 0)
            {
                LoadItem(numericUpDownMnozstvi.Value);
            }
            else
            {
                LoadSkz(null);
            }
        }

        /// <summary>
        /// Keeps the quantity box editable only while the lock is off. Focus moves to the EAN box
        /// when no item is loaded or the box is empty, and to the quantity otherwise.
        /// </summary>
        private void checkBoxAmountLock_CheckStateChanged(object sender, EventArgs e)
        {
            numericUpDownMnozstvi.Enabled = !checkBoxAmountLock.Checked;
            if (_actSkzID <= 0 || string.IsNullOrEmpty(textBoxEAN.Text))
            {
                textBoxEAN.Focus();
                textBoxEAN.SelectAll();
            }
            else
            {
                numericUpDownMnozstvi.Focus();
                FormsHelpers.NumericUpDownSelectAll(numericUpDownMnozstvi);
            }
        }

        /// <summary>
        /// Opens the detail form on its detail tab for the current item, together with the
        /// locations collected by the last lookup.
        /// </summary>
        private void linkLabelCode_Click(object sender, EventArgs e)
        {
            if (_actSkzID != -1)
            {
                FormProductDetail detail = new FormProductDetail(_actSkzID, _locations, FormProductDetail.TabIndex.DETAIL);
                detail.ShowDialog();
            }

        }

        private void linkLabelName_Click(object sender, EventArgs e)
        {
            if (_actSkzID != -1)
            {
                FormProductDetail detail = new FormProductDetail(_actSkzID, _locations, FormProductDetail.TabIndex.DETAIL);
                detail.ShowDialog();
            }
        }

        /// <summary>
        /// Same as the link labels, except that the detail form opens on its images tab.
        /// </summary>
        private void pictureBoxImages_Click(object sender, EventArgs e)
        {
            if (_actSkzID != -1)
            {
                FormProductDetail detail = new FormProductDetail(_actSkzID, _locations, FormProductDetail.TabIndex.IMAGES);
                detail.ShowDialog();
            }
        }

        /// <summary>
        /// Shows a red status message, plays the error sound and starts the blink. The blink keeps
        /// running until a key press, LoadData or StopPanelBlink stops it.
        /// </summary>
        private void error(string error)
        {
            StartPanelBlink();
            labelState.Text = error;
            labelState.ForeColor = System.Drawing.Color.Red;
            SoundHelper.PlayError();
        }

        /// <summary>
        /// Shows a green status message with the OK sound. It does not stop a blink that is already
        /// running.
        /// </summary>
        private void ok(string info)
        {
            labelState.Text = info;
            labelState.ForeColor = System.Drawing.Color.Green;
            SoundHelper.PlayOK();
        }

        /// <summary>
        /// Shows the whole status text in a message box, because the one-line status label can cut
        /// off longer messages.
        /// </summary>
        private void labelState_Click(object sender, EventArgs e)
        {
            MessageBox.Show(labelState.Text);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
			if( disposing )
			{
				// The blink timer is created by a field initializer and is not in components, so
				// it is disposed of here separately.
				_timer.Dispose();
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Base disposal runs on both the disposing and the finalizer paths, after the owned
			// resources have been released.
			base.Dispose( disposing );
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlDeliveryNoteLoading));
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBoxImages = new System.Windows.Forms.PictureBox();
            this.linkLabelName = new System.Windows.Forms.LinkLabel();
            this.linkLabelCode = new System.Windows.Forms.LinkLabel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelState = new System.Windows.Forms.LinkLabel();
            this.numericUpDownMnozstvi = new AmountUpDown(); // keeps a typed amount under Mono (see AmountUpDown)
            this.textBoxEAN = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxAmountLock = new System.Windows.Forms.CheckBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.pictureBoxImages);
            this.panel2.Controls.Add(this.linkLabelName);
            this.panel2.Controls.Add(this.linkLabelCode);
            this.panel2.Location = new System.Drawing.Point(-1, 79);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(222, 188);
            // 
            // pictureBoxImages
            // 
            this.pictureBoxImages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxImages.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxImages.Image")));
            this.pictureBoxImages.Location = new System.Drawing.Point(193, 1);
            this.pictureBoxImages.Name = "pictureBoxImages";
            this.pictureBoxImages.Size = new System.Drawing.Size(25, 20);
            this.pictureBoxImages.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxImages.Click += new System.EventHandler(this.pictureBoxImages_Click);
            // 
            // linkLabelName
            // 
            this.linkLabelName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelName.Location = new System.Drawing.Point(1, 18);
            this.linkLabelName.Name = "linkLabelName";
            this.linkLabelName.Size = new System.Drawing.Size(220, 169);
            this.linkLabelName.TabIndex = 1;
            this.linkLabelName.Text = "linkLabelNazevxxxxxxxxxxxxxxxxaaaaaaaaaaaaaaaaaaaaaaaaaaaxxxxMMMMMMMMMMMMMMMMMMM" +
                "MMMMMMMMMMMMMMMMM";
            this.linkLabelName.Click += new System.EventHandler(this.linkLabelName_Click);
            // 
            // linkLabelCode
            // 
            this.linkLabelCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelCode.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.linkLabelCode.Location = new System.Drawing.Point(0, 0);
            this.linkLabelCode.Name = "linkLabelCode";
            this.linkLabelCode.Size = new System.Drawing.Size(193, 18);
            this.linkLabelCode.TabIndex = 0;
            this.linkLabelCode.Text = "linkLabelKod";
            this.linkLabelCode.Click += new System.EventHandler(this.linkLabelCode_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Font = new System.Drawing.Font("Tahoma", 12F);
            this.buttonSave.Location = new System.Drawing.Point(143, 269);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(78, 32);
            this.buttonSave.TabIndex = 57;
            this.buttonSave.Text = "Vložit";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.labelState);
            this.panel1.Controls.Add(this.numericUpDownMnozstvi);
            this.panel1.Controls.Add(this.textBoxEAN);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.checkBoxAmountLock);
            this.panel1.Location = new System.Drawing.Point(-1, -1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(222, 80);
            // 
            // labelState
            // 
            this.labelState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelState.BackColor = System.Drawing.Color.White;
            this.labelState.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelState.Location = new System.Drawing.Point(0, 60);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(222, 20);
            this.labelState.TabIndex = 53;
            this.labelState.Text = "Stav";
            // 
            // numericUpDownMnozstvi
            // 
            this.numericUpDownMnozstvi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownMnozstvi.Font = new System.Drawing.Font("Tahoma", 11F);
            this.numericUpDownMnozstvi.Location = new System.Drawing.Point(74, 29);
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
            this.numericUpDownMnozstvi.Size = new System.Drawing.Size(69, 25);
            this.numericUpDownMnozstvi.TabIndex = 47;
            this.numericUpDownMnozstvi.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMnozstvi.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownMnozstvi_KeyDown);
            // 
            // textBoxEAN
            // 
            this.textBoxEAN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEAN.Location = new System.Drawing.Point(74, 3);
            this.textBoxEAN.Name = "textBoxEAN";
            this.textBoxEAN.Size = new System.Drawing.Size(145, 23);
            this.textBoxEAN.TabIndex = 42;
            this.textBoxEAN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxEAN_KeyDown);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(0, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 18);
            this.label1.Text = "EAN/Kód";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(0, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 20);
            this.label3.Text = "Množství";
            // 
            // checkBoxAmountLock
            // 
            this.checkBoxAmountLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxAmountLock.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.checkBoxAmountLock.Location = new System.Drawing.Point(156, 32);
            this.checkBoxAmountLock.Name = "checkBoxAmountLock";
            this.checkBoxAmountLock.Size = new System.Drawing.Size(61, 20);
            this.checkBoxAmountLock.TabIndex = 48;
            this.checkBoxAmountLock.Text = "Fix";
            // 
            // UserControlDeliveryNoteLoading
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.panel1);
            this.Name = "UserControlDeliveryNoteLoading";
            this.Size = new System.Drawing.Size(220, 301);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        #endregion


    }
}
