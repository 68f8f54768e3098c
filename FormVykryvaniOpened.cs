/*
 * Fills a grid with the documents that still have goods to load for the configured store, and
 * opens the one the user picks in a modal FormVykryvaniItems. The list is fetched by loadDocs into
 * _docs when the form loads, again before each lookup by number, and again after each items dialog
 * closes. Enter and "Načíst" both call load(), and Escape and "Zpět" close the form. Any database
 * error is shown in a message box, and the screen stays open.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYBEREL.WMS.Common;
using CYBEREL.WMS.Common.SystemTypes;
using CYBEREL.WMS.Database;
using CYBEREL.WMS.Database.Client;

namespace CYBEREL.WMS.Terminal
{
    /// <summary>
    /// Entry screen of "Vykrývání dokladů": the ERP documents (FA, SKPV, SKMP) of this terminal's
    /// store with goods left to load; one is opened by its scanned or typed number, or chosen in
    /// the list (Enter or "Načíst" with no number), in FormVykryvaniItems.
    /// </summary>
    public partial class FormVykryvaniOpened : Form
    {
        /// <summary>
        /// Stays null until loadDocs first succeeds, which is why load() checks for null before it
        /// uses the grid selection.
        /// </summary>
        private DataTable _docs;

        public FormVykryvaniOpened()
        {
            InitializeComponent();
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            // This handler also sees keys typed into the text box and grid, because the designer
            // sets KeyPreview to true.
            KeyDown += FormVykryvaniOpened_KeyDown;
        }

        void FormVykryvaniOpened_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                load();
            else if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void loadDocs()
        {
            // Each UNION ALL branch sets DocType to 0, 1 or 2, in the same order as PhDocTypes,
            // and load() casts that number to the enum. A document is listed when at least one of
            // its item lines uses a store record of this store with RelSkTyp 1 or 5, and has
            // Mnozstvi greater than VPrWMSVychPoc, with NULL counted as 0. For example, 10 against
            // 7 is listed, and 10 against 10 is not. SKMP items join through RefSkz, not RefSkz0.
            _docs = DatabaseClient.ExecuteQuery(@"SELECT 0 as DocType, 'FA' as Druh, FA.ID, FA.Cislo, FA.Firma FROM FA
                    WHERE EXISTS(SELECT 1 FROM FApol INNER JOIN SKz ON SKz.ID = FApol.RefSkz0 WHERE FApol.RefAg = FA.ID AND SKz.RefSklad = @Sklad AND (SKz.RelSkTyp = 1 OR SKz.RelSkTyp = 5) AND ISNULL(FApol.Mnozstvi, 0) > ISNULL(FApol.VPrWMSVychPoc, 0))
                UNION ALL SELECT 1, 'SKPV', SKPV.ID, SKPV.Cislo, SKPV.Firma FROM SKPV
                    WHERE EXISTS(SELECT 1 FROM SKPVpol INNER JOIN SKz ON SKz.ID = SKPVpol.RefSkz0 WHERE SKPVpol.RefAg = SKPV.ID AND SKz.RefSklad = @Sklad AND (SKz.RelSkTyp = 1 OR SKz.RelSkTyp = 5) AND ISNULL(SKPVpol.Mnozstvi, 0) > ISNULL(SKPVpol.VPrWMSVychPoc, 0))
                UNION ALL SELECT 2, 'SKMP', SKMP.ID, SKMP.Cislo, SKMP.Firma FROM SKMP
                    WHERE EXISTS(SELECT 1 FROM SKMPpol INNER JOIN SKz ON SKz.ID = SKMPpol.RefSkz WHERE SKMPpol.RefAg = SKMP.ID AND SKz.RefSklad = @Sklad AND (SKz.RelSkTyp = 1 OR SKz.RelSkTyp = 5) AND ISNULL(SKMPpol.Mnozstvi, 0) > ISNULL(SKMPpol.VPrWMSVychPoc, 0))
                ORDER BY Cislo", new SQLParameter("@Sklad", ConfigHelper.Configuration.Store)).Tables[0];

            // Only Druh, Cislo and Firma are shown. DocType and ID stay in each row for load() to
            // use.
            DataGridTableStyle style = new DataGridTableStyle();
            // The grid applies a table style only when its MappingName equals the bound table's
            // name, so the name is copied from the table.
            style.MappingName = _docs.TableName;
            style.GridColumnStyles.Add(new DataGridTextBoxColumn { MappingName = "Druh", HeaderText = "Druh", Width = 42 });
            style.GridColumnStyles.Add(new DataGridTextBoxColumn { MappingName = "Cislo", HeaderText = "Číslo", Width = 80 });
            style.GridColumnStyles.Add(new DataGridTextBoxColumn { MappingName = "Firma", HeaderText = "Firma", Width = 88 });
            // Without Clear, every reload would add one more style with the same mapping.
            dataGridDocs.TableStyles.Clear();
            dataGridDocs.TableStyles.Add(style);
            dataGridDocs.DataSource = _docs;
        }

        private void load()
        {
            try
            {
                DataRow doc = null;
                string number = textBoxCislo.Text.Trim();
                if (number.Length > 0)
                {
                    // The list is reloaded first, so the typed number is matched against current
                    // data.
                    loadDocs();
                    // The match ignores case after trimming, and the first row in list order wins.
                    doc = _docs.Select().FirstOrDefault(r => string.Equals(r["Cislo"].ToString(), number, StringComparison.OrdinalIgnoreCase));
                    if (doc == null)
                        MessageBox.Show("Doklad " + number + " nenalezen nebo nemá co načíst!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
                else if (_docs != null && _docs.Rows.Count > 0 && dataGridDocs.CurrentRowIndex >= 0)
                {
                    // The binding context's current item is a DataRowView, and its Row still holds
                    // the hidden DocType and ID columns.
                    doc = ((DataRowView)dataGridDocs.BindingContext[dataGridDocs.DataSource].Current).Row;
                }
                else
                {
                    MessageBox.Show("Musíte zadat číslo dokladu!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }

                if (doc != null)
                {
                    SoundHelper.PlayOK();
                    // ShowDialog blocks until the items form closes. The reload after it drops
                    // documents that have nothing left to load.
                    new FormVykryvaniItems(Convert.ToInt32(doc["ID"]), doc["Cislo"].ToString(), (PhDocTypes)Convert.ToInt32(doc["DocType"])).ShowDialog();
                    loadDocs();
                }
                // This runs on every path except an exception, so after an error the typed number
                // stays in the box.
                textBoxCislo.Text = string.Empty;
                textBoxCislo.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        private void FormVykryvaniOpened_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);
            try
            {
                // If this fails, _docs stays null. Enter with an empty box then only shows "Musíte
                // zadat číslo dokladu!".
                loadDocs();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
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
