/*
 * Steps a loading terminal through a document's item rows, one at a time, and records each loaded
 * amount. It keeps state between key presses: the current row index, the scanned source location,
 * the scanned goods ID and that goods' stock on the location. Enter in the location box validates
 * the location. Enter in the goods box finds stock on that location and makes the matching open
 * row current. Enter in the amount box, or the save button, calls InsertLoad, which runs the
 * stored procedure, adds the amount to the row's LoadedAmount locally and moves on. Errors turn
 * the status red and start the timer that flashes the panel; a key press in any of the three
 * inputs, or a new LoadData, stops it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYBEREL.WMS.Common;
using CYBEREL.WMS.Common.SystemTypes;
using CYBEREL.WMS.Database;
using CYBEREL.WMS.Database.Client;

namespace CYBEREL.WMS.Terminal
{
    /// <summary>
    /// Loading tab of FormVykryvaniItems: goes through the document's items that are left to load;
    /// scan the source location, the goods (code, optionally with an amount) and the amount, and
    /// PROC_InsertDocItemLoadToWMS takes the goods from the location and raises the line's loaded
    /// amount. When everything is loaded it offers to finish the document (OnCompleteHandler).
    /// </summary>
    public partial class UserControlVykryvaniLoading : UserControl
    {
        public delegate void ReloadRequestHandler(object sender, EventArgs e);
        public event ReloadRequestHandler OnReloadRequestHandler;

        public delegate void CompleteHandler(object sender, EventArgs e);
        public event CompleteHandler OnCompleteHandler;

        /// <summary>
        /// DataTable.Select filter for rows still to load. InsertLoad raises LoadedAmount in the
        /// local table, so this filter, the counter and GoTo see the change without reloading the
        /// items.
        /// </summary>
        private const string OPEN = "(Amount - LoadedAmount) > 0";

        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread. error enables it, and
        /// StopPanelBlink disables it and restores the panel colour.
        /// </summary>
        private Timer _timer = new Timer();
        private DataTable _items;
        private PhDocTypes _docType;
        /// <summary>
        /// Index into _items.Rows, not a position among open rows. It survives LoadData unless
        /// reset or out of range for the new table.
        /// </summary>
        private int _actRow;
        private Location _actSrcLoc;
        private decimal _maxAmount; // stock of the scanned goods on the source location
        /// <summary>
        /// -1 means no goods scanned yet. InsertLoad refuses any value below 1, so a load needs a
        /// successful LoadSkz since the last reset.
        /// </summary>
        private int _actSkzID;
        /// <summary>
        /// Rebuilt by each ShowItem for the current row and handed to the product detail form. Each
        /// value is the location text followed by its stock amount.
        /// </summary>
        private Dictionary<Location, string> _locations;

        public UserControlVykryvaniLoading()
        {
            InitializeComponent();
            checkBoxAmountLock.Checked = ConfigHelper.Configuration.AmountLockOn;
            // While the amount lock is on, the numeric box is disabled, so its value stays as the
            // last scan or the previous load left it.
            numericUpDownMnozstvi.Enabled = !checkBoxAmountLock.Checked;
            checkBoxAmountLock.CheckedChanged += (s, e) => numericUpDownMnozstvi.Enabled = !checkBoxAmountLock.Checked;
            _timer.Interval = 500;
            // Each 500 ms tick flips the panel between the system control colour and red.
            _timer.Tick += (s, e) => panel1.BackColor = panel1.BackColor == SystemColors.Control ? Color.Red : SystemColors.Control;
        }

        /// <summary>
        /// Shows the items (the columns FormVykryvaniItems selects); selectedItemID is a RefPhSkz.
        /// The filter (the document screen's location condition) is not needed here: the suggested
        /// expedition location already comes filtered in the src* columns.
        /// </summary>
        public void LoadData(DataTable items, string filter, int? selectedItemID, bool resetFirstItem, PhDocTypes docType)
        {
            StopPanelBlink();
            labelState.Text = string.Empty;
            _items = items;
            _docType = docType;
            // Clears any half-finished scan, so a reload never keeps a source or goods from the
            // previous table.
            resetForm();
            if (_items == null || _items.Rows.Count == 0)
                return;
            // For example, if the old index was 5 and the new table has 3 rows, the index falls
            // back to 0.
            if (resetFirstItem || _actRow >= _items.Rows.Count)
                _actRow = 0;
            // With selectedItemID null the predicate is false for every row, so nothing is
            // selected and the current index stays.
            DataRow selected = _items.Select().FirstOrDefault(p => selectedItemID != null && Convert.ToInt32(p["RefPhSkz"]) == selectedItemID);
            if (selected != null)
                _actRow = _items.Rows.IndexOf(selected);
            // With a selection, stay is true and that row is shown even if fully loaded. Without
            // one, a fully loaded current row is skipped forward.
            GoTo(0, selected != null);
        }

        private decimal Left(DataRow row)
        {
            // Amount 10 with LoadedAmount 4 gives 6. Zero or less means the row is done.
            return Convert.ToDecimal(row["Amount"]) - Convert.ToDecimal(row["LoadedAmount"]);
        }

        /// <summary>
        /// Moves by step (-1, 0 or 1) to an item left to load, wrapping around; with stay it keeps
        /// the current item even when that one is loaded. With nothing left it offers to finish.
        /// </summary>
        private void GoTo(int step, bool stay)
        {
            // When no row is open, ShowItem is not called, so the panel stays as resetForm cleared
            // it; completing is left to the event handler.
            if (_items.Select(OPEN).Length == 0)
            {
                if (MessageBox.Show("Všechny položky byly načteny. Chcete doklad označit jako vykrytý?", "Info", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    if (OnCompleteHandler != null)
                        OnCompleteHandler(this, EventArgs.Empty);
                }
                return;
            }
            // A nonzero step always moves at least once, and step becomes 0 once an open row is
            // reached. The loop ends because the check above proves at least one open row exists.
            while (!stay && (step != 0 || Left(_items.Rows[_actRow]) <= 0))
            {
                // Adding Count keeps the modulus non-negative: with 4 rows, row 0 and step -1 give
                // (0 - 1 + 4) % 4 = 3.
                _actRow = (_actRow + (step < 0 ? -1 : 1) + _items.Rows.Count) % _items.Rows.Count;
                if (Left(_items.Rows[_actRow]) > 0)
                    step = 0;
            }
            ShowItem(_items.Rows[_actRow]);
        }

        /// <summary>
        /// Fills the item panel: code, name, the amount left, the suggested expedition location
        /// (else the product's first location) and the n/m counter in the item order.
        /// </summary>
        private void ShowItem(DataRow row)
        {
            // Lists stock of the item's goods on unblocked locations with a positive amount, in
            // location order, so the first entry is the default suggestion.
            DataTable dtLocations = DatabaseClient.ExecuteQuery(@"SELECT Locations.ID, Locations.Aisle, Locations.Rack, Locations.Floor, Locations.Window, Halls.ShortCut, LocationItems.Amount
                                    FROM CYBEREL_WMS.dbo.LocationItems
                                    INNER JOIN CYBEREL_WMS.dbo.Locations ON Locations.ID = LocationItems.RefLocation AND Locations.Blocked = 0
                                    INNER JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall
                                    WHERE LocationItems.RefPhSkz = @RefPhSkz AND LocationItems.Amount > 0 ORDER BY Locations.[Order]",
                new SQLParameter("@RefPhSkz", row["RefPhSkz"])).Tables[0];
            _locations = new Dictionary<Location, string>();
            foreach (DataRow dr in dtLocations.Rows)
            {
                Location loc = new Location { ID = Convert.ToInt32(dr["ID"]), Hall = dr["ShortCut"].ToString(), Aisle = dr["Aisle"].ToString(), Rack = dr["Rack"].ToString(), Floor = dr["Floor"].ToString(), Window = dr["Window"].ToString() };
                _locations.Add(loc, loc.ToString() + "  " + Ks(dr["Amount"]));
            }

            // Default suggestion is the first stock location in location order. It is replaced
            // below when the row carries a suggested source.
            labelLocation.Text = _locations.Count > 0 ? _locations.First().Value : string.Empty;
            if (row["srcHall"] != DBNull.Value)
            {
                string src = new Location { Hall = row["srcHall"].ToString(), Aisle = row["srcAisle"].ToString(), Rack = row["srcRack"].ToString(), Floor = row["srcFloor"].ToString(), Window = row["srcWindow"].ToString() }.ToString();
                // Matching is by location text. A match shows the stock amount too; otherwise the
                // suggested location is shown alone, without an amount.
                labelLocation.Text = _locations.Where(l => l.Key.ToString() == src).Select(l => l.Value).DefaultIfEmpty(src).First();
            }

            linkLabelCode.Text = row["IDS"].ToString();
            linkLabelName.Text = row["Nazev"].ToString();
            labelAmount.Text = Ks(Left(row));
            // The counter counts only open rows, sorted by ORDER then RefPhSkz, whatever the
            // table's own row order. A fully loaded row kept by stay is not in the list, so
            // IndexOf gives -1 and the counter reads 0/n.
            List<DataRow> open = _items.Select(OPEN).OrderBy(p => Convert.ToInt32(p["ORDER"])).ThenBy(p => Convert.ToInt32(p["RefPhSkz"])).ToList();
            linkLabelCounter.Text = (open.IndexOf(row) + 1) + "/" + open.Count;
        }

        private static string Ks(object amount)
        {
            // Up to three decimals with trailing zeros dropped: 2.500 shows as "2.5 ks" and 3 as
            // "3 ks".
            return Convert.ToDecimal(amount).ToString("0.###") + " ks";
        }

        private void LoadSrcLoc()
        {
            try
            {
                // Cleared first, so a failed scan never leaves an earlier location in use.
                _actSrcLoc = null;
                // The Location constructor throws on text it cannot parse. The catch below shows
                // that message and refocuses the location box.
                Location loc = new Location(textBoxSrcLoc.Text);
                // A null result means the location is accepted as a source.
                string locationError = Documents.LocationError(loc, "Zdrojová");
                if (locationError != null)
                {
                    Fail(locationError, textBoxSrcLoc);
                    return;
                }
                _actSrcLoc = loc;
                ok("Zdrojová lokace načtena.");
                textBoxEAN.Focus();
                textBoxEAN.SelectAll();
            }
            catch (Exception ex)
            {
                Fail(ex.Message, textBoxSrcLoc);
            }
        }

        /// <summary>
        /// A location code typed here goes to the source; goods are looked up on the source
        /// location by EAN, alternative EAN or code, and must be an item of the document left to
        /// load (the current item switches to it).
        /// </summary>
        private void LoadSkz()
        {
            if (string.IsNullOrEmpty(textBoxEAN.Text))
            {
                Fail("Musíte zadat EAN zásoby!", textBoxEAN);
                return;
            }
            try
            {
                try
                {
                    // Goods box input that parses as a location is moved to the location box and
                    // handled as a source scan. Only FormatException is swallowed; any other
                    // exception reaches the outer catch.
                    new Location(textBoxEAN.Text);
                    textBoxSrcLoc.Text = textBoxEAN.Text;
                    textBoxEAN.Text = string.Empty;
                    LoadSrcLoc();
                    return;
                }
                catch (FormatException)
                {
                }
                if (_actSrcLoc == null)
                {
                    Fail("Načtěte zdrojovou lokaci!", textBoxSrcLoc);
                    return;
                }
                if (_items == null || _items.Rows.Count == 0)
                    return;

                // Reset before the lookup, so any failure below leaves no goods selected and
                // InsertLoad refuses to run.
                _actSkzID = -1;
                GoodsCode code = new GoodsCode(textBoxEAN.Text);
                // Matches the scanned EAN against the main EAN, the goods code and the alternative
                // EANs. Only stock on the scanned location in the configured store counts.
                DataTable stock = DatabaseClient.ExecuteQuery(@"SELECT SKz.ID as SkzID, SKz.IDS, LocationItems.Amount
                                        FROM SKz
                                        INNER JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSkz = SKz.ID
                                        WHERE LocationItems.Amount > 0 AND LocationItems.RefLocation = @IDLoc AND SKz.RefSklad = @Sklad
                                        AND (SKz.EAN = @EAN OR SKz.IDS = @EAN OR EXISTS(SELECT ID FROM SkzNC WHERE SkzNC.RefAg = SKz.ID AND SkzNC.EAN = @EAN))",
                    new SQLParameter("@EAN", code.EAN), new SQLParameter("@IDLoc", _actSrcLoc.ID), new SQLParameter("@Sklad", ConfigHelper.Configuration.Store)).Tables[0];
                if (stock.Rows.Count == 0)
                {
                    Fail("Zásoba na lokaci nenalezena!", textBoxEAN);
                    return;
                }

                // When several stock rows match, only the first is used.
                int skzID = Convert.ToInt32(stock.Rows[0]["SkzID"]);
                // The first row of this goods that is still open. Rows of the same goods that are
                // already loaded are passed over.
                DataRow item = _items.Select().FirstOrDefault(p => Convert.ToInt32(p["RefPhSkz"]) == skzID && Left(p) > 0);
                if (item == null)
                {
                    Fail("Zboží " + stock.Rows[0]["IDS"] + " není na dokladu k načtení!", textBoxEAN);
                    return;
                }
                if (_items.Rows.IndexOf(item) != _actRow)
                {
                    _actRow = _items.Rows.IndexOf(item);
                    // Makes the found row current and refreshes the item panel through ShowItem.
                    GoTo(0, true);
                }

                _maxAmount = Convert.ToDecimal(stock.Rows[0]["Amount"]);
                // A code without an amount has Amount null, so this lifted comparison is false and
                // the check passes.
                if (code.Amount > _maxAmount)
                {
                    Fail("Položka " + stock.Rows[0]["IDS"] + " je na zdrojové lokaci v množství " + Ks(_maxAmount) + " a proto nelze načtené množství převést!", textBoxEAN);
                    return;
                }
                _actSkzID = skzID;
                // An amount carried by the scanned code overwrites the numeric box, even while the
                // lock keeps it disabled.
                if (code.Amount != null)
                    numericUpDownMnozstvi.Value = (decimal)code.Amount;
                if (checkBoxAmountLock.Checked)
                {
                    // With the lock on, the scan alone triggers the load, using the amount now in
                    // the box.
                    InsertLoad(numericUpDownMnozstvi.Value);
                }
                else
                {
                    ok("Zásoba načtena.");
                    numericUpDownMnozstvi.Focus();
                    FormsHelpers.NumericUpDownSelectAll(numericUpDownMnozstvi);
                }
            }
            catch (Exception ex)
            {
                error(ex.Message);
            }
        }

        /// <summary>
        /// Loads the amount of the scanned goods from the source location onto the document; at
        /// most the stock on the location and what is left to load.
        /// </summary>
        private void InsertLoad(decimal count)
        {
            if (_actSrcLoc == null)
            {
                Fail("Nebyla načtena zdrojová lokace!", textBoxSrcLoc);
                return;
            }
            if (_actSkzID < 1)
            {
                Fail("Nebyla načtena zásoba!", textBoxEAN);
                return;
            }
            // A confirmation above the configured threshold defaults to No, so an accidental Enter
            // does not load an unusually large amount.
            if (count > ConfigHelper.Configuration.MaxAmountTreshold
                && MessageBox.Show("Bude načteno " + count + " ks! Chcete pokračovat?", "Chyba", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                numericUpDownMnozstvi.Focus();
                return;
            }
            DataRow row = _items.Rows[_actRow];
            decimal left = Left(row);
            // For example, stock 5, left 3 and count 4: count exceeds left, so the "left" message
            // shows and the box is set to min(5, 3) = 3.
            if (count > _maxAmount || count > left)
            {
                decimal max = Math.Min(_maxAmount, left);
                error(count > _maxAmount ? "Položka " + row["IDS"] + " je na zdrojové lokaci v množství " + Ks(_maxAmount) + "!"
                    : "Zbývá načíst pouze " + Ks(left) + " položky " + row["IDS"] + "!");
                // Math.Max keeps the value at or above the box's Minimum, since NumericUpDown
                // throws when set outside its range.
                numericUpDownMnozstvi.Value = Math.Max(max, numericUpDownMnozstvi.Minimum);
                numericUpDownMnozstvi.Focus();
                FormsHelpers.NumericUpDownSelectAll(numericUpDownMnozstvi);
                return;
            }
            try
            {
                DatabaseClient.ExecuteNonQuery("EXEC PROC_InsertDocItemLoadToWMS @docType, @docID, @refPhSkz, @refSrcLocation, @amount, @movementType, @user, @terminal",
                    new SQLParameter("@docType", (int)_docType),
                    new SQLParameter("@docID", row["DocID"]),
                    new SQLParameter("@refPhSkz", row["RefPhSkz"]),
                    new SQLParameter("@refSrcLocation", _actSrcLoc.ID),
                    new SQLParameter("@amount", count),
                    new SQLParameter("@movementType", (int)WMSMovementType.LocationTransfer),
                    new SQLParameter("@user", UserObject.Instance.ID),
                    new SQLParameter("@terminal", UserObject.Instance.Terminal));
                // Mirrors the server-side increase locally, so Left and the OPEN filter see it
                // until the next reload.
                row["LoadedAmount"] = Convert.ToDecimal(row["LoadedAmount"]) + count;
                ok("Zboží bylo načteno.");
                resetForm();
                // resetForm also clears the source location, so the next goods needs a new
                // location scan. With step 0 the row stays current while it is still open;
                // otherwise the next open row is shown.
                GoTo(0, false);
            }
            catch (Exception ex)
            {
                error(ex.Message);
            }
        }

        /// <summary>
        /// Clears the scanned source and goods; the fixed amount stays while "Fix" is on.
        /// </summary>
        private void resetForm()
        {
            _actSkzID = -1;
            _actSrcLoc = null;
            _maxAmount = 0;
            textBoxSrcLoc.Text = string.Empty;
            textBoxEAN.Text = string.Empty;
            labelAmount.Text = string.Empty;
            labelLocation.Text = string.Empty;
            linkLabelName.Text = string.Empty;
            linkLabelCode.Text = string.Empty;
            // A locked amount is kept for the next scan; otherwise the box goes back to 1.
            if (!checkBoxAmountLock.Checked)
                numericUpDownMnozstvi.Value = 1;
            textBoxSrcLoc.Focus();
        }

        private void textBoxSrcLoc_KeyDown(object sender, KeyEventArgs e)
        {
            StopPanelBlink();
            if (e.KeyCode == Keys.Enter)
                LoadSrcLoc();
        }

        private void textBoxEAN_KeyDown(object sender, KeyEventArgs e)
        {
            StopPanelBlink();
            if (e.KeyCode == Keys.Enter)
                LoadSkz();
        }

        private void numericUpDownMnozstvi_KeyDown(object sender, KeyEventArgs e)
        {
            StopPanelBlink();
            if (e.KeyCode == Keys.Enter)
                InsertLoad(numericUpDownMnozstvi.Value);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            InsertLoad(numericUpDownMnozstvi.Value);
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // Without rows GoTo would index an empty table, so navigation is ignored.
            if (_items == null || _items.Rows.Count == 0)
                return;
            resetForm();
            GoTo(-1, false);
        }

        private void buttonForward_Click(object sender, EventArgs e)
        {
            if (_items == null || _items.Rows.Count == 0)
                return;
            resetForm();
            GoTo(1, false);
        }

        private void linkLabelCounter_Click(object sender, EventArgs e)
        {
            // The host decides how to reload and is expected to call LoadData with fresh rows.
            if (OnReloadRequestHandler != null)
                OnReloadRequestHandler(this, EventArgs.Empty);
        }

        private void ShowDetail(FormProductDetail.TabIndex tab)
        {
            // Shows the current row's goods together with the locations collected by the last
            // ShowItem.
            if (_items != null && _items.Rows.Count > 0)
                new FormProductDetail(Convert.ToInt32(_items.Rows[_actRow]["RefPhSkz"]), _locations, tab).ShowDialog();
        }

        private void linkLabelCode_Click(object sender, EventArgs e)
        {
            ShowDetail(FormProductDetail.TabIndex.DETAIL);
        }

        private void labelLocation_Click(object sender, EventArgs e)
        {
            ShowDetail(FormProductDetail.TabIndex.LOCATIONS);
        }

        private void labelState_Click(object sender, EventArgs e)
        {
            MessageBox.Show(labelState.Text);
        }

        private void StopPanelBlink()
        {
            _timer.Enabled = false;
            panel1.BackColor = SystemColors.Control;
        }

        /// <summary>
        /// Reports the error, then focuses and selects the given box so the next scan replaces its
        /// text.
        /// </summary>
        private void Fail(string message, TextBox box)
        {
            error(message);
            box.Focus();
            box.SelectAll();
        }

        private void error(string message)
        {
            // Starts the panel flashing. ok does not stop it; only StopPanelBlink does.
            _timer.Enabled = true;
            labelState.Text = message;
            labelState.ForeColor = Color.Red;
            SoundHelper.PlayError();
        }

        private void ok(string info)
        {
            labelState.Text = info;
            labelState.ForeColor = Color.Green;
            SoundHelper.PlayOK();
        }
    }
}
