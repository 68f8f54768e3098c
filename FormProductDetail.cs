/*
 * Shows one product's code, name and EAN, looked up by ID, together with location texts passed in
 * by the caller, in a full-screen form. The constructor fills the location list and picks the
 * starting tab before Load runs the SKz query. A missing row or a failed query only shows a
 * message box and leaves the labels as designed. Enter, Escape and the back button all close the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYBEREL.WMS.Common;
using CYBEREL.WMS.Database;
using CYBEREL.WMS.Database.Client;

namespace CYBEREL.WMS.Terminal
{
    /// <summary>
    /// A product (SKz) in three tabs: its data, its pictures (none are kept: a blank image) and
    /// the locations list its caller gives (may be null); opens on the tab asked for.
    /// </summary>
    public partial class FormProductDetail : Form
    {
        /// <summary>
        /// `new` is needed because the nested type hides the inherited Control.TabIndex member. The
        /// values cast to 0, 1 and 2 and become tabControl1.SelectedIndex directly, so their order
        /// must match the order of the tab pages.
        /// </summary>
        public new enum TabIndex { DETAIL, IMAGES, LOCATIONS }

        /// <summary>
        /// ID of the SKz row that Load reads.
        /// </summary>
        private int _skzID;

        public FormProductDetail(int skzID, Dictionary<Location, string> locations, FormProductDetail.TabIndex tab)
        {
            InitializeComponent();
            _skzID = skzID;
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            if (locations != null)
            {
                // Only the dictionary's values, the display texts, are listed, in the dictionary's
                // enumeration order; the Location keys are not used.
                foreach (string text in locations.Values)
                    listBoxLocations.Items.Add(text);
            }
            tabControl1.SelectedIndex = (int)tab;
        }

        private void FormProductDetail_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);
            try
            {
                // The ID is passed as a parameter, and only the first returned row is read.
                DataTable skz = DatabaseClient.ExecuteQuery("SELECT IDS, Nazev, EAN FROM SKz WHERE ID = @ID", new SQLParameter("@ID", _skzID)).Tables[0];
                if (skz.Rows.Count > 0)
                {
                    labelCode.Text = skz.Rows[0]["IDS"].ToString();
                    labelName.Text = skz.Rows[0]["Nazev"].ToString();
                    labelEAN.Text = skz.Rows[0]["EAN"].ToString();
                }
                else
                {
                    MessageBox.Show("Zásoba nenalezena!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        private void FormProductDetail_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
                Close();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
