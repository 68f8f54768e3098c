/*
 * Runs a receipt-scanning screen on a handheld terminal: a scanned or typed code is resolved to a
 * stock item, and that item is booked against one receipt with the amount from the spinner.
 * LoadSkz fills the current item (_actSkzID, _actCode) and then either books it at once, when the
 * amount is locked, or moves focus to the amount so the operator can confirm it. UploadReceiptItem
 * runs a stored procedure and can print a label for the record id it returns. Keyboard, buttons
 * and checkboxes all feed these two methods, and _actSkzID = -1 marks that no item is current.
 */
using System;
using System.Windows.Forms;
using CYBEREL.WMS.Database.Client;
using CYBEREL.WMS.Database;
using System.Data;
using CYBEREL.WMS.Common;

namespace CYBEREL.WMS.Terminal
{
    public partial class FormLoadReceiptItems : System.Windows.Forms.Form
    {
        int _receiptID;
        /// <summary>
        /// Id of the item last found by LoadSkz; -1 or less means none, and UploadReceiptItem then
        /// does nothing.
        /// </summary>
        int _actSkzID;
        /// <summary>
        /// Text that produced _actSkzID; buttonLoad_Click compares it with the EAN box to tell
        /// whether a new code was typed.
        /// </summary>
        string _actCode;

        /// <summary>
        /// When true, a successful lookup books the item immediately and the amount spinner is
        /// disabled; kept in step with checkBoxAmountLock by its handler.
        /// </summary>
        bool _lockedAmount;

        public FormLoadReceiptItems(int receiptID, string receiptCislo)
        {
            InitializeComponent();
            this.labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            this.labelHeader.Text = "Příjem: č. " + receiptCislo; 
            _receiptID = receiptID;
            _actSkzID = -1;
            _lockedAmount = true;
            // Checking the box from its default unchecked state also runs
            // checkBoxAmountLock_CheckStateChanged through the designer's CheckedChanged wiring.
            checkBoxAmountLock.Checked = true;
            numericUpDownMnozstvi.Enabled = false;
            // KeyPreview is on in the designer, so this handler sees Escape and Enter before the
            // focused control does.
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(LoadReceiptItems_KeyDown);
        }

        private void LoadReceiptItems_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                end();                
            }
            else
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Enter)
                {
                    // Enter's action depends on focus: in the code box it looks the item up, in
                    // the amount box it books it, and anywhere else it does nothing.
                    if (textBoxEAN.Focused) LoadSkz();
                    else if (numericUpDownMnozstvi.Focused)
                    {
                        UploadReceiptItem();
                    }
                }
            }
        }

        private void end()
        {
            this.Close();
        }

        private void LoadSkz()
        {
            if (!String.IsNullOrEmpty(textBoxEAN.Text))
            {
                // Only the parsed EAN is queried, and a parsed Amount, if present, later overrides
                // the spinner.
                GoodsCode goodsCode = new GoodsCode(textBoxEAN.Text);
                DataTable items;
                // With no configured store the lookup spans all stores; otherwise it is limited to
                // RefSklad = Store.
                if (ConfigHelper.Configuration.Store == null)
                    items = DatabaseClient.ExecuteQuery("SELECT ID, IDS, Nazev FROM SKz WHERE (Skz.EAN = @EAN OR EXISTS(SELECT ID FROM SkzNC WHERE SKzNC.RefAg = Skz.ID AND SkzNC.EAN = @EAN))",
                                                                 new SQLParameter("@EAN", goodsCode.EAN)).Tables[0];

                else items = DatabaseClient.ExecuteQuery("SELECT ID, IDS, Nazev FROM SKz WHERE (Skz.EAN = @EAN OR EXISTS(SELECT ID FROM SkzNC WHERE SKzNC.RefAg = Skz.ID AND SkzNC.EAN = @EAN)) AND RefSklad = @Sklad",
                                                                 new SQLParameter("@EAN", goodsCode.EAN),
                                                                 new SQLParameter("@Sklad", ConfigHelper.Configuration.Store)).Tables[0];

                // If nothing matches the main EAN or an alternative EAN in SkzNC, the same text is
                // tried as the item code IDS.
                if (items == null || items.Rows.Count < 1)
                {
                    if (ConfigHelper.Configuration.Store == null)
                        items = DatabaseClient.ExecuteQuery("SELECT ID, IDS, Nazev FROM SKz WHERE Skz.IDS = @EAN",
                                                             new SQLParameter("@EAN", goodsCode.EAN)).Tables[0];
                    else items = DatabaseClient.ExecuteQuery("SELECT ID, IDS, Nazev FROM SKz WHERE Skz.IDS = @EAN AND RefSklad = @Sklad",
                                                              new SQLParameter("@EAN", goodsCode.EAN),
                                                              new SQLParameter("@Sklad", ConfigHelper.Configuration.Store)).Tables[0];
                }

                if (items != null && items.Rows.Count > 0)
                {
                    // Only the first row is used when several items match.
                    _actSkzID = Convert.ToInt32(items.Rows[0]["ID"]);
                    _actCode = textBoxEAN.Text;
                    loadItemToTextBox(items);

                    if (goodsCode.Amount != null)
                    {
                        numericUpDownMnozstvi.Value = (decimal)goodsCode.Amount;
                    }

                    SoundHelper.PlayOK();

                    // In locked mode the item is booked straight away at the spinner's current
                    // amount, which is 1 unless a scanned code set it.
                    if (_lockedAmount)
                    {
                        UploadReceiptItem();
                    }
                    else
                    {
                        //set focus to input amount of goods
                        numericUpDownMnozstvi.Focus();
                        // Select-all helper is only called when the platform string is "WinCE".
                        if (Environment.OSVersion.Platform.ToString() == "WinCE")
                        {
                            FormsHelpers.NumericUpDownSelectAll(numericUpDownMnozstvi);
                        }
                    }
                }
                else
                {
                    // Clearing the current item stops a later Load or Enter from booking the
                    // previous item after a failed scan.
                    _actSkzID = -1;
                    MessageBox.Show("Zásoba nenalezena!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    textBoxEAN.Focus();
                    textBoxEAN.SelectAll();
                }
            }
            else
            {
                MessageBox.Show("Musíte zadat EAN zásoby!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                textBoxEAN.Focus();
            }
        }

        private void UploadReceiptItem()
        {
            try
            {
                if (_actSkzID > 0)
                {
                    // Value can't exceed Maximum (1000000 in the designer), so this confirmation
                    // fires only at exactly that amount, with "No" as the default button.
                    if (numericUpDownMnozstvi.Value >= numericUpDownMnozstvi.Maximum)
                    {
                        if (System.Windows.Forms.MessageBox.Show("Chcete opravdu načíst " + numericUpDownMnozstvi.Value + " ks?", "Upozornění", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            numericUpDownMnozstvi.Focus();
                            if (Environment.OSVersion.Platform.ToString() == "WinCE")
                            {
                                FormsHelpers.NumericUpDownSelectAll(numericUpDownMnozstvi);
                            }
                            return;
                        }
                    }
                    SQLParameter[] parameters = new SQLParameter[6];
                    parameters[0] = new SQLParameter();
                    parameters[0].Name = "@refInventary";
                    parameters[0].Value = _receiptID;

                    parameters[1] = new SQLParameter();
                    parameters[1].Name = "@refphskz";
                    parameters[1].Value = _actSkzID;

                    parameters[2] = new SQLParameter();
                    parameters[2].Name = "@amount";
                    parameters[2].Value = numericUpDownMnozstvi.Value;

                    parameters[3] = new SQLParameter();
                    parameters[3].Name = "@type";
                    parameters[3].Value = 1;

                    parameters[4] = new SQLParameter();
                    parameters[4].Name = "@user";
                    parameters[4].Value = UserObject.Instance.ID;

                    parameters[5] = new SQLParameter();
                    parameters[5].Name = "@terminal";
                    parameters[5].Value = UserObject.Instance.Terminal;

                    // The procedure's output record id is selected as a one-cell result, which
                    // serves both as the success check and as the id for the printed label.
                    DataTable result = DatabaseClient.ExecuteQuery(@"DECLARE @ID int;
                                                    EXEC PROC_InsertReceiptItemOutputToWMS @refInventary, @refphskz, @amount, @type, @user, @terminal, @recordID = @ID OUTPUT;
                                                    SELECT @ID", parameters).Tables[0];


                    if (result != null && result.Rows.Count > 0)
                    {
                        if (checkBoxPrint.Checked)
                        {
                            DatabaseClient.PrintReport(ConfigHelper.Configuration.ReportName, ConfigHelper.Configuration.PritnerName,
                                                       Convert.ToInt32(result.Rows[0][0]));
                        }

                    }
                    else 
                    {
                        System.Windows.Forms.MessageBox.Show("Vložení položky se nezdařilo!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }

                    // Unlocked mode clears everything and resets the amount to 1. Locked mode
                    // clears only the code box and keeps _actSkzID, so pressing Load with an empty
                    // box books the same item again.
                    if (!_lockedAmount)
                    {
                        ResetForm();
                    }
                    else
                    {
                        textBoxEAN.Text = string.Empty;
                        textBoxEAN.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception leaves the form as it was, so the operator can retry with the same
                // item and amount.
                System.Windows.Forms.MessageBox.Show("Vložení položky se nezdařilo! " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }
        
        private void loadItemToTextBox(DataTable items)
        {
            // Shows code and name of the first matched row, two lines separated by CRLF.
            textBoxItem.Text = "Kód: " + items.Rows[0]["IDS"].ToString() + "\r\nNázev: " + items.Rows[0]["Nazev"].ToString();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            this.end();
        }

        private void FormLoadReceiptItems_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);
            // Setting Checked here raises CheckedChanged, which overrides the lock and control
            // state set in the constructor with the configured default.
            checkBoxAmountLock.Checked = ConfigHelper.Configuration.AmountLockOn;
            textBoxEAN.Focus();
        }
        /// <summary>
        /// Runs the same lookup as Enter in the code box.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            LoadSkz();
        }

        private void buttonLoad_Click(object sender, EventArgs e)
        {
            // The Load button looks the item up first if none is current or another code has been
            // typed since; otherwise it books the current item.
            if (_actSkzID < 1 || (textBoxEAN.Text.Length > 0 && textBoxEAN.Text != _actCode)) LoadSkz();
            else
            {
                UploadReceiptItem();
            }
        }

        private void buttonStorno_Click(object sender, EventArgs e)
        {
            ResetForm();
        }

        private void ResetForm()
        {
            // Used by Storno and after an unlocked booking; clearing _actSkzID means the next Load
            // must look an item up first.
            textBoxEAN.Text = string.Empty;
            numericUpDownMnozstvi.Value = 1;
            textBoxItem.Text = string.Empty;
            _actSkzID = -1;
            textBoxEAN.Focus();
        }

        private void checkBoxAmountLock_CheckStateChanged(object sender, EventArgs e)
        {
            // Locking disables manual amount entry, so each locked booking reuses the amount last
            // set.
            numericUpDownMnozstvi.Enabled = !checkBoxAmountLock.Checked;
            _lockedAmount = checkBoxAmountLock.Checked;
            // Focus goes back to the code box so the next scan lands there after the checkbox is
            // tapped.
            textBoxEAN.Focus();
            textBoxEAN.SelectAll();
            
        }

        private void checkBoxPrint_CheckStateChanged(object sender, EventArgs e)
        {
            // Returns focus to the code box; the checkbox itself is only read when a booking
            // succeeds.
            textBoxEAN.Focus();
            textBoxEAN.SelectAll();
        }

        
    }
}
