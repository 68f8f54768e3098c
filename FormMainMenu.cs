/*
 * Provides the terminal's main menu. Each button's Click handler opens one screen as a modal
 * dialog, waits for it to close, then disposes it, so only one sub-screen is open at a time and
 * control then returns here. The constructor shows the logged-in user's name and hooks the Escape
 * key. Load sizes the form and sets the starting focus. Escape and the logout button both close
 * this form through end().
 */
using System;
using System.Windows.Forms;
using CYBEREL.WMS.Database.Client;
using CYBEREL.WMS.Common;

namespace CYBEREL.WMS.Terminal
{
    public partial class FormMainMenu : System.Windows.Forms.Form
    {
        public FormMainMenu()
        {
            InitializeComponent();			
			
			// Replaces the designer's placeholder status text with the current user's name, taken
			// from the shared UserObject instance.
			labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            // The designer sets KeyPreview, so the form gets key presses before the focused button
            // does, and Escape works from any control.
            KeyDown += new KeyEventHandler(Menu_KeyDown);
            // An administrator's menu is one row taller, for the order removal button (shown on
            // Load): the bottom row and the status line, anchored to the bottom, move below it
            // and the form scrolls. Set before the first layout, or they stay where they are.
            if (UserObject.Instance.Admin)
                AutoScrollMinSize = new System.Drawing.Size(0, ClientSize.Height + buttonDeleteOBJFromPickUp.Height + 4);
        }
		
		private void Menu_KeyDown(object sender, KeyEventArgs e)
	    {
		    if (e.KeyCode == Keys.Escape)
		    {
			    this.end();
		    }
	    }

        private void buttonLogout_Click(System.Object sender, System.EventArgs e)
        {
            this.end();
        }

	    /// <summary>
	    /// Escape and the logout button both close the form through this one method.
	    /// </summary>
	    private void end()
	    {
		    this.Close();
	    }

	    private void MainMenu_Load(System.Object sender, System.EventArgs e)
	    {
		    FormsHelpers.SetFullScreen(this);
		    // Focus starts on the first full-width button, so key presses act on it instead of on
		    // no control.
		    buttonSupplyPickup.Focus();

		    // The pick-up removal screen is opened only from this button, which only
		    // administrators see.
		    buttonDeleteOBJFromPickUp.Visible = UserObject.Instance.Admin;
	    }

        private void buttonSupplyPickup_Click(object sender, EventArgs e)
        {
            var form = new FormSupplyPickupMain();
            // ShowDialog blocks until the screen closes. A form shown with ShowDialog is only
            // hidden when it closes, not disposed, so the explicit Dispose frees it. Every handler
            // below follows the same pattern.
            form.ShowDialog();
            form.Dispose();
        }

        private void buttonTransfer_Click(object sender, EventArgs e)
        {
            FormLoadTransfer form = new FormLoadTransfer();
            form.ShowDialog();
            form.Dispose();
        }

        private void buttonSupplyExpedition_Click(object sender, EventArgs e)
        {
            // The filter selects expedition supply inventories that are neither loaded nor
            // complete. The enum is cast to int so that its numeric value, not its name, goes into
            // the condition text.
            string query = "Inventaries.[Type] = " + (int)InventaryType.SupplyExpedition + 
                                 " AND Inventaries.DateLoaded is null AND Inventaries.DateComplete is null";
            FormSupplyPickupOpened form = new FormSupplyPickupOpened(query);
            // This must come before ShowDialog, because ShowDialog does not return until the
            // dialog closes.
            form.DisableAutoClose();
            form.ShowDialog();
            form.Dispose();
        }

        private void buttonDeliveryNotes_Click(object sender, EventArgs e)
        {
            var form = new FormDeliveryNoteSelect();
            form.ShowDialog();
            form.Dispose();
        }

        private void buttonReceipt_Click(object sender, EventArgs e)
        {
            FormLoadReceipt form = new FormLoadReceipt();
            form.ShowDialog();
            form.Dispose();
        }

        private void buttonStockChecks_Click(object sender, EventArgs e)
        {
            FormLoadStockCheck form = new FormLoadStockCheck();
            form.ShowDialog();
            form.Dispose();
        }

        private void buttonFindLoc_Click(object sender, EventArgs e)
        {
            FormFindLocations form = new FormFindLocations();
            form.ShowDialog();
            form.Dispose();
        }

        private void buttonFindSkz_Click(object sender, EventArgs e)
        {
            FormFindSKz form = new FormFindSKz();
            form.ShowDialog();
            form.Dispose();
        }

        private void buttonVykryvani_Click(object sender, EventArgs e)
        {
            var form = new FormVykryvaniOpened();
            form.ShowDialog();
            form.Dispose();
        }

        private void buttonDeleteOBJFromPickUp_Click(object sender, EventArgs e)
        {
            FormRemoveOBJPickUp f = new FormRemoveOBJPickUp();
            f.ShowDialog();
            f.Dispose();
        }

        private void buttonPickUp_Click(object sender, EventArgs e)
        {
            FormLoadPickUp f = new FormLoadPickUp();
            f.ShowDialog();
            f.Dispose();
        }

        private void buttonDotovani_Click(object sender, EventArgs e)
        {
            FormFilterDotovani f = new FormFilterDotovani();
            f.ShowDialog();
            f.Dispose();
        }
    }
}
