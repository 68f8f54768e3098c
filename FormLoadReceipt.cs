/*
 * Screen where a terminal user enters a receipt number and opens that receipt's items for loading.
 * Enter or the load button runs load(), which looks the number up among Inventaries of the receipt
 * type. If the match is already flagged ToImport it shows a warning; otherwise it opens
 * FormLoadReceiptItems modally with the row's ID and Number. Escape or the back button closes the
 * screen, and a separate button opens FormCreateReceipt.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYBEREL.WMS.Database.Client;
using CYBEREL.WMS.Database;
using CYBEREL.WMS.Common;

namespace CYBEREL.WMS.Terminal
{
    public class FormLoadReceipt : Form
    {
        private System.ComponentModel.IContainer components;
        private Label labelStatus;
        private Label labelHeader;
        private Panel panel1;
        private TextBox textBoxCislo;
        private Label label1;
        private Button buttonBack;
        private Button buttonLoad;
        private Button buttonCreateNew;

        public FormLoadReceipt() : base()
        {
            InitializeComponent();
            this.labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            // This form-level handler also sees keys typed into textBoxCislo because
            // InitializeComponent sets KeyPreview to true; without it, Enter in the box would not
            // trigger a load.
            this.KeyDown += new KeyEventHandler(LoadReceipt_KeyDown);
        }

        private void LoadReceipt_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    load();
                    break;
                case Keys.Escape:
                    end();
                    break;
            }
        }

        private void load()
        {
            try
            {
                if (!string.IsNullOrEmpty(this.textBoxCislo.Text))
                {
                    var sqlParameters = new SQLParameter[]
                    {
                        new SQLParameter { Name = "@Cislo", Value = this.textBoxCislo.Text },
                    };
                    // The entered number is bound as a parameter, while the type filter is the
                    // integer value of InventaryType.Receipt, so rows of other inventory types
                    // never match. If several rows share the number, only the first is used below.
                    var ds = DatabaseClient.ExecuteQuery("SELECT ID, Number, ToImport FROM CYBEREL_WMS.dbo.Inventaries WHERE Number = @Cislo AND [Type] = " + (int)InventaryType.Receipt, sqlParameters);
                    var dataTable = ds.Tables[0];
                    if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        // A DBNull in ToImport makes Convert.ToBoolean throw, which ends in the
                        // catch block's message instead of opening the receipt.
                        if (Convert.ToBoolean(dataTable.Rows[0]["ToImport"]))
                        {
                            MessageBox.Show("Příjem už byl naimportován do Pohody!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            SoundHelper.PlayOK();
                            // ShowDialog blocks until the items form closes, and a form shown
                            // modally is not disposed on close, hence the explicit Dispose.
                            var formLoadReceiptItems = new FormLoadReceiptItems(Convert.ToInt32(dataTable.Rows[0]["ID"]), dataTable.Rows[0]["Number"].ToString());
                            formLoadReceiptItems.ShowDialog();
                            formLoadReceiptItems.Dispose();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Příjem nenalezen!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    MessageBox.Show("Musíte zadat číslo příjmu!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
                // Runs after every outcome except an exception, so after a load, a not-found
                // warning or empty input the box is cleared and focused for the next entry.
                this.textBoxCislo.Text = string.Empty;
                this.textBoxCislo.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void end()
        {
            this.Close();
        }

        private void FormLoadReceipt_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);
            this.textBoxCislo.Focus();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            end();
        }

        private void buttonLoad_Click(object sender, EventArgs e)
        {
            load();
        }

        private void buttonCreateNew_Click(object sender, EventArgs e)
        {
            // Opened modally like the items form; nothing on this screen is refreshed afterwards.
            var formCreateReceipt = new FormCreateReceipt();
            formCreateReceipt.ShowDialog();
            formCreateReceipt.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// KeyPreview set here is what lets LoadReceipt_KeyDown receive Enter and Escape from child
        /// controls.
        /// </summary>
        private void InitializeComponent()
        {
            labelStatus = new Label();
            labelHeader = new Label();
            panel1 = new Panel();
            textBoxCislo = new TextBox();
            label1 = new Label();
            buttonBack = new Button();
            buttonLoad = new Button();
            buttonCreateNew = new Button();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // labelStatus
            // 
            labelStatus.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            labelStatus.BackColor = Color.Black;
            labelStatus.ForeColor = Color.White;
            labelStatus.Location = new Point(0, 277);
            labelStatus.Name = "labelStatus";
            labelStatus.Size = new Size(240, 18);
            labelStatus.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelHeader
            // 
            labelHeader.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            labelHeader.BackColor = Color.Black;
            labelHeader.Font = new Font("Tahoma", 15F, FontStyle.Regular);
            labelHeader.ForeColor = Color.White;
            labelHeader.Location = new Point(0, 0);
            labelHeader.Name = "labelHeader";
            labelHeader.Size = new Size(240, 25);
            labelHeader.Text = "Příjem";
            labelHeader.TextAlign = ContentAlignment.TopCenter;
            // 
            // panel1
            // 
            panel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            panel1.Controls.Add(textBoxCislo);
            panel1.Controls.Add(label1);
            panel1.Location = new Point(3, 28);
            panel1.Name = "panel1";
            panel1.Size = new Size(232, 45);
            // 
            // textBoxCislo
            // 
            textBoxCislo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            textBoxCislo.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            textBoxCislo.Location = new Point(63, 9);
            textBoxCislo.Name = "textBoxCislo";
            textBoxCislo.Size = new Size(163, 26);
            textBoxCislo.TabIndex = 0;
            // 
            // label1
            // 
            label1.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            label1.Location = new Point(12, 11);
            label1.Name = "label1";
            label1.Size = new Size(55, 20);
            label1.Text = "Číslo";
            // 
            // buttonBack
            // 
            buttonBack.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
            buttonBack.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            buttonBack.Location = new Point(3, 242);
            buttonBack.Name = "buttonBack";
            buttonBack.Size = new Size(77, 32);
            buttonBack.TabIndex = 7;
            buttonBack.Text = "Zpět";
            buttonBack.Click += new EventHandler(buttonBack_Click);
            // 
            // buttonLoad
            // 
            buttonLoad.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            buttonLoad.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            buttonLoad.Location = new Point(158, 242);
            buttonLoad.Name = "buttonLoad";
            buttonLoad.Size = new Size(77, 32);
            buttonLoad.TabIndex = 4;
            buttonLoad.Text = "Načíst";
            buttonLoad.Click += new EventHandler(buttonLoad_Click);
            // 
            // buttonCreateNew
            // 
            buttonCreateNew.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            buttonCreateNew.Location = new Point(3, 79);
            buttonCreateNew.Name = "buttonCreateNew";
            buttonCreateNew.Size = new Size(108, 39);
            buttonCreateNew.TabIndex = 8;
            buttonCreateNew.Text = "Vytvořit nový";
            buttonCreateNew.Click += new EventHandler(buttonCreateNew_Click);
            // 
            // FormLoadReceipt
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoScroll = true;
            BackColor = SystemColors.AppWorkspace;
            ClientSize = new Size(238, 295);
            Controls.Add(buttonCreateNew);
            Controls.Add(labelStatus);
            Controls.Add(labelHeader);
            Controls.Add(panel1);
            Controls.Add(buttonBack);
            Controls.Add(buttonLoad);
            FormBorderStyle = FormBorderStyle.None;
            KeyPreview = true;
            Name = "FormLoadReceipt";
            Text = "WMS";
            Load += new EventHandler(FormLoadReceipt_Load);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
