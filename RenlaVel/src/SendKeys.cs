using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace RenlaVel
{
    /// <summary>
    /// The forms' SendKeys.Send calls (namespace RenlaVel) come here. Mono's SendKeys puts the keys at once in
    /// the queue of the control that has the focus in the active form, so keys sent while a lookup closes are
    /// lost with it, and it sends {F2} as the letter q. Under Mono, Send keeps the keys until the program is
    /// idle with a focused control in the active form, then sends them one key at a time, each once the one
    /// before it is processed; {F2} starts the current cell's edit of a focused grid, as the key does.
    /// On .NET it is System.Windows.Forms.SendKeys.Send.
    /// </summary>
    public static class SendKeys
    {
        private static readonly Queue<string> pending = new Queue<string>();

        public static void Send(string keys)
        {
            if (!MonoGrid.OnMono)
            {
                System.Windows.Forms.SendKeys.Send(keys);
                return;
            }
            // one key at a time ({TAB 4} is four): keys sent together go to the control focused then, and a key
            // that ends a cell's edit takes away the edit box the rest were sent to
            foreach (Match key in Regex.Matches(keys, @"(\+?\{\w+)(?: (\d+))?\}"))
                for (int i = key.Groups[2].Success ? Convert.ToInt32(key.Groups[2].Value) : 1; i > 0; i--)
                    pending.Enqueue(key.Groups[1].Value + "}");
            Application.Idle -= SendPending;
            Application.Idle += SendPending;
        }

        private static void SendPending(object sender, EventArgs e)
        {
            Form form = Form.ActiveForm;
            // an active window that has not got its focus back (a dialog closed while the window manager was slow)
            // gets it on its active control, as Windows gives it on activation
            if (form != null && !form.ContainsFocus && form.ActiveControl != null) form.ActiveControl.Focus();
            while (pending.Count > 0 && form != null && form.ContainsFocus)
            {
                string key = pending.Dequeue();
                if (!key.Equals("{F2}", StringComparison.OrdinalIgnoreCase))
                {
                    System.Windows.Forms.SendKeys.Send(key);
                    break;   // the next once this one is processed
                }
                Control focused = form;
                while (focused is ContainerControl && ((ContainerControl)focused).ActiveControl != null)
                    focused = ((ContainerControl)focused).ActiveControl;
                DataGridView grid = focused as DataGridView;
                if (grid != null && !grid.IsCurrentCellInEditMode) grid.BeginEdit(false);
            }
            if (pending.Count == 0) Application.Idle -= SendPending;
        }
    }
}
