using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CYBEREL.WMS.Terminal.Tests
{
    /// <summary>
    /// Drives a real form shown with ShowDialog: runs the queued steps one by one from timers on the
    /// UI thread (a step may open a modal dialog; the next step then runs inside it), answers each
    /// message box (with the queued answers, else OK/Yes) and records its text, and closes what is
    /// left open when the steps are done.
    /// </summary>
    public sealed class Ui
    {
        private readonly Queue<Action> _steps = new Queue<Action>();
        private readonly Queue<DialogResult> _answers = new Queue<DialogResult>();
        private Exception _error;
        private bool _done;

        public readonly List<string> Messages = new List<string>();

        public Ui Do(Action step)
        {
            _steps.Enqueue(step);
            return this;
        }

        public Ui Answer(DialogResult answer)
        {
            _answers.Enqueue(answer);
            return this;
        }

        public void Show(Form form)
        {
            Run(() => form.ShowDialog());
        }

        /// <summary>
        /// Runs the steps while start runs a form's message loop (ShowDialog, or Program.Main).
        /// </summary>
        public void Run(Action start)
        {
            _done = false;
            Schedule();
            start();
            _done = true;
            if (_error != null)
                throw new Exception("A step failed", _error);
        }

        private void Schedule()
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                timer.Dispose();
                // A closed modal loop may still wait for one last message: this tick, with no form left.
                if (!_done && Application.OpenForms.Count > 0)
                    Next();
            };
            timer.Start();
        }

        private void Next()
        {
            Form top = Top;
            if (top.GetType().Name == "MessageBoxForm")
            {
                Messages.Add((string)Field(top, "msgbox_text"));
                MessageBoxButtons buttons = (MessageBoxButtons)Field(top, "msgbox_buttons");
                top.DialogResult = _answers.Count > 0 ? _answers.Dequeue()
                    : buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
                Schedule();
                return;
            }
            Schedule();
            if (_steps.Count > 0 && _error == null)
            {
                Action step = _steps.Dequeue();
                try
                {
                    step();
                }
                catch (Exception ex)
                {
                    _error = ex;
                }
            }
            else
            {
                top.Close();
            }
        }

        /// <summary>
        /// The topmost open form, for steps that act on a dialog opened by an earlier step.
        /// </summary>
        public static Form Top
        {
            get { return Application.OpenForms[Application.OpenForms.Count - 1]; }
        }

        public static object Field(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static T Get<T>(object owner, string name)
        {
            return (T)Field(owner, name);
        }

        /// <summary>
        /// A field of the topmost open form.
        /// </summary>
        public static T Get<T>(string name)
        {
            return Get<T>(Top, name);
        }

        /// <summary>
        /// Clicks the topmost form's button: a click gives the button the focus before it acts.
        /// </summary>
        public static void Click(string name)
        {
            Button button = Get<Button>(name);
            button.Focus();
            button.PerformClick();
        }

        /// <summary>
        /// Types the text into the control and presses Enter there, as a scanner does.
        /// </summary>
        public static void Scan(Control control, string text)
        {
            control.Text = text;
            Press(control, Keys.Enter);
        }

        /// <summary>
        /// Presses a key in the control as the keyboard does: key down, the key's character (Enter,
        /// Escape) and key up, so a form with KeyPreview sees each first.
        /// </summary>
        public static void Press(Control control, Keys key)
        {
            control.Focus();
            Send(control, 0x0100, (int)key);
            if (key == Keys.Enter || key == Keys.Escape)
                Send(control, 0x0102, key == Keys.Enter ? '\r' : 27);
            Send(control, 0x0101, (int)key);
        }

        /// <summary>
        /// Taps the list's row (its first shown cell) as a finger does, and returns the control that
        /// has the focus then: the list, or the box in which Mono's list edits its current cell. A tap
        /// on the cell that box covers lands in the box.
        /// </summary>
        public static Control Tap(DataGrid list, int row)
        {
            Rectangle cell = list.GetCellBounds(row, 0);
            for (int column = 1; cell.Width == 0; column++)
                cell = list.GetCellBounds(row, column);
            Point point = new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
            Control target = list.GetChildAtPoint(point, GetChildAtPointSkip.Invisible) ?? list;
            if (target != list)
                point.Offset(-target.Left, -target.Top);
            int at = point.Y << 16 | point.X;
            Send(target, 0x0201, 1, at);
            Send(target, 0x0202, 0, at);
            return list.Controls.Cast<Control>().FirstOrDefault(c => c.Focused) ?? list;
        }

        /// <summary>
        /// Types the text into the control one character at a time, as key presses do.
        /// </summary>
        public static void Type(Control control, string text)
        {
            control.Focus();
            foreach (char c in text)
                Send(control, 0x0102, c);
        }

        /// <summary>
        /// Hands the message to the control as the message loop does: a key is first offered to the
        /// control and its form as a dialog key (PreProcessMessage), and goes on only if none takes it.
        /// </summary>
        private static void Send(Control control, int msg, int key, int point = 0)
        {
            if (control.IsDisposed)
                return;
            Message message = Message.Create(control.Handle, msg, (IntPtr)key, (IntPtr)point);
            if (msg >= 0x0100 && msg <= 0x0102 && control.PreProcessMessage(ref message))
                return;
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            wndProc.Invoke(control, new object[] { message });
        }
    }
}
