/*
 * Collects an optional source and destination location, checks each filled one with
 * Documents.LoadLocation, and creates a transfer. A null side is left to be scanned on each line.
 * Enter in the source field only checks that field and moves on to the destination. Enter anywhere
 * else, or Vytvořit, creates the transfer. A successful create opens FormLoadTransferItems modally
 * and closes this form once that screen returns.
 */
using System;
using System.Windows.Forms;
using CYBEREL.WMS.Common;

namespace CYBEREL.WMS.Terminal
{
    /// <summary>
    /// "Vytvořit nový" of the transfer: a new transfer numbered from its range, optionally with a
    /// source and a destination fixed for every line, opened for loading.
    /// </summary>
    public partial class FormCreateTransfer : Form
    {
        public FormCreateTransfer()
        {
            InitializeComponent();
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            KeyDown += CreateTransfer_KeyDown;
        }

        void CreateTransfer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
            else if (e.KeyCode == Keys.Enter)
            {
                // Enter from the destination field or any other focused control goes straight to
                // create, which checks both fields again.
                if (textBoxSrcLoc.Focused)
                {
                    // An empty source moves on without a lookup. A filled one moves on only if the
                    // location exists and is not blocked. Otherwise LoadLocation has already shown
                    // its message and focus stays.
                    if (textBoxSrcLoc.Text.Length == 0 || Documents.LoadLocation(textBoxSrcLoc.Text, "Zdrojová") != null)
                        textBoxDestLoc.Focus();
                }
                else
                    create();
            }
        }

        private void create()
        {
            // An empty field leaves that side free; a filled one must be a usable location.
            Location src = null, dest = null;
            // The assignment inside the condition keeps the loaded location for Create. A blocked
            // source, for example, shows its message, yields null and returns focus to the source
            // field with nothing created.
            if (textBoxSrcLoc.Text.Length > 0 && (src = Documents.LoadLocation(textBoxSrcLoc.Text, "Zdrojová")) == null)
            {
                textBoxSrcLoc.Focus();
                return;
            }
            if (textBoxDestLoc.Text.Length > 0 && (dest = Documents.LoadLocation(textBoxDestLoc.Text, "Cílová")) == null)
            {
                textBoxDestLoc.Focus();
                return;
            }
            try
            {
                string number;
                // An empty field passes null, which Create writes into the Transfers row as a side
                // left open.
                int id = Documents.Create(InventaryType.Transfer, src == null ? null : src.ID, dest == null ? null : dest.ID, out number);
                SoundHelper.PlayOK();
                new FormLoadTransferItems(id, number).ShowDialog();
                // Reached only after the loading screen closes. If Create fails, the catch keeps
                // this form open with both fields filled.
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void FormCreateTransfer_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);
            textBoxSrcLoc.Focus();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonCreate_Click(object sender, EventArgs e)
        {
            create();
        }
    }
}
