/*
 * Walks an operator through a pick-up list one row at a time, moving stock from a scanned source
 * location to a scanned destination for the row on screen. The rows given to the constructor are
 * kept in _data. LoadNextItem and LoadPrevItem choose a row that still has an unloaded amount, and
 * updateNextItem shows where its stock lies. Enter, or the Load button, runs the steps in order:
 * destination (LoadDestLoc), source (LoadSrcLoc), goods code (LoadSkz), then quantity
 * (InsertTransfer). InsertTransfer calls a stored procedure and adds the amount to the row's
 * LoadedAmount, and the form closes itself once no row has anything left to load.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYBEREL.WMS.Database.Client;
using CYBEREL.WMS.Database;
using CYBEREL.WMS.Common;

namespace CYBEREL.WMS.Terminal
{
    /// <summary>
    /// The progress of the current step is held in the _act* fields. resetForm clears the source
    /// and code fields for each new row but leaves the destination in place, so one destination
    /// serves several rows in a row.
    /// </summary>
    public class FormLoadPicUpItems : Form
    {
        /// <summary>
        /// Container for designer components; it is disposed in Dispose when not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label labelStatus;
        private Button closeBtn;
        private Label labelHeader;
        private Panel panel1;
        private CheckBox checkBoxAmountLock;
        private NumericUpDown numericUpDownMnozstvi;
        private Label label3;
        private TextBox textBoxDestLoc;
        private Label label4;
        private TextBox textBoxEAN;
        private Label label1;
        private TextBox textBoxNextItem;
        /// <summary>
        /// SKz ID matched by the last successful scan at the current source; -1 means no match.
        /// KeyDown and checkBoxAmountLock_CheckStateChanged treat any value &lt;= 0 as "code not
        /// yet scanned".
        /// </summary>
        private int _actSkzID;
        /// <summary>
        /// Source location from LoadSrcLoc. resetForm sets it to null for every new row, so each
        /// row needs its source scanned again.
        /// </summary>
        private Location _actSrcLoc;
        /// <summary>
        /// Destination location from LoadDestLoc. It is never cleared by resetForm, so after the
        /// first row the focus starts at the source field.
        /// </summary>
        private Location _actDestLoc;
        private int _actSourceItemID;
        /// <summary>
        /// Stock of the matched item at the source location, read in LoadSkz. InsertTransfer
        /// refuses any count above it.
        /// </summary>
        private decimal _maxAmount;
        private Button buttonBack;
        private Button buttonForward;
        private Button buttonLoad;
        private TextBox textBoxSrcLoc;
        private Label label5;
        /// <summary>
        /// Pick-up rows. The code reads ID, RefPhSkz, Amount, LoadedAmount, EAN, OBJCislo, IDS,
        /// Nazev, InventaryNumber and InventaryID from them, and LoadedAmount is updated in place
        /// after each transfer.
        /// </summary>
        private DataTable _data;
        /// <summary>
        /// Index of the row on screen. It is -1 after construction and set to 0 in the Load
        /// handler, which must happen before LoadNextItem reads Rows[_actRow].
        /// </summary>
        private int _actRow;
        /// <summary>
        /// Amount still to load for the current row, Amount - LoadedAmount. For example, 10 and 4
        /// give 6. InsertTransfer refuses any count above it.
        /// </summary>
        private decimal _mnozstvi;
        private int _pickupID;
        /// <summary>
        /// Uvolní prostředky využívané aplikací.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }            
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Metoda vyžadovaná pro podporu Návrháře - neupravovat
        /// obsah této metody v editoru zdrojového kódu.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelStatus = new System.Windows.Forms.Label();
            this.closeBtn = new System.Windows.Forms.Button();
            this.labelHeader = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxSrcLoc = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBoxAmountLock = new System.Windows.Forms.CheckBox();
            this.numericUpDownMnozstvi = new AmountUpDown(); // keeps a typed amount under Mono (see AmountUpDown)
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxDestLoc = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxEAN = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxNextItem = new System.Windows.Forms.TextBox();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonForward = new System.Windows.Forms.Button();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)); 
            this.labelStatus.BackColor = System.Drawing.Color.Black;
            this.labelStatus.ForeColor = System.Drawing.Color.White;
            this.labelStatus.Location = new System.Drawing.Point(0, 277);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(240, 18);
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // closeBtn
            // 
            this.closeBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.closeBtn.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.closeBtn.Location = new System.Drawing.Point(3, 242);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(57, 32);
            this.closeBtn.TabIndex = 15;
            this.closeBtn.Text = "Zpět";
            this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);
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
            this.labelHeader.Text = "Pick-up č. ";
            this.labelHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel1.Controls.Add(this.textBoxSrcLoc);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.checkBoxAmountLock);
            this.panel1.Controls.Add(this.numericUpDownMnozstvi);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.textBoxDestLoc);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.textBoxEAN);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(3, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(232, 126);
            // 
            // textBoxSrcLoc
            // 
            this.textBoxSrcLoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSrcLoc.Location = new System.Drawing.Point(55, 29);
            this.textBoxSrcLoc.Name = "textBoxSrcLoc";
            this.textBoxSrcLoc.Size = new System.Drawing.Size(172, 23);
            this.textBoxSrcLoc.TabIndex = 37;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(4, 31);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 18);
            this.label5.Text = "Zdroj";
            // 
            // checkBoxAmountLock
            // 
            this.checkBoxAmountLock.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.checkBoxAmountLock.Location = new System.Drawing.Point(4, 106);
            this.checkBoxAmountLock.Name = "checkBoxAmountLock";
            this.checkBoxAmountLock.Size = new System.Drawing.Size(206, 20);
            this.checkBoxAmountLock.TabIndex = 34;
            this.checkBoxAmountLock.Text = "Uzamknout množství";
            // CheckedChanged: Mono raises CheckStateChanged only when CheckState is set, not Checked.
            this.checkBoxAmountLock.CheckedChanged += new System.EventHandler(this.checkBoxAmountLock_CheckStateChanged);
            // 
            // numericUpDownMnozstvi
            // 
            this.numericUpDownMnozstvi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownMnozstvi.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.numericUpDownMnozstvi.Location = new System.Drawing.Point(127, 80);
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
            this.numericUpDownMnozstvi.Size = new System.Drawing.Size(100, 25);
            this.numericUpDownMnozstvi.TabIndex = 33;
            this.numericUpDownMnozstvi.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(4, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 20);
            this.label3.Text = "Množství";
            // 
            // textBoxDestLoc
            // 
            this.textBoxDestLoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDestLoc.Location = new System.Drawing.Point(55, 4);
            this.textBoxDestLoc.Name = "textBoxDestLoc";
            this.textBoxDestLoc.Size = new System.Drawing.Size(172, 23);
            this.textBoxDestLoc.TabIndex = 28;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(4, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 18);
            this.label4.Text = "Cíl";
            // 
            // textBoxEAN
            // 
            this.textBoxEAN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEAN.Location = new System.Drawing.Point(83, 54);
            this.textBoxEAN.Name = "textBoxEAN";
            this.textBoxEAN.Size = new System.Drawing.Size(144, 23);
            this.textBoxEAN.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(4, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 18);
            this.label1.Text = "EAN/Kód";
            // 
            // textBoxNextItem
            // 
            this.textBoxNextItem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNextItem.BackColor = System.Drawing.Color.White;
            this.textBoxNextItem.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.textBoxNextItem.Location = new System.Drawing.Point(3, 157);
            this.textBoxNextItem.Multiline = true;
            this.textBoxNextItem.Name = "textBoxNextItem";
            this.textBoxNextItem.ReadOnly = true;
            this.textBoxNextItem.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxNextItem.Size = new System.Drawing.Size(232, 83);
            this.textBoxNextItem.TabIndex = 17;
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonBack.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonBack.Location = new System.Drawing.Point(81, 242);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(33, 32);
            this.buttonBack.TabIndex = 18;
            this.buttonBack.Text = "<";
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonForward
            // 
            this.buttonForward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonForward.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonForward.Location = new System.Drawing.Point(120, 242);
            this.buttonForward.Name = "buttonForward";
            this.buttonForward.Size = new System.Drawing.Size(33, 32);
            this.buttonForward.TabIndex = 19;
            this.buttonForward.Text = ">";
            this.buttonForward.Click += new System.EventHandler(this.buttonForward_Click);
            // 
            // buttonLoad
            // 
            this.buttonLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonLoad.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonLoad.Location = new System.Drawing.Point(173, 242);
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.Size = new System.Drawing.Size(61, 32);
            this.buttonLoad.TabIndex = 20;
            this.buttonLoad.Text = "Načíst";
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // FormLoadPicUpItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.Controls.Add(this.buttonLoad);
            this.Controls.Add(this.buttonForward);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.closeBtn);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.textBoxNextItem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FormLoadPicUpItems";
            this.Text = "WMS";
            this.Load += new System.EventHandler(this.FormLoadPicUpItems_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The table must have at least one row, because the header and pick-up ID are read from
        /// Rows[0].
        /// </summary>
        public FormLoadPicUpItems(DataTable items)
        {
            InitializeComponent();

            _data = items;
            // No row is chosen yet. FormLoadPicUpItems_Load moves the index to 0 before the first
            // row is shown.
            _actRow = -1;

            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            labelHeader.Text = "Pick-up č. " + items.Rows[0]["InventaryNumber"].ToString();
            // The quantity lock starts on. Setting Checked raises the CheckedChanged handler,
            // which disables the quantity box and focuses the destination field.
            this.checkBoxAmountLock.Checked = true;
            // Keeps the quantity box disabled to match the lock even when no change event fires.
            this.numericUpDownMnozstvi.Enabled = false;
            _pickupID = (int)items.Rows[0]["InventaryID"];
            // With KeyPreview set in the designer, the form sees Enter and Escape before the
            // focused text box does, so one handler drives every step.
            this.KeyDown += new KeyEventHandler(LoadPicUpItems_KeyDown);
        }

        /// <summary>
        /// Shows the current row if it still has something to load; otherwise it moves forward,
        /// wrapping to row 0 after the last one. With next set to true, it always moves at least
        /// one row. Trace with remaining amounts [0, 5, 2] and _actRow 2, next true: it moves to
        /// row 0 (0, skipped), then row 1 (5, shown). If the only open row is the current one, a
        /// forced move wraps round back to it.
        /// </summary>
        private void LoadNextItem(bool next)
        {
            this.resetForm();
            // The DataTable filter expression counts rows with something left. When there are
            // none, the loop below could never stop, so the form closes here instead.
            if (_data.Select("(Amount - LoadedAmount) > 0").Count() == 0)
            {
                MessageBox.Show("Všechny položky byly načteny.", "Info", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                this.Close();
                return;
            }
            _mnozstvi = Convert.ToDecimal(_data.Rows[_actRow]["Amount"]) - Convert.ToDecimal(_data.Rows[_actRow]["LoadedAmount"]);
            // This ends because the check above guarantees at least one row with a positive
            // remainder.
            while (_mnozstvi <= 0 || next)
            {
                next = false;
                _actRow++;
                if (_actRow >= _data.Rows.Count)
                    _actRow = 0;

                _mnozstvi = Convert.ToDecimal(_data.Rows[_actRow]["Amount"]) - Convert.ToDecimal(_data.Rows[_actRow]["LoadedAmount"]);
            }
            updateNextItem(_data.Rows[_actRow], _mnozstvi);
        }

        /// <summary>
        /// Mirror of LoadNextItem that walks backwards, wrapping from row 0 to the last row. With
        /// remaining amounts [3, 0, 0] and _actRow 0, prev true: it moves to row 2 (0), then row 1
        /// (0), then row 0 (3, shown).
        /// </summary>
        private void LoadPrevItem(bool prev)
        {
            this.resetForm();
            if (_data.Select("(Amount - LoadedAmount) > 0").Count() == 0)
            {
                MessageBox.Show("Všechny položky byly načteny.", "Info", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                this.Close();
                return;
            }
            _mnozstvi = Convert.ToDecimal(_data.Rows[_actRow]["Amount"]) - Convert.ToDecimal(_data.Rows[_actRow]["LoadedAmount"]);
            while (_mnozstvi <= 0 || prev)
            {
                prev = false;
                _actRow--;
                if (_actRow < 0)
                    _actRow = _data.Rows.Count - 1;

                _mnozstvi = Convert.ToDecimal(_data.Rows[_actRow]["Amount"]) - Convert.ToDecimal(_data.Rows[_actRow]["LoadedAmount"]);
            }
            updateNextItem(_data.Rows[_actRow], _mnozstvi);
        }

        /// <summary>
        /// Fills the info box for a row: where to take it from, how much remains (count), and the
        /// row's EAN, order number, code and name.
        /// </summary>
        private void updateNextItem(DataRow row, decimal count)
        {
            // Picks the location with the lowest Order that is neither a receipt nor a virtual
            // location and holds a positive amount of the row's item. The LEFT JOINs still return
            // the item row when no such location exists, with NULL location fields.
            var res = DatabaseClient.ExecuteQuery(@"SELECT Locations.Aisle, Locations.Rack, Locations.Floor, Locations.Window, Halls.Shortcut
                                                                FROM CYBEREL_WMS.dbo.InventaryItems
				                                                LEFT JOIN CYBEREL_WMS.dbo.Locations ON Locations.ID = (SELECT TOP(1) Locations.ID FROM CYBEREL_WMS.dbo.Locations WHERE EXISTS(SELECT LocationItems.ID FROM CYBEREL_WMS.dbo.LocationItems WHERE LocationItems.RefPhSKz = InventaryItems.RefPhSkz AND LocationItems.RefLocation = Locations.ID AND LocationItems.Amount > 0) AND Locations.ToReceipt = 0 AND Locations.Virtual = 0 ORDER BY Locations.[Order] ASC)
				                                                LEFT JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall
                                                                WHERE InventaryItems.ID = @ID ORDER BY Locations.[Order]", new SQLParameter("@ID", row["ID"])).Tables[0];
            Location loc = new Location();
            // NULL columns turn into empty strings through ToString. The column lookup "ShortCut"
            // finds "Shortcut" because DataTable column names are matched case-insensitively.
            if (res != null && res.Rows.Count > 0)
            {
                loc.Hall = res.Rows[0]["ShortCut"].ToString();
                loc.Aisle = res.Rows[0]["Aisle"].ToString();
                loc.Rack = res.Rows[0]["Rack"].ToString();
                loc.Floor = res.Rows[0]["Floor"].ToString();
                loc.Window = res.Rows[0]["Window"].ToString();
            }
            // "\r\n" gives separate lines in the multiline, read-only text box.
            textBoxNextItem.Text = "Umístění: " + loc.ToString() + "\r\nMnožství: " + count.ToString() + "\r\nEAN: " + row["EAN"].ToString() + "\r\nOBJ: " + row["OBJCislo"].ToString() + "\r\nKód: " + row["IDS"].ToString() + "\r\nNázev: " + row["Nazev"].ToString();
        }

        /// <summary>
        /// Escape closes the form. Enter runs the step for whichever field has focus, and each step
        /// moves the focus on to the next field after it succeeds.
        /// </summary>
        void LoadPicUpItems_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                end();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                if (this.textBoxDestLoc.Focused)
                {
                    LoadDestLoc();
                }
                else if (this.textBoxSrcLoc.Focused)
                {
                    LoadSrcLoc();
                }
                else if (this.textBoxEAN.Focused)
                {
                    LoadSkz();
                }
                else if (this.numericUpDownMnozstvi.Focused)
                {
                    // Without a code matched for this row at this source, Enter asks for the code.
                    if (_actSkzID <= 0)
                        LoadSkz();
                    else
                        InsertTransfer(this.numericUpDownMnozstvi.Value);
                }
            }
        }

        /// <summary>
        /// Resolves the scanned source. An unknown or blocked location keeps the focus on the
        /// source field with its text selected, so the next scan replaces it.
        /// </summary>
        private void LoadSrcLoc()
        {
            // A code matched at another source does not hold here.
            _actSkzID = -1;
            _actSrcLoc = LoadLocation(this.textBoxSrcLoc.Text);
            if (_actSrcLoc == null)
            {
                MessageBox.Show("Zdrojová lokace nebyla nalezena!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.textBoxSrcLoc.Focus();
                this.textBoxSrcLoc.SelectAll();
                return;
            }
            if (_actSrcLoc.Blocked)
            {
                MessageBox.Show("Zdrojová lokace je blokovaná!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.textBoxSrcLoc.Focus();
                this.textBoxSrcLoc.SelectAll();
                return;
            }
            SoundHelper.PlayOK();
            this.textBoxEAN.Focus();
            this.textBoxEAN.SelectAll();
        }

        /// <summary>
        /// Resolves the scanned destination and then moves the operator on to the source field. An
        /// unknown or blocked location keeps the focus here for a rescan.
        /// </summary>
        private void LoadDestLoc()
        {
            _actDestLoc = LoadLocation(this.textBoxDestLoc.Text);
            if (_actDestLoc == null)
            {
                MessageBox.Show("Cílová lokace nebyla nalezena!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.textBoxDestLoc.Focus();
                this.textBoxDestLoc.SelectAll();
                return;
            }
            if (_actDestLoc.Blocked)
            {
                MessageBox.Show("Cílová lokace je blokovaná!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.textBoxDestLoc.Focus();
                this.textBoxDestLoc.SelectAll();
                return;
            }
            SoundHelper.PlayOK();
            this.textBoxSrcLoc.Focus();
            this.textBoxSrcLoc.SelectAll();
        }

        /// <summary>
        /// Turns a scanned location code into a Location with its database ID and flags. It returns
        /// null for empty text, for no match, or after an exception, which it shows in a message
        /// first; callers then also show their own "not found" message. When several locations
        /// match, the one with the lowest Order is used.
        /// </summary>
        private Location LoadLocation(string code)
        {
            if (!string.IsNullOrEmpty(code))
            {
                try
                {
                    // The Hall, Aisle, Rack, Floor and Window parts of this object become the
                    // query parameters below.
                    Location loc = new Location(code);
                    var res = DatabaseClient.ExecuteQuery("SELECT Locations.ID, Locations.ToExpedition, Locations.ToReceipt, Locations.Blocked FROM CYBEREL_WMS.dbo.Locations INNER JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall WHERE Halls.ShortCut = @Hall AND Locations.Aisle = @Aisle AND Locations.Rack = @Rack AND Locations.Floor = @Floor AND Locations.Window = @Window ORDER BY Locations.[Order]",
                            new SQLParameter("@Hall", loc.Hall),
                            new SQLParameter("@Aisle", loc.Aisle),
                            new SQLParameter("@Rack", loc.Rack),
                            new SQLParameter("@Floor", loc.Floor),
                            new SQLParameter("@Window", loc.Window)).Tables[0];
                    if (res != null && res.Rows.Count > 0)
                    {
                        loc.ID = Convert.ToInt32(res.Rows[0]["ID"]);
                        loc.ToExpedition = Convert.ToBoolean(res.Rows[0]["ToExpedition"]);
                        loc.ToReceipt = Convert.ToBoolean(res.Rows[0]["ToReceipt"]);
                        loc.Blocked = Convert.ToBoolean(res.Rows[0]["Blocked"]);
                        return loc;
                    }
                    return null;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return null;
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Matches the scanned code against stock at the current source. It first tries EAN, either
        /// the item's own EAN or an extra EAN in SkzNC, and then the item code IDS. When a store is
        /// configured, only stock in that store counts. The match must be the item of the current
        /// row. It then takes the amount from the scan, if any, and either transfers at once
        /// (quantity locked) or hands over to the quantity box.
        /// </summary>
        private void LoadSkz()
        {
            // Only a scan that passes every check below leaves a matched code.
            _actSkzID = -1;
            if (!string.IsNullOrEmpty(this.textBoxEAN.Text))
            {
                try
                {
                    // The scan is split into an EAN and an optional amount. Both are used below.
                    GoodsCode code = new GoodsCode(this.textBoxEAN.Text);
                    DataTable res;
                    if (ConfigHelper.Configuration.Store == null)
                        res = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev, LocationItems.Amount, LocationItems.ID as LocItemID/*, Halls.ShortCut as Hall, destLocations.Aisle, destLocations.Rack, destLocations.Floor, destLocations.Window, destLocationItems.Amount as destLocationAmount*/
                                                            FROM SKz 
                                                            INNER JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSKz = Skz.ID 
                                                            /*LEFT JOIN CYBEREL_WMS.dbo.LocationItems destLocationItems ON destLocationItems.RefPhSKz = Skz.ID AND destLocationItems.RefLocation <> @IDLoc
                                                            LEFT JOIN CYBEREL_WMS.dbo.Locations destLocations ON destLocationItems.RefLocation = destLocations.ID
                                                            LEFT JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = destLocations.RefHall*/
                                                            WHERE LocationItems.Amount > 0 AND (Skz.EAN = @EAN OR EXISTS(SELECT ID FROM SkzNC WHERE SKzNC.RefAg = SKz.ID AND SkzNC.EAN = @EAN)) AND LocationItems.RefLocation = @IDLoc --ORDER BY destLocations.[Order]",
                                                            new SQLParameter("@EAN", code.EAN),
                                                            new SQLParameter("@IDLoc", _actSrcLoc.ID)).Tables[0];
                    else
                        res = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev, LocationItems.Amount, LocationItems.ID as LocItemID/*, Halls.ShortCut as Hall, destLocations.Aisle, destLocations.Rack, destLocations.Floor, destLocations.Window, destLocationItems.Amount as destLocationAmount*/
                                                            FROM SKz 
                                                            INNER JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSKz = Skz.ID 
                                                            /*LEFT JOIN CYBEREL_WMS.dbo.LocationItems destLocationItems ON destLocationItems.RefPhSKz = Skz.ID AND destLocationItems.RefLocation <> @IDLoc
                                                            LEFT JOIN CYBEREL_WMS.dbo.Locations destLocations ON destLocationItems.RefLocation = destLocations.ID
                                                            LEFT JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = destLocations.RefHall*/
                                                            WHERE LocationItems.Amount > 0 AND (Skz.EAN = @EAN OR EXISTS(SELECT ID FROM SkzNC WHERE SKzNC.RefAg = SKz.ID AND SkzNC.EAN = @EAN)) AND LocationItems.RefLocation = @IDLoc AND RefSklad = @Sklad --ORDER BY destLocations.[Order]",
                                                            new SQLParameter("@EAN", code.EAN),
                                                            new SQLParameter("@IDLoc", _actSrcLoc.ID),
                                                            new SQLParameter("@Sklad", ConfigHelper.Configuration.Store)).Tables[0];
                    // Second attempt: the scanned text is taken as the item code IDS instead of an
                    // EAN.
                    if (res == null || res.Rows.Count < 1)
                    {
                        if (ConfigHelper.Configuration.Store == null)
                            res = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev, LocationItems.Amount, LocationItems.ID as LocItemID/*, Halls.ShortCut as Hall, destLocations.Aisle, destLocations.Rack, destLocations.Floor, destLocations.Window, destLocationItems.Amount as destLocationAmount*/
                                                            FROM SKz 
                                                            INNER JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSKz = Skz.ID 
                                                            /*LEFT JOIN CYBEREL_WMS.dbo.LocationItems destLocationItems ON destLocationItems.RefPhSKz = Skz.ID AND destLocationItems.RefLocation <> @IDLoc
                                                            LEFT JOIN CYBEREL_WMS.dbo.Locations destLocations ON destLocationItems.RefLocation = destLocations.ID
                                                            LEFT JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = destLocations.RefHall*/
                                                            WHERE LocationItems.Amount > 0 AND Skz.IDS = @EAN AND LocationItems.RefLocation = @IDLoc --ORDER BY destLocations.[Order]",
                                                            new SQLParameter("@EAN", code.EAN),
                                                            new SQLParameter("@IDLoc", _actSrcLoc.ID)).Tables[0];
                        else
                            res = DatabaseClient.ExecuteQuery(@"SELECT Skz.ID as SkzID, Skz.IDS, Skz.Nazev, LocationItems.Amount, LocationItems.ID as LocItemID/*, Halls.ShortCut as Hall, destLocations.Aisle, destLocations.Rack, destLocations.Floor, destLocations.Window, destLocationItems.Amount as destLocationAmount*/
                                                            FROM SKz 
                                                            INNER JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefPhSKz = Skz.ID 
                                                            /*LEFT JOIN CYBEREL_WMS.dbo.LocationItems destLocationItems ON destLocationItems.RefPhSKz = Skz.ID AND destLocationItems.RefLocation <> @IDLoc
                                                            LEFT JOIN CYBEREL_WMS.dbo.Locations destLocations ON destLocationItems.RefLocation = destLocations.ID
                                                            LEFT JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = destLocations.RefHall*/
                                                            WHERE LocationItems.Amount > 0 AND Skz.IDS = @EAN AND LocationItems.RefLocation = @IDLoc AND RefSklad = @Sklad --ORDER BY destLocations.[Order]",
                                                            new SQLParameter("@EAN", code.EAN),
                                                            new SQLParameter("@IDLoc", _actSrcLoc.ID),
                                                            new SQLParameter("@Sklad", ConfigHelper.Configuration.Store)).Tables[0];
                    }
                    if (res != null && res.Rows.Count > 0)
                    {
                        // Only the first matching stock row is checked, and the comparison is done
                        // on the string forms of the IDs. A valid code for a different item is
                        // rejected here.
                        if (_data.Rows[_actRow]["RefPhSkz"].ToString() != res.Rows[0]["SkzID"].ToString())
                        {
                            MessageBox.Show("Chybý kód!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            this.textBoxEAN.Focus();
                            this.textBoxEAN.SelectAll();
                            return;
                        }
                        _maxAmount = Convert.ToDecimal(res.Rows[0]["Amount"]);
                        // The query already requires Amount > 0, so this catches a fractional
                        // stock such as 0.5, which is below the quantity box's minimum of 1.
                        if (_maxAmount < 1)
                        {
                            MessageBox.Show("Položka " + res.Rows[0]["IDS"].ToString() + " je na zdrojové lokaci v množství "+ _maxAmount +" Ks a proto nelze načíst!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            this.textBoxEAN.Focus();
                            this.textBoxEAN.SelectAll();
                            return;
                        }
                        _actSourceItemID = Convert.ToInt32(res.Rows[0]["LocItemID"]);
                        _actSkzID = Convert.ToInt32(res.Rows[0]["SkzID"]);
                        // An amount carried in the scan replaces the quantity only if the source
                        // holds that much. Otherwise a message is shown and the previous quantity
                        // stays in place.
                        if (code.Amount != null)
                        {
                            if (code.Amount > _maxAmount)
                                MessageBox.Show("Položka " + res.Rows[0]["IDS"].ToString() + " je na zdrojové lokaci v množství " + _maxAmount + " Ks a proto nelze načtené množství převést!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            else
                                this.numericUpDownMnozstvi.Value = (decimal)code.Amount;
                        }
                        SoundHelper.PlayOK();
                        // When locked, the quantity box keeps its last value (resetForm does not
                        // touch it), so each scan transfers that same amount straight away.
                        if (checkBoxAmountLock.Checked)
                        {
                            InsertTransfer(numericUpDownMnozstvi.Value);
                        }
                        else
                        {
                            this.numericUpDownMnozstvi.Focus();
                            // The selection helper is called only when the platform reports itself
                            // as WinCE.
                            if (Environment.OSVersion.Platform.ToString() == "WinCE")
                                FormsHelpers.NumericUpDownSelectAll(this.numericUpDownMnozstvi);
                        }
                    }
                    else
                    {
                        _actSourceItemID = -1;
                        _actSkzID = -1;
                        MessageBox.Show("Zásoba nenalezena!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        this.textBoxEAN.Focus();
                        this.textBoxEAN.SelectAll();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                MessageBox.Show("Musíte zadat EAN zásoby!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.textBoxEAN.Focus();
            }
        }

        /// <summary>
        /// Validates count against the source stock and then against the row's remainder, clamping
        /// the quantity box to the limit that failed. It then records the move and advances. Trace
        /// with stock 8, remaining 5 and count 10: the first check sets the box to 8. Enter with 8
        /// fails the second check and sets 5. Enter with 5 performs the transfer.
        /// </summary>
        private void InsertTransfer(decimal count)
        {
            if (count > _maxAmount)
            {
                MessageBox.Show("Položka " + _data.Rows[_actRow]["IDS"].ToString() + " je na zdrojové lokaci v množství " + _maxAmount + " Ks!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                numericUpDownMnozstvi.Value = this._maxAmount;
                this.numericUpDownMnozstvi.Focus();
                if (Environment.OSVersion.Platform.ToString() == "WinCE")
                    FormsHelpers.NumericUpDownSelectAll(this.numericUpDownMnozstvi);
                return;
            }
            if (count > _mnozstvi)
            {
                MessageBox.Show("Zbývá načíst pouze " + _mnozstvi + " Ks položky " + _data.Rows[_actRow]["IDS"].ToString() + "!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                this.numericUpDownMnozstvi.Focus();
                numericUpDownMnozstvi.Value = this._mnozstvi;
                if (Environment.OSVersion.Platform.ToString() == "WinCE")
                    FormsHelpers.NumericUpDownSelectAll(this.numericUpDownMnozstvi);
                return;
            }
            try
            {
                // The stored procedure is given the pick-up item, source, destination, amount,
                // movement type, user and terminal. The database-side effect is whatever the
                // procedure does.
                string sql = "EXEC PROC_PickUpTransfer @refInventaryItem, @refSrcLocation, @refDestLocation, @amount, @movementType, @user, @terminal";

                SQLParameter[] prms = new SQLParameter[7];
                prms[0] = new SQLParameter();
                prms[0].Name = "@refInventaryItem";
                prms[0].Value = _data.Rows[_actRow]["ID"];
                prms[1] = new SQLParameter();
                prms[1].Name = "@refSrcLocation";
                prms[1].Value = _actSrcLoc.ID;
                prms[2] = new SQLParameter();
                prms[2].Name = "@refDestLocation";
                prms[2].Value = _actDestLoc.ID;
                prms[3] = new SQLParameter();
                prms[3].Name = "@amount";
                prms[3].Value = count;
                prms[4] = new SQLParameter();
                prms[4].Name = "@movementType";
                prms[4].Value = (int)WMSMovementType.LocationTransfer;
                prms[5] = new SQLParameter();
                prms[5].Name = "@user";
                prms[5].Value = UserObject.Instance.ID;
                prms[6] = new SQLParameter();
                prms[6].Name = "@terminal";
                prms[6].Value = UserObject.Instance.Terminal;

                DatabaseClient.ExecuteNonQuery(sql, prms);

                // The local LoadedAmount is updated only after the procedure returns without an
                // exception, so a failed call leaves the row's remainder unchanged. For example,
                // Amount 10, LoadedAmount 4 and count 6 give LoadedAmount 10 and a remainder of 0.
                _data.Rows[_actRow]["LoadedAmount"] = Convert.ToDecimal(_data.Rows[_actRow]["LoadedAmount"]) + count;
                // With next false, the same row stays on screen while it still has a remainder;
                // otherwise the next open row is shown. When no row has anything left, the form
                // closes.
                LoadNextItem(false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        #region Events
        /// <summary>
        /// Event volaný při kliknutí na tlačítko "exit"
        /// </summary>
        private void closeBtn_Click(object sender, EventArgs e)
        {
            // Uses the same path as Escape in the key handler.
            this.end();
        }        

        /// <summary>
        /// Uzavře formulář
        /// </summary>
        private void end()
        {
            this.Close();
        }   

        /// <summary>
        /// Event volaný při načtení formuláře
        /// </summary>
        private void FormLoadPicUpItems_Load(object sender, EventArgs e)
        {
            // Setting Checked from the configuration raises CheckedChanged, which enables or
            // disables the quantity box to match.
            this.checkBoxAmountLock.Checked = ConfigHelper.Configuration.AmountLockOn;
            // Full-screen layout is applied before the first row is shown.
            FormsHelpers.SetFullScreen(this);
            // LoadNextItem reads Rows[_actRow], so the index must be valid before the call.
            // Starting at 0 shows the first row that still has something to load.
            _actRow = 0;            
            this.LoadNextItem(false);
            this.textBoxDestLoc.Focus();
        }
        #endregion

        /// <summary>
        /// Resetuje formulář
        /// </summary>
        private void resetForm()
        {
            // Clears everything that belongs to one row's scan: source, code, match and info text.
            // The destination and its location are kept.
            this.textBoxSrcLoc.Text = string.Empty;
            _actSrcLoc = null;
            this.textBoxEAN.Text = string.Empty;
            _actSkzID = -1;
            this.textBoxNextItem.Text = string.Empty;
            if (!checkBoxAmountLock.Checked)
                this.numericUpDownMnozstvi.Value = 1;
            // The focus goes to the first step still needed: the source if a destination is
            // already set, otherwise the destination.
            if (_actDestLoc != null)
            {
                this.textBoxSrcLoc.Focus();
                this.textBoxSrcLoc.SelectAll();
            }
            else
                this.textBoxDestLoc.Focus();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // Passing true forces a move to the previous open row even when the current one still
            // has something left.
            this.LoadPrevItem(true);
        }

        private void buttonForward_Click(object sender, EventArgs e)
        {
            // Passing true forces a move to the next open row even when the current one still has
            // something left.
            LoadNextItem(true);
        }

        private void buttonLoad_Click(object sender, EventArgs e)
        {
            // The click leaves the focus on the button, so the field of the first step not yet
            // completed is focused first; then the Load button behaves just like pressing Enter there.
            checkBoxAmountLock_CheckStateChanged(sender, e);
            LoadPicUpItems_KeyDown(this, new KeyEventArgs(Keys.Enter));
        }

        private void checkBoxAmountLock_CheckStateChanged(object sender, EventArgs e)
        {
            // The quantity can be typed only when it is not locked. When it is locked, LoadSkz
            // transfers the box's current value straight away.
            this.numericUpDownMnozstvi.Enabled = !this.checkBoxAmountLock.Checked;
            // Each step counts as done only if both its object is set and its field is not empty.
            // Clearing a field's text therefore sends the focus back to that step even after it
            // was loaded.
            if (_actDestLoc == null || string.IsNullOrEmpty(this.textBoxDestLoc.Text))
            {
                this.textBoxDestLoc.Focus();
                this.textBoxDestLoc.SelectAll();
            }
            else if (_actSrcLoc == null || string.IsNullOrEmpty(this.textBoxSrcLoc.Text))
            {
                this.textBoxSrcLoc.Focus();
                this.textBoxSrcLoc.SelectAll();
            }
            else if (_actSkzID <= 0 || string.IsNullOrEmpty(this.textBoxEAN.Text))
            {
                this.textBoxEAN.Focus();
                this.textBoxEAN.SelectAll();
            }
            else
            {
                this.numericUpDownMnozstvi.Focus();
                if (Environment.OSVersion.Platform.ToString() == "WinCE")
                    FormsHelpers.NumericUpDownSelectAll(this.numericUpDownMnozstvi);
            }
        }

        private void numericUpDownMnozstvi_KeyUp(object sender, KeyEventArgs e)
        {
        }
    }
}
