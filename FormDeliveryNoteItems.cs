/*
 * Shows one delivery note on a small-screen form with three tabs: a header text, a per-product
 * summary of open and loaded amounts, and a loading control. On load the form queries the note's
 * header fields, builds a text block for the header control and switches to the loading tab. Each
 * tab switch drives the data: the items tab re-queries the summary, and the loading tab receives
 * the note ID plus any product picked on the items tab. Completion from either the header or the
 * loading control runs one shared check sequence. That sequence may ask for confirmation and a
 * PIN, then asks for a destination location and calls a stored procedure that closes the note.
 */
using System;
using System.Windows.Forms;
using CYBEREL.WMS.Common;
using System.Data;
using CYBEREL.WMS.Database;
using CYBEREL.WMS.Database.Client;
using System.Text;
using CYBEREL.WMS.Terminal2;
using System.Drawing;

namespace CYBEREL.WMS.Terminal
{
    public class FormDeliveryNoteItems : System.Windows.Forms.Form
    {
        /// <summary>
        /// Passed both to UserPins.Instance.Contains and to FormPin, so the PIN check and the PIN
        /// dialog refer to the same entry.
        /// </summary>
        private const int PIN = 3;

        private System.ComponentModel.IContainer components;
        private TabControl tabControl1;
        private TabPage tabPageHeader;
        private UserControlSupplyPickupHeader userControlDeliveryNoteHeader1;
        private TabPage tabPageItems;
        private TabPage tabPageLoading;
        private Label labelStatus;
        private Label label1;
        private UserControlDeliveryNoteLoading userControlDeliveryNoteLoading1;
        private UserControlSelectItem userControlSelectItem1;

        /// <summary>
        /// Set once in the constructor and used as the parameter of every query and of the closing
        /// procedure.
        /// </summary>
        private int _deliveryNoteID;

        /// <summary>
        /// Refilled each time the items tab is shown, so the grid reflects the loaded amounts at
        /// that moment.
        /// </summary>
        private DataTable _items;

        /// <summary>
        /// Null means no preselected product; it is cleared right after it is passed to the loading
        /// control.
        /// </summary>
        private int? _selectedItemID;


        /// <summary>
        /// Number is only displayed in the top label; the note itself is identified by
        /// DeliveryNoteID.
        /// </summary>
        public FormDeliveryNoteItems(int DeliveryNoteID, string Number)
        {
            InitializeComponent();

            _deliveryNoteID = DeliveryNoteID;

            this.label1.Text = Number;
            // Replaces the designer's placeholder status text with the current user's name.
            this.labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;

            // Both the header's and the loading control's complete events lead to Complete(), so
            // closing runs the same checks whichever control starts it.
            userControlDeliveryNoteHeader1.OnCloseHandler += new UserControlSupplyPickupHeader.CloseHandler(userControlDeliveryNoteHeader1_OnCloseHandler);
            userControlSelectItem1.OnSelectHandler += new UserControlSelectBase.SelectHandler(userControlSelectItem1_OnSelectHandler);
            userControlDeliveryNoteLoading1.OnCompleteHandler += new UserControlDeliveryNoteLoading.CompleteHandler(userControlDeliveryNoteLoading1_OnCompleteHandler);
            userControlDeliveryNoteHeader1.OnCompleteHandler += new UserControlSupplyPickupHeader.CompleteHandler(userControlDeliveryNoteHeader1_OnCompleteHandler);
        }

        protected override void Dispose(bool disposing)
        {
            // components is not assigned anywhere in this class, so the null check keeps Dispose
            // from throwing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab pages are added in the order header, items, loading, giving indexes 0, 1 and 2,
        /// which the SelectedIndexChanged handler and the select handler rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new TabControl();
            this.tabPageHeader = new TabPage();
            this.tabPageItems = new TabPage();
            this.tabPageLoading = new TabPage();
            this.labelStatus = new Label();
            this.label1 = new Label();
            this.userControlDeliveryNoteHeader1 = new UserControlSupplyPickupHeader();
            this.userControlSelectItem1 = new UserControlSelectItem();
            this.userControlDeliveryNoteLoading1 = new UserControlDeliveryNoteLoading();
            this.tabControl1.SuspendLayout();
            this.tabPageHeader.SuspendLayout();
            this.tabPageItems.SuspendLayout();
            this.tabPageLoading.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageHeader);
            this.tabControl1.Controls.Add(this.tabPageItems);
            this.tabControl1.Controls.Add(this.tabPageLoading);
            this.tabControl1.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            this.tabControl1.Location = new Point(0, 25);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(240, 252);
            this.tabControl1.TabIndex = 5;
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageHeader
            // 
            this.tabPageHeader.Controls.Add(this.userControlDeliveryNoteHeader1);
            this.tabPageHeader.Location = new Point(4, 28);
            this.tabPageHeader.Name = "tabPageHeader";
            this.tabPageHeader.Size = new Size(232, 220);
            this.tabPageHeader.Text = "Hlavička";
            // 
            // tabPageItems
            // 
            this.tabPageItems.Controls.Add(this.userControlSelectItem1);
            this.tabPageItems.Location = new Point(4, 28);
            this.tabPageItems.Name = "tabPageItems";
            this.tabPageItems.Size = new Size(232, 220);
            this.tabPageItems.Text = "Položky";
            // 
            // tabPageLoading
            // 
            this.tabPageLoading.Controls.Add(this.userControlDeliveryNoteLoading1);
            this.tabPageLoading.Location = new Point(4, 28);
            this.tabPageLoading.Name = "tabPageLoading";
            this.tabPageLoading.Size = new Size(232, 220);
            this.tabPageLoading.Text = "Načítání";
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.labelStatus.BackColor = Color.Black;
            this.labelStatus.ForeColor = Color.White;
            this.labelStatus.Location = new Point(0, 277);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new Size(240, 18);
            this.labelStatus.Text = "Přihlášen: admin";
            this.labelStatus.TextAlign = ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.label1.BackColor = Color.Black;
            this.label1.Font = new Font("Tahoma", 15F, FontStyle.Regular);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(240, 25);
            this.label1.Text = "Předpis";
            this.label1.TextAlign = ContentAlignment.TopCenter;
            // 
            // userControlDeliveryNoteHeader1
            // 
            this.userControlDeliveryNoteHeader1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.userControlDeliveryNoteHeader1.Location = new Point(0, 0);
            this.userControlDeliveryNoteHeader1.Name = "userControlDeliveryNoteHeader1";
            this.userControlDeliveryNoteHeader1.Size = new Size(231, 219);
            this.userControlDeliveryNoteHeader1.TabIndex = 0;
            // 
            // userControlSelectItem1
            // 
            this.userControlSelectItem1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.userControlSelectItem1.BackColor = SystemColors.AppWorkspace;
            this.userControlSelectItem1.Location = new Point(0, 0);
            this.userControlSelectItem1.Name = "userControlSelectItem1";
            this.userControlSelectItem1.Size = new Size(231, 219);
            this.userControlSelectItem1.TabIndex = 0;
            // 
            // userControlDeliveryNoteLoading1
            // 
            this.userControlDeliveryNoteLoading1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.userControlDeliveryNoteLoading1.Location = new Point(0, 0);
            this.userControlDeliveryNoteLoading1.Name = "userControlDeliveryNoteLoading1";
            this.userControlDeliveryNoteLoading1.Size = new Size(231, 219);
            this.userControlDeliveryNoteLoading1.TabIndex = 0;
            // 
            // FormDeliveryNoteItems
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = SystemColors.AppWorkspace;
            this.ClientSize = new Size(238, 295);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FormDeliveryNoteItems";
            this.Text = "FormDeliveryNoteItems";
            this.Load += new EventHandler(this.FormDeliveryNoteItems_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageHeader.ResumeLayout(false);
            this.tabPageItems.ResumeLayout(false);
            this.tabPageLoading.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Completion from the loading tab uses the same close checks as completion from the
        /// header.
        /// </summary>
        private void userControlDeliveryNoteLoading1_OnCompleteHandler(object sender, EventArgs e)
        {
            Complete();
        }

        /// <summary>
        /// A null row is ignored; if RefPhSkz cannot be converted, the error is shown and the form
        /// stays on the items tab.
        /// </summary>
        void userControlSelectItem1_OnSelectHandler(object sender, DataRowEventArgs e)
        {
            try
            {
                if (e.Row != null)
                {
                    // _selectedItemID stores the item's RefPhSkz value, not a row position. The tab
                    // switch on the next line hands it to the loading control, which gets it only
                    // once.
                    _selectedItemID = Convert.ToInt32(e.Row["RefPhSkz"]);
                    tabControl1.SelectedIndex = 2;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        private void userControlDeliveryNoteHeader1_OnCompleteHandler(object sender, EventArgs e)
        {
            Complete();
        }

        /// <summary>
        /// Runs up to two queries before closing the note; any database or dialog exception is
        /// caught here and shown as a warning.
        /// </summary>
        private void Complete()
        {
            try
            {
                //Zjistíme jestli nejsou nějaké načtené položky bez rozmístění
                DataTable result = DatabaseClient.ExecuteQuery(@"SELECT 1 FROM CYBEREL_WMS.dbo.DeliveryNotes 
                                                                WHERE DeliveryNotes.ID = @DeliveryNoteID AND 
                                                                EXISTS(SELECT 1 
			                                                                FROM CYBEREL_WMS.dbo.DeliveryNoteItems
                                                                            INNER JOIN  CYBEREL_WMS.dbo.DeliveryNoteLoadedItems ON DeliveryNoteLoadedItems.RefDeliveryNoteItem = DeliveryNoteItems.ID
			                                                                WHERE DeliveryNoteItems.RefDeliveryNote = DeliveryNotes.ID AND DeliveryNoteLoadedItems.DateComplete is null)",
                                                                        new SQLParameter("@DeliveryNoteID", _deliveryNoteID)).Tables[0];

                // A row is returned only when at least one loaded item of this note still has a
                // null DateComplete; with no such item there is nothing to close, and the user is
                // warned instead.
                if (result != null && result.Rows.Count > 0)
                {
                    if (MessageBox.Show("Chcete opravdu uzavřít dodací list do příjemky?", "Upozornění", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // Returns a row if any note line's open amount (Amount minus
                        // CompletedAmount, nulls as 0) differs from the sum of its uncompleted
                        // loaded amounts. For example, Amount 10, CompletedAmount 4 and 5 loaded
                        // gives 6 against 5, so a row comes back.
                        result = DatabaseClient.ExecuteQuery(@"SELECT 1 FROM CYBEREL_WMS.dbo.DeliveryNotes 
                                                                WHERE DeliveryNotes.ID = @DeliveryNoteID AND 
                                                                EXISTS(SELECT 1 
			                                                                FROM CYBEREL_WMS.dbo.DeliveryNoteItems 
			                                                                WHERE DeliveryNoteItems.RefDeliveryNote = DeliveryNotes.ID AND 
			                                                                (ISNULL(DeliveryNoteItems.Amount, 0) - ISNULL(DeliveryNoteItems.CompletedAmount, 0)) <> 
			                                                                ISNULL((SELECT SUM(ISNULL(DeliveryNoteLoadedItems.Amount, 0)) 
							                                                                FROM CYBEREL_WMS.dbo.DeliveryNoteLoadedItems 
							                                                                WHERE DeliveryNoteLoadedItems.RefDeliveryNoteItem = DeliveryNoteItems.ID AND DeliveryNoteLoadedItems.DateComplete is null), 0))",
                                                                           new SQLParameter("@DeliveryNoteID", _deliveryNoteID)).Tables[0];

                        // A row means loaded amounts do not match the note; without one the note
                        // closes with no further prompt.
                        if (result != null && result.Rows.Count > 0)
                        {
                            // A PIN dialog is shown only when the user's pins contain PIN;
                            // otherwise a mismatched note is closed without one.
                            if (UserPins.Instance.Contains(FormDeliveryNoteItems.PIN))
                            {
                                FormPin formPin = new FormPin("Načtené položky neodpovídají položkám v dodacím listu. Zkontrolujte prosím dodací list a zadejte PIN pro uzavření.", FormDeliveryNoteItems.PIN);
                                // If the PIN dialog is not confirmed with OK, the note stays open
                                // and the form remains.
                                formPin.ShowDialog();

                                if (formPin.DialogResult == DialogResult.OK)
                                {
                                    CloseDeliveryNote();
                                }
                                formPin.Dispose();
                            }
                            else
                            {
                                CloseDeliveryNote();
                            }
                        }
                        else
                        {
                            CloseDeliveryNote();
                        }

                    }

                }
                else
                {
                    MessageBox.Show("Dodací list neobsahuje žádné načtené položky!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Closes the note only after the user picks a destination location; cancelling writes
        /// nothing and leaves the form open.
        /// </summary>
        private void CloseDeliveryNote()
        {
            FormLoadLocation formLoadLocation = new FormLoadLocation();
            if (formLoadLocation.ShowDialog() == DialogResult.OK)
            {
                // Sends the note ID, the user's ID, the chosen location's ID and the user's
                // terminal to the procedure. An exception here propagates to the catch in
                // Complete.
                DatabaseClient.ExecuteNonQuery("EXEC PROC_CloseDeliveryNoteInWMS @deliveryNoteID, @user, @refDestLocation, @terminal", new SQLParameter("@deliveryNoteID", _deliveryNoteID), new SQLParameter("@user", UserObject.Instance.ID), new SQLParameter("@refDestLocation", formLoadLocation.SelecteLocation.ID), new SQLParameter("@terminal", UserObject.Instance.Terminal));

                MessageBox.Show("Načtené položky byly úspěšně uzavřeny.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

                this.Close();
            }
            formLoadLocation.Dispose();
        }

        /// <summary>
        /// Stops the loading control's panel blinking before the form closes.
        /// </summary>
        void userControlDeliveryNoteHeader1_OnCloseHandler(object sender, EventArgs e)
        {
            userControlDeliveryNoteLoading1.StopPanelBlink();
            this.Close();
        }

        private void FormDeliveryNoteItems_Load(object sender, EventArgs e)
        {
            try
            {
                FormsHelpers.SetFullScreen(this);

                // The LEFT JOIN keeps the note row even when no user matches Creator; the Creator
                // line then shows no name.
                DataTable table = DatabaseClient.ExecuteQuery(@"SELECT Users.Text as Creator, DeliveryNotes.*
                                                                                        FROM CYBEREL_WMS.dbo.DeliveryNotes 
                                                                                        LEFT JOIN CYBEREL_WMS.dbo.Users ON Users.ID = DeliveryNotes.Creator
                                                                                        WHERE DeliveryNotes.ID = @ID", new SQLParameter("@ID", _deliveryNoteID)).Tables[0];

                // With no matching note the header stays empty, but the form still switches to the
                // loading tab.
                if (table != null && table.Rows.Count > 0)
                {
                    StringBuilder builder = new StringBuilder();
                    builder.AppendLine("Číslo DL: " + table.Rows[0]["ExNumber"].ToString());
                    builder.AppendLine("Číslo WMS: " + table.Rows[0]["Number"].ToString());
                    builder.AppendLine("Text: " + table.Rows[0]["Text"].ToString());
                    builder.AppendLine("Datum: " + table.Rows[0]["Date"].ToString());
                    builder.AppendLine("Vytvořil: " + table.Rows[0]["Creator"].ToString());

                    userControlDeliveryNoteHeader1.LoadData(builder.ToString());
                }

                // Switching to the loading tab raises SelectedIndexChanged. On first load this
                // calls LoadData with a null _selectedItemID, so loading starts without a
                // preselected item.
                tabControl1.SelectedIndex = 2;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The handler is wired only to tabControl1, so the cast yields that control; index
                // 0, the header, triggers no reload.
                int index = (sender as TabControl).SelectedIndex;

                if (index == 1)
                {
                    // Groups open note lines by RefPhSkz, so several lines for one product give
                    // one row. Amount sums the open quantities, and LoadedAmount sums the
                    // uncompleted loaded amounts across all of that product's lines in this note.
                    // Example: lines with 10/0 and 5/2 (Amount/CompletedAmount) with 4 and 3
                    // loaded give Amount 13 and LoadedAmount 7. Lines without a matching SKz row
                    // are dropped by the inner join.
                    _items = DatabaseClient.ExecuteQuery(@"SELECT SUM(ISNULL(DeliveryNoteItems.Amount, 0) - ISNULL(DeliveryNoteItems.CompletedAmount, 0)) as Amount, ISNULL((SELECT SUM(ISNULL(DeliveryNoteLoadedItems.Amount, 0)) 
                                                                                                                                    FROM CYBEREL_WMS.dbo.DeliveryNoteLoadedItems
                                                                                                                                    INNER JOIN CYBEREL_WMS.dbo.DeliveryNoteItems as items2 ON DeliveryNoteLoadedItems.RefDeliveryNoteItem = items2.ID 
                                                                                                                                    WHERE items2.RefPhSkz = DeliveryNoteItems.RefPhSkz AND items2.RefDeliveryNote = DeliveryNotes.ID AND DeliveryNoteLoadedItems.DateComplete is null), 0) as LoadedAmount, 
                                                                                    DeliveryNoteItems.RefPhSkz, MAX(Skz.IDS) as IDS, MAX(SKz.Nazev) as Nazev, MAX(Skz.EAN) as EAN, 
                                                                                    DeliveryNotes.ID as DeliveryNotesID, MAX(DeliveryNotes.Number) as DeliveryNotesNubmer
                                                                                    FROM CYBEREL_WMS.dbo.DeliveryNotes
                                                                                    LEFT JOIN CYBEREL_WMS.dbo.DeliveryNoteItems ON DeliveryNoteItems.RefDeliveryNote = DeliveryNotes.ID
                                                                                    INNER JOIN SKz on DeliveryNoteItems.RefPhSKz = SKz.ID 
                                                                                    WHERE DeliveryNotes.ID = @ID AND DeliveryNoteItems.DateComplete is null GROUP BY DeliveryNoteItems.RefPhSkz, DeliveryNotes.ID", new SQLParameter("@ID", _deliveryNoteID)).Tables[0];

                    // With no rows, LoadData is not called, so the select control keeps whatever
                    // it showed before.
                    if (_items != null && _items.Rows.Count > 0)
                    {
                        // Only IDS, LoadedAmount and Amount are shown, but the full row, including
                        // RefPhSkz, stays in _items for the select handler to read.
                        DataGridTableStyle tableStyle = new DataGridTableStyle();

                        DataGridTextBoxColumn textColumn1 = new DataGridTextBoxColumn();
                        textColumn1.MappingName = "IDS";
                        textColumn1.HeaderText = "Kód";

                        tableStyle.GridColumnStyles.Add(textColumn1);

                        DataGridTextBoxColumn textColumn2 = new DataGridTextBoxColumn();
                        textColumn2.MappingName = "LoadedAmount";
                        textColumn2.HeaderText = "Vloženo";

                        tableStyle.GridColumnStyles.Add(textColumn2);

                        DataGridTextBoxColumn textColumn3 = new DataGridTextBoxColumn();
                        textColumn3.MappingName = "Amount";
                        textColumn3.HeaderText = "Celkem";

                        tableStyle.GridColumnStyles.Add(textColumn3);

                        userControlSelectItem1.LoadData(_items, tableStyle);
                    }
                }
                else if (index == 2)
                {
                    // The loading control receives the note and the optional product; clearing it
                    // afterwards means a later switch to this tab without a new selection passes
                    // null.
                    userControlDeliveryNoteLoading1.LoadData(_deliveryNoteID, _selectedItemID);
                    _selectedItemID = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
