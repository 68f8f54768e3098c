/*
 * Starts the terminal and its main menu against the test database. It covers sign-in through
 * Program.Main, opening each menu screen, the administrator-only button, and moving focus on empty
 * lists. The constructor adds user 2, boss, with Admin set. Main signs in with the login given as
 * its first argument and returns 0 after a normal end and 1 when no user signs in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYBEREL.WMS.Common;
using Xunit;

namespace CYBEREL.WMS.Terminal.Tests
{
    public class MainMenuTests
    {
        public MainMenuTests()
        {
            TestDb.Reset();
            TestDb.Exec("INSERT INTO CYBEREL_WMS.Users (ID, Login, `Text`, Admin) VALUES (2, 'boss', 'Vedoucí Skladu', 1)");
        }

        [Fact]
        public void StartSignsInTheUserShowsTheMenuAndEscapeEndsIt()
        {
            string status = null;
            int exitCode = -1;

            // Run starts Main itself, so the steps act on the menu it shows; Escape on the logout
            // button ends it.
            new Ui().Do(() => status = Ui.Get<Label>("labelStatus").Text)
                .Do(() => Ui.Press(Ui.Get<Button>("buttonLogout"), Keys.Escape))
                .Run(() => exitCode = Program.Main(new[] { "boss" }));

            // The status line is "Uživatel:" followed by the user's Text.
            Assert.Equal("Uživatel:Vedoucí Skladu", status);
            Assert.Equal(0, exitCode);
            // An unknown login and a call with no argument both end with 1.
            Assert.Equal(1, Program.Main(new[] { "nobody" }));
            Assert.Equal(1, Program.Main(new string[0]));
        }

        [Fact]
        public void EveryButtonOpensItsScreenAndOnlyAnAdministratorSeesTheOrderRemoval()
        {
            // Each menu button paired with the form type it must open.
            Dictionary<string, string> screens = new Dictionary<string, string>
            {
                { "buttonReceipt", "FormLoadReceipt" }, { "buttonTransfer", "FormLoadTransfer" },
                { "buttonDeliveryNotes", "FormDeliveryNoteSelect" }, { "buttonStockChecks", "FormLoadStockCheck" },
                { "buttonSupplyPickup", "FormSupplyPickupMain" }, { "buttonSupplyExpedition", "FormSupplyPickupOpened" },
                { "buttonVykryvani", "FormVykryvaniOpened" }, { "buttonFindLoc", "FormFindLocations" },
                { "buttonFindSkz", "FormFindSKz" }, { "buttonPickUp", "FormLoadPickUp" },
                { "buttonDotovani", "FormFilterDotovani" }, { "buttonDeleteOBJFromPickUp", "FormRemoveOBJPickUp" }
            };
            Dictionary<string, string> opened = new Dictionary<string, string>();
            bool adminSees = false, userSees = true;
            Ui ui = new Ui();
            foreach (string button in screens.Keys)
            {
                // Copied per pass so that each queued lambda keeps its own button name.
                string name = button;
                // Each screen is closed before the next click, so Ui.Top is the screen the click
                // just opened.
                ui.Do(() => Ui.Get<Button>(name).PerformClick()).Do(() => opened[name] = Ui.Top.GetType().Name).Do(() => Ui.Top.Close());
            }
            // Loaded before Show, so the queued clicks above also run as the administrator,
            // including the click on the removal button.
            UserObject.Instance.Load("boss");
            // The administrator's button covers neither the status line nor the bottom row.
            ui.Do(() =>
            {
                Button removal = Ui.Get<Button>("buttonDeleteOBJFromPickUp");
                adminSees = removal.Visible
                    && !removal.Bounds.IntersectsWith(Ui.Get<Label>("labelStatus").Bounds) && !removal.Bounds.IntersectsWith(Ui.Get<Button>("buttonLogout").Bounds);
            }).Show(new FormMainMenu());

            // Another login, shown in a fresh menu, for which the removal button must stay hidden.
            UserObject.Instance.Load("tester");
            new Ui().Do(() => userSees = Ui.Get<Button>("buttonDeleteOBJFromPickUp").Visible).Show(new FormMainMenu());

            // All twelve buttons opened the expected screen type.
            Assert.Equal(screens, opened);
            Assert.True(adminSees);
            Assert.False(userSees);
        }

        [Fact]
        public void AnEmptyListTakesAndLosesTheFocusAndItsScreenReturnsToTheMenu()
        {
            FormMainMenu menu = new FormMainMenu();
            // A tap on the empty list, Tab from it and back into it, then Zpět.
            Action<string> tapAndBack = grid =>
            {
                DataGrid list = Ui.Get<DataGrid>(grid);
                list.Focus();
                // Tab is offered to the focused control as a dialog key, as the message loop does.
                Message tab = Message.Create(list.Handle, 0x0100, (IntPtr)Keys.Tab, IntPtr.Zero);
                Assert.True(list.PreProcessMessage(ref tab) && !list.Focused);
                list.Focus();
                Ui.Click("buttonBack");
            };
            // In Dotování, buttonSet opens the empty product list, and leaving it lands back on
            // the filter screen, which is then closed. The expedition button opens the order list,
            // and leaving it returns to the menu.
            Ui ui = new Ui()
                .Do(() => Ui.Click("buttonDotovani"))
                .Do(() => Ui.Click("buttonSet"))
                .Do(() => tapAndBack("dataGridProducts"))
                .Do(() => Assert.IsType<FormFilterDotovani>(Ui.Top))
                .Do(() => Ui.Top.Close())
                .Do(() => Ui.Click("buttonSupplyExpedition"))
                .Do(() => tapAndBack("dataGridOrders"))
                .Do(() => Assert.Same(menu, Ui.Top));
            ui.Show(menu);

            // The expedition screen's notice is the only message; the empty product list shows
            // none.
            Assert.Equal(new[] { "Nejsou žádné otevřené předpisy." }, ui.Messages);
        }
    }
}
