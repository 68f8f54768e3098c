/*
 * Lists the open delivery notes in a read-only grid and opens the chosen one in a modal
 * FormDeliveryNoteItems. When the form loads, loadNotes fills _notes. Enter or the load button
 * runs load, which uses the typed number first and falls back to the grid's current row only when
 * the box is empty. After the item form closes, loadNotes runs again so the list shows its
 * changes. The number box is then cleared and refocused for the next entry, and Escape or the back
 * button closes the form.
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
    /// Entry screen for delivery notes: lists the open notes (not completed); a note is opened by
    /// its number (WMS or the supplier's, scanned or typed) or, with the box empty, by the row
    /// chosen in the list.
    /// </summary>
    public partial class FormDeliveryNoteSelect : Form
    {
        /// <summary>
        /// The open notes bound to dataGridNotes; this stays null if the first loadNotes fails, and
        /// load then treats the list as empty.
        /// </summary>
        private DataTable _notes;

        public FormDeliveryNoteSelect()
        {
            InitializeComponent();
            labelStatus.Text = "Uživatel:" + UserObject.Instance.UserName;
            // KeyPreview is set in the designer, so Enter and Escape reach this handler even while
            // the text box or grid has focus.
            KeyDown += new KeyEventHandler(FormDeliveryNoteSelect_KeyDown);
        }

        void FormDeliveryNoteSelect_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                load();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void loadNotes()
        {
            _notes = DatabaseClient.ExecuteQuery(@"SELECT ID, Number, ExNumber, [Text] FROM CYBEREL_WMS.dbo.DeliveryNotes
                                                    WHERE DateComplete is null ORDER BY [Date], ID").Tables[0];
            // The grid applies this style only because its MappingName equals the bound table's
            // name.
            DataGridTableStyle style = new DataGridTableStyle();
            style.MappingName = _notes.TableName;
            // Pairs of column name and header text; the loop steps by two, giving three 75-pixel
            // columns for Number, ExNumber and Text.
            string[] columns = { "Number", "Číslo", "ExNumber", "Číslo DL", "Text", "Text" };
            for (int i = 0; i < columns.Length; i += 2)
            {
                DataGridTextBoxColumn column = new DataGridTextBoxColumn();
                column.MappingName = columns[i];
                column.HeaderText = columns[i + 1];
                column.Width = 75;
                style.GridColumnStyles.Add(column);
            }
            // Clearing first keeps each reload to a single style for the table.
            dataGridNotes.TableStyles.Clear();
            dataGridNotes.TableStyles.Add(style);
            dataGridNotes.DataSource = _notes;
        }

        private void load()
        {
            try
            {
                DataRow note = null;
                if (!string.IsNullOrEmpty(textBoxCislo.Text))
                {
                    // Matches either number field; if more than one open note matches, the first
                    // returned row is opened.
                    DataTable found = DatabaseClient.ExecuteQuery(@"SELECT ID, Number FROM CYBEREL_WMS.dbo.DeliveryNotes
                                                    WHERE (Number = @Cislo OR ExNumber = @Cislo) AND DateComplete is null",
                        new SQLParameter("@Cislo", textBoxCislo.Text)).Tables[0];
                    if (found.Rows.Count == 0)
                    {
                        MessageBox.Show("Dodací list nenalezen!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        note = found.Rows[0];
                    }
                }
                else if (_notes != null && _notes.Rows.Count > 0)
                {
                    // The grid's currency manager for _notes gives the row the user selected; the
                    // Rows.Count check keeps Current from being read on an empty list.
                    note = ((DataRowView)dataGridNotes.BindingContext[_notes].Current).Row;
                }
                else
                {
                    MessageBox.Show("Musíte zadat číslo dodacího listu!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }

                if (note != null)
                {
                    SoundHelper.PlayOK();
                    // ID is passed as an int and Number as text; ShowDialog returns only when the
                    // item form closes.
                    FormDeliveryNoteItems form = new FormDeliveryNoteItems(Convert.ToInt32(note["ID"]), note["Number"].ToString());
                    form.ShowDialog();
                    // The note may have been closed meanwhile.
                    loadNotes();
                }
                // Also reached after the not-found or missing-number message, so the next entry
                // starts from an empty box; an exception skips this and leaves the text in place.
                textBoxCislo.Text = string.Empty;
                textBoxCislo.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        private void FormDeliveryNoteSelect_Load(object sender, EventArgs e)
        {
            FormsHelpers.SetFullScreen(this);
            // A failed load shows the error, leaves the grid empty and still focuses the number
            // box.
            try
            {
                loadNotes();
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
