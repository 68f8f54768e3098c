using System.Data;
using System.Linq;
using CYBEREL.WMS.Database.Client;

namespace CYBEREL.WMS.Database
{
    public static class SQLHelper
    {
        /// <summary>
        /// Runs the named procedure with the parameters in the given order and returns the first
        /// value of its result, or an empty string when it returns nothing.
        /// </summary>
        public static string GetSqlString(string name, params SQLParameter[] p)
        {
            string args = string.Join(", ", p.Select(x => x.ParameterName).ToArray());
            DataTable table = DatabaseClient.ExecuteQuery("EXEC " + name + " " + args, p).Tables[0];
            if (table.Rows.Count == 0 || table.Columns.Count == 0)
                return string.Empty;
            return table.Rows[0][0].ToString();
        }
    }
}
