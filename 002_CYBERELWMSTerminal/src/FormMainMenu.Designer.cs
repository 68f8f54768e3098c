namespace CYBEREL.WMS.Terminal
{
    partial class FormMainMenu
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelStatus = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonLogout = new System.Windows.Forms.Button();
            this.buttonFindLocations = new System.Windows.Forms.Button();
            this.buttonFindSkz = new System.Windows.Forms.Button();
            this.buttonReceipt = new System.Windows.Forms.Button();
            this.buttonTransfer = new System.Windows.Forms.Button();
            this.buttonPickUp = new System.Windows.Forms.Button();
            this.buttonDeleteOBJFromPickUp = new System.Windows.Forms.Button();
            this.buttonStockCheck = new System.Windows.Forms.Button();
            this.buttonDotovani = new System.Windows.Forms.Button();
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
            this.labelStatus.Text = "Přihlášen: admin";
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.Font = new System.Drawing.Font("Tahoma", 15F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 25);
            this.label1.Text = "Hlavní menu";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonLogout
            // 
            this.buttonLogout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonLogout.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonLogout.Location = new System.Drawing.Point(3, 242);
            this.buttonLogout.Name = "buttonLogout";
            this.buttonLogout.Size = new System.Drawing.Size(77, 32);
            this.buttonLogout.TabIndex = 80;
            this.buttonLogout.Text = "Odhlásit";
            this.buttonLogout.Click += new System.EventHandler(this.buttonLogout_Click);
            // 
            // buttonFindLocations
            // 
            this.buttonFindLocations.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonFindLocations.Location = new System.Drawing.Point(3, 67);
            this.buttonFindLocations.Name = "buttonFindLocations";
            this.buttonFindLocations.Size = new System.Drawing.Size(77, 32);
            this.buttonFindLocations.TabIndex = 30;
            this.buttonFindLocations.Text = "Lokace";
            this.buttonFindLocations.Click += new System.EventHandler(this.buttonFindLocations_Click);
            // 
            // buttonFindSkz
            // 
            this.buttonFindSkz.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonFindSkz.Location = new System.Drawing.Point(86, 67);
            this.buttonFindSkz.Name = "buttonFindSkz";
            this.buttonFindSkz.Size = new System.Drawing.Size(77, 32);
            this.buttonFindSkz.TabIndex = 40;
            this.buttonFindSkz.Text = "Stavy";
            this.buttonFindSkz.Click += new System.EventHandler(this.buttonFindSkz_Click);
            // 
            // buttonReceipt
            // 
            this.buttonReceipt.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonReceipt.Location = new System.Drawing.Point(3, 30);
            this.buttonReceipt.Name = "buttonReceipt";
            this.buttonReceipt.Size = new System.Drawing.Size(77, 32);
            this.buttonReceipt.TabIndex = 1;
            this.buttonReceipt.Text = "Příjem";
            this.buttonReceipt.Click += new System.EventHandler(this.buttonReceipt_Click);
            // 
            // buttonTransfer
            // 
            this.buttonTransfer.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonTransfer.Location = new System.Drawing.Point(86, 30);
            this.buttonTransfer.Name = "buttonTransfer";
            this.buttonTransfer.Size = new System.Drawing.Size(77, 32);
            this.buttonTransfer.TabIndex = 20;
            this.buttonTransfer.Text = "Převod";
            this.buttonTransfer.Click += new System.EventHandler(this.buttonTransfer_Click);
            // 
            // buttonPickUp
            // 
            this.buttonPickUp.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonPickUp.Location = new System.Drawing.Point(97, 105);
            this.buttonPickUp.Name = "buttonPickUp";
            this.buttonPickUp.Size = new System.Drawing.Size(66, 32);
            this.buttonPickUp.TabIndex = 60;
            this.buttonPickUp.Text = "Pick-up";
            this.buttonPickUp.Click += new System.EventHandler(this.buttonPickUp_Click);
            // 
            // buttonDeleteOBJFromPickUp
            // 
            this.buttonDeleteOBJFromPickUp.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonDeleteOBJFromPickUp.Location = new System.Drawing.Point(3, 204);
            this.buttonDeleteOBJFromPickUp.Name = "buttonDeleteOBJFromPickUp";
            this.buttonDeleteOBJFromPickUp.Size = new System.Drawing.Size(160, 32);
            this.buttonDeleteOBJFromPickUp.TabIndex = 70;
            this.buttonDeleteOBJFromPickUp.Text = "Pick-up - vyřadit OBJ";
            this.buttonDeleteOBJFromPickUp.Visible = false;
            this.buttonDeleteOBJFromPickUp.Click += new System.EventHandler(this.buttonDeleteOBJFromPickUp_Click);
            // 
            // buttonStockCheck
            // 
            this.buttonStockCheck.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonStockCheck.Location = new System.Drawing.Point(3, 105);
            this.buttonStockCheck.Name = "buttonStockCheck";
            this.buttonStockCheck.Size = new System.Drawing.Size(88, 32);
            this.buttonStockCheck.TabIndex = 50;
            this.buttonStockCheck.Text = "Inventury";
            this.buttonStockCheck.Click += new System.EventHandler(this.buttonStockCheck_Click);
            // 
            // buttonDotovani
            // 
            this.buttonDotovani.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonDotovani.Location = new System.Drawing.Point(3, 143);
            this.buttonDotovani.Name = "buttonDotovani";
            this.buttonDotovani.Size = new System.Drawing.Size(88, 32);
            this.buttonDotovani.TabIndex = 81;
            this.buttonDotovani.Text = "Dotování";
            this.buttonDotovani.Click += new System.EventHandler(this.buttonDotovani_Click);
            // 
            // FormMainMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.Controls.Add(this.buttonDotovani);
            this.Controls.Add(this.buttonStockCheck);
            this.Controls.Add(this.buttonDeleteOBJFromPickUp);
            this.Controls.Add(this.buttonPickUp);
            this.Controls.Add(this.buttonTransfer);
            this.Controls.Add(this.buttonReceipt);
            this.Controls.Add(this.buttonFindSkz);
            this.Controls.Add(this.buttonFindLocations);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonLogout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FormMainMenu";
            this.Text = "WMS";
            this.Load += new System.EventHandler(this.MainMenu_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonLogout;
        private System.Windows.Forms.Button buttonFindLocations;
        private System.Windows.Forms.Button buttonFindSkz;
        private System.Windows.Forms.Button buttonReceipt;
        private System.Windows.Forms.Button buttonTransfer;
        private System.Windows.Forms.Button buttonPickUp;
        private System.Windows.Forms.Button buttonDeleteOBJFromPickUp;
        private System.Windows.Forms.Button buttonStockCheck;
        private System.Windows.Forms.Button buttonDotovani;
    }
}
