/*
 * Lets the user pick an item row from the grid inherited from UserControlSelectBase. Three radio
 * buttons narrow the rows to all, those with LoadedAmount above zero, or those with Amount minus
 * LoadedAmount above zero, and each hands the matching expression to the base ChangeFilter. The
 * Detail button shows the selected product's stocked locations in a modal FormProductDetail.
 * Select and Enter on the grid both call the base Select(true).
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using CYBEREL.WMS.Database;
using CYBEREL.WMS.Database.Client;
using CYBEREL.WMS.Common;

namespace CYBEREL.WMS.Terminal
{
    public partial class UserControlSelectItem : CYBEREL.WMS.Terminal.UserControlSelectBase
    {


        public UserControlSelectItem()
        {
            InitializeComponent();
            // Checking this after InitializeComponent raises radioButtonAll_CheckedChanged, so the
            // control starts with the empty filter that shows every row.
            radioButtonAll.Checked = true;
        }

        public UserControlSelectItem(bool hideFilter)
        {
            InitializeComponent();
            radioButtonAll.Checked = true;
            // With the panel hidden the user cannot change the filter, so it stays the all-rows
            // filter set just above.
            if (hideFilter)
                this.panelFilter.Hide();
        }

        private void buttonDetail_Click(object sender, EventArgs e)
        {
            Dictionary<Location, string> locations = new Dictionary<Location, string>();
            // With no row selected the click does nothing and no query runs.
            if (this.SelectedRow != null)
            {
                // Only locations holding a positive Amount of the selected RefPhSkz are returned,
                // ordered by Locations.[Order].
                DataTable locationTable = DatabaseClient.ExecuteQuery(@"SELECT Locations.ID, Locations.Aisle, Locations.Rack, Locations.Floor, Locations.Window, Halls.Shortcut, Locations.[Order], LocationItems.Amount
                                                                    FROM CYBEREL_WMS.dbo.LocationItems
                                                                    INNER JOIN CYBEREL_WMS.dbo.Locations ON Locations.ID = LocationItems.RefLocation
                                                                    INNER JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall
                                                                    WHERE LocationItems.RefPhSkz = @RefPhSkz AND LocationItems.Amount > 0 ORDER BY Locations.[Order]", new SQLParameter("@RefPhSkz", SelectedRow["RefPhSkz"])).Tables[0];
                if (locationTable != null && locationTable.Rows.Count > 0)
                {
                    Location l;
                    foreach (DataRow row in locationTable.Rows)
                    {
                        l = new Location();
                        l.ID = (int)row["ID"];
                        l.Hall = row["ShortCut"].ToString();
                        l.Aisle = row["Aisle"].ToString();
                        l.Rack = row["Rack"].ToString();
                        l.Floor = row["Floor"].ToString();
                        l.Window = row["Window"].ToString();
                        // Each entry's text is the location's own text, three spaces, the amount
                        // and " ks"; an Amount of 12 ends the text with "12 ks".
                        locations.Add(l, l.ToString() + "   " + row["Amount"].ToString() + " ks");
                    }
                }
                
                // The form still opens when no location holds stock, with an empty dictionary, and
                // is disposed once the modal dialog closes.
                FormProductDetail form = new FormProductDetail(Convert.ToInt32(this.SelectedRow["RefPhSkz"]), locations, FormProductDetail.TabIndex.DETAIL);
                form.ShowDialog();
                form.Dispose();
            }
        }

        public void LoadData(DataTable items, DataGridTableStyle style)
        {
            string filter = string.Empty;
            // These are the same expressions the radio handlers pass, so a reload keeps whichever
            // filter is checked.
            if (this.radioButtonLoaded.Checked)
                filter = "LoadedAmount > 0";
            else if (this.radioButtonToLoad.Checked)
                filter = "(Amount - LoadedAmount) > 0";
            
            this.LoadData(items,style,filter);
            this.dataGridItems.Focus();
        }

        private void radioButtonAll_CheckedChanged(object sender, EventArgs e)
        {
            this.ChangeFilter(string.Empty, false);
        }

        private void radioButtonLoaded_CheckedChanged(object sender, EventArgs e)
        {
            this.ChangeFilter("LoadedAmount > 0", false);
        }

        private void radioButtonToLoad_CheckedChanged(object sender, EventArgs e)
        {
            this.ChangeFilter("(Amount - LoadedAmount) > 0", false);
        }

        private void buttonSelect_Click(object sender, EventArgs e)
        {
            this.Select(true);
        }

        private void dataGridItems_KeyDown(object sender, KeyEventArgs e)
        {
            // The Focused check keeps Enter from selecting unless the grid itself has input focus.
            if (this.dataGridItems.Focused && e.KeyCode == Keys.Enter)
                this.Select(true);
        }

    }




}
