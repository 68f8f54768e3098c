/*
 * Asks for a count between zero and a maximum, starting from an offered value. OK or Enter stores
 * the value in ReturnValue and closes with DialogResult.OK; Zpět or Escape closes with Cancel.
 */
using System;
using System.Windows.Forms;
using CYBEREL.WMS.Common;

namespace CYBEREL.WMS.Terminal
{
    /// <summary>
    /// Asks for a count from 0 up to maximum, offering value; OK leaves it in ReturnValue.
    /// </summary>
    public partial class DialogCount : Form
    {
        public int ReturnValue { get; private set; }

        public DialogCount(int value, int maximum)
        {
            InitializeComponent();
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            // Maximum must be set before Value, because NumericUpDown rejects a Value above its
            // current Maximum. Math.Min caps the offer, so value 12 with maximum 5 starts at 5.
            numericUpDownCount.Maximum = maximum;
            numericUpDownCount.Value = Math.Min(value, maximum);
            labelMaximum.Text = "max. " + maximum;
        }

        private void ok()
        {
            // ReturnValue is written only here, so after a Cancel it keeps its default of 0.
            ReturnValue = (int)numericUpDownCount.Value;
            // Setting DialogResult closes a form shown with ShowDialog and returns that result to
            // the caller.
            DialogResult = DialogResult.OK;
        }

        private void DialogCount_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview, set in the designer, lets the form see Enter and Escape while the number
            // field has focus.
            if (e.KeyCode == Keys.Enter)
                ok();
            else if (e.KeyCode == Keys.Escape)
                DialogResult = DialogResult.Cancel;
        }

        private void DialogCount_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);
            numericUpDownCount.Focus();
            FormsHelpers.NumericUpDownSelectAll(numericUpDownCount);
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
