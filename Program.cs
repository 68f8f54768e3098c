using System;
using System.Windows.Forms;
using CYBEREL.WMS.Common;
using CYBEREL.WMS.Terminal2;

namespace CYBEREL.WMS.Terminal
{
    public static class Program
    {
        /// <summary>
        /// Signs in the user whose login is the first argument and shows the main menu; an unknown
        /// or missing login ends with exit code 1.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length == 0 || !UserObject.Instance.Load(args[0]))
            {
                Console.Error.WriteLine("Neznámý uživatel: " + (args.Length == 0 ? "" : args[0]));
                return 1;
            }
            UserPins.Instance.Load(UserObject.Instance.ID);
            Application.Run(new FormMainMenu());
            return 0;
        }
    }
}
