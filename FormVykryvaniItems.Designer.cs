namespace CYBEREL.WMS.Terminal
{
    partial class FormVykryvaniItems
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelStatus = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageHeader = new System.Windows.Forms.TabPage();
            this.userControlSupplyPickupHeader1 = new CYBEREL.WMS.Terminal.UserControlSupplyPickupHeader(true);
            this.tabPageItems = new System.Windows.Forms.TabPage();
            this.userControlSelectItem1 = new CYBEREL.WMS.Terminal.UserControlSelectItem();
            this.tabPageLoading = new System.Windows.Forms.TabPage();
            this.userControlVykryvaniLoading1 = new CYBEREL.WMS.Terminal.UserControlVykryvaniLoading();
            this.tabControl1.SuspendLayout();
            this.tabPageHeader.SuspendLayout();
            this.tabPageItems.SuspendLayout();
            this.tabPageLoading.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus.BackColor = System.Drawing.Color.Black;
            this.labelStatus.ForeColor = System.Drawing.Color.White;
            this.labelStatus.Location = new System.Drawing.Point(-1, 277);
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
            this.label1.Text = "Doklad";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageHeader);
            this.tabControl1.Controls.Add(this.tabPageItems);
            this.tabControl1.Controls.Add(this.tabPageLoading);
            this.tabControl1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.tabControl1.Location = new System.Drawing.Point(0, 25);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 252);
            this.tabControl1.TabIndex = 2;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageHeader
            // 
            this.tabPageHeader.Controls.Add(this.userControlSupplyPickupHeader1);
            this.tabPageHeader.Location = new System.Drawing.Point(4, 28);
            this.tabPageHeader.Name = "tabPageHeader";
            this.tabPageHeader.Size = new System.Drawing.Size(232, 220);
            this.tabPageHeader.Text = "Hlavička";
            // 
            // userControlSupplyPickupHeader1
            // 
            this.userControlSupplyPickupHeader1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.userControlSupplyPickupHeader1.Location = new System.Drawing.Point(0, 0);
            this.userControlSupplyPickupHeader1.Name = "userControlSupplyPickupHeader1";
            this.userControlSupplyPickupHeader1.Size = new System.Drawing.Size(231, 219);
            this.userControlSupplyPickupHeader1.TabIndex = 0;
            // 
            // tabPageItems
            // 
            this.tabPageItems.Controls.Add(this.userControlSelectItem1);
            this.tabPageItems.Location = new System.Drawing.Point(4, 28);
            this.tabPageItems.Name = "tabPageItems";
            this.tabPageItems.Size = new System.Drawing.Size(232, 220);
            this.tabPageItems.Text = "Položky";
            // 
            // userControlSelectItem1
            // 
            this.userControlSelectItem1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.userControlSelectItem1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.userControlSelectItem1.Location = new System.Drawing.Point(0, 0);
            this.userControlSelectItem1.Name = "userControlSelectItem1";
            this.userControlSelectItem1.Size = new System.Drawing.Size(231, 219);
            this.userControlSelectItem1.TabIndex = 0;
            // 
            // tabPageLoading
            // 
            this.tabPageLoading.Controls.Add(this.userControlVykryvaniLoading1);
            this.tabPageLoading.Location = new System.Drawing.Point(4, 28);
            this.tabPageLoading.Name = "tabPageLoading";
            this.tabPageLoading.Size = new System.Drawing.Size(232, 220);
            this.tabPageLoading.Text = "Načítání";
            // 
            // userControlVykryvaniLoading1
            // 
            this.userControlVykryvaniLoading1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.userControlVykryvaniLoading1.Location = new System.Drawing.Point(0, 0);
            this.userControlVykryvaniLoading1.Name = "userControlVykryvaniLoading1";
            this.userControlVykryvaniLoading1.Size = new System.Drawing.Size(231, 219);
            this.userControlVykryvaniLoading1.TabIndex = 0;
            // 
            // FormVykryvaniItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ClientSize = new System.Drawing.Size(238, 295);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormVykryvaniItems";
            this.Text = "WMS";
            this.Load += new System.EventHandler(this.FormVykryvaniItems_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageHeader.ResumeLayout(false);
            this.tabPageItems.ResumeLayout(false);
            this.tabPageLoading.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageHeader;
        private System.Windows.Forms.TabPage tabPageItems;
        private System.Windows.Forms.TabPage tabPageLoading;
        private UserControlSupplyPickupHeader userControlSupplyPickupHeader1;
        private UserControlSelectItem userControlSelectItem1;
        private UserControlVykryvaniLoading userControlVykryvaniLoading1;
    }
}
