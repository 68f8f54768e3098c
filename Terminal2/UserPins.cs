using System;
using System.Collections.Generic;
using System.Data;
using CYBEREL.WMS.Database;
using CYBEREL.WMS.Database.Client;

namespace CYBEREL.WMS.Terminal2
{
    /// <summary>
    /// The PIN keys of the signed-in user with their codes (CYBEREL_WMS.dbo.UserPins).
    /// </summary>
    public class UserPins
    {
        private static readonly UserPins _instance = new UserPins();

        private readonly Dictionary<int, string> _codes = new Dictionary<int, string>();

        public static UserPins Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Reads the PIN keys of the user who signs in.
        /// </summary>
        public void Load(int userID)
        {
            _codes.Clear();
            DataTable pins = DatabaseClient.ExecuteQuery("SELECT Pin, Code FROM CYBEREL_WMS.dbo.UserPins WHERE RefUser = @RefUser",
                new SQLParameter("@RefUser", userID)).Tables[0];
            foreach (DataRow row in pins.Rows)
                _codes[Convert.ToInt32(row["Pin"])] = row["Code"].ToString();
        }

        public bool Contains(int pin)
        {
            return _codes.ContainsKey(pin);
        }

        /// <summary>
        /// True when code is the user's code for this PIN key.
        /// </summary>
        public bool Check(int pin, string code)
        {
            string own;
            return _codes.TryGetValue(pin, out own) && own == code;
        }
    }
}
