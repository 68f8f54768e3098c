/*
 * Opens a pick-up by the number typed in textBoxCislo and hands its lines to FormLoadPicUpItems as
 * a modal dialog. load checks the input and finds the Inventaries row of the Pickup type with that
 * number. It refuses the pick-up when ToImport is set or when it has no lines, and otherwise reads
 * all its lines, with product and order, into one DataTable. Enter or the Load button runs load,
 * and Escape or the Back button closes the form. Any exception from the queries ends up in a
 * message box.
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
    /// Entry screen for pick-ups: a pick-up is opened by its number and its lines (with the
    /// product and the ERP order of each) are loaded item by item in FormLoadPicUpItems.
    /// </summary>
    public partial class FormLoadPickUp : Form
    {
        public FormLoadPickUp()
        {
            InitializeComponent();
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            KeyDown += LoadPickUp_KeyDown;
        }

        void LoadPickUp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                load();
            else if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void load()
        {
            try
            {
                if (string.IsNullOrEmpty(textBoxCislo.Text))
                {
                    MessageBox.Show("Musíte zadat číslo pick-upu!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                // If several pick-ups share the number, only the first returned row is checked and
                // opened.
                DataTable dt = DatabaseClient.ExecuteQuery("SELECT ID, ToImport FROM CYBEREL_WMS.dbo.Inventaries WHERE Number = @Cislo AND [Type] = @Type",
                    new SQLParameter("@Cislo", textBoxCislo.Text),
                    new SQLParameter("@Type", (int)InventaryType.Pickup)).Tables[0];
                // A set ToImport flag means the pick-up was already imported, so it is refused
                // here and no further lines are loaded into it.
                if (dt.Rows.Count == 0)
                    MessageBox.Show("Pick-up nenalezen!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                else if (Convert.ToBoolean(dt.Rows[0]["ToImport"]))
                    MessageBox.Show("Pick-up už byl naimportován!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                else
                {
                    // The columns FormLoadPicUpItems reads; LoadedAmount is raised there after each booking.
                    DataTable items = DatabaseClient.ExecuteQuery(@"SELECT Inventaries.Number AS InventaryNumber, Inventaries.ID AS InventaryID, InventaryItems.ID,
                                                                        InventaryItems.Amount, ISNULL(InventaryItems.LoadedAmount, 0) AS LoadedAmount, InventaryItems.RefPhSkz,
                                                                        SKz.EAN, OBJ.Cislo AS OBJCislo, SKz.IDS, SKz.Nazev
                                                                    FROM CYBEREL_WMS.dbo.InventaryItems
                                                                    INNER JOIN CYBEREL_WMS.dbo.Inventaries ON Inventaries.ID = InventaryItems.RefInventary
                                                                    INNER JOIN SKz ON SKz.ID = InventaryItems.RefPhSkz
                                                                    LEFT JOIN OBJ ON OBJ.ID = InventaryItems.RefOrder
                                                                    WHERE InventaryItems.RefInventary = @ID ORDER BY InventaryItems.ID",
                        new SQLParameter("@ID", dt.Rows[0]["ID"])).Tables[0];
                    // The LEFT JOIN keeps lines without an order, with OBJCislo then null. The
                    // INNER JOIN on SKz leaves out lines whose product row is missing. Only a
                    // completely empty result is refused here.
                    if (items.Rows.Count == 0)
                        MessageBox.Show("Pick-up nemá žádné položky!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    else
                    {
                        SoundHelper.PlayOK();
                        // ShowDialog blocks until the item screen is closed, so the clearing below
                        // runs only after the pick-up work is finished.
                        new FormLoadPicUpItems(items).ShowDialog();
                    }
                }
                // This is reached after every outcome except an empty input or an exception,
                // leaving the box ready for the next number.
                textBoxCislo.Text = string.Empty;
                textBoxCislo.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void FormLoadPickUp_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);
            textBoxCislo.Focus();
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
