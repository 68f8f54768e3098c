/*
 * Drives the delivery-note screens against the test database. Each test seeds products, location 7
 * and note 5 with two lines, queues screen steps and shows the form. It then checks the messages
 * shown and the stock, loaded rows, lines, movements and receipt left in the database. The helpers
 * Loading, Book, Complete and Loaded reach into the loading and header controls and count loaded
 * rows, so the tests differ only in seed data and steps. The constructor resets the database and
 * loads user 1's PINs before a test adds its own rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYBEREL.WMS.Common;
using CYBEREL.WMS.Terminal2;
using Xunit;

namespace CYBEREL.WMS.Terminal.Tests
{
    public class DeliveryNoteTests
    {
        public DeliveryNoteTests()
        {
            TestDb.Reset();
            TestDb.Exec(@"INSERT INTO SKz (ID, IDS, Nazev, EAN, RefSklad, RelSkTyp) VALUES
                (1, 'P001', 'Šroub M6', '8590001', 1, 1), (2, 'P002', 'Matice M6', '8590002', 1, 1), (3, 'P003', 'Podložka', '8590003', 1, 1);
                INSERT INTO CYBEREL_WMS.Halls (ID, ShortCut) VALUES (1, 'A');
                INSERT INTO CYBEREL_WMS.Locations (ID, RefHall, Aisle, Rack, Floor, Window) VALUES (7, 1, '01', '02', '1', '1');
                INSERT INTO CYBEREL_WMS.LocationItems (RefLocation, RefPhSkz, Amount) VALUES (7, 1, 10);
                INSERT INTO CYBEREL_WMS.NumRanges (IDS, `Type`, LastNumber) VALUES ('PR', 401, 0);
                INSERT INTO CYBEREL_WMS.DeliveryNotes (ID, Number, ExNumber, `Text`, `Date`, Creator) VALUES (5, 'DL000005', 'EX-77', 'Dodávka', '2024-05-06', 1);
                INSERT INTO CYBEREL_WMS.DeliveryNoteItems (ID, RefDeliveryNote, RefPhSkz, Amount, CompletedAmount) VALUES (1, 5, 1, 5, 0), (2, 5, 2, 3, 0)");
            // Loaded while user 1 has no PIN row, which lets the second test close without a PIN
            // prompt; the PIN test inserts a row and loads again.
            UserPins.Instance.Load(1);
        }

        /// <summary>
        /// Looks up the loading user control by name and then the named child inside it, so callers
        /// name only the child.
        /// </summary>
        private static Control Loading(string name)
        {
            return Ui.Get<Control>(Ui.Get<Control>("userControlDeliveryNoteLoading1"), name);
        }

        /// <summary>
        /// Books one scan: the code goes into the EAN box, the amount box gets the given value and
        /// Enter on it books the line. Book("8590002;3", 3) passes the same amount in the code and
        /// in the box.
        /// </summary>
        private static void Book(string code, decimal amount)
        {
            Ui.Scan(Loading("textBoxEAN"), code);
            NumericUpDown count = (NumericUpDown)Loading("numericUpDownMnozstvi");
            count.Value = amount;
            Ui.Press(count, Keys.Enter);
        }

        // On the note's header tab: "Uzavřít".
        private static void Complete()
        {
            // Switches to the first tab before clicking, because the button sits on the header
            // control and earlier steps may have left another tab open.
            Ui.Get<TabControl>("tabControl1").SelectedIndex = 0;
            Ui.Get<Button>(Ui.Get<Control>("userControlDeliveryNoteHeader1"), "buttonComplete").PerformClick();
        }

        private static string Loaded()
        {
            // Gives, for example, "3/3": the count of all loaded rows, a slash, then how many have
            // a DateComplete, because COUNT of a column skips NULLs.
            return TestDb.Scalar("SELECT CONCAT(COUNT(*), '/', COUNT(DateComplete)) FROM CYBEREL_WMS.DeliveryNoteLoadedItems").ToString();
        }

        [Fact]
        public void ChoosingANoteLoadingItsGoodsAndClosingItPutsThemOnTheLocation()
        {
            // 2 of P001 were loaded in an earlier session. P003 shares P001's EAN and its location.
            TestDb.Exec(@"INSERT INTO CYBEREL_WMS.DeliveryNoteLoadedItems (RefDeliveryNoteItem, Amount) VALUES (1, 2);
                INSERT INTO SkzNC (RefAg, EAN) VALUES (3, '8590001'); INSERT INTO CYBEREL_WMS.LocationItems (RefLocation, RefPhSkz, Amount) VALUES (7, 3, 4)");
            FormDeliveryNoteSelect form = new FormDeliveryNoteSelect();
            TextBox number = Ui.Get<TextBox>(form, "textBoxCislo");
            int listed = -1;
            string locations = null;

            // DL999 matches no note, and EX-77 opens note 5 by its ExNumber. Booking 3 of P001
            // warns of the earlier 2 of 5, and 2 + 3 fill the line's 5.
            Ui ui = new Ui()
                .Do(() => Ui.Scan(number, "DL999"))
                .Do(() => Ui.Scan(number, "EX-77"))
                .Do(() => { Book("8590001", 3); locations = string.Join("|", Ui.Get<Dictionary<Location, string>>(Ui.Get<Control>("userControlDeliveryNoteLoading1"), "_locations").Values); })
                // Loading the last line completes the note: confirm, then the location.
                .Do(() => Book("8590002;3", 3))
                .Do(() => Ui.Scan(Ui.Get<TextBox>("textBoxLocation"), "A-01-02-1-1"))
                .Do(() => listed = form.BindingContext[Ui.Get<DataGrid>(form, "dataGridNotes").DataSource].Count);
            // The assertions below read what the queued steps stored while the form was shown.
            ui.Show(form);

            // The messages come in order: not found, already loaded 2 of 5, the closing question,
            // then the closing report.
            Assert.Equal(new[] { "Dodací list nenalezen!", "Zásoba už byla na dodací list načtena (2 z 5 ks)!",
                "Chcete opravdu uzavřít dodací list do příjemky?", "Načtené položky byly úspěšně uzavřeny." }, ui.Messages);
            // Note 5 is the only note seeded, so the selection list is empty once it is completed.
            Assert.Equal(0, listed);
            // The product's detail gets P001's locations only.
            Assert.Equal("A 01-02-1-1   10.000 ks", locations);
            // The 10 held at the start plus the whole line of 5, which is the earlier 2 and this
            // session's 3.
            Assert.Equal(15m, TestDb.Stock(7, 1));
            // P002 had no stock on location 7, so it now holds exactly the 3 booked.
            Assert.Equal(3m, TestDb.Stock(7, 2));
            // The earlier loaded row and the two booked here are all closed.
            Assert.Equal("3/3", Loaded());
            // The PR range starts at 0, so the receipt made at closing is PR000001 of type 401,
            // and note 5 is the one completed note.
            Assert.Equal("PR000001|401|1", TestDb.Scalar(@"SELECT CONCAT(Number, '|', `Type`, '|', (SELECT COUNT(*) FROM CYBEREL_WMS.DeliveryNotes WHERE DateComplete IS NOT NULL))
                FROM CYBEREL_WMS.Inventaries WHERE ID = (SELECT RefReceipt FROM CYBEREL_WMS.DeliveryNotes WHERE ID = 5)"));
            // Both lines are closed with their full amounts, 5 and 3.
            Assert.Equal("5.000,3.000", TestDb.Scalar("SELECT GROUP_CONCAT(CompletedAmount ORDER BY ID) FROM CYBEREL_WMS.DeliveryNoteItems WHERE DateComplete IS NOT NULL"));
            // Closing books one type-401 movement per line onto location 7 for user 1, each with
            // the line's total: 5, not the separate 2 and 3.
            Assert.Equal("401:5.000,401:3.000", TestDb.Scalar("SELECT GROUP_CONCAT(MovementType, ':', Amount ORDER BY ID) FROM CYBEREL_WMS.Movements WHERE RefDestLocation = 7 AND RefUser = 1"));
        }

        [Fact]
        public void NothingLoadedIsRefusedAndDifferingAmountsCloseWithoutAPinForAUserWithoutOne()
        {
            // Note 6 has no lines; it only gives the list a second row.
            TestDb.Exec("INSERT INTO CYBEREL_WMS.DeliveryNotes (ID, Number, `Date`) VALUES (6, 'DL000006', '2024-05-01')");
            FormDeliveryNoteSelect form = new FormDeliveryNoteSelect();

            // Note 5, the second in the list, is picked there; P003 is not on it.
            Ui ui = new Ui()
                .Do(() => Ui.Get<DataGrid>(form, "dataGridNotes").CurrentRowIndex = 1)
                .Do(() => Ui.Get<Button>(form, "buttonLoad").PerformClick())
                .Do(() => Complete())
                .Do(() => Ui.Get<TabControl>("tabControl1").SelectedIndex = 2)
                .Do(() => Book("8590003", 2))
                .Do(() => Complete())
                .Do(() => Ui.Scan(Ui.Get<TextBox>("textBoxLocation"), "A-01-02-1-1"));
            // Complete with nothing loaded is refused. On tab 2, P003 is booked with a warning
            // although it is not on the note. The second Complete asks and then closes after the
            // location scan.
            ui.Show(form);

            // Refused closing, goods not on the note, the closing question, then the report.
            Assert.Equal(new[] { "Dodací list neobsahuje žádné načtené položky!", "Zásoba nebyla na dodacím listě!",
                "Chcete opravdu uzavřít dodací list do příjemky?", "Načtené položky byly úspěšně uzavřeny." }, ui.Messages);
            // P003 had no stock on location 7, so it now holds the 2 booked.
            Assert.Equal(2m, TestDb.Stock(7, 3));
            // Only the one P003 row was loaded, and it is closed.
            Assert.Equal("1/1", Loaded());
            // P003 got a line of its own, filled; the note's lines stay open and so does the note.
            Assert.Equal("3:0.000:2.000:1", TestDb.Scalar(@"SELECT GROUP_CONCAT(RefPhSkz, ':', Amount, ':', CompletedAmount, ':', DateComplete IS NOT NULL)
                FROM CYBEREL_WMS.DeliveryNoteItems WHERE RefDeliveryNote = 5 AND CompletedAmount > 0"));
            Assert.Equal(0L, TestDb.Scalar("SELECT COUNT(*) FROM CYBEREL_WMS.DeliveryNotes WHERE DateComplete IS NOT NULL"));
        }

        [Fact]
        public void DifferingAmountsNeedTheUsersPinAndACancelledPinOrLocationClosesNothing()
        {
            TestDb.Exec(@"INSERT INTO CYBEREL_WMS.UserPins (RefUser, Pin, Code) VALUES (1, 3, '1234');
                INSERT INTO CYBEREL_WMS.DeliveryNoteLoadedItems (RefDeliveryNoteItem, Amount) VALUES (1, 2)");
            // Reloaded so the new PIN row counts; the constructor's load ran before the row
            // existed.
            UserPins.Instance.Load(1);
            // Opens note 5 directly on its items form, without the selection screen.
            FormDeliveryNoteItems form = new FormDeliveryNoteItems(5, "DL000005");
            string afterPin = null, afterLocation = null;

            // There are three attempts: a wrong PIN then Escape; the right PIN then Escape at the
            // location; the right PIN and a location. Only the third closes anything.
            Ui ui = new Ui()
                .Do(() => Complete())
                .Do(() => Ui.Scan(Ui.Get<TextBox>("textBoxPin"), "9999"))
                .Do(() => Ui.Press(Ui.Get<TextBox>("textBoxPin"), Keys.Escape))
                .Do(() => afterPin = Loaded())
                .Do(() => Complete())
                .Do(() => Ui.Scan(Ui.Get<TextBox>("textBoxPin"), "1234"))
                .Do(() => Ui.Press(Ui.Get<TextBox>("textBoxLocation"), Keys.Escape))
                .Do(() => afterLocation = Loaded())
                .Do(() => Complete())
                .Do(() => Ui.Scan(Ui.Get<TextBox>("textBoxPin"), "1234"))
                .Do(() => Ui.Scan(Ui.Get<TextBox>("textBoxLocation"), "A-01-02-1-1"));
            ui.Show(form);

            // After the cancelled PIN the loaded row is still open: 1 row, 0 closed.
            Assert.Equal("1/0", afterPin);
            // Escape at the location also leaves the row open.
            Assert.Equal("1/0", afterLocation);
            Assert.Equal("1/1", Loaded());
            // The wrong PIN adds its own message; the attempt cancelled at the location adds only
            // its question.
            Assert.Equal(new[] { "Chcete opravdu uzavřít dodací list do příjemky?", "Neplatný PIN!",
                "Chcete opravdu uzavřít dodací list do příjemky?", "Chcete opravdu uzavřít dodací list do příjemky?",
                "Načtené položky byly úspěšně uzavřeny." }, ui.Messages);
            // The 10 held plus the 2 loaded.
            Assert.Equal(12m, TestDb.Stock(7, 1));
            Assert.Equal("2.000", TestDb.Scalar("SELECT CONCAT(CompletedAmount, IFNULL(DateComplete, '')) FROM CYBEREL_WMS.DeliveryNoteItems WHERE ID = 1"));
        }

        [Fact]
        public void ASecondNoteInTheLoadingScreenWarnsOfItsEarlierLoadsAndReportsItsCompletion()
        {
            // P002 of note 5 is loaded; note 6 wants 2 of P001, 1 of them loaded before.
            TestDb.Exec(@"INSERT INTO CYBEREL_WMS.DeliveryNotes (ID, Number, `Date`) VALUES (6, 'DL000006', '2024-05-01');
                INSERT INTO CYBEREL_WMS.DeliveryNoteItems (ID, RefDeliveryNote, RefPhSkz, Amount, CompletedAmount) VALUES (3, 6, 1, 2, 0);
                INSERT INTO CYBEREL_WMS.DeliveryNoteLoadedItems (RefDeliveryNoteItem, Amount) VALUES (2, 3), (3, 1)");
            // On note 5, P002 is already loaded 3 of 3, so 5 of P001 fills the last open line and
            // completes the note.
            FormDeliveryNoteItems form = new FormDeliveryNoteItems(5, "DL000005");

            // Each completion is asked about and declined; the screen is then given note 6 as the form gives it a note.
            Ui ui = new Ui().Answer(DialogResult.No).Answer(DialogResult.OK).Answer(DialogResult.No)
                .Do(() => Book("8590001", 5))
                .Do(() => ((UserControlDeliveryNoteLoading)Ui.Get<Control>("userControlDeliveryNoteLoading1")).LoadData(6))
                .Do(() => Book("8590001", 1));
            // Answers are used in order: No to note 5's closing, OK to note 6's warning of 1 of 2,
            // and No to note 6's closing once 1 + 1 fills its 2.
            ui.Show(form);

            // Both closings were declined, so no closing report follows either question.
            Assert.Equal(new[] { "Chcete opravdu uzavřít dodací list do příjemky?", "Zásoba už byla na dodací list načtena (1 z 2 ks)!",
                "Chcete opravdu uzavřít dodací list do příjemky?" }, ui.Messages);
        }
    }
}
