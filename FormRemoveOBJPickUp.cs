/*
 * Deletes all pick-up lines of one ERP order. The user types a pick-up number and an order number,
 * the pick-up is looked up, the user confirms, and the matching InventaryItems rows of that
 * pick-up are deleted. Enter moves from the pick-up box to the order box and then runs the
 * removal, which the Vyřadit button also runs. Escape and Zpět close the form. Each failed step
 * shows a message and focuses the box to correct. After a success both boxes are cleared for the
 * next pair.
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
    /// "Pick-up - vyřadit OBJ" (administrators): takes the lines of one ERP order out of an open
    /// pick-up; the pick-up and the order are given by their numbers.
    /// </summary>
    public partial class FormRemoveOBJPickUp : Form
    {
        public FormRemoveOBJPickUp()
        {
            InitializeComponent();
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            // Attached in code. KeyPreview, set in the designer, lets this handler see keys
            // pressed inside the text boxes.
            KeyDown += RemoveOBJPickUp_KeyDown;
        }

        void RemoveOBJPickUp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
            else if (e.KeyCode == Keys.Enter && textBoxPickUp.Focused)
            {
                // Enter in the pick-up box only advances focus, so the removal starts from the
                // order box or the button.
                textBoxOBJ.Focus();
                textBoxOBJ.SelectAll();
            }
            else if (e.KeyCode == Keys.Enter && textBoxOBJ.Focused)
                remove();
        }

        private void remove()
        {
            try
            {
                // Only empty text is rejected. Whitespace passes and then simply matches nothing.
                if (string.IsNullOrEmpty(textBoxPickUp.Text) || string.IsNullOrEmpty(textBoxOBJ.Text))
                {
                    MessageBox.Show("Musíte zadat číslo pick-upu a objednávky!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                // The pick-up must have the pick-up type and ToImport = 0; any other pick-up with
                // the same number is treated as not found.
                DataTable dt = DatabaseClient.ExecuteQuery("SELECT ID FROM CYBEREL_WMS.dbo.Inventaries WHERE Number = @Cislo AND ToImport = 0 AND [Type] = @Type",
                    new SQLParameter("@Cislo", textBoxPickUp.Text),
                    new SQLParameter("@Type", (int)InventaryType.Pickup)).Tables[0];
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("Otevřený pick-up nenalezen!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    textBoxPickUp.Focus();
                    textBoxPickUp.SelectAll();
                    return;
                }
                // The default button is No (Button2), so an Enter that reaches the dialog cancels
                // instead of deleting.
                if (MessageBox.Show("Vyřadit objednávku " + textBoxOBJ.Text + " z pick-upu " + textBoxPickUp.Text + "?", "Upozornění", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;
                // Deletion is limited to the found pick-up's ID, using the first row if several
                // match. The subquery takes every OBJ row with that Cislo. The returned count is
                // both the zero check below and the number shown to the user.
                int removed = DatabaseClient.ExecuteNonQuery("DELETE FROM CYBEREL_WMS.dbo.InventaryItems WHERE RefInventary = @ID AND RefOrder IN (SELECT ID FROM OBJ WHERE Cislo = @OBJ)",
                    new SQLParameter("@ID", dt.Rows[0]["ID"]),
                    new SQLParameter("@OBJ", textBoxOBJ.Text));
                // Zero deleted rows covers both an unknown order number and an order with no lines
                // in this pick-up.
                if (removed == 0)
                {
                    MessageBox.Show("Objednávka v pick-upu nenalezena!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    textBoxOBJ.Focus();
                    textBoxOBJ.SelectAll();
                    return;
                }
                SoundHelper.PlayOK();
                MessageBox.Show("Vyřazeno položek: " + removed, "Info", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                // Both boxes are cleared and focus returns to the pick-up box, ready for the next
                // removal.
                textBoxOBJ.Text = string.Empty;
                textBoxPickUp.Text = string.Empty;
                textBoxPickUp.Focus();
            }
            catch (Exception ex)
            {
                // Any database error is shown as a warning and the typed values stay in place for
                // a retry.
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void FormRemoveOBJPickUp_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);
            textBoxPickUp.Focus();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            remove();
        }
    }
}
