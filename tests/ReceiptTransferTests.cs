/*
 * Drives the receipt, transfer and replenishment screens on a fixed warehouse, then checks the
 * stock, booked lines, movements and messages left in the database. The constructor seeds 100 P001
 * and 50 P002 on location 2 and 2 P001 on location 3, whose minimum is 20. It also sets ranges PR
 * at 2 and PV at 1 and adds open receipt PR000001, imported receipt PR000002 and transfer
 * PV000001. Each test queues scans and key presses, shows a screen and reads the results;
 * TestDb.Stock(location, product) gives one product's amount on one location.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CYBEREL.WMS.Database.Client;
using Xunit;

namespace CYBEREL.WMS.Terminal.Tests
{
    /// <summary>
    /// Příjem, Převod and Dotování through their screens. Locations: 1 A-01-01-1-1 receipt,
    /// 2 A-01-02-1-1 stock, 3 A-02-01-1-1 pick-up zone (minimum 20 of P001), 4 A-02-02-1-1 blocked.
    /// </summary>
    public class ReceiptTransferTests
    {
        public ReceiptTransferTests()
        {
            // Reset first so each test starts from this same seed.
            TestDb.Reset();
            // Location 1 has ToReceipt set and location 4 is blocked; PR000002 has ToImport set,
            // which the receipt screen refuses.
            TestDb.Exec(@"INSERT INTO SKz (ID, IDS, Nazev, EAN, RefSklad) VALUES (1, 'P001', 'Šroub', '8590001', 1), (2, 'P002', 'Matice', '8590002', 1);
                INSERT INTO CYBEREL_WMS.Halls (ID, ShortCut) VALUES (1, 'A');
                INSERT INTO CYBEREL_WMS.Locations (ID, RefHall, Aisle, Rack, Floor, Window, `Order`, ToReceipt, Blocked) VALUES
                    (1, 1, '01', '01', '1', '1', 10, 1, 0), (2, 1, '01', '02', '1', '1', 20, 0, 0), (3, 1, '02', '01', '1', '1', 30, 0, 0), (4, 1, '02', '02', '1', '1', 40, 0, 1);
                INSERT INTO CYBEREL_WMS.LocationItems (ID, RefLocation, RefPhSkz, Amount) VALUES (1, 2, 1, 100), (2, 2, 2, 50), (3, 3, 1, 2);
                INSERT INTO CYBEREL_WMS.LocationLimits (RefLocation, RefPhSkz, MinAmount) VALUES (3, 1, 20);
                INSERT INTO CYBEREL_WMS.NumRanges (IDS, `Type`, LastNumber) VALUES ('PR', 401, 2), ('PV', 601, 1);
                INSERT INTO CYBEREL_WMS.Inventaries (ID, Number, `Type`, ToImport) VALUES (1, 'PR000001', 401, 0), (2, 'PR000002', 401, 1), (3, 'PV000001', 601, 0);
                INSERT INTO CYBEREL_WMS.Transfers (RefInventary) VALUES (3);");
        }

        /// <summary>
        /// Adds the filter of hall A, aisles from-to, in the "Dotování" filter screen.
        /// </summary>
        private static void AddFilter(FormFilterDotovani form, string from, string to)
        {
            // Index 0 is hall A, the only hall seeded.
            Ui.Get<ComboBox>(form, "comboBox1").SelectedIndex = 0;
            Ui.Get<TextBox>(form, "textBox1").Text = from;
            Ui.Get<TextBox>(form, "textBox2").Text = to;
            Ui.Get<Button>(form, "buttonAdd").PerformClick();
        }

        [Fact]
        public void ReceiptBooksTheScannedAmountOntoTheReceiptLocationAndPrintsItsLabel()
        {
            // File.Delete does not throw when the log is absent; clearing it lets Single below see
            // only this test's print.
            File.Delete(ReportServer.LogPath);
            FormLoadReceipt form = new FormLoadReceipt();
            Ui ui = new Ui()
                .Do(() => Ui.Scan(Ui.Get<TextBox>(form, "textBoxCislo"), "PR000001"))
                .Do(() => { Ui.Get<CheckBox>("checkBoxPrint").Checked = true; Ui.Scan(Ui.Get<TextBox>("textBoxEAN"), "8590001"); })
                .Do(() => { Ui.Get<NumericUpDown>("numericUpDownMnozstvi").Value = 7; Ui.Press(Ui.Get<NumericUpDown>("numericUpDownMnozstvi"), Keys.Enter); });
            ui.Show(form);

            // The booking and the print both pass without a message.
            Assert.Empty(ui.Messages);

            // The line goes onto location 1, the one with ToReceipt set, although no location was
            // scanned.
            object line = TestDb.Scalar("SELECT ID FROM CYBEREL_WMS.InventaryItems WHERE RefInventary = 1 AND RefPhSkz = 1 AND Amount = 7 AND RefDestLocation = 1");
            Assert.NotNull(line);
            Assert.Equal(7m, TestDb.Stock(1, 1));
            // One movement for the 7, with user 1 and the terminal name TERM01.
            Assert.Equal(1L, TestDb.Scalar("SELECT COUNT(*) FROM CYBEREL_WMS.Movements WHERE RefDestLocation = 1 AND Amount = 7 AND RefUser = 1 AND Terminal = 'TERM01'"));
            // The print log line holds the report name, the printer and the new line's ID,
            // separated by tabs.
            Assert.Equal("ReceiptLabel\tLabelPrinter\t" + line, File.ReadAllLines(ReportServer.LogPath).Single());
        }

        [Fact]
        public void AnAmountTypedAfterABookedLineIsTheAmountBooked()
        {
            // Mono's amount box took the first key typed after a line booked with Enter for its own.
            FormLoadReceipt form = new FormLoadReceipt();
            Func<NumericUpDown> amount = () => Ui.Get<NumericUpDown>("numericUpDownMnozstvi");
            // Select(0, 9) marks the box's text so the typed digit replaces it; the first line
            // must book 5 and the second 3.
            new Ui()
                .Do(() => Ui.Scan(Ui.Get<TextBox>(form, "textBoxCislo"), "PR000001"))
                .Do(() => Ui.Scan(Ui.Get<TextBox>("textBoxEAN"), "8590001"))
                .Do(() => { amount().Select(0, 9); Ui.Type(amount(), "5"); Ui.Press(amount(), Keys.Enter); })
                .Do(() => Ui.Scan(Ui.Get<TextBox>("textBoxEAN"), "8590002"))
                .Do(() => { amount().Select(0, 9); Ui.Type(amount(), "3"); Ui.Press(amount(), Keys.Enter); })
                .Show(form);

            // P001 on location 1 holds only the 5 typed for it.
            Assert.Equal(5m, TestDb.Stock(1, 1));
            // P002 on location 1 holds only the 3 typed for it.
            Assert.Equal(3m, TestDb.Stock(1, 2));
        }

        [Fact]
        public void ImportedReceiptIsRefusedAndALockedCodeAmountScanBooksAtOnce()
        {
            FormLoadReceipt form = new FormLoadReceipt();
            // PR000002 is refused as imported, and PR000001 opens. With the amount lock on,
            // P002;3, found by its IDS, books 3 at once without Enter.
            Ui ui = new Ui()
                .Do(() => Ui.Scan(Ui.Get<TextBox>(form, "textBoxCislo"), "PR000002"))
                .Do(() => Ui.Scan(Ui.Get<TextBox>(form, "textBoxCislo"), "PR000001"))
                .Do(() => { Ui.Get<CheckBox>("checkBoxAmountLock").Checked = true; Ui.Scan(Ui.Get<TextBox>("textBoxEAN"), "P002;3"); })
                // A code typed after the booking and loaded with the button is looked up and booked.
                .Do(() => { Ui.Get<TextBox>("textBoxEAN").Text = "8590001"; Ui.Click("buttonLoad"); });
            ui.Show(form);

            Assert.Equal(new[] { "Příjem už byl naimportován do Pohody!" }, ui.Messages);
            // The refused receipt got no lines.
            Assert.Equal(0L, TestDb.Scalar("SELECT COUNT(*) FROM CYBEREL_WMS.InventaryItems WHERE RefInventary = 2"));
            Assert.Equal(3m, TestDb.Stock(1, 2));
            // The plain code loaded with the button also books 3, the amount still locked from the
            // scan before.
            Assert.Equal(3m, TestDb.Stock(1, 1));
        }

        [Fact]
        public void CreateNewReceiptTakesTheNextNumberAndOpensItForLoading()
        {
            string header = null;
            FormLoadReceipt form = new FormLoadReceipt();
            // Create New and then Create open a fresh receipt; with the lock on, a plain code
            // books at once.
            new Ui()
                .Do(() => Ui.Get<Button>(form, "buttonCreateNew").PerformClick())
                .Do(() => Ui.Get<Button>("buttonCreate").PerformClick())
                .Do(() => { header = Ui.Get<Label>("labelHeader").Text; Ui.Get<CheckBox>("checkBoxAmountLock").Checked = true; Ui.Scan(Ui.Get<TextBox>("textBoxEAN"), "8590002"); })
                .Show(form);

            // PR's last number 2 + 1 gives PR000003.
            Assert.Equal("Příjem: č. PR000003", header);
            // A code with no amount, booked under the lock, gives a line of 1.
            Assert.Equal(1m, TestDb.Scalar("SELECT Amount FROM CYBEREL_WMS.InventaryItems INNER JOIN CYBEREL_WMS.Inventaries ON Inventaries.ID = RefInventary WHERE Number = 'PR000003' AND `Type` = 401 AND ToImport = 0 AND Creator = 1"));
        }

        [Fact]
        public void TransferMovesTheAmountFromSourceToDestination()
        {
            FormLoadTransfer form = new FormLoadTransfer();
            // Source location 2, P001, 30 confirmed with Enter, then destination location 3.
            new Ui()
                .Do(() => Ui.Scan(Ui.Get<TextBox>(form, "textBoxCislo"), "PV000001"))
                .Do(() => { Ui.Scan(Ui.Get<TextBox>("textBoxSrcLoc"), "A-01-02-1-1"); Ui.Scan(Ui.Get<TextBox>("textBoxEAN"), "8590001"); })
                .Do(() => { Ui.Get<NumericUpDown>("numericUpDownMnozstvi").Value = 30; Ui.Press(Ui.Get<NumericUpDown>("numericUpDownMnozstvi"), Keys.Enter); })
                .Do(() => Ui.Scan(Ui.Get<TextBox>("textBoxDestLoc"), "A-02-01-1-1"))
                .Show(form);

            // 100 - 30 left on the source.
            Assert.Equal(70m, TestDb.Stock(2, 1));
            // 2 + 30 on the destination.
            Assert.Equal(32m, TestDb.Stock(3, 1));
            Assert.Equal(1L, TestDb.Scalar("SELECT COUNT(*) FROM CYBEREL_WMS.InventaryItems WHERE RefInventary = 3 AND Amount = 30 AND RefSrcLocation = 2 AND RefDestLocation = 3"));
            // One transfer movement of type 201 for user 1.
            Assert.Equal(1L, TestDb.Scalar("SELECT COUNT(*) FROM CYBEREL_WMS.Movements WHERE MovementType = 201 AND RefInventary = 3 AND RefUser = 1"));
        }

        [Fact]
        public void TransferRefusesABlockedLocationAndMoreThanTheSourceHolds()
        {
            // Opens PV000001, which is inventory 3, directly on the items form.
            FormLoadTransferItems form = new FormLoadTransferItems(3, "PV000001");
            // Location 4 is blocked, and 80 of P002 is more than the 50 on location 2.
            Ui ui = new Ui()
                .Do(() => Ui.Scan(Ui.Get<TextBox>(form, "textBoxSrcLoc"), "A-02-02-1-1"))
                .Do(() => { Ui.Scan(Ui.Get<TextBox>(form, "textBoxSrcLoc"), "A-01-02-1-1"); Ui.Scan(Ui.Get<TextBox>(form, "textBoxEAN"), "8590002;80"); })
                // The stock drops to 10 after the scan: the booking of 50 is refused by the procedure.
                .Do(() => { Ui.Get<NumericUpDown>(form, "numericUpDownMnozstvi").Value = 50; TestDb.Exec("UPDATE CYBEREL_WMS.LocationItems SET Amount = 10 WHERE ID = 2"); })
                .Do(() => { Ui.Press(Ui.Get<NumericUpDown>(form, "numericUpDownMnozstvi"), Keys.Enter); Ui.Scan(Ui.Get<TextBox>(form, "textBoxDestLoc"), "A-01-01-1-1"); })
                .Do(() => { Ui.Scan(Ui.Get<TextBox>(form, "textBoxEAN"), "8590002;4"); Ui.Scan(Ui.Get<TextBox>(form, "textBoxDestLoc"), "A-01-01-1-1"); })
                // The next goods' code amount is above the last goods' stock of 10, within their own.
                .Do(() => { Ui.Scan(Ui.Get<TextBox>(form, "textBoxSrcLoc"), "A-01-02-1-1"); Ui.Scan(Ui.Get<TextBox>(form, "textBoxEAN"), "8590001;30"); Ui.Scan(Ui.Get<TextBox>(form, "textBoxDestLoc"), "A-01-01-1-1"); });
            ui.Show(form);

            // The blocked source is refused first.
            Assert.Equal("Zdrojová lokace je blokovaná!", ui.Messages[0]);
            Assert.EndsWith("a proto nelze načtené množství převést!", ui.Messages[1]);
            Assert.StartsWith("Převod položky se nezdařil! Na zdrojové lokaci není tolik zásoby!", ui.Messages[2]);
            // The last step, 30 of P001 taken from location 2's 100, passes without a message.
            Assert.Equal(3, ui.Messages.Count);
            // P002 on location 2: 50 set down to 10, less the 4 moved.
            Assert.Equal(6m, TestDb.Stock(2, 2));
            // Only the 4 arrived; the refused 50 moved nothing.
            Assert.Equal(4m, TestDb.Stock(1, 2));
            // P001's 30 came from location 2's 100.
            Assert.Equal(30m, TestDb.Stock(1, 1));
            // Only the 4 and the 30 made lines.
            Assert.Equal(2L, TestDb.Scalar("SELECT COUNT(*) FROM CYBEREL_WMS.InventaryItems WHERE RefInventary = 3"));
        }

        [Fact]
        public void CreateNewTransferFixesItsDestinationForEveryLine()
        {
            // Starts as true so that only the screen can make it false.
            bool destEnabled = true;
            FormLoadTransfer form = new FormLoadTransfer();
            // The new transfer is given location 3 as its fixed destination; each line then needs
            // only a source and a code.
            new Ui()
                .Do(() => Ui.Get<Button>(form, "buttonCreateNew").PerformClick())
                .Do(() => { Ui.Get<TextBox>("textBoxDestLoc").Text = "A-02-01-1-1"; Ui.Get<Button>("buttonCreate").PerformClick(); })
                .Do(() => { destEnabled = Ui.Get<TextBox>("textBoxDestLoc").Enabled; Ui.Scan(Ui.Get<TextBox>("textBoxSrcLoc"), "A-01-02-1-1"); Ui.Scan(Ui.Get<TextBox>("textBoxEAN"), "8590001;6"); })
                .Do(() => Ui.Press(Ui.Get<NumericUpDown>("numericUpDownMnozstvi"), Keys.Enter))
                .Show(form);

            // The destination box is locked once the transfer exists.
            Assert.False(destEnabled);
            // PV's last number 1 + 1 gives PV000002 of type 601, with destination 3 and no source
            // on the transfer itself.
            Assert.Equal(1L, TestDb.Scalar("SELECT COUNT(*) FROM CYBEREL_WMS.Transfers INNER JOIN CYBEREL_WMS.Inventaries ON Inventaries.ID = RefInventary WHERE Number = 'PV000002' AND `Type` = 601 AND RefSrcLocation IS NULL AND RefDestLocation = 3"));
            // 2 + 6, the amount in the code, booked by Enter without a destination scan.
            Assert.Equal(8m, TestDb.Stock(3, 1));
        }

        [Fact]
        public void TransferLocationMovesEverythingOnANewTransfer()
        {
            FormLoadTransfer form = new FormLoadTransfer();
            Ui ui = new Ui()
                .Do(() => Ui.Get<Button>(form, "buttonTransferLoc").PerformClick())
                .Do(() => { Ui.Scan(Ui.Get<TextBox>("textBoxSrcLoc"), "A-01-02-1-1"); Ui.Scan(Ui.Get<TextBox>("textBoxDestLoc"), "A-01-01-1-1"); });
            ui.Show(form);

            // The new transfer is PV000002, with 2 items: P001 and P002.
            Assert.Equal(new[] { "Lokace přenesena převodem č. PV000002 (položek: 2)." }, ui.Messages);
            // Location 2 is emptied of both products.
            Assert.Equal(0m, TestDb.Stock(2, 1) + TestDb.Stock(2, 2));
            // All 100 of P001 arrive on location 1.
            Assert.Equal(100m, TestDb.Stock(1, 1));
            // All 50 of P002 arrive on location 1.
            Assert.Equal(50m, TestDb.Stock(1, 2));
            // Both lines belong to a transfer whose own source is 2 and destination is 1.
            Assert.Equal(2L, TestDb.Scalar("SELECT COUNT(*) FROM CYBEREL_WMS.InventaryItems INNER JOIN CYBEREL_WMS.Transfers USING (RefInventary) WHERE Transfers.RefSrcLocation = 2 AND Transfers.RefDestLocation = 1"));
        }

        [Fact]
        public void RemovingTheLastAndTheOnlyFilterLeavesTheScreenUsable()
        {
            FormFilterDotovani form = new FormFilterDotovani();
            // The list box of filters, read after each change.
            ListBox filters = Ui.Get<ListBox>(form, "listBoxFilters");
            List<string> listed = new List<string>();
            // Selects the last filter, removes it, and records the remaining filters joined with
            // ", ".
            Action removeLast = () =>
            {
                filters.SelectedIndex = filters.Items.Count - 1;
                Ui.Get<Button>(form, "buttonRemove").PerformClick();
                listed.Add(string.Join(", ", filters.Items.Cast<object>()));
            };
            new Ui()
                .Do(() => { AddFilter(form, "01", "01"); AddFilter(form, "02", "02"); removeLast(); })
                .Do(() => removeLast())
                .Do(() => { AddFilter(form, "03", "03"); listed.Add(string.Join(", ", filters.Items.Cast<object>())); })
                .Show(form);

            // Removing the last of two leaves the first, removing the only one leaves nothing, and
            // a filter added afterwards is listed alone.
            Assert.Equal(new[] { "A: 01 - 01", "", "A: 03 - 03" }, listed);
        }

        [Fact]
        public void ReplenishmentRefillsALocationUnderItsMinimum()
        {
            DataTable listed = null;
            bool selectAfter = true;
            FormFilterDotovani form = new FormFilterDotovani();
            // Aisles 01 to 02 take in locations 1 to 4, but only location 3 is below its minimum.
            new Ui()
                .Do(() => { AddFilter(form, "01", "02"); Ui.Get<Button>(form, "buttonSet").PerformClick(); })
                .Do(() => { listed = Ui.Get<DataTable>("_products").Copy(); Ui.Press(Ui.Get<DataGrid>("dataGridProducts"), Keys.Enter); })
                .Do(() => { Ui.Scan(Ui.Get<TextBox>("textBoxSrcLoc"), "A-01-02-1-1"); Ui.Get<NumericUpDown>("numericUpDownMnozstvi").Value = 18; })
                .Do(() => { Ui.Press(Ui.Get<NumericUpDown>("numericUpDownMnozstvi"), Keys.Enter); Ui.Press(Ui.Get<TextBox>("textBoxDestLoc"), Keys.Enter); })
                .Do(() => Ui.Top.Close())
                .Do(() => selectAfter = Ui.Get<Button>("buttonSelect").Enabled)
                .Show(form);

            // The single row is location 3, shown as "A 02-01-1-1".
            Assert.Equal("A 02-01-1-1", listed.Rows.Cast<DataRow>().Single()["Location"]);
            // 18 is the minimum of 20 less the 2 held.
            Assert.Equal(18m, listed.Rows[0]["Amount"]);
            // 2 + 18 reaches the minimum.
            Assert.Equal(20m, TestDb.Stock(3, 1));
            // 100 - 18 left on the source.
            Assert.Equal(82m, TestDb.Stock(2, 1));
            // Once the refill screen is closed, the select button is disabled.
            Assert.False(selectAfter);
        }

        [Fact]
        public void EnterOnAMarkedRowOfTheRefillListOpensItsRefillAndEscapeClosesTheList()
        {
            // P002 on location 3 holds 1 against a minimum of 10, so it needs 9, less than P001's
            // 18.
            TestDb.Exec(@"INSERT INTO CYBEREL_WMS.LocationItems (ID, RefLocation, RefPhSkz, Amount) VALUES (4, 3, 2, 1);
                INSERT INTO CYBEREL_WMS.LocationLimits (RefLocation, RefPhSkz, MinAmount) VALUES (3, 2, 10);");
            List<string> refilled = new List<string>();
            // Records the refill screen's EAN and closes it without booking, so the row stays
            // listed.
            Action refill = () => { refilled.Add(Ui.Get<TextBox>("textBoxEAN").Text); Ui.Top.Close(); };
            Form afterEscape = null;
            // Kept so it can be checked after the list is closed.
            Timer reload = null;
            FormFilterDotovani form = new FormFilterDotovani();
            new Ui()
                .Do(() => { AddFilter(form, "01", "02"); Ui.Get<Button>(form, "buttonSet").PerformClick(); })
                // Sorted by its amount as a tap on that column's header does, the list shows P002 first.
                .Do(() => { Ui.Get<DataTable>("_products").DefaultView.Sort = "Amount"; Ui.Press(Ui.Tap(Ui.Get<DataGrid>("dataGridProducts"), 0), Keys.Enter); })
                .Do(refill)
                // The list, reloaded after the refill, is reloaded by its timer too before Enter.
                .Do(() =>
                {
                    reload = Ui.Get<Timer>("timer1");
                    // Timer.OnTick is protected; calling it through reflection raises Tick once
                    // without waiting for the interval.
                    typeof(Timer).GetMethod("OnTick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(reload, new object[] { EventArgs.Empty });
                    // Enter on the current row of the reloaded list.
                    Ui.Press(Ui.Get<DataGrid>("dataGridProducts"), Keys.Enter);
                })
                .Do(refill)
                // The second tap lands in the box that edits the tapped row's cell.
                .Do(() => { DataGrid list = Ui.Get<DataGrid>("dataGridProducts"); Ui.Tap(list, 0); Ui.Press(Ui.Tap(list, 0), Keys.Escape); })
                .Do(() => afterEscape = Ui.Top)
                .Show(form);

            // Both Enters opened the refill of P002, the first row when sorted by amount.
            Assert.Equal(new[] { "8590002", "8590002" }, refilled);
            // Escape from the cell editor closed the list and left the filter screen on top.
            Assert.Same(form, afterEscape);
            // The closed list is not reloaded any more.
            Assert.False(reload.Enabled);
        }
    }
}
