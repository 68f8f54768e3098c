using System;
using System.Collections.Generic;
using System.Drawing;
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

            new Ui().Do(() => status = Ui.Get<Label>(Ui.Top, "labelStatus").Text)
                .Do(() => Ui.Press(Ui.Get<Button>(Ui.Top, "buttonLogout"), Keys.Escape))
                .Run(() => exitCode = Program.Main(new[] { "boss" }));

            Assert.Equal("Uživatel:Vedoucí Skladu", status);
            Assert.Equal(0, exitCode);
            Assert.Equal(1, Program.Main(new[] { "nobody" }));
            Assert.Equal(1, Program.Main(new string[0]));
        }

        [Fact]
        public void EveryButtonOpensItsScreenAndOnlyAnAdministratorSeesTheOrderRemoval()
        {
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
                string name = button;
                ui.Do(() => Ui.Get<Button>(Ui.Top, name).PerformClick()).Do(() => opened[name] = Ui.Top.GetType().Name).Do(() => Ui.Top.Close());
            }
            UserObject.Instance.Load("boss");
            // The administrator's button covers neither the status line nor the bottom row.
            ui.Do(() =>
            {
                Rectangle removal = Ui.Get<Button>(Ui.Top, "buttonDeleteOBJFromPickUp").Bounds;
                adminSees = Ui.Get<Button>(Ui.Top, "buttonDeleteOBJFromPickUp").Visible
                    && !removal.IntersectsWith(Ui.Get<Label>(Ui.Top, "labelStatus").Bounds) && !removal.IntersectsWith(Ui.Get<Button>(Ui.Top, "buttonLogout").Bounds);
            }).Show(new FormMainMenu());

            UserObject.Instance.Load("tester");
            new Ui().Do(() => userSees = Ui.Get<Button>(Ui.Top, "buttonDeleteOBJFromPickUp").Visible).Show(new FormMainMenu());

            Assert.Equal(screens, opened);
            Assert.True(adminSees);
            Assert.False(userSees);
        }
    }
}
