/*
 * Turns the scanned or typed text into a Location and asks Documents.Find about it. Enter and the
 * OK button both go through load, while Escape and Back cancel. On a miss or an exception the user
 * sees a message, and the box is emptied and refocused so the next scan starts clean; the dialog
 * stays open until a hit or a cancel.
 */
using System;
using System.Windows.Forms;
using CYBEREL.WMS.Common;
using CYBEREL.WMS.Terminal;

namespace CYBEREL.WMS.Terminal2
{
    /// <summary>
    /// Asks for a location to be scanned; closes with OK when it exists, with it and its ID in
    /// SelecteLocation.
    /// </summary>
    public partial class FormLoadLocation : Form
    {
        public Location SelecteLocation { get; private set; }

        public FormLoadLocation()
        {
            InitializeComponent();
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
        }

        private void load()
        {
            // Any exception from building or finding the location is shown with its message
            // instead of closing the dialog.
            try
            {
                Location location = new Location(textBoxLocation.Text);
                if (Documents.Find(location))
                {
                    SelecteLocation = location;
                    DialogResult = DialogResult.OK;
                    // Returning skips the clearing below, so the found text stays in the box while
                    // the dialog closes.
                    return;
                }
                MessageBox.Show("Lokace nenalezena!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            // Reached on both failure paths, so the next scan replaces the rejected text instead
            // of being appended to it.
            textBoxLocation.Text = string.Empty;
            textBoxLocation.Focus();
        }

        private void FormLoadLocation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                load();
            else if (e.KeyCode == Keys.Escape)
                DialogResult = DialogResult.Cancel;
        }

        private void FormLoadLocation_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);
            textBoxLocation.Focus();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            load();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
