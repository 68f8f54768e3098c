/*
 * Opens a stock check by the number typed in textBoxCislo and shows FormLoadStockCheckItems for it
 * as a modal dialog. load finds the Inventaries row of the StockCheck type with that number and
 * refuses a missing or already imported one. Otherwise it passes the row's ID and Number on;
 * unlike the pick-up screen, it reads no lines itself. Enter or Load runs load, and Escape or Back
 * closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYBEREL.WMS.Common;
using CYBEREL.WMS.Database;
using CYBEREL.WMS.Database.Client;

namespace CYBEREL.WMS.Terminal
{
    /// <summary>
    /// Entry screen for stock checks ("Inventury"): a stock check is opened by its number and
    /// counted in FormLoadStockCheckItems; imported ones are refused.
    /// </summary>
    public partial class FormLoadStockCheck : Form
    {
        public FormLoadStockCheck()
        {
            InitializeComponent();
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            KeyDown += LoadStockCheck_KeyDown;
        }

        void LoadStockCheck_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                load();
            else if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void load()
        {
            try
            {
                if (string.IsNullOrEmpty(textBoxCislo.Text))
                {
                    MessageBox.Show("Musíte zadat číslo inventury!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                DataTable dt = DatabaseClient.ExecuteQuery("SELECT ID, Number, ToImport FROM CYBEREL_WMS.dbo.Inventaries WHERE Number = @Cislo AND [Type] = @Type",
                    new SQLParameter("@Cislo", textBoxCislo.Text),
                    new SQLParameter("@Type", (int)InventaryType.StockCheck)).Tables[0];
                // Only the first matching row is used. A set ToImport flag means the stock check
                // was already imported, and it is not opened again.
                if (dt.Rows.Count == 0)
                    MessageBox.Show("Inventura nenalezena!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                else if (Convert.ToBoolean(dt.Rows[0]["ToImport"]))
                    MessageBox.Show("Inventura už byla naimportována!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                else
                {
                    SoundHelper.PlayOK();
                    // The number passed on is the one stored in the row, not the typed text.
                    // ShowDialog blocks until the count screen closes, and only then is the input
                    // cleared for the next number.
                    new FormLoadStockCheckItems(Convert.ToInt32(dt.Rows[0]["ID"]), dt.Rows[0]["Number"].ToString()).ShowDialog();
                }
                textBoxCislo.Text = string.Empty;
                textBoxCislo.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void FormLoadStockCheck_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);
            textBoxCislo.Focus();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonLoad_Click(object sender, EventArgs e)
        {
            load();
        }
    }
}
