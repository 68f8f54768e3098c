using System;
using System.Data;
using System.Windows.Forms;
using CYBEREL.WMS.Common;
using CYBEREL.WMS.Database;
using CYBEREL.WMS.Database.Client;

namespace CYBEREL.WMS.Terminal
{
    /// <summary>
    /// What the screens that start a receipt or a transfer share: a new numbered document and the
    /// check of a scanned location.
    /// </summary>
    internal static class Documents
    {
        /// <summary>
        /// Creates a document of the type, numbered from its range in NumRanges; a transfer also gets
        /// its Transfers row with the fixed source and destination (null: scanned for each line).
        /// </summary>
        public static int Create(InventaryType type, int? srcLocation, int? destLocation, out string number)
        {
            DataTable numbers = DatabaseClient.ExecuteQuery(@"DECLARE @noveCislo varchar(20);
                                                    DECLARE @Prefix varchar(20);
                                                    SET @Prefix = (SELECT TOP 1 IDS FROM CYBEREL_WMS.dbo.NumRanges WHERE [Type] = @type);
                                                    EXEC CYBEREL_WMS.dbo.PROC_NumRangeIncrease @Prefix, @noveCislo OUTPUT, Inventaries;
                                                    SELECT @noveCislo", new SQLParameter("@type", (int)type)).Tables[0];
            if (numbers.Rows.Count == 0 || numbers.Rows[0][0] == DBNull.Value)
                throw new InvalidOperationException("Číselná řada nebyla nalezena!");
            number = numbers.Rows[0][0].ToString();
            DataTable id = DatabaseClient.ExecuteQuery(@"DECLARE @ID table (ID int);
                                                    INSERT INTO CYBEREL_WMS.dbo.Inventaries ([Date], ToImport, Number, DateCreate, Creator, [Type]) OUTPUT inserted.ID INTO @ID VALUES (GETDATE(), 0, @number, GETDATE(), @user, @type);
                                                    " + (type == InventaryType.Transfer ? "INSERT INTO CYBEREL_WMS.dbo.Transfers (RefInventary, RefSrcLocation, RefDestLocation) SELECT ID, @src, @dest FROM @ID;" : "") + @"
                                                    SELECT ID FROM @ID",
                new SQLParameter("@number", number), new SQLParameter("@user", UserObject.Instance.ID), new SQLParameter("@type", (int)type),
                new SQLParameter("@src", srcLocation), new SQLParameter("@dest", destLocation)).Tables[0];
            return Convert.ToInt32(id.Rows[0][0]);
        }

        /// <summary>
        /// The location of a scanned code; null, after a message naming the side ("Zdrojová",
        /// "Cílová"), when it is no location code, unknown or blocked.
        /// </summary>
        public static Location LoadLocation(string code, string side)
        {
            try
            {
                Location loc = new Location(code);
                string error = LocationError(loc, side);
                if (error == null)
                    return loc;
                MessageBox.Show(error, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            return null;
        }

        /// <summary>
        /// Looks the location up (Find): null when it can be used, else why not, naming the side.
        /// </summary>
        public static string LocationError(Location loc, string side)
        {
            if (!Find(loc))
                return side + " lokace nebyla nalezena!";
            return loc.Blocked ? side + " lokace je blokovaná!" : null;
        }

        /// <summary>
        /// Fills the location's ID and Blocked from CYBEREL_WMS.dbo.Locations (the lowest Order wins
        /// when several match); false when there is no such location.
        /// </summary>
        public static bool Find(Location loc)
        {
            DataTable locs = DatabaseClient.ExecuteQuery("SELECT Locations.ID, Locations.Blocked FROM CYBEREL_WMS.dbo.Locations INNER JOIN CYBEREL_WMS.dbo.Halls ON Halls.ID = Locations.RefHall WHERE Halls.ShortCut = @Hall AND Locations.Aisle = @Aisle AND Locations.Rack = @Rack AND Locations.Floor = @Floor AND Locations.Window = @Window ORDER BY Locations.[Order]",
                new SQLParameter("@Hall", loc.Hall), new SQLParameter("@Aisle", loc.Aisle), new SQLParameter("@Rack", loc.Rack),
                new SQLParameter("@Floor", loc.Floor), new SQLParameter("@Window", loc.Window)).Tables[0];
            if (locs.Rows.Count == 0)
                return false;
            loc.ID = Convert.ToInt32(locs.Rows[0]["ID"]);
            loc.Blocked = Convert.ToBoolean(locs.Rows[0]["Blocked"]);
            return true;
        }
    }
}
