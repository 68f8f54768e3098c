/*
 * Covers orders that restock a pick-up zone (type 701) and expedition orders (type 702): counting
 * what a zone lacks, creating an order, finding it again under Otevřené, loading it and closing
 * it. FormSupplyPickupMain keeps a _zones table whose Cnt counts the products a zone still lacks.
 * Loading runs on the UserControlSupplyPickupLoading control, which shows refusals in labelState
 * while dialog texts go to ui.Messages. Each load scans the destination, the source, then the code
 * with its amount, and presses Enter; stock is then read per location and product.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYBEREL.WMS.Common;
using Xunit;

namespace CYBEREL.WMS.Terminal.Tests
{
    public class SupplyPickupTests
    {
        /// <summary>
        /// Location IDs read 1 A-01-01-1-1, 2 A-01-02-1-1, 3 A-02-01-1-1 (zone 1), 4 A-02-02-1-1
        /// (zone 2), 5 A-03-01-1-1 and 6 B-01-01-1-1, marked ToExpedition. The minimums at location
        /// 3 give 20 − 2 = 18 for P001 and 10 − 0 = 10 for P002. With LastNumber 0 the first type
        /// 701 order is DPZ000001.
        /// </summary>
        public SupplyPickupTests()
        {
            TestDb.Reset();
            // Pick-up zone 1 (location 3) lacks 18 of P001 and 10 of P002; hall A's source 2 holds
            // 40 and 5, source 1 holds 5 of P001; B's location 6 (outside the zone's filter) and the
            // blocked location 5 of zone 1 hold P001 too.
            TestDb.Exec(@"INSERT INTO SKz (ID, IDS, Nazev, EAN, RefSklad, RelSkTyp) VALUES (1, 'P001', 'Šroub', '8590001', 1, 1), (2, 'P002', 'Matice', '8590002', 1, 1);
                INSERT INTO CYBEREL_WMS.Halls (ID, ShortCut) VALUES (1, 'A'), (2, 'B');
                INSERT INTO CYBEREL_WMS.PickUpZones (ID, Name) VALUES (1, 'PZ 1'), (2, 'PZ 2');
                INSERT INTO CYBEREL_WMS.Locations (ID, RefHall, Aisle, Rack, Floor, Window, `Order`, ToExpedition, Blocked, RefPickUpZone) VALUES
                    (1, 1, '01', '01', '1', '1', 10, 0, 0, NULL), (2, 1, '01', '02', '1', '1', 20, 0, 0, NULL), (3, 1, '02', '01', '1', '1', 30, 0, 0, 1),
                    (4, 1, '02', '02', '1', '1', 40, 0, 0, 2), (5, 1, '03', '01', '1', '1', 50, 0, 1, 1), (6, 2, '01', '01', '1', '1', 60, 1, 0, NULL);
                INSERT INTO CYBEREL_WMS.LocationItems (RefLocation, RefPhSkz, Amount) VALUES (1, 1, 5), (2, 1, 40), (2, 2, 5), (3, 1, 2), (5, 1, 10), (6, 1, 50);
                INSERT INTO CYBEREL_WMS.LocationLimits (RefLocation, RefPhSkz, MinAmount) VALUES (3, 1, 20), (3, 2, 10);
                INSERT INTO CYBEREL_WMS.Filters (ID, Name, SQLWhere, RefPickupZone, `Type`) VALUES (1, 'Zóna 1 z A', 'Halls.ShortCut = ''A''', 1, 1);
                INSERT INTO CYBEREL_WMS.NumRanges (IDS, `Type`, LastNumber) VALUES ('DPZ', 701, 0)");
        }

        /// <summary>
        /// Looks the loading control up by name alone; Scan and State then search inside it.
        /// </summary>
        private static UserControlSupplyPickupLoading Loading()
        {
            return Ui.Get<UserControlSupplyPickupLoading>("userControlSupplyPickupLoading1");
        }

        private static void Scan(string field, string text)
        {
            Ui.Scan(Ui.Get<Control>(Loading(), field), text);
        }

        /// <summary>
        /// Refusals while loading appear here instead of in ui.Messages.
        /// </summary>
        private static string State()
        {
            return Ui.Get<LinkLabel>(Loading(), "labelState").Text;
        }

        /// <summary>
        /// Cnt of the first zone row, a decimal, read straight from the form's _zones table.
        /// </summary>
        private static object ZoneCount(Form form)
        {
            return Ui.Get<DataTable>(form, "_zones").Rows[0]["Cnt"];
        }

        [Fact]
        public void NewSupplyOrderForAZoneIsLoadedFromASourceToThePickUpLocationAndClosed()
        {
            FormSupplyPickupMain form = new FormSupplyPickupMain();
            // Zone 1 starts with 2 short products. A count of 1 makes an order that asks to be
            // closed once P001's 18 are loaded, so it holds P001 only. P002, still short, keeps
            // the count at 1 afterwards, and the main form is back on top.
            Ui ui = new Ui()
                .Do(() => Assert.Equal(2m, ZoneCount(form)))
                .Do(() => Ui.Get<Button>(form, "buttonNew").PerformClick())
                .Do(() => { Ui.Get<NumericUpDown>("numericUpDownCount").Value = 1; Ui.Get<Button>("buttonOK").PerformClick(); })
                .Do(() => Assert.Contains("Pick-up zóna: PZ 1", Ui.Get<Label>(Ui.Get<Control>("userControlSupplyPickupHeader1"), "labelInfo").Text))
                .Do(() => Assert.Equal("P001", Ui.Get<LinkLabel>(Loading(), "linkLabelCode").Text))
                // Left unloaded, it is found again under "Otevřené", whose list closes itself once the order is done.
                .Do(() => Ui.Press(Ui.Get<Control>(Loading(), "textBoxDestLoc"), Keys.Escape))
                .Do(() => Ui.Get<Button>(form, "buttonOpened").PerformClick())
                .Do(() => Ui.Get<Button>("buttonOpen").PerformClick())
                .Do(() => Scan("textBoxDestLoc", "A-02-01-1-1"))
                .Do(() => Scan("textBoxSrcLoc", "A-01-02-1-1"))
                .Do(() => Scan("textBoxEAN", "8590001;18"))
                .Do(() => Ui.Press(Ui.Get<NumericUpDown>(Loading(), "numericUpDownMnozstvi"), Keys.Enter))
                .Do(() => Assert.Same(form, Ui.Top))
                .Do(() => Assert.Equal(1m, ZoneCount(form)));
            ui.Show(form);

            // Loading every line brings the close question, and answering it closes the order.
            Assert.Equal(new[] { "Všechny položky byly načteny. Chcete předpis označit jako uzavřený?", "Předpis byl úspěšně uzavřen." }, ui.Messages);
            Assert.Equal(1L, TestDb.Scalar("SELECT COUNT(*) FROM CYBEREL_WMS.Inventaries WHERE Number = 'DPZ000001' AND `Type` = 701 AND RefPickUpZone = 1 AND Creator = 1 AND DateLoaded IS NOT NULL AND DateComplete IS NOT NULL"));
            // The line still names source location 1, while the movement shows the 18 came from
            // location 2, where they were scanned.
            Assert.Equal(18m, TestDb.Scalar("SELECT LoadedAmount FROM CYBEREL_WMS.InventaryItems WHERE RefPhSkz = 1 AND RefSrcLocation = 1 AND RefDestLocation = 3"));
            // 40 − 18 = 22 are left at location 2, and 2 + 18 = 20 are at location 3, meeting its
            // minimum.
            Assert.Equal(22m, TestDb.Stock(2, 1));
            Assert.Equal(20m, TestDb.Stock(3, 1));
            Assert.Equal(1L, TestDb.Scalar("SELECT COUNT(*) FROM CYBEREL_WMS.Movements WHERE MovementType = 201 AND RefPhSkz = 1 AND RefSrcLocation = 2 AND RefDestLocation = 3 AND Amount = 18 AND RefUser = 1 AND Terminal = 'TERM01'"));
        }

        [Fact]
        public void WithoutPickUpZonesEveryZoneIsListedOneBelowTheFoldOpensTheCountAndOpenedListsNone()
        {
            // Nine zones, more than the list shows at once.
            TestDb.Exec(@"DELETE FROM CYBEREL_WMS.PickUpZones;
                INSERT INTO CYBEREL_WMS.Filters (Name, SQLWhere, RefPickupZone, `Type`) SELECT CONCAT('Zóna ', seq), 'Halls.ShortCut = ''A''', 1, 1 FROM seq_2_to_9");
            // Filters 2 to 9 from seq_2_to_9 join filter 1, all for zone 1, so with no PickUpZones
            // rows the list holds nine entries.
            FormSupplyPickupMain form = new FormSupplyPickupMain();
            // Row 8 is the last one. New there opens DialogCount, Zpět leaves it without an order,
            // and Otevřené therefore finds none.
            Ui ui = new Ui()
                .Do(() => { Ui.Get<DataGrid>(form, "dataGridZones").CurrentRowIndex = 8; Ui.Get<Button>(form, "buttonNew").PerformClick(); })
                .Do(() => { Assert.IsType<DialogCount>(Ui.Top); Ui.Click("buttonBack"); })
                .Do(() => Ui.Get<Button>(form, "buttonOpened").PerformClick());
            ui.Show(form);

            Assert.Equal(new[] { "Nejsou žádné otevřené předpisy." }, ui.Messages);
        }

        [Fact]
        public void ExpeditionOrderOpensFromTheListTheMenuShowsAndIsLoadedAndTheEmptiedListReturnsToTheMenu()
        {
            // Only order 6 is an open expedition: 7 is complete and 8 is a type 701 order, so the
            // list holds DEX000001 alone.
            TestDb.Exec(@"INSERT INTO CYBEREL_WMS.Inventaries (ID, Number, `Type`, DateCreate, DateLoaded, DateComplete) VALUES
                    (6, 'DEX000001', 702, NOW(), NULL, NULL), (7, 'DEX000002', 702, NOW(), NOW(), NOW()), (8, 'DPZ000009', 701, NOW(), NULL, NULL);
                INSERT INTO CYBEREL_WMS.InventaryItems (RefInventary, RefPhSkz, Amount, LoadedAmount, RefDestLocation) VALUES (6, 2, 3, 0, 6), (7, 2, 1, 0, 6), (8, 2, 1, 0, 3)");
            FormMainMenu menu = new FormMainMenu();
            // The destination is location 6, marked ToExpedition, and 3 of P002 from location 2
            // complete order 6.
            Ui ui = new Ui()
                .Do(() => Ui.Click("buttonSupplyExpedition"))
                .Do(() => Assert.Equal("DEX000001", string.Join(",", Ui.Get<DataTable>("_orders").Rows.Cast<DataRow>().Select(r => r["Number"]))))
                .Do(() => Ui.Click("buttonOpen"))
                .Do(() => Scan("textBoxDestLoc", "B-01-01-1-1"))
                .Do(() => Scan("textBoxSrcLoc", "A-01-02-1-1"))
                .Do(() => Scan("textBoxEAN", "8590002;3"))
                .Do(() => Ui.Press(Ui.Get<NumericUpDown>(Loading(), "numericUpDownMnozstvi"), Keys.Enter))
                // The list stays open for the next expedition, now empty; Zpět returns to the menu,
                // which opens it again, still empty.
                .Do(() => Assert.IsType<FormSupplyPickupOpened>(Ui.Top))
                .Do(() => Ui.Click("buttonBack"))
                .Do(() => Assert.Same(menu, Ui.Top))
                .Do(() => Ui.Click("buttonSupplyExpedition"))
                .Do(() => Ui.Click("buttonBack"))
                .Do(() => Assert.Same(menu, Ui.Top));
            ui.Show(menu);

            // Only the last two messages are compared, both saying no order is open.
            Assert.Equal(new[] { "Nejsou žádné otevřené předpisy.", "Nejsou žádné otevřené předpisy." }, ui.Messages.Skip(ui.Messages.Count - 2));
            Assert.Equal(1L, TestDb.Scalar("SELECT COUNT(*) FROM CYBEREL_WMS.Inventaries WHERE ID = 6 AND DateLoaded IS NOT NULL AND DateComplete IS NOT NULL"));
            // 5 − 3 = 2 of P002 remain at location 2, and 3 reach location 6.
            Assert.Equal(2m, TestDb.Stock(2, 2));
            Assert.Equal(3m, TestDb.Stock(6, 2));
        }

        [Fact]
        public void LoadingRefusesADestinationOutsideTheZoneABlockedOrPickUpLocationAndMoreThanTheStockOrTheRest()
        {
            // Order 9 for zone 1 under filter 1 has one line: 18 of P001 from location 2 to
            // location 3.
            TestDb.Exec(@"INSERT INTO CYBEREL_WMS.Inventaries (ID, Number, `Type`, RefPickUpZone, RefFilter) VALUES (9, 'DPZ000009', 701, 1, 1);
                INSERT INTO CYBEREL_WMS.InventaryItems (RefInventary, RefPhSkz, Amount, LoadedAmount, RefSrcLocation, RefDestLocation) VALUES (9, 1, 18, 0, 2, 3)");
            FormSupplyPickupItems form = new FormSupplyPickupItems(9, "DPZ000009");
            NumericUpDown amount = null;
            // As destination, location 4 (zone 2) and location 2 (no zone) both fail the zone
            // rule, location 5 is blocked and location 3 is accepted. As source, location 3 is
            // refused for lying in the zone. From location 1, which holds 5, an amount of 6 is cut
            // back to 5. From location 2, holding 40, the line's rest limits it instead, so 19
            // becomes 18.
            new Ui()
                .Do(() => amount = Ui.Get<NumericUpDown>(Loading(), "numericUpDownMnozstvi"))
                .Do(() => Scan("textBoxDestLoc", "A-02-02-1-1"))
                .Do(() => Assert.Equal("Cílová lokace musí být v Pick-up zóně PZ 1!", State()))
                .Do(() => Scan("textBoxDestLoc", "A-01-02-1-1"))
                .Do(() => Assert.Equal("Cílová lokace musí být v Pick-up zóně PZ 1!", State()))
                .Do(() => Scan("textBoxDestLoc", "A-03-01-1-1"))
                .Do(() => Assert.Equal("Cílová lokace je blokovaná!", State()))
                .Do(() => Scan("textBoxDestLoc", "A-02-01-1-1"))
                .Do(() => Scan("textBoxSrcLoc", "A-02-01-1-1"))
                .Do(() => Assert.Equal("Zdrojová lokace nesmí být v pick-up zóně!", State()))
                .Do(() => Scan("textBoxSrcLoc", "A-01-01-1-1"))
                .Do(() => Scan("textBoxEAN", "8590001"))
                .Do(() => { amount.Value = 6; Ui.Press(amount, Keys.Enter); })
                .Do(() => { Assert.StartsWith("Položka P001 je na zdrojové lokaci v množství 5", State()); Assert.Equal(5m, amount.Value); })
                .Do(() => Scan("textBoxSrcLoc", "A-01-02-1-1"))
                .Do(() => Scan("textBoxEAN", "8590001"))
                .Do(() => { amount.Value = 19; Ui.Press(amount, Keys.Enter); })
                .Do(() => { Assert.StartsWith("Zbývá načíst pouze 18", State()); Assert.Equal(18m, amount.Value); })
                .Show(form);

            // No attempt loaded anything or wrote a movement.
            Assert.Equal(0m, TestDb.Scalar("SELECT LoadedAmount FROM CYBEREL_WMS.InventaryItems WHERE RefInventary = 9"));
            Assert.Equal(0L, TestDb.Scalar("SELECT COUNT(*) FROM CYBEREL_WMS.Movements"));
            // The procedure itself moves nothing the source does not hold.
            Assert.Equal(DBNull.Value, TestDb.Scalar("CALL PROC_InsertPickUpGroupedTransferToWMSOut(9, 1, 1, 3, 6, 201, 1, 'T', @m); SELECT @m"));
            Assert.Equal(5m, TestDb.Stock(1, 1));
        }

        [Fact]
        public void CountLeavesOutWhatOpenOrdersBringAndANewOrderFindsNothingLeftOnceTaken()
        {
            FormSupplyPickupMain form = new FormSupplyPickupMain();
            // After the procedure call, the dialog opened by New finds nothing left when OK is
            // pressed. The count then reads 0, and a second New gives the other message.
            Ui ui = new Ui()
                .Do(() => Assert.Equal(2m, ZoneCount(form)))
                // Another terminal takes both records: P002 only as far as hall A holds it.
                .Do(() => TestDb.Exec("CALL PROC_CreateSupplyPickupInventaryInWMS(1, 5, 1, @n, @id)"))
                .Do(() => Ui.Get<Button>(form, "buttonNew").PerformClick())
                .Do(() => Ui.Get<Button>("buttonOK").PerformClick())
                .Do(() => Assert.Equal(0m, ZoneCount(form)))
                .Do(() => Ui.Get<Button>(form, "buttonNew").PerformClick());
            ui.Show(form);

            Assert.Equal(new[] { "Ve vybrané zóně se již nenachází žádné produkty pro dotování pick-up lokace!", "Ve vybrané zóně se nenachází žádné produkty k dotování pick-up zóny!" }, ui.Messages);
            // P001 is taken whole, 18 with source 1; P002 gets 5 of its 10, from location 2.
            Assert.Equal("1:18.000:1,2:5.000:2", TestDb.Scalar("SELECT GROUP_CONCAT(RefPhSkz, ':', Amount, ':', RefSrcLocation ORDER BY RefPhSkz) FROM CYBEREL_WMS.InventaryItems"));
        }
    }
}
