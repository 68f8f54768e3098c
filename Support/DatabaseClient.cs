/*
 * Every call opens its own connection from the cached connection string, runs one command and
 * disposes both before returning. CreateCommand passes each SQL text through TSqlTranslator and
 * binds the parameters by their '@' names. ExecuteQuery reads every result set of a batch but
 * keeps only the last one that has columns.
 */
using System;
using System.Data;
using MySqlConnector;

namespace CYBEREL.WMS.Database.Client
{
    /// <summary>
    /// Runs the terminal's SQL against the database named by the configured connection string.
    /// Every text passes through the T-SQL translator of the database stand-in (stubs/).
    /// </summary>
    public static class DatabaseClient
    {
        /// <summary>
        /// Returns a DataSet whose only table is the batch's last result (empty when there is none).
        /// </summary>
        public static DataSet ExecuteQuery(string sql, params SQLParameter[] p)
        {
            // A batch with no result set returns this empty table, so callers can index Tables[0]
            // without a check.
            DataTable last = new DataTable();
            using (MySqlConnection connection = Open())
            using (MySqlCommand command = CreateCommand(connection, sql, p))
            using (MySqlDataReader reader = command.ExecuteReader())
            {
                do
                {
                    // A statement such as an UPDATE has FieldCount 0 and leaves the previous table
                    // in place. For example, SELECT followed by UPDATE returns the SELECT's rows.
                    if (reader.FieldCount > 0)
                        last = ReadTable(reader);
                } while (reader.NextResult());
            }
            DataSet result = new DataSet();
            result.Tables.Add(last);
            return result;
        }

        public static int ExecuteNonQuery(string sql, params SQLParameter[] p)
        {
            using (MySqlConnection connection = Open())
            using (MySqlCommand command = CreateCommand(connection, sql, p))
            {
                // Returns the affected row count as reported by the driver.
                return command.ExecuteNonQuery();
            }
        }

        public static void PrintReport(string reportName, string printerName, int recordId)
        {
            ReportServer.Print(reportName, printerName, recordId);
        }

        private static MySqlConnection Open()
        {
            MySqlConnection connection = new MySqlConnection(ConfigHelper.Configuration.ConnectionString);
            connection.Open();
            return connection;
        }

        private static MySqlCommand CreateCommand(MySqlConnection connection, string sql, SQLParameter[] p)
        {
            // Both query kinds pass through here, so every text is translated, and no transaction
            // is used.
            MySqlCommand command = new MySqlCommand(TSqlTranslator.Translate(sql), connection, null);
            if (p != null)
            {
                foreach (SQLParameter parameter in p)
                    command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value ?? DBNull.Value);
            }
            return command;
        }

        private static DataTable ReadTable(MySqlDataReader reader)
        {
            DataTable table = new DataTable();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                // Repeated names get a number, as SQL Server's data adapter names them.
                string name = reader.GetName(i);
                string unique = name;
                // For example, result columns ID, Cislo, ID become ID, Cislo, ID1, and if ID1
                // already exists the third becomes ID2.
                for (int n = 1; table.Columns.Contains(unique); n++)
                    unique = name + n;
                table.Columns.Add(unique, reader.GetFieldType(i));
            }
            // One buffer is reused for all rows, because Rows.Add copies the values into the new
            // row.
            object[] values = new object[reader.FieldCount];
            while (reader.Read())
            {
                reader.GetValues(values);
                table.Rows.Add(values);
            }
            return table;
        }
    }
}
