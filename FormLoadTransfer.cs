/*
 * Lets a terminal user type a transfer number and open that transfer's items, or branch to
 * creating a transfer or moving a location. Enter or the Load button runs load(), and Escape or
 * the Back button closes the form. load() looks up the number among transfer-type inventaries,
 * refuses one already flagged ToImport, and otherwise opens FormLoadTransferItems with the row's
 * ID and number. Every child form is shown modally and disposed once it returns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYBEREL.WMS.Common;
using CYBEREL.WMS.Database;
using CYBEREL.WMS.Database.Client;

namespace CYBEREL.WMS.Terminal
{
    public partial class FormLoadTransfer : Form
    {
        public FormLoadTransfer()
        {
            InitializeComponent();
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            // KeyPreview is set in InitializeComponent, so Enter and Escape reach this handler
            // even while textBoxCislo has focus.
            KeyDown += LoadTransfer_KeyDown;
        }

        void LoadTransfer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                load();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                end();
            }
        }

        private void load()
        {
            try
            {
                // Empty text skips the query and only warns; the box is still cleared and
                // refocused below.
                if (!string.IsNullOrEmpty(textBoxCislo.Text))
                {
                    SQLParameter[] parameters = new SQLParameter[1];
                    parameters[0] = new SQLParameter();
                    parameters[0].Name = "@Cislo";
                    parameters[0].Value = textBoxCislo.Text;

                    // The typed number goes in as a parameter. Only rows of type 601 are returned.
                    DataTable dt =  DatabaseClient.ExecuteQuery("SELECT ID, Number, ToImport FROM CYBEREL_WMS.dbo.Inventaries WHERE Number = @Cislo AND [Type] = " + (int)InventaryType.Transfer, parameters).Tables[0];

                    // If the number matches several rows, only the first is used.
                    if (dt != null && dt.Rows.Count != 0)
                    {
                        // A true ToImport value blocks opening the transfer; the user gets a
                        // warning instead.
                        if (Convert.ToBoolean(dt.Rows[0]["ToImport"]))
                        {
                            MessageBox.Show("Převod už byl naimportován do Pohody!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            SoundHelper.PlayOK();

                            // The ID column is converted to int and Number to string before being
                            // passed to the items form.
                            FormLoadTransferItems f = new FormLoadTransferItems(Convert.ToInt32(dt.Rows[0]["ID"]), dt.Rows[0]["Number"].ToString());
                            f.ShowDialog();
                            f.Dispose();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Převod nenalezen!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }

                }
                else
                {
                    MessageBox.Show("Musíte zadat číslo převodu!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }

                // Reached after every outcome except an exception, so the next number starts in an
                // empty box.
                textBoxCislo.Text = string.Empty;
                textBoxCislo.Focus();
            }
            catch (Exception ex)
            {
                // Any failure, the query included, shows only the exception message; the typed
                // number stays because the clearing lines are skipped.
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void end()
        {
            Close();
        }

        private void FormLoadTransfer_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);
            textBoxCislo.Focus();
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
            FormCreateTransfer f = new FormCreateTransfer();
            f.ShowDialog();
            f.Dispose();
        }

        private void buttonTransferLoc_Click(object sender, EventArgs e)
        {
            FormTransferLocation f = new FormTransferLocation();
            f.ShowDialog();
            f.Dispose();
        }
    }
}
