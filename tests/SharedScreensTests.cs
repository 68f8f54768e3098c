/*
 * Checks screens used from several workflows against a database rebuilt for each test: the
 * delivery note item list with its filters and loading tab, the product detail, the PIN dialog and
 * the location prompt. Each test queues steps on a Ui with Do and passes the form to Show, which
 * runs them. What the steps capture is asserted afterwards, together with the texts Ui gathers in
 * Messages. Anything that must be read while the form is still open, such as whether the close
 * button hid it, is copied into a local inside a step.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYBEREL.WMS.Common;
using CYBEREL.WMS.Terminal2;
using Xunit;

namespace CYBEREL.WMS.Terminal.Tests
{
    public class SharedScreensTests
    {
        /// <summary>
        /// Every test starts from three products and location 7, which hall A and the fields 01,
        /// 02, 1, 1 make readable as A-01-02-1-1.
        /// </summary>
        public SharedScreensTests()
        {
            TestDb.Reset();
            TestDb.Exec(@"INSERT INTO SKz (ID, IDS, Nazev, EAN, RefSklad, RelSkTyp) VALUES
                (1, 'P001', 'Šroub M6', '8590001', 1, 1), (2, 'P002', 'Matice M6', '8590002', 1, 1), (3, 'P003', 'Podložka', '8590003', 1, 1)");
            TestDb.Exec(@"INSERT INTO CYBEREL_WMS.Halls (ID, ShortCut) VALUES (1, 'A');
                INSERT INTO CYBEREL_WMS.Locations (ID, RefHall, Aisle, Rack, Floor, Window, `Order`) VALUES (7, 1, '01', '02', '1', '1', 1)");
        }

        [Fact]
        public void ItemListFiltersItsRowsAndHandsTheChosenRowToTheLoadingTab()
        {
            // A delivery note: P001 fully loaded, P002 partly, P003 not at all.
            TestDb.Exec(@"INSERT INTO CYBEREL_WMS.DeliveryNotes (ID, Number, ExNumber, `Text`, Creator) VALUES (5, 'DL000005', 'EX-77', 'Dodávka', 1);
                INSERT INTO CYBEREL_WMS.DeliveryNoteItems (ID, RefDeliveryNote, RefPhSkz, Amount) VALUES (1, 5, 1, 5), (2, 5, 2, 5), (3, 5, 3, 4);
                INSERT INTO CYBEREL_WMS.DeliveryNoteLoadedItems (RefDeliveryNoteItem, Amount) VALUES (1, 5), (2, 2)");
            FormDeliveryNoteItems form = new FormDeliveryNoteItems(5, "DL000005");
            UserControlSelectItem list = Ui.Get<UserControlSelectItem>(form, "userControlSelectItem1");
            DataGrid grid = Ui.Get<DataGrid>(list, "dataGridItems");
            UserControlSupplyPickupHeader header = Ui.Get<UserControlSupplyPickupHeader>(form, "userControlDeliveryNoteHeader1");
            List<int> counts = new List<int>();
            DataRow chosen = null;
            bool closed = false;
            list.OnSelectHandler += (s, e) => chosen = e.Row;
            // Counts the rows the grid's binding exposes, so it measures what the chosen radio
            // filter leaves rather than the size of the table.
            System.Action count = () => counts.Add(grid.BindingContext[grid.DataSource].Count);

            // The header's labelInfo shows the external number EX-77. The item list sits on tab 1,
            // and choosing a row moves to tab 2, the loading tab.
            new Ui()
                .Do(() => Assert.Contains("Číslo DL: EX-77", Ui.Get<Label>(header, "labelInfo").Text))
                .Do(() => Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 1)
                .Do(count)
                .Do(() => Ui.Get<RadioButton>(list, "radioButtonLoaded").Checked = true)
                .Do(count)
                .Do(() => Ui.Get<RadioButton>(list, "radioButtonToLoad").Checked = true)
                .Do(count)
                .Do(() => grid.CurrentRowIndex = 1)
                .Do(() => Ui.Get<Button>(list, "buttonSelect").PerformClick())
                .Do(() => Assert.Equal(2, Ui.Get<TabControl>(form, "tabControl1").SelectedIndex))
                .Do(() => Assert.Equal("P003", Ui.Get<LinkLabel>(Ui.Get<Control>(form, "userControlDeliveryNoteLoading1"), "linkLabelCode").Text))
                .Do(() => Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 0)
                .Do(() => { Ui.Get<Button>(header, "buttonClose").PerformClick(); closed = !form.Visible; })
                .Show(form);

            // All lines give 3. Načteno keeps the two lines with a loaded row, P001 (5 of 5) and
            // P002 (2 of 5). The remaining filter keeps the two not fully loaded, P002 and P003 (0
            // of 4), giving 3, 2, 2.
            Assert.Equal(new[] { 3, 2, 2 }, counts);
            // Row 1 of the filtered list is P003, so both the select handler and the loading tab's
            // code link get product 3.
            Assert.Equal(3, System.Convert.ToInt32(chosen["RefPhSkz"]));
            // Set inside the last step from the form's Visible flag after the header's close
            // button is pressed.
            Assert.True(closed);
        }

        [Fact]
        public void AnItemListFilteredToNoRowAndBackShowsItsRowsAndTakesTheFocus()
        {
            TestDb.Exec(@"INSERT INTO CYBEREL_WMS.DeliveryNotes (ID, Number, ExNumber, `Text`, Creator) VALUES (5, 'DL000005', 'EX-77', 'Dodávka', 1);
                INSERT INTO CYBEREL_WMS.DeliveryNoteItems (ID, RefDeliveryNote, RefPhSkz, Amount) VALUES (1, 5, 1, 5), (2, 5, 2, 5)");
            FormDeliveryNoteItems form = new FormDeliveryNoteItems(5, "DL000005");
            UserControlSelectItem list = Ui.Get<UserControlSelectItem>(form, "userControlSelectItem1");
            DataGrid grid = Ui.Get<DataGrid>(list, "dataGridItems");
            int shown = -1;

            // Nothing is loaded yet: "Načteno" empties the list, "Vše" fills it again; a tap after each.
            new Ui()
                .Do(() => Ui.Get<TabControl>(form, "tabControl1").SelectedIndex = 1)
                .Do(() => { Ui.Get<RadioButton>(list, "radioButtonLoaded").Checked = true; grid.Focus(); })
                .Do(() => { Ui.Get<RadioButton>(list, "radioButtonAll").Checked = true; grid.Focus(); shown = grid.VisibleRowCount; })
                .Show(form);

            // Going from an empty filter back to Vše brings both rows back into view.
            Assert.Equal(2, shown);
        }

        [Fact]
        public void ProductDetailShowsTheProductAndTheLocationsItIsGiven()
        {
            // The list box shows the dictionary's values, not the Location keys, in the order they
            // were added.
            Dictionary<Location, string> locations = new Dictionary<Location, string>();
            locations.Add(new Location("A-01-02-1-1"), "A 01-02-1-1   12 ks");
            locations.Add(new Location("A-01-02-1-2"), "A 01-02-1-2   3 ks");
            // LOCATIONS opens on tab 2, and product 2 fills the labels with P002, Matice M6 and
            // 8590002 from its SKz row.
            FormProductDetail form = new FormProductDetail(2, locations, FormProductDetail.TabIndex.LOCATIONS);

            new Ui()
                .Do(() => Assert.Equal(2, Ui.Get<TabControl>(form, "tabControl1").SelectedIndex))
                .Do(() => Assert.Equal(new object[] { "A 01-02-1-1   12 ks", "A 01-02-1-2   3 ks" }, Ui.Get<ListBox>(form, "listBoxLocations").Items.Cast<object>()))
                .Do(() => Assert.Equal("P002|Matice M6|8590002", Ui.Get<Label>(form, "labelCode").Text + "|" + Ui.Get<Label>(form, "labelName").Text + "|" + Ui.Get<Label>(form, "labelEAN").Text))
                .Show(form);

            // Callers open it before any locations are known.
            FormProductDetail empty = new FormProductDetail(1, null, FormProductDetail.TabIndex.IMAGES);
            // IMAGES opens on tab 1, and a null dictionary is accepted and leaves the list box
            // empty.
            new Ui().Do(() => Assert.Equal(1, Ui.Get<TabControl>(empty, "tabControl1").SelectedIndex)).Show(empty);
            Assert.Empty(Ui.Get<ListBox>(empty, "listBoxLocations").Items);
        }

        [Fact]
        public void PinDialogAcceptsOnlyTheSignedInUsersCodeForThatKey()
        {
            // User 1 owns code 1234 under key 3 and 9999 under key 4; 5555 belongs to user 2 under
            // key 3.
            TestDb.Exec(@"INSERT INTO CYBEREL_WMS.UserPins (RefUser, Pin, Code) VALUES (1, 3, '1234'), (1, 4, '9999'), (2, 3, '5555')");
            // Loading user 1 makes Contains answer for that user's keys only: 3 is present, 5 is
            // not.
            UserPins.Instance.Load(1);
            Assert.True(UserPins.Instance.Contains(3));
            Assert.False(UserPins.Instance.Contains(5));

            // For key 3, 9999 is the signed-in user's code for another key and 5555 is another
            // user's code for this key. Both are refused with Neplatný PIN!, and Escape closes
            // without OK.
            FormPin refused = new FormPin("Zadejte PIN", 3);
            Ui ui = new Ui()
                .Do(() => Ui.Scan(Ui.Get<TextBox>(refused, "textBoxPin"), "9999"))
                .Do(() => Ui.Scan(Ui.Get<TextBox>(refused, "textBoxPin"), "5555"))
                .Do(() => Ui.Press(Ui.Get<TextBox>(refused, "textBoxPin"), Keys.Escape));
            ui.Show(refused);
            Assert.NotEqual(DialogResult.OK, refused.DialogResult);
            Assert.Equal(new[] { "Neplatný PIN!", "Neplatný PIN!" }, ui.Messages);

            FormPin accepted = new FormPin("Zadejte PIN", 3);
            new Ui().Do(() => Ui.Scan(Ui.Get<TextBox>(accepted, "textBoxPin"), "1234")).Show(accepted);
            Assert.Equal(DialogResult.OK, accepted.DialogResult);
        }

        [Fact]
        public void LoadLocationRefusesACodeThatIsNoLocationAndReturnsAnExistingOne()
        {
            // 8590001 is a product EAN and A-09-09-9-9 names no stored location, so each adds a
            // message, the second being Lokace nenalezena!, and SelecteLocation stays null.
            // A-01-02-1-1 then resolves to location 7 and ends the dialog with OK.
            FormLoadLocation form = new FormLoadLocation();
            Ui ui = new Ui()
                .Do(() => Ui.Scan(Ui.Get<TextBox>(form, "textBoxLocation"), "8590001"))
                .Do(() => Ui.Scan(Ui.Get<TextBox>(form, "textBoxLocation"), "A-09-09-9-9"))
                .Do(() => Assert.Null(form.SelecteLocation))
                .Do(() => Ui.Scan(Ui.Get<TextBox>(form, "textBoxLocation"), "A-01-02-1-1"));
            ui.Show(form);

            Assert.Equal(2, ui.Messages.Count);
            Assert.Equal("Lokace nenalezena!", ui.Messages[1]);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal(7, form.SelecteLocation.ID);
        }
    }
}
