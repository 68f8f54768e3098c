/*
 * Shows every row of the Halls table in a grid and lets the user pick one with Vybrat or Enter.
 * The chosen hall's ShortCut is left in `SelectedHall` for the caller to read after the form
 * closes. Zpět and Escape close the form without changing it. The list is loaded once, when the
 * form loads.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using CYBEREL.WMS.Database.Client;
using CYBEREL.WMS.Common;

namespace CYBEREL.WMS.Terminal
{
    public partial class FormSelectHall : Form
    {
        private DataTable _halls = null;

        /// <summary>
        /// Starts empty and is set only by `selectHall`, so an empty value after closing means no
        /// hall was chosen.
        /// </summary>
        public string SelectedHall { get; set; }

        public FormSelectHall()
        {
            InitializeComponent();
            this.labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;

            this.SelectedHall = string.Empty;
            this.KeyDown += new KeyEventHandler(this.Select_KeyDown);
        }

        private void Select_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.selectHall();
            else if (e.KeyCode == Keys.Escape)
                this.end();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            this.end();
        }

        private void end()
        {
            this.Close();
        }

        private void buttonSelect_Click(object sender, EventArgs e)
        {
            this.selectHall();
        }

        private void selectHall()
        {
            // The range check ignores the call when the grid has no current row (index -1).
            if (this.dataGridHalls.CurrentRowIndex >= 0 && this.dataGridHalls.CurrentRowIndex < this._halls.Rows.Count)
            {
                // The ShortCut is stored before closing, so it is ready by the time the caller
                // regains control.
                this.SelectedHall = this._halls.Rows[this.dataGridHalls.CurrentRowIndex]["ShortCut"].ToString();
                this.end();
            }
        }

        private void loadHalls()
        {
            // Every hall is loaded. With none, the select button is disabled and the grid is left
            // unbound.
            this._halls = DatabaseClient.ExecuteQuery("SELECT * FROM CYBEREL_WMS.dbo.Halls").Tables[0];
            if (this._halls == null || this._halls.Rows.Count < 1)
                this.buttonSelect.Enabled = false;
            else
                this.loadDataToGridView();
        }

        private void loadDataToGridView()
        {
            if (this._halls == null || this._halls.Rows.Count < 1)
            {
                this.dataGridHalls.DataSource = null;
                return;
            }

            this.dataGridHalls.DataSource = this._halls;

            DataGridTableStyle tableStyle = new DataGridTableStyle();
            tableStyle.MappingName = this._halls.TableName;

            DataGridTextBoxColumn textStyleCol = new DataGridTextBoxColumn();

            // Width 0 keeps the ID column bound for lookups but hides it from view.
            textStyleCol.Width = 0;
            textStyleCol.MappingName = "ID";
            textStyleCol.HeaderText = "ID";
            tableStyle.GridColumnStyles.Add(textStyleCol);

            textStyleCol = new DataGridTextBoxColumn();
            // With the grid 232 wide, (232 - 25) / 3 = 69, so Zkratka gets 69 and Popis 138.
            textStyleCol.Width = (this.dataGridHalls.Width - 25) / 3;
            textStyleCol.MappingName = "ShortCut";
            textStyleCol.HeaderText = "Zkratka";
            tableStyle.GridColumnStyles.Add(textStyleCol);

            textStyleCol = new DataGridTextBoxColumn();
            textStyleCol.Width = 2 * ((this.dataGridHalls.Width - 25) / 3);
            textStyleCol.MappingName = "Text";
            textStyleCol.HeaderText = "Popis";
            tableStyle.GridColumnStyles.Add(textStyleCol);

            this.dataGridHalls.TableStyles.Clear();
            this.dataGridHalls.TableStyles.Add(tableStyle);
        }

        private void FormSelectHall_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);
            // Halls are not reloaded later, so the list stays as it was when the form opened.
            this.loadHalls();
        }
    }
}
