using System;
using System.Data;

namespace CYBEREL.WMS.Terminal
{
    /// <summary>
    /// The row chosen in an item list (UserControlSelectBase.OnSelectHandler).
    /// </summary>
    public class DataRowEventArgs : EventArgs
    {
        public DataRow Row { get; private set; }

        public DataRowEventArgs(DataRow row)
        {
            Row = row;
        }
    }
}
