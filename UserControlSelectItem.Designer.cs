namespace CYBEREL.WMS.Terminal
{
    partial class UserControlSelectItem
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
            this.panelFilter = new System.Windows.Forms.Panel();
            this.radioButtonToLoad = new System.Windows.Forms.RadioButton();
            this.radioButtonLoaded = new System.Windows.Forms.RadioButton();
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.buttonDetail = new System.Windows.Forms.Button();
            this.panelFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridItems
            // 
            this.dataGridItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridItems.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.dataGridItems.Location = new System.Drawing.Point(0, 25);
            this.dataGridItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridItems_KeyDown);
            // 
            // panelFilter
            // 
            this.panelFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFilter.Controls.Add(this.radioButtonToLoad);
            this.panelFilter.Controls.Add(this.radioButtonLoaded);
            this.panelFilter.Controls.Add(this.radioButtonAll);
            this.panelFilter.Location = new System.Drawing.Point(0, 0);
            this.panelFilter.Name = "panelFilter";
            this.panelFilter.Size = new System.Drawing.Size(216, 24);
            // 
            // radioButtonToLoad
            // 
            this.radioButtonToLoad.Location = new System.Drawing.Point(145, 3);
            this.radioButtonToLoad.Name = "radioButtonToLoad";
            this.radioButtonToLoad.Size = new System.Drawing.Size(71, 20);
            this.radioButtonToLoad.TabIndex = 2;
            this.radioButtonToLoad.Text = "Zbývá";
            this.radioButtonToLoad.CheckedChanged += new System.EventHandler(this.radioButtonToLoad_CheckedChanged);
            // 
            // radioButtonLoaded
            // 
            this.radioButtonLoaded.Location = new System.Drawing.Point(67, 3);
            this.radioButtonLoaded.Name = "radioButtonLoaded";
            this.radioButtonLoaded.Size = new System.Drawing.Size(83, 20);
            this.radioButtonLoaded.TabIndex = 1;
            this.radioButtonLoaded.Text = "Načteno";
            this.radioButtonLoaded.CheckedChanged += new System.EventHandler(this.radioButtonLoaded_CheckedChanged);
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.Location = new System.Drawing.Point(12, 3);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(58, 20);
            this.radioButtonAll.TabIndex = 0;
            this.radioButtonAll.Text = "Vše";
            this.radioButtonAll.CheckedChanged += new System.EventHandler(this.radioButtonAll_CheckedChanged);
            // 
            // buttonSelect
            // 
            this.buttonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelect.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonSelect.Location = new System.Drawing.Point(139, 259);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(77, 32);
            this.buttonSelect.TabIndex = 85;
            this.buttonSelect.Text = "Vybrat";
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // buttonDetail
            // 
            this.buttonDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDetail.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonDetail.Location = new System.Drawing.Point(0, 259);
            this.buttonDetail.Name = "buttonDetail";
            this.buttonDetail.Size = new System.Drawing.Size(77, 32);
            this.buttonDetail.TabIndex = 86;
            this.buttonDetail.Text = "Detail";
            this.buttonDetail.Click += new System.EventHandler(this.buttonDetail_Click);
            // 
            // UserControlSelectItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.Controls.Add(this.buttonDetail);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.panelFilter);
            this.Name = "UserControlSelectItem";
            this.Size = new System.Drawing.Size(216, 291);
            this.Controls.SetChildIndex(this.dataGridItems, 0);
            this.Controls.SetChildIndex(this.panelFilter, 0);
            this.Controls.SetChildIndex(this.buttonSelect, 0);
            this.Controls.SetChildIndex(this.buttonDetail, 0);
            this.panelFilter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelFilter;
        private System.Windows.Forms.RadioButton radioButtonToLoad;
        private System.Windows.Forms.RadioButton radioButtonLoaded;
        private System.Windows.Forms.RadioButton radioButtonAll;
        private System.Windows.Forms.Button buttonSelect;
        private System.Windows.Forms.Button buttonDetail;
    }
}
