using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CYBEREL.WMS.Database.Client;
using Microsoft.WindowsCE.Forms;

namespace CYBEREL.WMS.Terminal
{
    public static class FormsHelpers
    {
        #region P/Invoke API

        [DllImport("coredll.dll", SetLastError = true)]
        extern static IntPtr FindWindowW([MarshalAs(UnmanagedType.LPWStr)] string lpClass, [MarshalAs(UnmanagedType.LPWStr)] string lpWindow);

        [DllImport("coredll.dll")]
        extern static IntPtr SetCapture(IntPtr hWnd);

        [DllImport("coredll.dll")]
        extern static IntPtr GetCapture();

        [DllImport("coredll.dll", SetLastError = true)]
        extern static IntPtr MoveWindow(IntPtr hwnd, int x, int y, int w, int l, int repaint);
        #endregion

        [DllImport("aygshell.dll", SetLastError = true)]
        extern static bool SHFullScreen(IntPtr hwnd, int state); 

        [Flags]
        public enum FullScreenFlags
        {
            SwHide = 0,
            ShowTaskbar = 0x0001,
            HideTaskbar = 0x0002,
            ShowSipButton = 0x0004,
            HideSipButton = 0x0008,
            SwRestore = 9,
            ShowStartIcon = 0x0010,
            HideStartIcon = 0x0020
        } 

        /// <summary>
        /// Compares the platform name as text so the check compiles the same on desktop and device.
        /// </summary>
        public static bool IsWinCE()
        {
            return Environment.OSVersion.Platform.ToString() == "WinCE";
        }

        public static void NumericUpDownSelectAll(NumericUpDown numericUpDown)
        {
            if (IsWinCE())
            {
                // An empty field has nothing to select, so no message is sent.
                if (string.IsNullOrEmpty(numericUpDown.Text))
                {
                    return;
                }

                const int EM_SETSEL = 0x00B1;
                // EM_SETSEL with start 0 and end -1 selects all text in the control.
                Microsoft.WindowsCE.Forms.Message m = Microsoft.WindowsCE.Forms.Message.Create(numericUpDown.Handle, EM_SETSEL, (IntPtr)0, (System.IntPtr)(-1));
                MessageWindow.SendMessage(ref m);
            }
        }

        /// <summary>
        /// Set form to fullscreen
        /// </summary>
        public static void SetFullScreen(System.Windows.Forms.Form form)
        {
            // Only non-embedded CE devices with a task bar get the manual sizing; other platforms
            // simply maximise.
            if (IsWinCE() && !ConfigHelper.Configuration.WinCEEmbedded)
            {
                form.WindowState = FormWindowState.Normal;
                // The task bar height is the screen height minus the working area; for example 320
                // minus 294 gives 26.
                int taskBarHeigth = Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height;
                // The form fills the screen less the task bar, so with the figures above it is
                // 294 pixels high.
                form.Height = Screen.PrimaryScreen.Bounds.Height - taskBarHeigth;
                form.Width = Screen.PrimaryScreen.Bounds.Width;
            }
            else
            {
                form.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Hide taskbar
        /// </summary>
        public static void HideTaskBar()
        {
            if (IsWinCE() && !ConfigHelper.Configuration.WinCEEmbedded)
            {
                int taskBarHeigth = Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height;
                IntPtr taskBar = FindWindowW("HHTaskBar", null);
                // The task bar is moved to start at the bottom edge of the screen, pushing it
                // fully out of view while keeping its size.
                MoveWindow(taskBar, 0, Screen.PrimaryScreen.Bounds.Height, Screen.PrimaryScreen.Bounds.Width, taskBarHeigth, 1);
            }
        }

        /// <summary>
        /// Show Taskbar
        /// </summary>
        public static void ShowTaskBar()
        {
            if (IsWinCE() && !ConfigHelper.Configuration.WinCEEmbedded)
            {
                int taskBarHeigth = Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height;
                IntPtr taskBar = FindWindowW("HHTaskBar", null);
                // Putting the task bar back at screen height minus its own height restores it to
                // the bottom strip; the height is measured again each call, so it only matches
                // while the working area still excludes the bar.
                MoveWindow(taskBar, 0, Screen.PrimaryScreen.Bounds.Height - taskBarHeigth, Screen.PrimaryScreen.Bounds.Width, taskBarHeigth, 1);
            }
        }
    }

    /// <summary>
    /// The amount box of the loading screens. Mono's NumericUpDown keeps its "changing text" flag
    /// when it writes the text that the box already shows (no TextChanged clears it), takes the
    /// user's next edit for its own, and Value then returns the old number; the flag is cleared
    /// after each write, as on Windows.
    /// </summary>
    public class AmountUpDown : NumericUpDown
    {
        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            ChangingText = false;
        }
    }

    /// <summary>
    /// The lists of the screens. Mono's DataGrid starts editing its current cell when it takes the
    /// focus or handles a key (Tab, Escape, the arrows), and ends that edit through its list when it
    /// loses the focus; with no row (IndexOutOfRange) or no list bound (NullReference) each throws.
    /// An empty list takes and loses the focus as an empty list does on Windows: Tab moves on and
    /// the other keys are left to the form; a list with rows is left to the DataGrid, but for Enter
    /// and Escape: Mono's DataGrid takes them as its own keys, on the grid and in its cell's edit box,
    /// where a tap puts the focus. As on the device, they go to the form and the list's KeyDown: one
    /// typed in the edit box is handled as the list's own, and a tap in that box keeps it navigating
    /// the list (editing its text would keep the keys).
    /// </summary>
    public class ListGrid : DataGrid
    {
        private bool HasRows
        {
            get { return ListManager != null && ListManager.Count > 0; }
        }

        protected override void OnEnter(EventArgs e)
        {
            if (HasRows)
                base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (HasRows)
                base.OnLeave(e);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            if (HasRows && key != Keys.Enter && key != Keys.Escape)
                return base.ProcessDialogKey(keyData);
            return key == Keys.Tab && FindForm().SelectNextControl(this, (keyData & Keys.Shift) == 0, true, true, true);
        }

        protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m)
        {
            Keys key = (Keys)m.WParam.ToInt32();
            if (m.Msg != 0x100 || (key != Keys.Enter && key != Keys.Escape))
                return base.ProcessKeyPreview(ref m);
            Focus();
            return ProcessKeyMessage(ref m);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            DataGridTextBox box = e.Control as DataGridTextBox;
            if (box != null)
                box.MouseDown += (sender, args) => box.IsInEditOrNavigateMode = true;
        }
    }
}
