/*
 * Puts an action behind a PIN: the caller passes the message and which PIN key to check, and ok
 * compares the typed text through UserPins.Instance. UserPins.Load must have run for the signed-in
 * user, or every code is refused. Enter and OK run ok, while Escape and Back cancel.
 */
using System;
using System.Windows.Forms;
using CYBEREL.WMS.Common;
using CYBEREL.WMS.Terminal;

namespace CYBEREL.WMS.Terminal2
{
    /// <summary>
    /// Shows the message and asks for the signed-in user's code of one PIN key; closes with OK
    /// only for the right code, a wrong one is refused.
    /// </summary>
    public partial class FormPin : Form
    {
        /// <summary>
        /// Holds the PIN key number, not the code; UserPins looks up the code for this key.
        /// </summary>
        private int _pin;

        public FormPin(string message, int pin)
        {
            InitializeComponent();
            _pin = pin;
            labelMessage.Text = message;
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
        }

        private void ok()
        {
            if (UserPins.Instance.Check(_pin, textBoxPin.Text))
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("Neplatný PIN!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                // A refused code is cleared so the masked box holds no stale characters for the
                // retry.
                textBoxPin.Text = string.Empty;
                textBoxPin.Focus();
            }
        }

        private void FormPin_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so keys typed into the PIN box reach this handler.
            if (e.KeyCode == Keys.Enter)
                ok();
            else if (e.KeyCode == Keys.Escape)
                DialogResult = DialogResult.Cancel;
        }

        private void FormPin_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);
            textBoxPin.Focus();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            ok();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
