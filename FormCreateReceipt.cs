/*
 * Confirms and creates a new receipt. Enter or Vytvořit calls Documents.Create with no locations
 * and plays a sound. It then opens FormLoadReceiptItems modally for the new ID and number, and
 * closes this form when that screen returns. Escape or Zpět closes without creating anything.
 */
using System;
using System.Windows.Forms;
using CYBEREL.WMS.Common;

namespace CYBEREL.WMS.Terminal
{
    /// <summary>
    /// "Vytvořit nový" of the receipt: a new receipt numbered from its range, opened for loading.
    /// </summary>
    public partial class FormCreateReceipt : Form
    {
        public FormCreateReceipt()
        {
            InitializeComponent();
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            // With KeyPreview on, Enter creates a receipt even while Zpět has focus.
            KeyDown += CreateReceipt_KeyDown;
        }

        void CreateReceipt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                create();
            else if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void create()
        {
            try
            {
                string number;
                // A receipt fixes no source or destination. Create throws when the number range
                // gives no number, and the catch below shows that message.
                int id = Documents.Create(InventaryType.Receipt, null, null, out number);
                SoundHelper.PlayOK();
                new FormLoadReceiptItems(id, number).ShowDialog();
                // Close runs only after the loading screen's ShowDialog returns. On a failure this
                // form stays open, so the user can try again.
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void FormCreateReceipt_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);
            buttonCreate.Focus();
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
