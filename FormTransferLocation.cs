/*
 * Moves every stock line with a positive amount from one location to another under a single new
 * transfer document. Enter in the source box validates the source and moves focus to the
 * destination box. Enter in the destination box, or the transfer button, runs transfer. Transfer
 * revalidates the source, validates the destination and reads the source's stock lines. It then
 * creates the transfer and calls a stored procedure once per line with that line's full amount.
 * After success both boxes are cleared and focus returns to the source box for the next move.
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
    /// "Přenos lokace": everything a location holds moved to another location, line by line on a
    /// new transfer with both locations fixed.
    /// </summary>
    public partial class FormTransferLocation : Form
    {
        public FormTransferLocation()
        {
            InitializeComponent();
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            KeyDown += TransferLocation_KeyDown;
        }

        void TransferLocation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
            else if (e.KeyCode == Keys.Enter)
            {
                if (textBoxSrcLoc.Focused)
                    loadSrcLoc();
                else if (textBoxDestLoc.Focused)
                    transfer();
            }
        }

        /// <summary>
        /// Returns null when Documents.LoadLocation rejects the text. The text is then selected so
        /// the next entry replaces it.
        /// </summary>
        private Location loadSrcLoc()
        {
            Location src = Documents.LoadLocation(textBoxSrcLoc.Text, "Zdrojová");
            if (src == null)
            {
                textBoxSrcLoc.Focus();
                textBoxSrcLoc.SelectAll();
            }
            else
                textBoxDestLoc.Focus();
            return src;
        }

        private void transfer()
        {
            // The source is read again from its box, so edits made after the first Enter still
            // count.
            Location src = loadSrcLoc();
            if (src == null)
                return;
            Location dest = Documents.LoadLocation(textBoxDestLoc.Text, "Cílová");
            if (dest == null)
            {
                textBoxDestLoc.Focus();
                textBoxDestLoc.SelectAll();
                return;
            }
            try
            {
                // Only lines with Amount greater than zero are moved, so empty or negative lines
                // stay on the source.
                DataTable items = DatabaseClient.ExecuteQuery("SELECT ID, Amount FROM CYBEREL_WMS.dbo.LocationItems WHERE RefLocation = @IDLoc AND Amount > 0",
                    new SQLParameter("@IDLoc", src.ID)).Tables[0];
                // This check runs before Documents.Create, so an empty source creates no transfer
                // document.
                if (items.Rows.Count == 0)
                {
                    MessageBox.Show("Na zdrojové lokaci není žádná zásoba!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                string number;
                // Documents.Create returns the new transfer's ID and puts its number in `number`
                // for the confirmation message.
                int transferID = Documents.Create(InventaryType.Transfer, src.ID, dest.ID, out number);
                // Each line is sent in its own call. A failure partway through ends in the catch,
                // and the lines already sent stay on the transfer.
                foreach (DataRow item in items.Rows)
                {
                    DatabaseClient.ExecuteNonQuery("EXEC PROC_InsertTransferItemToWMS @refInventary, @refLocationItem, @refDestLocation, @amount, @movementType, @user, @terminal",
                        new SQLParameter("@refInventary", transferID), new SQLParameter("@refLocationItem", item["ID"]),
                        new SQLParameter("@refDestLocation", dest.ID), new SQLParameter("@amount", item["Amount"]),
                        new SQLParameter("@movementType", (int)WMSMovementType.LocationTransfer),
                        new SQLParameter("@user", UserObject.Instance.ID), new SQLParameter("@terminal", UserObject.Instance.Terminal));
                }
                SoundHelper.PlayOK();
                // The count is the number of lines moved. For example, three rows give "(položek:
                // 3)".
                MessageBox.Show("Lokace přenesena převodem č. " + number + " (položek: " + items.Rows.Count + ").", "Přenos lokace", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                textBoxSrcLoc.Text = string.Empty;
                textBoxDestLoc.Text = string.Empty;
                textBoxSrcLoc.Focus();
            }
            catch (Exception ex)
            {
                // On failure both boxes keep their text, so the same transfer can be retried.
                MessageBox.Show("Přenos lokace se nezdařil! " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void FormTransferLocation_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);
            textBoxSrcLoc.Focus();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonTransfer_Click(object sender, EventArgs e)
        {
            transfer();
        }
    }
}
