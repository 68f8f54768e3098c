using System;
using Microsoft.WindowsCE.Forms;
using System.Windows.Forms;
using CYBEREL.WMS.Common;

namespace CYBEREL.WMS.Terminal
{
    public partial class FormMainMenu : Form
    {
        /// <summary>
        /// Root menu after login. The user name replaces the placeholder status text set in the
        /// designer.
        /// </summary>
        public FormMainMenu()
        {
            InitializeComponent();
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            // Escape closes the menu just like the logout button. KeyPreview in the designer lets
            // the form see the key first.
            KeyDown += Menu_KeyDown;
        }

        void Menu_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                end();
            }
        }

        private void buttonLogout_Click(object sender, EventArgs e)
        {
            end();
        }

        private void buttonFindLocations_Click(object sender, EventArgs e)
        {
            FormFindLocations f = new FormFindLocations();
            f.ShowDialog();
        }

        private void buttonFindSkz_Click(object sender, EventArgs e)
        {
            FormFindSKz f = new FormFindSKz();
            f.ShowDialog();
        }

        private void end()
        {
            Close();
        }

        private void MainMenu_Load(object sender, EventArgs e)
        {
            // The full-screen setting is applied on Load, before the form is shown.
            FormsHelpers.SetFullScreen(this);

            if (!UserObject.Instance.Admin)
            {
                // The pick-up removal screen is opened only from this button, which
                // non-administrators never see.
                buttonDeleteOBJFromPickUp.Hide();
            }
        }

        private void buttonReceipt_Click(object sender, EventArgs e)
        {
            FormLoadReceipt f = new FormLoadReceipt();
            f.ShowDialog();
        }

        private void buttonTransfer_Click(object sender, EventArgs e)
        {
            // Every submenu is opened as a modal dialog, so the menu waits until that screen
            // closes.
            FormLoadTransfer f = new FormLoadTransfer();
            f.ShowDialog();
        }

        private void buttonDeleteOBJFromPickUp_Click(object sender, EventArgs e)
        {
            FormRemoveOBJPickUp f = new FormRemoveOBJPickUp();
            f.ShowDialog();
        }

        private void buttonPickUp_Click(object sender, EventArgs e)
        {
            FormLoadPickUp f = new FormLoadPickUp();
            f.ShowDialog();
        }

        private void buttonStockCheck_Click(object sender, EventArgs e)
        {
            FormLoadStockCheck f = new FormLoadStockCheck();
            f.ShowDialog();
        }

        private void buttonDotovani_Click(object sender, EventArgs e)
        {
            FormFilterDotovani f = new FormFilterDotovani();
            f.ShowDialog();
        }
    }
}
