/*
 * Drives the stock check, pick-up loading, removal of an order from a pick-up and the two lookup
 * screens through their scanner fields. It then asserts on Ui.Messages, on screen texts copied
 * during the run and on the rows left in InventaryItems, LocationItems and Movements. A test
 * builds its form and scans a document number on it; later steps look controls up by name alone.
 * Amounts read back through GROUP_CONCAT and CONCAT_WS come as text with three decimals, so
 * several rows show as one comma-joined string.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace CYBEREL.WMS.Terminal.Tests
{
    /// <summary>
    /// Stock checks, pick-ups, taking an order out of a pick-up, and the "Lokace" and "Stavy" screens.
    /// </summary>
    public class StockPickUpTests
    {
        public StockPickUpTests()
        {
            TestDb.Reset();
            // Location 1 (A-01-01-1-1) is a receipt location; stock check INV1 covers location 2 only.
            TestDb.Exec(@"INSERT INTO SKz (ID, IDS, Nazev, EAN, RefSklad) VALUES (1, 'P001', 'Šroub M6x40', '8590001', 1), (2, 'P002', 'Matice M6', '8590002', 1);
                INSERT INTO SkzNC (RefAg, EAN) VALUES (1, '2000015');
                INSERT INTO OBJ (ID, Cislo) VALUES (1, 'OBJ1'), (2, 'OBJ2');
                INSERT INTO CYBEREL_WMS.Halls (ID, ShortCut) VALUES (1, 'A'), (2, 'B');
                INSERT INTO CYBEREL_WMS.Locations (ID, RefHall, Aisle, Rack, Floor, Window, `Order`, ToReceipt) VALUES
                    (1, 1, '01', '01', '1', '1', 10, 1), (2, 1, '01', '02', '1', '1', 20, 0), (3, 2, '01', '01', '1', '1', 30, 0);
                INSERT INTO CYBEREL_WMS.LocationItems (RefLocation, RefPhSkz, Amount) VALUES (2, 1, 100), (2, 2, 50), (1, 1, 5);
                INSERT INTO CYBEREL_WMS.Inventaries (ID, Number, `Type`) VALUES (1, 'INV1', 501), (2, 'PU1', 301), (3, 'PU2', 301);
                INSERT INTO CYBEREL_WMS.StockCheckLocations (RefStockCheck, RefLocation) VALUES (1, 2);
                INSERT INTO CYBEREL_WMS.InventaryItems (ID, RefInventary, RefPhSkz, Amount, LoadedAmount, RefOrder) VALUES
                    (1, 2, 1, 5, 0, 1), (2, 2, 2, 3, 0, 2), (3, 2, 2, 2, 0, 1), (4, 3, 1, 1, 0, 1)");
        }

        /// <summary>
        /// Records one count: the location, the goods as EAN, alternative EAN or product code, the
        /// amount and the reset box. Enter in the amount field then commits it.
        /// </summary>
        private static void Count(string location, string goods, decimal amount, bool reset)
        {
            Ui.Scan(Ui.Get<TextBox>("textBoxLoc"), location);
            Ui.Scan(Ui.Get<TextBox>("textBoxEAN"), goods);
            Ui.Get<NumericUpDown>("numericUpDownMnozstvi").Value = amount;
            Ui.Get<CheckBox>("checkBox1").Checked = reset;
            Ui.Press(Ui.Get<NumericUpDown>("numericUpDownMnozstvi"), Keys.Enter);
        }

        /// <summary>
        /// Joins the amounts of every INV1 row for location 2 and the product, so counts merged
        /// into one row read as 10.000, while separate rows would read as 7.000,3.000.
        /// </summary>
        private static object Counted(int skz)
        {
            return TestDb.Scalar("SELECT GROUP_CONCAT(Amount) FROM CYBEREL_WMS.InventaryItems WHERE RefInventary = 1 AND RefDestLocation = 2 AND RefPhSkz = " + skz);
        }

        [Fact]
        public void StockCheckCountsAddUpPerLocationAndProductAndResetStartsAgain()
        {
            FormLoadStockCheck form = new FormLoadStockCheck();
            string header = null;
            object afterTwo = null;
            Ui ui = new Ui()
                .Do(() => Ui.Scan(Ui.Get<TextBox>(form, "textBoxCislo"), "INV1"))
                .Do(() =>
                {
                    header = Ui.Get<Label>("labelHeader").Text;
                    // 7 by P001's alternative EAN and 3 by its code land on the same row: 10.000.
                    Count("A-01-02-1-1", "2000015", 7, false);
                    Count("A-01-02-1-1", "P001", 3, false);
                    Count("A-01-02-1-1", "8590002", 4, false);
                    afterTwo = Counted(1);
                    // With the reset box checked, the 2 replaces the 10 rather than adding to it,
                    // leaving 2.000.
                    Count("A-01-02-1-1", "8590001", 2, true);
                });
            ui.Show(form);

            Assert.Empty(ui.Messages);
            Assert.Equal("Inventura: č. INV1", header);
            Assert.Equal("10.000", afterTwo);
            Assert.Equal("2.000", Counted(1));
            Assert.Equal("4.000", Counted(2));
        }

        [Fact]
        public void StockCheckIsOpenedByItsOwnTypeAndRefusesALocationOutsideIt()
        {
            FormLoadStockCheck form = new FormLoadStockCheck();
            // PU1 is a pick-up, so the stock-check screen answers Inventura nenalezena! and only
            // INV1 opens.
            Ui ui = new Ui()
                .Do(() => Ui.Scan(Ui.Get<TextBox>(form, "textBoxCislo"), "PU1"))
                .Do(() => Ui.Scan(Ui.Get<TextBox>(form, "textBoxCislo"), "INV1"))
                .Do(() =>
                {
                    // Location 1 is outside INV1, so it is refused and no location stays loaded;
                    // the EAN scan and the Enter then each ask for a location.
                    Ui.Scan(Ui.Get<TextBox>("textBoxLoc"), "A-01-01-1-1");
                    Ui.Scan(Ui.Get<TextBox>("textBoxEAN"), "8590001");
                    Ui.Press(Ui.Get<NumericUpDown>("numericUpDownMnozstvi"), Keys.Enter);
                });
            ui.Show(form);

            Assert.Equal(new[] { "Inventura nenalezena!", "Inventura neobsahuje načtenou lokaci!", "Není načtená lokace!", "Načtěte lokaci!" }, ui.Messages);
            // None of the refused steps writes a row for INV1.
            Assert.Equal(0L, TestDb.Scalar("SELECT COUNT(*) FROM CYBEREL_WMS.InventaryItems WHERE RefInventary = 1"));
        }

        [Fact]
        public void PickUpMovesTheLineFromSourceToDestinationAndGoesOnToTheNextLine()
        {
            FormLoadPickUp form = new FormLoadPickUp();
            string first = null, next = null;
            Ui ui = new Ui()
                .Do(() => Ui.Scan(Ui.Get<TextBox>(form, "textBoxCislo"), "PU1"))
                .Do(() =>
                {
                    first = Ui.Get<TextBox>("textBoxNextItem").Text;
                    Ui.Scan(Ui.Get<TextBox>("textBoxDestLoc"), "B-01-01-1-1");
                    Ui.Scan(Ui.Get<TextBox>("textBoxSrcLoc"), "A-01-02-1-1");
                    Ui.Scan(Ui.Get<TextBox>("textBoxEAN"), "8590001;5");
                    Ui.Press(Ui.Get<NumericUpDown>("numericUpDownMnozstvi"), Keys.Enter);
                    next = Ui.Get<TextBox>("textBoxNextItem").Text;
                    // The next line's code is not scanned yet; then its source, code and amount by the Load button.
                    Ui.Press(Ui.Get<NumericUpDown>("numericUpDownMnozstvi"), Keys.Enter);
                    Ui.Get<TextBox>("textBoxSrcLoc").Text = "A-01-02-1-1";
                    Ui.Click("buttonLoad");
                    Ui.Get<TextBox>("textBoxEAN").Text = "8590002";
                    Ui.Click("buttonLoad");
                    Ui.Click("buttonLoad");
                });
            ui.Show(form);

            Assert.Equal(new[] { "Musíte zadat EAN zásoby!" }, ui.Messages);
            Assert.Equal(1m, TestDb.Scalar("SELECT LoadedAmount FROM CYBEREL_WMS.InventaryItems WHERE ID = 2"));
            Assert.Contains("Umístění: A 01-02-1-1", first);
            Assert.Contains("OBJ: OBJ1", first);
            Assert.Contains("Kód: P002", next);
            Assert.Contains("OBJ: OBJ2", next);
            Assert.Equal("95.000,5.000", TestDb.Scalar("SELECT GROUP_CONCAT(Amount ORDER BY RefLocation) FROM CYBEREL_WMS.LocationItems WHERE RefPhSkz = 1 AND RefLocation IN (2, 3)"));
            Assert.Equal(5m, TestDb.Scalar("SELECT LoadedAmount FROM CYBEREL_WMS.InventaryItems WHERE ID = 1"));
            // Movement 1 is type 201, P001, from 2 to 3, amount 5, pick-up PU1 (ID 2), user 1 and
            // terminal TERM01.
            Assert.Equal("201,1,2,3,5.000,2,1,TERM01", TestDb.Scalar("SELECT CONCAT_WS(',', MovementType, RefPhSkz, RefSrcLocation, RefDestLocation, Amount, RefInventary, RefUser, Terminal) FROM CYBEREL_WMS.Movements WHERE ID = 1"));
        }

        [Fact]
        public void PickUpRefusesAnotherProductAndMoreThanTheLineRemainder()
        {
            FormLoadPickUp form = new FormLoadPickUp();
            Ui ui = new Ui()
                .Do(() => Ui.Scan(Ui.Get<TextBox>(form, "textBoxCislo"), "PU1"))
                .Do(() =>
                {
                    Ui.Scan(Ui.Get<TextBox>("textBoxDestLoc"), "B-01-01-1-1");
                    Ui.Scan(Ui.Get<TextBox>("textBoxSrcLoc"), "A-01-02-1-1");
                    Ui.Scan(Ui.Get<TextBox>("textBoxEAN"), "8590002");
                    Ui.Scan(Ui.Get<TextBox>("textBoxEAN"), "8590001");
                    Ui.Get<NumericUpDown>("numericUpDownMnozstvi").Value = 6;
                    Ui.Press(Ui.Get<NumericUpDown>("numericUpDownMnozstvi"), Keys.Enter);
                });
            ui.Show(form);

            Assert.Equal(2, ui.Messages.Count);
            Assert.Equal("Chybý kód!", ui.Messages[0]);
            Assert.StartsWith("Zbývá načíst pouze 5", ui.Messages[1]);
            // The refusals leave no movement and location 2's 100 untouched.
            Assert.Equal(0L, TestDb.Scalar("SELECT COUNT(*) FROM CYBEREL_WMS.Movements"));
            Assert.Equal(100m, TestDb.Scalar("SELECT Amount FROM CYBEREL_WMS.LocationItems WHERE RefPhSkz = 1 AND RefLocation = 2"));
        }

        [Fact]
        public void RemovingAnOrderTakesOnlyItsLinesOutOfThatPickUp()
        {
            FormRemoveOBJPickUp form = new FormRemoveOBJPickUp();
            Ui ui = new Ui().Do(() =>
            {
                Ui.Scan(Ui.Get<TextBox>(form, "textBoxPickUp"), "PU1");
                // OBJ9 is no order, so its confirmation is followed by Objednávka v pick-upu
                // nenalezena!.
                Ui.Scan(Ui.Get<TextBox>(form, "textBoxOBJ"), "OBJ9");
                Ui.Scan(Ui.Get<TextBox>(form, "textBoxOBJ"), "OBJ1");
            });
            ui.Show(form);

            // The confirmation questions are gathered as messages too, each followed by its
            // outcome.
            Assert.Equal(new[] { "Vyřadit objednávku OBJ9 z pick-upu PU1?", "Objednávka v pick-upu nenalezena!",
                "Vyřadit objednávku OBJ1 z pick-upu PU1?", "Vyřazeno položek: 2" }, ui.Messages);
            Assert.Equal("2,4", TestDb.Scalar("SELECT GROUP_CONCAT(ID ORDER BY ID) FROM CYBEREL_WMS.InventaryItems"));
        }

        [Fact]
        public void LocationsScreenListsWhatALocationHolds()
        {
            FormFindLocations form = new FormFindLocations();
            string full = null, empty = null;
            Ui ui = new Ui().Do(() =>
            {
                Ui.Scan(Ui.Get<TextBox>(form, "textBoxLoc"), "A-01-02-1-1");
                full = Ui.Get<TextBox>(form, "textBoxItems").Text;
                Ui.Scan(Ui.Get<TextBox>(form, "textBoxLoc"), "B-01-01-1-1");
                empty = Ui.Get<TextBox>(form, "textBoxItems").Text;
                // No hall C exists, so C-01-01-1-1 is not found; it is the only scan that yields a
                // message.
                Ui.Scan(Ui.Get<TextBox>(form, "textBoxLoc"), "C-01-01-1-1");
            });
            ui.Show(form);

            Assert.Equal("Lokace: A 01-02-1-1\r\nP001 Šroub M6x40: 100 Ks\r\nP002 Matice M6: 50 Ks", full);
            // An empty location is reported in the text box, not as a message.
            Assert.Equal("Lokace: B 01-01-1-1\r\nLokace je prázdná.", empty);
            Assert.Equal(new[] { "Lokace nenalezena!" }, ui.Messages);
        }

        [Fact]
        public void StocksScreenFindsAProductByAlternativeEanOrCodeAndListsItsLocations()
        {
            FormFindSKz form = new FormFindSKz();
            string byAltEan = null, byCode = null;
            Ui ui = new Ui().Do(() =>
            {
                // 2000015 is P001's alternative EAN, so P001 is found with both of its locations:
                // the receipt location 1 with 5 and location 2 with 100.
                Ui.Scan(Ui.Get<TextBox>(form, "textBoxEAN"), "2000015");
                byAltEan = Ui.Get<TextBox>(form, "textBoxItems").Text;
                Ui.Scan(Ui.Get<TextBox>(form, "textBoxEAN"), "P002");
                byCode = Ui.Get<TextBox>(form, "textBoxItems").Text;
            });
            ui.Show(form);

            Assert.Equal("Kód: P001\r\nNázev: Šroub M6x40\r\nA 01-01-1-1 - 5 Ks\r\nA 01-02-1-1 - 100 Ks", byAltEan);
            Assert.Equal("Kód: P002\r\nNázev: Matice M6\r\nA 01-02-1-1 - 50 Ks", byCode);
        }
    }
}
