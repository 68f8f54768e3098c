/*
 * Looks up one warehouse location from its typed or scanned code and lists the goods stored there.
 * The text is parsed into a Location, whose hall shortcut, aisle, rack, floor and window fill the
 * query parameters. The result rows are written line by line into the read-only multiline box.
 * Enter or the load button runs the lookup, and Escape or the back button closes the form.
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
    /// "Lokace": a scanned location and the goods it holds (code, name, amount).
    /// </summary>
    public partial class FormFindLocations : Form
    {
        public FormFindLocations()
        {
            InitializeComponent();
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            // With KeyPreview on, the form sees an Enter pressed in the location box and runs the
            // lookup.
            KeyDown += FindLocations_KeyDown;
        }

        void FindLocations_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                load();
            else if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void load()
        {
            // Cleared before parsing, so a failed lookup never leaves the previous location's
            // goods on screen.
            textBoxItems.Text = string.Empty;
            try
            {
                // Any exception from parsing the text or running the query is caught below and
                // shown in a message box.
                Location loc = new Location(textBoxLoc.Text);
                // The LEFT JOINs give one row with no goods for an empty location, and no row for an unknown one.
                DataTable dt = DatabaseClient.ExecuteQuery(@"SELECT SKz.IDS, SKz.Nazev, LocationItems.Amount
                                                            FROM CYBEREL_WMS.dbo.Locations
                                                            INNER JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall
                                                            LEFT JOIN CYBEREL_WMS.dbo.LocationItems ON LocationItems.RefLocation = Locations.ID AND LocationItems.Amount > 0
                                                            LEFT JOIN SKz ON SKz.ID = LocationItems.RefPhSkz
                                                            WHERE Halls.ShortCut = @Hall AND Locations.Aisle = @Aisle AND Locations.Rack = @Rack AND Locations.Floor = @Floor AND Locations.Window = @Window
                                                            ORDER BY SKz.IDS",
                    new SQLParameter("@Hall", loc.Hall),
                    new SQLParameter("@Aisle", loc.Aisle),
                    new SQLParameter("@Rack", loc.Rack),
                    new SQLParameter("@Floor", loc.Floor),
                    new SQLParameter("@Window", loc.Window)).Tables[0];
                // No row means no location matched the hall and all four coordinates.
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("Lokace nenalezena!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    textBoxLoc.SelectAll();
                    return;
                }
                SoundHelper.PlayOK();
                textBoxItems.Text = "Lokace: " + loc.ToString();
                foreach (DataRow row in dt.Rows)
                {
                    // A null Amount comes from the LEFT JOIN finding no stock, which gives the
                    // single 'empty' line; otherwise the amount shows up to three decimals, so
                    // 12.500 prints as 12.5 and 3 as 3.
                    if (row["Amount"] == DBNull.Value)
                        textBoxItems.Text += "\r\nLokace je prázdná.";
                    else
                        textBoxItems.Text += "\r\n" + row["IDS"] + " " + row["Nazev"] + ": " + Convert.ToDecimal(row["Amount"]).ToString("0.###") + " Ks";
                }
                // Selecting the text lets the next scan or typed code replace it; the error paths
                // do the same.
                textBoxLoc.SelectAll();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                textBoxLoc.SelectAll();
            }
        }

        private void FormFindLocations_Load(object sender, EventArgs e)
        {
            // Focus starts in the location box so the first entry lands there.
            FormsHelpers.SetFullScreen(this);
            textBoxLoc.Focus();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonLoad_Click(object sender, EventArgs e)
        {
            load();
        }
    }
}
