// Stand-in (stubs/) for the Windows CE platform assembly Microsoft.WindowsCE.Forms. The terminal
// calls it only when it runs on Windows CE, so here it does nothing.
using System;

namespace Microsoft.WindowsCE.Forms
{
    public struct Message
    {
        public IntPtr HWnd;
        public int Msg;
        public IntPtr WParam;
        public IntPtr LParam;

        public static Message Create(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam)
        {
            return new Message { HWnd = hWnd, Msg = msg, WParam = wparam, LParam = lparam };
        }
    }

    public class MessageWindow
    {
        public static void SendMessage(ref Message m)
        {
        }
    }
}
