namespace CYBEREL.WMS.Terminal
{
    partial class UserControlVykryvaniLoading
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            _timer.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxSrcLoc = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxEAN = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownMnozstvi = new AmountUpDown(); // keeps a typed amount under Mono (see AmountUpDown)
            this.checkBoxAmountLock = new System.Windows.Forms.CheckBox();
            this.labelState = new System.Windows.Forms.LinkLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.linkLabelCode = new System.Windows.Forms.LinkLabel();
            this.linkLabelName = new System.Windows.Forms.LinkLabel();
            this.label8 = new System.Windows.Forms.Label();
            this.labelLocation = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.labelAmount = new System.Windows.Forms.Label();
            this.buttonBack = new System.Windows.Forms.Button();
            this.linkLabelCounter = new System.Windows.Forms.LinkLabel();
            this.buttonForward = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.labelState);
            this.panel1.Controls.Add(this.checkBoxAmountLock);
            this.panel1.Controls.Add(this.numericUpDownMnozstvi);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.textBoxEAN);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBoxSrcLoc);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(231, 104);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(0, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 18);
            this.label5.Text = "Zdroj";
            // 
            // textBoxSrcLoc
            // 
            this.textBoxSrcLoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSrcLoc.Location = new System.Drawing.Point(74, 3);
            this.textBoxSrcLoc.Name = "textBoxSrcLoc";
            this.textBoxSrcLoc.Size = new System.Drawing.Size(154, 23);
            this.textBoxSrcLoc.TabIndex = 0;
            this.textBoxSrcLoc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxSrcLoc_KeyDown);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(0, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 18);
            this.label1.Text = "EAN/Kód";
            // 
            // textBoxEAN
            // 
            this.textBoxEAN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEAN.Location = new System.Drawing.Point(74, 29);
            this.textBoxEAN.Name = "textBoxEAN";
            this.textBoxEAN.Size = new System.Drawing.Size(154, 23);
            this.textBoxEAN.TabIndex = 1;
            this.textBoxEAN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxEAN_KeyDown);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(0, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 20);
            this.label3.Text = "Množství";
            // 
            // numericUpDownMnozstvi
            // 
            this.numericUpDownMnozstvi.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.numericUpDownMnozstvi.Location = new System.Drawing.Point(86, 55);
            this.numericUpDownMnozstvi.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.numericUpDownMnozstvi.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownMnozstvi.Name = "numericUpDownMnozstvi";
            this.numericUpDownMnozstvi.Size = new System.Drawing.Size(72, 25);
            this.numericUpDownMnozstvi.TabIndex = 2;
            this.numericUpDownMnozstvi.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownMnozstvi.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownMnozstvi_KeyDown);
            // 
            // checkBoxAmountLock
            // 
            this.checkBoxAmountLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxAmountLock.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.checkBoxAmountLock.Location = new System.Drawing.Point(166, 57);
            this.checkBoxAmountLock.Name = "checkBoxAmountLock";
            this.checkBoxAmountLock.Size = new System.Drawing.Size(61, 20);
            this.checkBoxAmountLock.TabIndex = 3;
            this.checkBoxAmountLock.Text = "Fix";
            // 
            // labelState
            // 
            this.labelState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelState.BackColor = System.Drawing.Color.White;
            this.labelState.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.labelState.Location = new System.Drawing.Point(0, 84);
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(231, 20);
            this.labelState.TabIndex = 4;
            this.labelState.Click += new System.EventHandler(this.labelState_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.labelAmount);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.labelLocation);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.linkLabelName);
            this.panel2.Controls.Add(this.linkLabelCode);
            this.panel2.Location = new System.Drawing.Point(0, 104);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(231, 80);
            // 
            // linkLabelCode
            // 
            this.linkLabelCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelCode.Font = new System.Drawing.Font("Tahoma", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.linkLabelCode.Location = new System.Drawing.Point(0, 0);
            this.linkLabelCode.Name = "linkLabelCode";
            this.linkLabelCode.Size = new System.Drawing.Size(231, 18);
            this.linkLabelCode.TabIndex = 0;
            this.linkLabelCode.Click += new System.EventHandler(this.linkLabelCode_Click);
            // 
            // linkLabelName
            // 
            this.linkLabelName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.linkLabelName.Location = new System.Drawing.Point(0, 18);
            this.linkLabelName.Name = "linkLabelName";
            this.linkLabelName.Size = new System.Drawing.Size(231, 22);
            this.linkLabelName.TabIndex = 1;
            this.linkLabelName.Click += new System.EventHandler(this.linkLabelCode_Click);
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(0, 40);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(74, 20);
            this.label8.Text = "Lokace:";
            // 
            // labelLocation
            // 
            this.labelLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLocation.Font = new System.Drawing.Font("Tahoma", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.labelLocation.Location = new System.Drawing.Point(74, 40);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(157, 20);
            this.labelLocation.TabIndex = 2;
            this.labelLocation.Click += new System.EventHandler(this.labelLocation_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(0, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 20);
            this.label2.Text = "Množství:";
            // 
            // labelAmount
            // 
            this.labelAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAmount.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelAmount.Location = new System.Drawing.Point(74, 60);
            this.labelAmount.Name = "labelAmount";
            this.labelAmount.Size = new System.Drawing.Size(157, 20);
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonBack.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonBack.Location = new System.Drawing.Point(0, 186);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(34, 32);
            this.buttonBack.TabIndex = 5;
            this.buttonBack.Text = "<";
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // linkLabelCounter
            // 
            this.linkLabelCounter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelCounter.Font = new System.Drawing.Font("Tahoma", 10F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.linkLabelCounter.ForeColor = System.Drawing.Color.White;
            this.linkLabelCounter.Location = new System.Drawing.Point(34, 194);
            this.linkLabelCounter.Name = "linkLabelCounter";
            this.linkLabelCounter.Size = new System.Drawing.Size(74, 20);
            this.linkLabelCounter.TabIndex = 6;
            this.linkLabelCounter.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkLabelCounter.Click += new System.EventHandler(this.linkLabelCounter_Click);
            // 
            // buttonForward
            // 
            this.buttonForward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonForward.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonForward.Location = new System.Drawing.Point(108, 186);
            this.buttonForward.Name = "buttonForward";
            this.buttonForward.Size = new System.Drawing.Size(34, 32);
            this.buttonForward.TabIndex = 7;
            this.buttonForward.Text = ">";
            this.buttonForward.Click += new System.EventHandler(this.buttonForward_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.buttonSave.Location = new System.Drawing.Point(166, 186);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(62, 32);
            this.buttonSave.TabIndex = 8;
            this.buttonSave.Text = "Vložit";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // UserControlVykryvaniLoading
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonForward);
            this.Controls.Add(this.linkLabelCounter);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "UserControlVykryvaniLoading";
            this.Size = new System.Drawing.Size(231, 219);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxSrcLoc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxEAN;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDownMnozstvi;
        private System.Windows.Forms.CheckBox checkBoxAmountLock;
        private System.Windows.Forms.LinkLabel labelState;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.LinkLabel linkLabelCode;
        private System.Windows.Forms.LinkLabel linkLabelName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.LinkLabel labelLocation;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelAmount;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.LinkLabel linkLabelCounter;
        private System.Windows.Forms.Button buttonForward;
        private System.Windows.Forms.Button buttonSave;
    }
}
