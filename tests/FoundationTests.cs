/*
 * Checks building blocks shared by the screens: a numbering batch run through the database client,
 * the transfer item screen that draws a number, and the parsing of location and goods codes. The
 * constructor resets the database and sets range PV (type 601) to the last number 41, so the next
 * number drawn is PV000042.
 */
using System;
using System.Data;
using CYBEREL.WMS.Common;
using CYBEREL.WMS.Database;
using CYBEREL.WMS.Database.Client;
using Xunit;

namespace CYBEREL.WMS.Terminal.Tests
{
    public class FoundationTests
    {
        public FoundationTests()
        {
            TestDb.Reset();
            TestDb.Exec("INSERT INTO CYBEREL_WMS.NumRanges (IDS, `Type`, LastNumber) VALUES ('PV', 601, 41)");
        }

        [Fact]
        public void BatchWithDeclareExecOutputReturnsTheOutputValue()
        {
            // The batch declares an output variable, runs the numbering procedure with the Prefix
            // parameter and selects the result, or 'none' if it stays NULL. 41 + 1, padded to six
            // digits, gives PV000042.
            DataTable result = DatabaseClient.ExecuteQuery(@"DECLARE @noveCislo varchar(20)
                                                             EXEC CYBEREL_WMS.dbo.PROC_NumRangeIncrease @Prefix, @noveCislo = @noveCislo OUTPUT, Inventaries
                                                             SELECT ISNULL(@noveCislo, 'none')", new SQLParameter("Prefix", "PV")).Tables[0];

            Assert.Equal("PV000042", result.Rows[0][0].ToString());
        }

        [Fact]
        public void TransferItemScreenCreatesItsNumberedTransferThroughTheTableVariableBatch()
        {
            TestDb.Exec(@"INSERT INTO SKz (ID, IDS, Nazev, EAN, RefSklad, RelSkTyp) VALUES (1, 'P001', 'Šroub', '8590001', 1, 1)");
            // A one-row table with the columns the transfer item form reads: the code, the amount
            // and the five parts of a location.
            DataTable items = new DataTable();
            foreach (string column in new[] { "EAN", "Amount", "Hall", "Aisle", "Rack", "Floor", "Window" })
                items.Columns.Add(column);
            items.Rows.Add("8590001", "5", "A", "01", "02", "1", "1");

            // No queued steps are needed; showing the form is enough to create the transfer.
            new Ui().Show(new FormLoadTransferItem(items.Rows[0]));

            // The screen drew PV000042 for a type-601 inventory created by user 1, and one
            // Transfers row joins to it.
            Assert.Equal("PV000042", TestDb.Scalar("SELECT Number FROM CYBEREL_WMS.Inventaries WHERE `Type` = 601 AND Creator = 1"));
            Assert.Equal(1L, TestDb.Scalar("SELECT COUNT(*) FROM CYBEREL_WMS.Transfers INNER JOIN CYBEREL_WMS.Inventaries ON Inventaries.ID = Transfers.RefInventary"));
        }

        [Fact]
        public void LocationCodeRoundTripsAndAGoodsCodeIsRefused()
        {
            // Hall, aisle, rack, floor and window, separated by dashes.
            Location location = new Location("A-01-02-3-4");

            Assert.Equal("A", location.Hall);
            Assert.Equal("4", location.Window);
            Assert.Equal("A-01-02-3-4", new Location(location.ToString(true)).ToString(true));
            // Without true the text differs from the code form, so only ToString(true) can be fed
            // back into the constructor.
            Assert.NotEqual(location.ToString(true), location.ToString());
            // A goods code with an amount is not accepted as a location.
            Assert.ThrowsAny<Exception>(() => new Location("8590001;5"));
        }

        [Fact]
        public void GoodsCodeSplitsTheAmountAtTheConfiguredSeparator()
        {
            // Built with the configured separator instead of a literal, so the test holds whatever
            // that separator is.
            GoodsCode code = new GoodsCode("8590001" + ConfigHelper.Configuration.CodeAmountSeparator + "5");
            GoodsCode plain = new GoodsCode("8590001");

            Assert.Equal("8590001", code.EAN);
            Assert.Equal(5m, code.Amount);
            // Without a separator there is no amount: Amount is null, not zero.
            Assert.Null(plain.Amount);
        }
    }
}
