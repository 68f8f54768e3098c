namespace CYBEREL.WMS.Terminal
{
    partial class UserControlSupplyPickupLoading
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlSupplyPickupLoading));
            this.textBoxSrcLoc = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonForward = new System.Windows.Forms.Button();
            this.checkBoxAmountLock = new System.Windows.Forms.CheckBox();
            this.numericUpDownMnozstvi = new AmountUpDown(); // keeps a typed amount under Mono (see AmountUpDown)
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxDestLoc = new System.Windows.Forms.TextBox();
            this.buttonBack = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxEAN = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelState = new System.Windows.Forms.LinkLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelCount = new System.Windows.Forms.Label();
            this.pictureBoxImages = new System.Windows.Forms.PictureBox();
            this.labelLocation = new System.Windows.Forms.LinkLabel();
            this.pictureBoxLocationWarning = new System.Windows.Forms.PictureBox();
            this.labelAmount = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.linkLabelName = new System.Windows.Forms.LinkLabel();
            this.linkLabelCode = new System.Windows.Forms.LinkLabel();
            this.linkLabelCounter = new System.Windows.Forms.LinkLabel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxSrcLoc
            // 
            this.textBoxSrcLoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSrcLoc.Location = new System.Drawing.Point(48, 29);
            this.textBoxSrcLoc.Name = "textBoxSrcLoc";
            this.textBoxSrcLoc.Size = new System.Drawing.Size(171, 23);
            this.textBoxSrcLoc.TabIndex = 49;
            this.textBoxSrcLoc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSrcLoc_KeyDown);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(0, 31);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 18);
            this.label5.Text = "Zdroj";
            // 
            // buttonForward
            // 
            this.buttonForward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonForward.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonForward.Location = new System.Drawing.Point(108, 269);
            this.buttonForward.Name = "buttonForward";
            this.buttonForward.Size = new System.Drawing.Size(34, 32);
            this.buttonForward.TabIndex = 45;
            this.buttonForward.Text = ">";
            this.buttonForward.Click += new System.EventHandler(this.buttonForward_Click_1);
            // 
            // checkBoxAmountLock
            // 
            this.checkBoxAmountLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxAmountLock.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.checkBoxAmountLock.Location = new System.Drawing.Point(156, 84);
            this.checkBoxAmountLock.Name = "checkBoxAmountLock";
            this.checkBoxAmountLock.Size = new System.Drawing.Size(61, 20);
            this.checkBoxAmountLock.TabIndex = 48;
            this.checkBoxAmountLock.Text = "Fix";
            // 
            // numericUpDownMnozstvi
            // 
            this.numericUpDownMnozstvi.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownMnozstvi.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.numericUpDownMnozstvi.Location = new System.Drawing.Point(74, 81);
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
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(0, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 20);
            this.label3.Text = "Množství";
            // 
            // textBoxDestLoc
            // 
            this.textBoxDestLoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDestLoc.Location = new System.Drawing.Point(48, 3);
            this.textBoxDestLoc.Name = "textBoxDestLoc";
            this.textBoxDestLoc.Size = new System.Drawing.Size(171, 23);
            this.textBoxDestLoc.TabIndex = 46;
            this.textBoxDestLoc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxDestLoc_KeyDown);
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonBack.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonBack.Location = new System.Drawing.Point(-1, 269);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(34, 32);
            this.buttonBack.TabIndex = 44;
            this.buttonBack.Text = "<";
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click_1);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(0, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 18);
            this.label4.Text = "Cíl";
            // 
            // textBoxEAN
            // 
            this.textBoxEAN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEAN.Location = new System.Drawing.Point(74, 55);
            this.textBoxEAN.Name = "textBoxEAN";
            this.textBoxEAN.Size = new System.Drawing.Size(145, 23);
            this.textBoxEAN.TabIndex = 42;
            this.textBoxEAN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxEAN_KeyDown);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(0, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 18);
            this.label1.Text = "EAN/Kód";
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonSave.Location = new System.Drawing.Point(166, 269);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(55, 32);
            this.buttonSave.TabIndex = 54;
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
            this.panel1.Controls.Add(this.textBoxDestLoc);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBoxSrcLoc);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.checkBoxAmountLock);
            this.panel1.Location = new System.Drawing.Point(-1, -1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(222, 129);
            // 
            // labelState
            // 
            this.labelState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelState.BackColor = System.Drawing.Color.White;
            this.labelState.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.labelState.Location = new System.Drawing.Point(0, 109);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(222, 20);
            this.labelState.TabIndex = 53;
            this.labelState.Text = "Stav";
            this.labelState.Click += new System.EventHandler(this.labelState_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.labelCount);
            this.panel2.Controls.Add(this.pictureBoxImages);
            this.panel2.Controls.Add(this.labelLocation);
            this.panel2.Controls.Add(this.pictureBoxLocationWarning);
            this.panel2.Controls.Add(this.labelAmount);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.linkLabelName);
            this.panel2.Controls.Add(this.linkLabelCode);
            this.panel2.Location = new System.Drawing.Point(-1, 128);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(222, 140);
            // 
            // labelCount
            // 
            this.labelCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCount.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelCount.ForeColor = System.Drawing.Color.White;
            this.labelCount.Location = new System.Drawing.Point(148, 119);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(69, 24);
            this.labelCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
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
            // labelLocation
            // 
            this.labelLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLocation.Font = new System.Drawing.Font("Tahoma", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.labelLocation.Location = new System.Drawing.Point(61, 98);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(128, 20);
            this.labelLocation.TabIndex = 5;
            this.labelLocation.Text = "A-00-00-0-0";
            this.labelLocation.Click += new System.EventHandler(this.labelLocation_Click);
            // 
            // pictureBoxLocationWarning
            // 
            this.pictureBoxLocationWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxLocationWarning.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLocationWarning.Image")));
            this.pictureBoxLocationWarning.Location = new System.Drawing.Point(195, 93);
            this.pictureBoxLocationWarning.Name = "pictureBoxLocationWarning";
            this.pictureBoxLocationWarning.Size = new System.Drawing.Size(22, 23);
            this.pictureBoxLocationWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxLocationWarning.Click += new System.EventHandler(this.pictureBoxLocationWarning_Click);
            // 
            // labelAmount
            // 
            this.labelAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAmount.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelAmount.Location = new System.Drawing.Point(74, 118);
            this.labelAmount.Name = "labelAmount";
            this.labelAmount.Size = new System.Drawing.Size(115, 20);
            this.labelAmount.Text = "0 ks";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(1, 118);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 20);
            this.label2.Text = "Množství:";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(0, 98);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(74, 20);
            this.label8.Text = "Lokace:";
            // 
            // linkLabelName
            // 
            this.linkLabelName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelName.Location = new System.Drawing.Point(1, 18);
            this.linkLabelName.Name = "linkLabelName";
            this.linkLabelName.Size = new System.Drawing.Size(220, 76);
            this.linkLabelName.TabIndex = 1;
            this.linkLabelName.Text = "linkLabelNazevxxxxxxxxxxxxxxxxaaaaaaaaaaaaaaaaaaaaaaaaaaaxxxxMMMMMMMMMMMMMMMMMMM" +
                "MMMMMMMMMMMMMMMMMM";
            this.linkLabelName.Click += new System.EventHandler(this.linkLabelName_Click);
            // 
            // linkLabelCode
            // 
            this.linkLabelCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelCode.Font = new System.Drawing.Font("Tahoma", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.linkLabelCode.Location = new System.Drawing.Point(0, 0);
            this.linkLabelCode.Name = "linkLabelCode";
            this.linkLabelCode.Size = new System.Drawing.Size(191, 18);
            this.linkLabelCode.TabIndex = 0;
            this.linkLabelCode.Text = "linkLabelKod";
            this.linkLabelCode.Click += new System.EventHandler(this.linkLabelCode_Click);
            // 
            // linkLabelCounter
            // 
            this.linkLabelCounter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelCounter.Font = new System.Drawing.Font("Tahoma", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.linkLabelCounter.ForeColor = System.Drawing.Color.White;
            this.linkLabelCounter.Location = new System.Drawing.Point(34, 277);
            this.linkLabelCounter.Name = "linkLabelCounter";
            this.linkLabelCounter.Size = new System.Drawing.Size(74, 20);
            this.linkLabelCounter.TabIndex = 56;
            this.linkLabelCounter.Text = "100/100";
            this.linkLabelCounter.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkLabelCounter.Click += new System.EventHandler(this.linkLabelCounter_Click);
            // 
            // UserControlSupplyPickupLoading
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.Controls.Add(this.linkLabelCounter);
            this.Controls.Add(this.buttonForward);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.panel1);
            this.Name = "UserControlSupplyPickupLoading";
            this.Size = new System.Drawing.Size(220, 301);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TextBox textBoxSrcLoc;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonForward;
        private System.Windows.Forms.CheckBox checkBoxAmountLock;
        private System.Windows.Forms.NumericUpDown numericUpDownMnozstvi;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxDestLoc;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxEAN;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.LinkLabel linkLabelName;
        private System.Windows.Forms.LinkLabel linkLabelCode;
        private System.Windows.Forms.Label labelAmount;
        private System.Windows.Forms.PictureBox pictureBoxLocationWarning;
        private System.Windows.Forms.LinkLabel labelLocation;
        private System.Windows.Forms.PictureBox pictureBoxImages;
        private System.Windows.Forms.LinkLabel labelState;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.LinkLabel linkLabelCounter;
    }
}
