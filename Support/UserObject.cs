using System;
using System.Data;
using CYBEREL.WMS.Database;
using CYBEREL.WMS.Database.Client;

namespace CYBEREL.WMS.Common
{
    /// <summary>
    /// The signed-in user of this terminal.
    /// </summary>
    public class UserObject
    {
        private static readonly UserObject _instance = new UserObject();

        public static UserObject Instance
        {
            get { return _instance; }
        }

        public int ID { get; private set; }

        public string UserName { get; private set; }

        public bool Admin { get; private set; }

        /// <summary>
        /// The terminal's name from the configuration.
        /// </summary>
        public string Terminal
        {
            get { return ConfigHelper.Configuration.Terminal; }
        }

        /// <summary>
        /// Signs in the user with this login from CYBEREL_WMS.dbo.Users; false when there is none.
        /// </summary>
        public bool Load(string login)
        {
            DataTable user = DatabaseClient.ExecuteQuery("SELECT ID, [Text], Admin FROM CYBEREL_WMS.dbo.Users WHERE Login = @Login",
                new SQLParameter("@Login", login)).Tables[0];
            if (user.Rows.Count == 0)
                return false;
            ID = Convert.ToInt32(user.Rows[0]["ID"]);
            UserName = user.Rows[0]["Text"].ToString();
            Admin = Convert.ToBoolean(user.Rows[0]["Admin"]);
            return true;
        }
    }
}
