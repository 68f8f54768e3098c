/*
 * Looks up one product from a scanned or typed value and lists each location that holds a positive
 * amount of it. Both lookups read straight from the database. Enter or the Load button runs load,
 * and Escape or the Back button closes the form. load finds the product row first, queries its
 * location items by that row's ID, and writes the result as text lines into textBoxItems. Any
 * exception is shown in a message box.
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
    /// "Stavy": a scanned product (EAN, alternative EAN or code) and the locations that hold it,
    /// with their amounts.
    /// </summary>
    public partial class FormFindSKz : Form
    {
        public FormFindSKz()
        {
            InitializeComponent();
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            KeyDown += FindSKz_KeyDown;
        }

        void FindSKz_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                load();
            else if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void load()
        {
            // Cleared before the input check, so a rejected or failed lookup never leaves the
            // previous product's result on screen.
            textBoxItems.Text = string.Empty;
            if (string.IsNullOrEmpty(textBoxEAN.Text))
            {
                MessageBox.Show("Musíte zadat EAN zásoby!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }
            try
            {
                // The query gets code.EAN rather than the raw text, so whatever GoodsCode makes of
                // the input is what gets compared with EAN, alternative EAN and IDS.
                GoodsCode code = new GoodsCode(textBoxEAN.Text);
                // As the other screens look a product up: EAN or alternative EAN first, then the code (IDS), in the configured store.
                DataTable skz = DatabaseClient.ExecuteQuery(@"SELECT SKz.ID, SKz.IDS, SKz.Nazev FROM SKz
                                                             WHERE (SKz.EAN = @EAN OR EXISTS(SELECT ID FROM SkzNC WHERE SkzNC.RefAg = SKz.ID AND SkzNC.EAN = @EAN) OR SKz.IDS = @EAN)
                                                             AND (@Sklad IS NULL OR SKz.RefSklad = @Sklad)
                                                             ORDER BY CASE WHEN SKz.IDS = @EAN THEN 1 ELSE 0 END",
                    new SQLParameter("@EAN", code.EAN),
                    new SQLParameter("@Sklad", ConfigHelper.Configuration.Store)).Tables[0];
                // Only the first row is used. The ORDER BY puts EAN matches (0) before IDS matches
                // (1), so a value that is one product's EAN and another's IDS opens the EAN
                // product. A null configured store drops the store filter.
                if (skz.Rows.Count == 0)
                {
                    MessageBox.Show("Zásoba nenalezena!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    textBoxEAN.SelectAll();
                    return;
                }
                // Only locations with Amount above zero are returned, sorted by the locations'
                // Order column. The sound below plays even when this returns no rows.
                DataTable dt = DatabaseClient.ExecuteQuery(@"SELECT Halls.ShortCut, Locations.Aisle, Locations.Rack, Locations.Floor, Locations.Window, LocationItems.Amount
                                                            FROM CYBEREL_WMS.dbo.LocationItems
                                                            INNER JOIN CYBEREL_WMS.dbo.Locations ON Locations.ID = LocationItems.RefLocation
                                                            INNER JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall
                                                            WHERE LocationItems.RefPhSkz = @ID AND LocationItems.Amount > 0 ORDER BY Locations.[Order]",
                    new SQLParameter("@ID", skz.Rows[0]["ID"])).Tables[0];
                SoundHelper.PlayOK();
                textBoxItems.Text = "Kód: " + skz.Rows[0]["IDS"] + "\r\nNázev: " + skz.Rows[0]["Nazev"];
                if (dt.Rows.Count == 0)
                    textBoxItems.Text += "\r\nNení na žádné lokaci.";
                foreach (DataRow row in dt.Rows)
                {
                    Location loc = new Location { Hall = row["ShortCut"].ToString(), Aisle = row["Aisle"].ToString(), Rack = row["Rack"].ToString(), Floor = row["Floor"].ToString(), Window = row["Window"].ToString() };
                    // Each line reads location, dash, amount. The format "0.###" keeps at most
                    // three decimals and drops trailing zeros, so 12.500 becomes 12.5 and 3.000
                    // becomes 3.
                    textBoxItems.Text += "\r\n" + loc.ToString() + " - " + Convert.ToDecimal(row["Amount"]).ToString("0.###") + " Ks";
                }
                // Selecting the input lets the next scan replace it instead of appending to it.
                textBoxEAN.SelectAll();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void FormFindSKz_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);
            textBoxEAN.Focus();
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
