/*
 * Lets the user build a list of hall and aisle-range filters and hand it to FormDotovani. On load,
 * the hall combo box is filled from the Halls table and the filter list is bound to the list box.
 * Add checks the three inputs, rejects duplicates and appends a filter. Remove deletes the
 * selected filter, and both rebind the list box afterwards. Set opens FormDotovani modally on the
 * same list instance, and Enter moves the focus from the hall to the from-aisle, to the to-aisle,
 * then to Add.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYBEREL.WMS.Database.Client;
using System.Drawing;
using CYBEREL.WMS.Common;

namespace CYBEREL.WMS.Terminal
{
    public class FormFilterDotovani : Form
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private Button buttonSet;
        private Label labelStatus;
        private Button buttonBack;
        private Label label2;
        private ListBox listBoxFilters;
        private Button buttonRemove;
        private Button buttonAdd;
        private Panel panel1;
        private ComboBox comboBox1;
        private Label label1;
        private TextBox textBox2;
        private Label label4;
        private TextBox textBox1;
        private Label label3;
        /// <summary>
        /// Created in Load, then shared as the list box's DataSource and passed to FormDotovani, so
        /// edits here and there touch one list.
        /// </summary>
        private List<FilterItem> _filters;

        #endregion

        #region Constructor

        public FormFilterDotovani()
        {
            InitializeComponent();
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
        }

        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonSet = new Button();
            this.labelStatus = new Label();
            this.buttonBack = new Button();
            this.label2 = new Label();
            this.listBoxFilters = new ListBox();
            this.buttonRemove = new Button();
            this.buttonAdd = new Button();
            this.panel1 = new Panel();
            this.textBox2 = new TextBox();
            this.label4 = new Label();
            this.textBox1 = new TextBox();
            this.label3 = new Label();
            this.label1 = new Label();
            this.comboBox1 = new ComboBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSet
            // 
            this.buttonSet.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonSet.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            this.buttonSet.Location = new Point(158, 242);
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Size = new Size(77, 32);
            this.buttonSet.TabIndex = 19;
            this.buttonSet.Text = "Nastavit";
            this.buttonSet.Click += new EventHandler(this.buttonSet_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.labelStatus.BackColor = Color.Black;
            this.labelStatus.ForeColor = Color.White;
            this.labelStatus.Location = new Point(-1, 277);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new Size(240, 18);
            this.labelStatus.TextAlign = ContentAlignment.TopCenter;
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.buttonBack.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            this.buttonBack.Location = new Point(2, 242);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new Size(77, 32);
            this.buttonBack.TabIndex = 18;
            this.buttonBack.Text = "Zpět";
            this.buttonBack.Click += new EventHandler(this.buttonBack_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.label2.BackColor = Color.Black;
            this.label2.Font = new Font("Tahoma", 15F, FontStyle.Regular);
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(-1, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(238, 25);
            this.label2.Text = "Dotování";
            this.label2.TextAlign = ContentAlignment.TopCenter;
            // 
            // listBoxFilters
            // 
            this.listBoxFilters.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.listBoxFilters.Location = new Point(3, 138);
            this.listBoxFilters.Name = "listBoxFilters";
            this.listBoxFilters.Size = new Size(231, 98);
            this.listBoxFilters.TabIndex = 23;
            // 
            // buttonRemove
            // 
            this.buttonRemove.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonRemove.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            this.buttonRemove.Location = new Point(157, 102);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new Size(77, 32);
            this.buttonRemove.TabIndex = 24;
            this.buttonRemove.Text = "Odebrat";
            this.buttonRemove.Click += new EventHandler(this.buttonRemove_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            this.buttonAdd.Location = new Point(3, 102);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(77, 32);
            this.buttonAdd.TabIndex = 25;
            this.buttonAdd.Text = "Přidat";
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panel1.Controls.Add(this.textBox2);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Location = new Point(3, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(232, 70);
            // 
            // textBox2
            // 
            this.textBox2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.textBox2.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            this.textBox2.Location = new Point(173, 37);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(56, 26);
            this.textBox2.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.label4.Location = new Point(147, 38);
            this.label4.Name = "label4";
            this.label4.Size = new Size(34, 18);
            this.label4.Text = "do";
            // 
            // textBox1
            // 
            this.textBox1.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            this.textBox1.Location = new Point(87, 36);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(56, 26);
            this.textBox1.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.label3.Location = new Point(3, 38);
            this.label3.Name = "label3";
            this.label3.Size = new Size(84, 18);
            this.label3.Text = "Ulička od";
            // 
            // label1
            // 
            this.label1.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.label1.Location = new Point(3, 7);
            this.label1.Name = "label1";
            this.label1.Size = new Size(45, 18);
            this.label1.Text = "Hala";
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.comboBox1.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            this.comboBox1.Location = new Point(87, 5);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(142, 26);
            this.comboBox1.TabIndex = 0;
            // 
            // FormFilterDotovani
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = SystemColors.AppWorkspace;
            this.ClientSize = new Size(238, 295);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.listBoxFilters);
            this.Controls.Add(this.buttonSet);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FormFilterDotovani";
            this.Text = "Filtr";
            this.Load += new EventHandler(this.FormFilterDotovani_Load);
            this.KeyDown += new KeyEventHandler(this.FormFilterDotovani_KeyDown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Event Handlers

        private void FormFilterDotovani_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);
            // The list must exist before it is bound as the DataSource below.
            _filters = new List<FilterItem>();
            loadHalls();
            listBoxFilters.DataSource = _filters;
        }

        /// <summary>
        /// Loads halls from database
        /// </summary>
        private void loadHalls()
        {
            // Only the first table of the result is used. With no rows the combo stays unbound, so
            // its SelectedIndex stays -1 and Add refuses every filter.
            DataTable dt =
                DatabaseClient.ExecuteQuery("SELECT ID, ShortCut FROM CYBEREL_WMS.dbo.Halls").Tables[0];

            if (dt == null || dt.Rows.Count < 1)
            {
                comboBox1.DataSource = null;
                return;
            }

            // Keys are the hall IDs and the shown text is ShortCut. A BindingSource over a
            // dictionary yields KeyValuePair items, which is why buttonAdd_Click casts
            // SelectedItem to KeyValuePair<int, string>.
            var halls = dt.AsEnumerable().ToDictionary(row => (int) row["ID"], row => row["ShortCut"].ToString());
            comboBox1.DataSource = new BindingSource(halls, null);
            comboBox1.DisplayMember = "Value";
            comboBox1.ValueMember = "Key";
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (comboBox1.SelectedIndex < 0)
            {
                MessageBox.Show("Vyberte halu!");
                comboBox1.Focus();
                return;
            }

            // The aisle fields are only checked for emptiness. Their text is stored as typed, with
            // no parsing and no check that from is not above to.
            if (string.IsNullOrEmpty(textBox1.Text))
            {
                MessageBox.Show("Zadejte uličku od!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                textBox1.Focus();
                return;
            }

            if (string.IsNullOrEmpty(textBox2.Text))
            {
                MessageBox.Show("Zadejte uličku do!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                textBox2.Focus();
                return;
            }

            FilterItem filter = new FilterItem();
            var hall = (KeyValuePair<int, string>) comboBox1.SelectedItem;
            filter.RefHall = hall.Key;
            filter.Hall = hall.Value;
            filter.AisleFrom = textBox1.Text;
            filter.AisleTo = textBox2.Text;

            #region check if exists

            // Two filters count as the same when their ToString texts match, so what counts as a
            // duplicate follows FilterItem.ToString.
            if (_filters.Exists(p => p.ToString() == filter.ToString()))
            {
                MessageBox.Show("Filtr už existuje!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }

            #endregion

            else
            {
                _filters.Add(filter);
                // A List<T> raises no change notifications, so the DataSource is cleared and set
                // again to make the list box re-read it.
                listBoxFilters.DataSource = null;
                listBoxFilters.DataSource = _filters;
            }

            // The inputs are cleared whether the filter was added or rejected as a duplicate.
            ResetForm();
        }

        private void ResetForm()
        {
            // Setting -1 clears the hall choice, so the next Add fails its first check until a
            // hall is picked again.
            comboBox1.SelectedIndex = -1;
            textBox1.Text = string.Empty;
            textBox2.Text = string.Empty;
            comboBox1.Focus();
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (listBoxFilters.SelectedIndex < 0)
            {
                MessageBox.Show("Vyberte filtr!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                listBoxFilters.Focus();
                return;
            }

            // List.Remove deletes the first entry equal to the selected item.
            _filters.Remove((FilterItem) listBoxFilters.SelectedItem);
            // Mono keeps the list's old position through the rebinding below, past the end once the
            // last filter is gone; Refresh brings it back inside the list.
            ((CurrencyManager) BindingContext[_filters]).Refresh();
            listBoxFilters.DataSource = null;
            listBoxFilters.DataSource = _filters;
            comboBox1.Focus();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonSet_Click(object sender, EventArgs e)
        {
            // FormDotovani receives the same list object, not a copy. The form is disposed by hand
            // after ShowDialog returns, because closing a modal dialog does not dispose it.
            FormDotovani form = new FormDotovani(_filters);
            form.ShowDialog();
            form.Dispose();
        }

        private void FormFilterDotovani_KeyDown(object sender, KeyEventArgs e)
        {
            // Focus moves only forward through the inputs; any other key, or Enter on another
            // control, is left to the focused control.
            if (e.KeyCode == Keys.Enter)
            {
                if (comboBox1.Focused)
                {
                    textBox1.Focus();
                    return;
                }

                if (textBox1.Focused)
                {
                    textBox2.Focus();
                    return;
                }

                if (textBox2.Focused)
                {
                    buttonAdd.Focus();
                }
            }
        }
        #endregion
    }
}
