/*
 * Prepares the real database for each test and gives tests raw SQL access to it. Reset first moves
 * the shared configured connection string to the port in WMS_DB_PORT, when that is set. It then
 * runs db/load.sh through bash and signs in user 1. Exec, Scalar and Stock each open a fresh
 * connection from that same configured string, so they all see Reset's port change.
 */
using System;
using System.Diagnostics;
using System.IO;
using CYBEREL.WMS.Common;
using MySqlConnector;
using CYBEREL.WMS.Database.Client;

namespace CYBEREL.WMS.Terminal.Tests
{
    /// <summary>
    /// The test database: the project's own schema and procedures (db/load.sh), then each test's own rows.
    /// </summary>
    public static class TestDb
    {
        public static string Root
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                // Walks up from the test binaries' folder to the folder holding the project file,
                // which serves as the root for db/load.sh; the TrimEnd matters because
                // BaseDirectory ends in a slash, and GetDirectoryName("/a/b/") gives "/a/b", which
                // would never move up.
                while (!File.Exists(Path.Combine(dir, "CYBERELWMSTerminal.csproj")))
                    dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return dir;
            }
        }

        /// <summary>
        /// Loads the empty schema and signs in the user "tester" (ID 1, not an administrator).
        /// </summary>
        public static void Reset()
        {
            string port = Environment.GetEnvironmentVariable("WMS_DB_PORT");
            // Written into the shared configuration so every connection opened from it afterwards,
            // including those of Exec, Scalar and the user load below, uses the overridden port.
            if (!string.IsNullOrEmpty(port))
                ConfigHelper.Configuration.ConnectionString = new MySqlConnectionStringBuilder(ConfigHelper.Configuration.ConnectionString) { Port = uint.Parse(port) }.ConnectionString;
            Process load = Process.Start(new ProcessStartInfo("bash", Path.Combine(Root, "db", "load.sh") + " --no-samples")
            {
                UseShellExecute = false,
                RedirectStandardError = true
            });
            // Standard error is read to its end before waiting, so a full stderr pipe cannot block
            // the script while this process waits for it to exit.
            string error = load.StandardError.ReadToEnd();
            load.WaitForExit();
            if (load.ExitCode != 0)
                throw new InvalidOperationException("db/load.sh: " + error);
            // Inserted after the load because the reload leaves the schema empty; ID 1 is what the
            // tests later expect as RefUser in movements.
            Exec("INSERT INTO CYBEREL_WMS.Users (ID, Login, `Text`, Admin) VALUES (1, 'tester', 'Test Tester', 0)");
            UserObject.Instance.Load("tester");
        }

        public static void Exec(string sql)
        {
            using (MySqlConnection connection = new MySqlConnection(ConfigHelper.Configuration.ConnectionString))
            {
                connection.Open();
                new MySqlCommand(sql, connection).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The amount of the goods on the location, over all its LocationItems rows.
        /// </summary>
        public static decimal Stock(int location, int skz)
        {
            // IFNULL turns "no rows" into 0, since Convert.ToDecimal would not accept the DBNull
            // that SUM returns over no rows.
            return Convert.ToDecimal(Scalar("SELECT IFNULL(SUM(Amount), 0) FROM CYBEREL_WMS.LocationItems WHERE RefLocation = " + location + " AND RefPhSkz = " + skz));
        }

        public static object Scalar(string sql)
        {
            using (MySqlConnection connection = new MySqlConnection(ConfigHelper.Configuration.ConnectionString))
            {
                connection.Open();
                return new MySqlCommand(sql, connection).ExecuteScalar();
            }
        }
    }
}
