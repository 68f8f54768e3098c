/*
 * Exercises the vykryvani terminal forms end to end against the real database. xUnit builds a new
 * instance per test, so the constructor resets the schema and seeds three goods, halls A and B,
 * four locations with stock, and a filter row before every test. Each test queues Ui steps that
 * scan codes into the forms' loading user control and shows a form modally. After the dialog ends,
 * the test checks the message box texts or state-label texts and the rows written to FApol,
 * SKMPpol, LocationItems and Movements.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYBEREL.WMS.Common.SystemTypes;
using Xunit;

namespace CYBEREL.WMS.Terminal.Tests
{
    public class VykryvaniTests
    {
        public VykryvaniTests()
        {
            // The session mode is changed inside the same multi-statement Exec, so it still
            // applies to the Filters insert; NO_AUTO_VALUE_ON_ZERO keeps the explicit ID 0 instead
            // of treating it as a request for an auto-increment value.
            TestDb.Reset();
            // B-01-01-1-1 and B-01-02-1-1 are expedition locations, A-01-01-1-1 ordinary stock, B-02-01-1-1 blocked.
            TestDb.Exec(@"INSERT INTO SKz (ID, IDS, Nazev, EAN, RefSklad, RelSkTyp) VALUES
                    (1, 'P001', 'Šroub M6', '8590001', 1, 1), (2, 'P002', 'Matice M6', '8590002', 1, 1), (3, 'P003', 'Podložka', '8590003', 1, 1);
                INSERT INTO CYBEREL_WMS.Halls (ID, ShortCut) VALUES (1, 'A'), (2, 'B');
                INSERT INTO CYBEREL_WMS.Locations (ID, RefHall, Aisle, Rack, Floor, Window, `Order`, ToExpedition, Blocked) VALUES
                    (1, 1, '01', '01', '1', '1', 10, 0, 0), (5, 2, '01', '01', '1', '1', 50, 1, 0), (6, 2, '01', '02', '1', '1', 60, 1, 0), (7, 2, '02', '01', '1', '1', 70, 1, 1);
                INSERT INTO CYBEREL_WMS.LocationItems (RefLocation, RefPhSkz, Amount) VALUES (1, 1, 100), (5, 1, 30), (5, 2, 20), (6, 3, 40), (7, 1, 9);
                SET SESSION sql_mode = CONCAT(@@SESSION.sql_mode, ',NO_AUTO_VALUE_ON_ZERO');
                INSERT INTO CYBEREL_WMS.Filters (ID, Name, SQLWhere, `Type`) VALUES (0, 'Expedice', 'Locations.ToExpedition = 1', 0)");
        }

        /// <summary>
        /// Works on both FormVykryvaniOpened's item form and FormVykryvaniItems, as long as the
        /// form has a field named userControlVykryvaniLoading1.
        /// </summary>
        private static UserControlVykryvaniLoading Loading(Form form)
        {
            return Ui.Get<UserControlVykryvaniLoading>(form, "userControlVykryvaniLoading1");
        }

        /// <summary>
        /// The box is found by field name inside the loading control, then filled and confirmed
        /// with Enter, as a scanner would do.
        /// </summary>
        private static void Scan(Form form, string box, string text)
        {
            Ui.Scan(Ui.Get<Control>(Loading(form), box), text);
        }

        /// <summary>
        /// labelState holds the control's reaction to the last scan, which is how refused scans are
        /// observed without a message box.
        /// </summary>
        private static string State(Form form)
        {
            return Ui.Get<LinkLabel>(Loading(form), "labelState").Text;
        }

        [Fact]
        public void DocumentIsChosenByNumberLoadedFromTheExpeditionLocationAndFinished()
        {
            // Listed: FV000002 and MP000001; not: the loaded FV000001 and SP000001 with goods of store 2 only.
            TestDb.Exec(@"INSERT INTO FA (ID, Cislo, Firma) VALUES (1, 'FV000001', 'Novák'), (2, 'FV000002', 'Dvořák');
                INSERT INTO FApol (RefAg, RefSkz0, Mnozstvi, VPrWMSVychPoc) VALUES (1, 1, 5, 5), (2, 1, 4, 1);
                INSERT INTO SKz (ID, IDS, Nazev, EAN, RefSklad, RelSkTyp) VALUES (9, 'P009', 'Hřebík', '8590009', 2, 1);
                INSERT INTO SKPV (ID, Cislo) VALUES (1, 'SP000001');
                INSERT INTO SKPVpol (RefAg, RefSkz0, Mnozstvi, VPrWMSVychPoc) VALUES (1, 9, 3, 0);
                INSERT INTO SKMP (ID, Cislo, Firma, Obec) VALUES (1, 'MP000001', 'Pobočka Zlín', 'Zlín');
                INSERT INTO SKMPpol (ID, RefAg, RefSkz, Mnozstvi, VPrWMSVychPoc) VALUES (1, 1, 2, 3, 0), (2, 1, 1, 2, 0)");
            // _docs is the form's private table of offered documents; listed renders it as "Druh
            // Cislo" pairs, in row order.
            FormVykryvaniOpened opened = new FormVykryvaniOpened();
            Func<string> listed = () => string.Join(",", Ui.Get<DataTable>(opened, "_docs").Select().Select(r => r["Druh"] + " " + r["Cislo"]));
            // Captured in the fourth step, while the item form is on top, so later steps and the
            // final asserts can still reach it after it closes.
            Form items = null;

            // The unknown number raises a message box that Ui answers with OK. Scanning MP000001
            // opens the item form modally, so every following step runs inside that form.
            Ui ui = new Ui()
                .Do(() => Assert.Equal("FA FV000002,SKMP MP000001", listed()))
                .Do(() => Ui.Scan(Ui.Get<TextBox>(opened, "textBoxCislo"), "XX000009"))
                .Do(() => Ui.Scan(Ui.Get<TextBox>(opened, "textBoxCislo"), "MP000001"))
                .Do(() =>
                {
                    items = Ui.Top;
                    Assert.Contains("Obec: Zlín", Ui.Get<Label>(Ui.Get<Control>(items, "userControlSupplyPickupHeader1"), "labelInfo").Text);
                    // The first item shown is P001 on location 5 (B 01-01-1-1) with its 30 pieces,
                    // as item 1 of 2.
                    Assert.Equal("P001|B 01-01-1-1  30 ks|1/2", string.Join("|", new[] { "linkLabelCode", "labelLocation", "linkLabelCounter" }.Select(n => Ui.Get<Label>(Loading(items), n).Text)));
                })
                .Do(() => Scan(items, "textBoxSrcLoc", "B-01-01-1-1"))
                .Do(() => Scan(items, "textBoxEAN", "8590001;2"))
                .Do(() => Ui.Press(Ui.Get<NumericUpDown>(Loading(items), "numericUpDownMnozstvi"), Keys.Enter))
                .Do(() => Assert.Equal("P002", Ui.Get<Label>(Loading(items), "linkLabelCode").Text))
                .Do(() => Scan(items, "textBoxEAN", "B-01-01-1-1"))
                .Do(() => Scan(items, "textBoxEAN", "8590002"))
                .Do(() => Ui.Get<NumericUpDown>(Loading(items), "numericUpDownMnozstvi").Value = 3)
                .Do(() => Ui.Get<Button>(Loading(items), "buttonSave").PerformClick())
                .Do(() => Assert.Equal("FA FV000002", listed()));
            ui.Show(opened);

            // The completion question is YesNo, and no answer is queued, so Ui answers Yes and the
            // document is closed.
            Assert.Equal(new[] { "Doklad XX000009 nenalezen nebo nemá co načíst!", "Všechny položky byly načteny. Chcete doklad označit jako vykrytý?", "Doklad byl úspěšně uzavřen." }, ui.Messages);
            Assert.False(items.Visible);
            // SKMPpol ID 1 (P002, 3 ordered) and ID 2 (P001, 2 ordered) are both fully loaded.
            Assert.Equal("3.000 2.000", TestDb.Scalar("SELECT GROUP_CONCAT(VPrWMSVychPoc ORDER BY ID SEPARATOR ' ') FROM SKMPpol"));
            // Location 5 held 30 of goods 1 and 20 of goods 2: 30 − 2 = 28 and 20 − 3 = 17.
            Assert.Equal("28.000 17.000", TestDb.Scalar("SELECT GROUP_CONCAT(Amount ORDER BY RefPhSkz SEPARATOR ' ') FROM CYBEREL_WMS.LocationItems WHERE RefLocation = 5"));
            // The two loads are movements out of location 5 with no destination, made by user 1,
            // in the order they were loaded.
            Assert.Equal("201 1 5 2.000 1 TERM01,201 2 5 3.000 1 TERM01", TestDb.Scalar(@"SELECT GROUP_CONCAT(CONCAT_WS(' ', MovementType, RefPhSkz, RefSrcLocation, Amount, RefUser, Terminal) ORDER BY ID)
                FROM CYBEREL_WMS.Movements WHERE RefDestLocation IS NULL"));
        }

        [Fact]
        public void ControlRefusesUnknownOrBlockedLocationsGoodsNotOnTheDocumentAndMoreThanHeldOrLeft()
        {
            // FV000003 still lacks 3 of P001 (4 ordered, 1 loaded) and both pieces of P002.
            TestDb.Exec(@"INSERT INTO FA (ID, Cislo) VALUES (3, 'FV000003');
                INSERT INTO FApol (RefAg, RefSkz0, Mnozstvi, VPrWMSVychPoc) VALUES (3, 1, 4, 1), (3, 2, 2, 0)");
            // Opened directly on FA 3, skipping the document choice.
            FormVykryvaniItems form = new FormVykryvaniItems(3, "FV000003", PhDocTypes.FA);
            NumericUpDown amount = Ui.Get<NumericUpDown>(Loading(form), "numericUpDownMnozstvi");
            // One slot for each of the seven refused scans, in order.
            string[] states = new string[7];

            // The refused scans, in order: an unknown location; an EAN scanned into the location
            // box; blocked location 7; goods before any source; P003 on location 6, which is not
            // on the document; 50 when location 5 holds only 30; and 4 when only 3 remain.
            new Ui()
                .Do(() => { Scan(form, "textBoxSrcLoc", "B-09-09-9-9"); states[0] = State(form); })
                .Do(() => { Scan(form, "textBoxSrcLoc", "8590001"); states[1] = State(form); })
                .Do(() => { Scan(form, "textBoxSrcLoc", "B-02-01-1-1"); states[2] = State(form); })
                .Do(() => { Scan(form, "textBoxEAN", "8590001"); states[3] = State(form); })
                .Do(() => Scan(form, "textBoxSrcLoc", "B-01-02-1-1"))
                .Do(() => { Scan(form, "textBoxEAN", "8590003"); states[4] = State(form); })
                .Do(() => Scan(form, "textBoxSrcLoc", "B-01-01-1-1"))
                .Do(() => { Scan(form, "textBoxEAN", "8590001;50"); states[5] = State(form); })
                .Do(() => Scan(form, "textBoxEAN", "8590001"))
                .Do(() => { amount.Value = 4; Ui.Press(amount, Keys.Enter); states[6] = State(form); })
                .Do(() => Assert.Equal(3, amount.Value))
                .Show(form);

            Assert.Equal(new[] { "Zdrojová lokace nebyla nalezena!", "Neplatný kód lokace: 8590001", "Zdrojová lokace je blokovaná!",
                "Načtěte zdrojovou lokaci!", "Zboží P003 není na dokladu k načtení!",
                "Položka P001 je na zdrojové lokaci v množství 30 ks a proto nelze načtené množství převést!", "Zbývá načíst pouze 3 ks položky P001!" }, states);
            // Still only the one piece loaded before the test, so no refused scan was stored.
            Assert.Equal("1.000", TestDb.Scalar("SELECT SUM(VPrWMSVychPoc) FROM FApol").ToString());
            // COUNT(*) comes back from MySQL as a 64-bit integer, hence 0L.
            Assert.Equal(0L, TestDb.Scalar("SELECT COUNT(*) FROM CYBEREL_WMS.Movements"));
            Assert.Equal("30.000", TestDb.Scalar("SELECT Amount FROM CYBEREL_WMS.LocationItems WHERE RefLocation = 5 AND RefPhSkz = 1").ToString());
        }
    }
}
