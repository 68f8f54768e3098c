namespace CYBEREL.WMS.Terminal {
using System;
using System.Drawing;
using System.Windows.Forms;
using CYBEREL.WMS.Database.Client;
using CYBEREL.WMS.Common;
    
    public partial class FormMainMenu {
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

#region Windows Form Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.labelStatus = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonLogout = new System.Windows.Forms.Button();
            this.buttonSupplyPickup = new System.Windows.Forms.Button();
            this.buttonTransfer = new System.Windows.Forms.Button();
            this.buttonSupplyExpedition = new System.Windows.Forms.Button();
            this.buttonDeliveryNotes = new System.Windows.Forms.Button();
            this.buttonReceipt = new System.Windows.Forms.Button();
            this.buttonStockChecks = new System.Windows.Forms.Button();
            this.buttonFindLoc = new System.Windows.Forms.Button();
            this.buttonFindSkz = new System.Windows.Forms.Button();
            this.buttonVykryvani = new System.Windows.Forms.Button();
            this.buttonPickUp = new System.Windows.Forms.Button();
            this.buttonDotovani = new System.Windows.Forms.Button();
            this.buttonDeleteOBJFromPickUp = new System.Windows.Forms.Button();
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
            this.buttonLogout.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.buttonLogout.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonLogout.Location = new System.Drawing.Point(3, 242);
            this.buttonLogout.Name = "buttonLogout";
            this.buttonLogout.Size = new System.Drawing.Size(77, 32);
            this.buttonLogout.TabIndex = 10;
            this.buttonLogout.Text = "Odhlásit";
            this.buttonLogout.Click += new System.EventHandler(this.buttonLogout_Click);
            // 
            // buttonSupplyPickup
            // 
            this.buttonSupplyPickup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSupplyPickup.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonSupplyPickup.Location = new System.Drawing.Point(3, 100);
            this.buttonSupplyPickup.Name = "buttonSupplyPickup";
            this.buttonSupplyPickup.Size = new System.Drawing.Size(232, 32);
            this.buttonSupplyPickup.TabIndex = 5;
            this.buttonSupplyPickup.Text = "Dotování pick-up zón";
            this.buttonSupplyPickup.Click += new System.EventHandler(this.buttonSupplyPickup_Click);
            // 
            // buttonTransfer
            // 
            this.buttonTransfer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTransfer.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonTransfer.Location = new System.Drawing.Point(119, 28);
            this.buttonTransfer.Name = "buttonTransfer";
            this.buttonTransfer.Size = new System.Drawing.Size(116, 32);
            this.buttonTransfer.TabIndex = 2;
            this.buttonTransfer.Text = "Převod";
            this.buttonTransfer.Click += new System.EventHandler(this.buttonTransfer_Click);
            // 
            // buttonSupplyExpedition
            // 
            this.buttonSupplyExpedition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSupplyExpedition.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonSupplyExpedition.Location = new System.Drawing.Point(3, 136);
            this.buttonSupplyExpedition.Name = "buttonSupplyExpedition";
            this.buttonSupplyExpedition.Size = new System.Drawing.Size(232, 32);
            this.buttonSupplyExpedition.TabIndex = 6;
            this.buttonSupplyExpedition.Text = "Dotování expedice";
            this.buttonSupplyExpedition.Click += new System.EventHandler(this.buttonSupplyExpedition_Click);
            // 
            // buttonDeliveryNotes
            // 
            this.buttonDeliveryNotes.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonDeliveryNotes.Location = new System.Drawing.Point(3, 64);
            this.buttonDeliveryNotes.Name = "buttonDeliveryNotes";
            this.buttonDeliveryNotes.Size = new System.Drawing.Size(113, 32);
            this.buttonDeliveryNotes.TabIndex = 3;
            this.buttonDeliveryNotes.Text = "Dodací listy";
            this.buttonDeliveryNotes.Click += new System.EventHandler(this.buttonDeliveryNotes_Click);
            // 
            // buttonReceipt
            // 
            this.buttonReceipt.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonReceipt.Location = new System.Drawing.Point(3, 28);
            this.buttonReceipt.Name = "buttonReceipt";
            this.buttonReceipt.Size = new System.Drawing.Size(113, 32);
            this.buttonReceipt.TabIndex = 1;
            this.buttonReceipt.Text = "Příjem";
            this.buttonReceipt.Click += new System.EventHandler(this.buttonReceipt_Click);
            // 
            // buttonStockChecks
            // 
            this.buttonStockChecks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStockChecks.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonStockChecks.Location = new System.Drawing.Point(119, 64);
            this.buttonStockChecks.Name = "buttonStockChecks";
            this.buttonStockChecks.Size = new System.Drawing.Size(116, 32);
            this.buttonStockChecks.TabIndex = 4;
            this.buttonStockChecks.Text = "Inventury";
            this.buttonStockChecks.Click += new System.EventHandler(this.buttonStockChecks_Click);
            // 
            // buttonFindLoc
            // 
            this.buttonFindLoc.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonFindLoc.Location = new System.Drawing.Point(3, 207);
            this.buttonFindLoc.Name = "buttonFindLoc";
            this.buttonFindLoc.Size = new System.Drawing.Size(113, 32);
            this.buttonFindLoc.TabIndex = 8;
            this.buttonFindLoc.Text = "Lokace";
            this.buttonFindLoc.Click += new System.EventHandler(this.buttonFindLoc_Click);
            // 
            // buttonFindSkz
            // 
            this.buttonFindSkz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFindSkz.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonFindSkz.Location = new System.Drawing.Point(122, 207);
            this.buttonFindSkz.Name = "buttonFindSkz";
            this.buttonFindSkz.Size = new System.Drawing.Size(113, 32);
            this.buttonFindSkz.TabIndex = 9;
            this.buttonFindSkz.Text = "Stavy";
            this.buttonFindSkz.Click += new System.EventHandler(this.buttonFindSkz_Click);
            // 
            // buttonVykryvani
            // 
            this.buttonVykryvani.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonVykryvani.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonVykryvani.Location = new System.Drawing.Point(3, 172);
            this.buttonVykryvani.Name = "buttonVykryvani";
            this.buttonVykryvani.Size = new System.Drawing.Size(232, 32);
            this.buttonVykryvani.TabIndex = 7;
            this.buttonVykryvani.Text = "Vykrývání dokladů";
            this.buttonVykryvani.Click += new System.EventHandler(this.buttonVykryvani_Click);
            // 
            // buttonPickUp
            // 
            this.buttonPickUp.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.buttonPickUp.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.buttonPickUp.Location = new System.Drawing.Point(83, 242);
            this.buttonPickUp.Name = "buttonPickUp";
            this.buttonPickUp.Size = new System.Drawing.Size(66, 32);
            this.buttonPickUp.TabIndex = 11;
            this.buttonPickUp.Text = "Pick-up";
            this.buttonPickUp.Click += new System.EventHandler(this.buttonPickUp_Click);
            // 
            // buttonDotovani
            // 
            this.buttonDotovani.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.buttonDotovani.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.buttonDotovani.Location = new System.Drawing.Point(152, 242);
            this.buttonDotovani.Name = "buttonDotovani";
            this.buttonDotovani.Size = new System.Drawing.Size(83, 32);
            this.buttonDotovani.TabIndex = 12;
            this.buttonDotovani.Text = "Dotování";
            this.buttonDotovani.Click += new System.EventHandler(this.buttonDotovani_Click);
            // 
            // buttonDeleteOBJFromPickUp
            // 
            this.buttonDeleteOBJFromPickUp.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left);
            this.buttonDeleteOBJFromPickUp.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonDeleteOBJFromPickUp.Location = new System.Drawing.Point(3, 242);
            this.buttonDeleteOBJFromPickUp.Name = "buttonDeleteOBJFromPickUp";
            this.buttonDeleteOBJFromPickUp.Size = new System.Drawing.Size(232, 32);
            this.buttonDeleteOBJFromPickUp.TabIndex = 13;
            this.buttonDeleteOBJFromPickUp.Text = "Pick-up - vyřadit OBJ";
            this.buttonDeleteOBJFromPickUp.Click += new System.EventHandler(this.buttonDeleteOBJFromPickUp_Click);
            // 
            // FormMainMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.Controls.Add(this.buttonDeleteOBJFromPickUp);
            this.Controls.Add(this.buttonDotovani);
            this.Controls.Add(this.buttonPickUp);
            this.Controls.Add(this.buttonVykryvani);
            this.Controls.Add(this.buttonFindSkz);
            this.Controls.Add(this.buttonFindLoc);
            this.Controls.Add(this.buttonStockChecks);
            this.Controls.Add(this.buttonReceipt);
            this.Controls.Add(this.buttonDeliveryNotes);
            this.Controls.Add(this.buttonSupplyExpedition);
            this.Controls.Add(this.buttonTransfer);
            this.Controls.Add(this.buttonSupplyPickup);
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

#endregion


        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonLogout;
        private System.Windows.Forms.Button buttonSupplyPickup;
        private System.Windows.Forms.Button buttonTransfer;
        private System.Windows.Forms.Button buttonSupplyExpedition;
        private System.Windows.Forms.Button buttonDeliveryNotes;
        private System.Windows.Forms.Button buttonReceipt;
        private System.Windows.Forms.Button buttonStockChecks;
        private System.Windows.Forms.Button buttonFindLoc;
        private System.Windows.Forms.Button buttonFindSkz;
        private System.Windows.Forms.Button buttonVykryvani;
        private System.Windows.Forms.Button buttonPickUp;
        private System.Windows.Forms.Button buttonDotovani;
        private System.Windows.Forms.Button buttonDeleteOBJFromPickUp;
    }
}
