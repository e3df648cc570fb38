using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Xunit;
using ZenviLin;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RenlaVel.Tests
{
    /// <summary>
    /// The test database (catalog of the tests' App.config, dropped by tests/run.sh before a run):
    /// brought up once by the program's own start (Program.UpgradeDatabase, Program.LogIn as the
    /// shipped ADMIN), then used behind the licence check (G_READONLY set false by the tests).
    /// </summary>
    public static class Db
    {
        private static bool ready;

        public static void Ready()
        {
            if (!ready)
            {
                Program.UpgradeDatabase();
                Assert.True(Program.LogIn("ADMIN", "admin"));
                ready = true;
            }
            MyGlobals.G_READONLY = false;
        }

        public static DataTable Table(string sql, params object[] args)
        {
            DataTable dt = new DataTable();
            using (SqlConnection conn = MyGlobals.G_Conn())
            using (SqlDataAdapter adp = new SqlDataAdapter(Command(sql, conn, args)))
                adp.Fill(dt);
            return dt;
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (SqlConnection conn = MyGlobals.G_Conn())
            {
                conn.Open();
                return Command(sql, conn, args).ExecuteScalar();
            }
        }

        public static int Exec(string sql, params object[] args)
        {
            using (SqlConnection conn = MyGlobals.G_Conn())
            {
                conn.Open();
                return Command(sql, conn, args).ExecuteNonQuery();
            }
        }

        /// <summary>Values are passed as @p0, @p1, ... in the order given.</summary>
        private static SqlCommand Command(string sql, SqlConnection conn, object[] args)
        {
            SqlCommand cmd = new SqlCommand(sql, conn);
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>A voucher's ledger lines posted from a form (PassedFrom) as "ACCOUNT D|C amount", sorted.</summary>
        public static string[] Ledger(string passedFrom, string voucherNo)
        {
            return Table("SELECT AccountCode, TType, Amount FROM AccountLedger WHERE FY = @p0 AND VoucherNo = @p1 AND PassedFrom = @p2", MyGlobals.G_FY, voucherNo, passedFrom)
                .Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + " " + Convert.ToDecimal(r[2]).ToString("0.00")).OrderBy(s => s).ToArray();
        }

        /// <summary>A code not used before in this run, e.g. Unique("IT") gives "IT4831".</summary>
        public static string Unique(string prefix)
        {
            return prefix + (++counter + DateTime.Now.Second * 100).ToString();
        }
        private static int counter;
    }

    /// <summary>
    /// Drives forms as a user would, on the test's thread: answers the modal message boxes and
    /// dialogs the code opens (a timer picks them up while they wait), and calls the forms' own
    /// event handlers.
    /// </summary>
    public static class Ui
    {
        /// <summary>Texts of the message boxes shown since the last Reset.</summary>
        public static List<string> Messages = new List<string>();
        /// <summary>Answer to a message box, given its text; Yes unless a test says otherwise.</summary>
        public static Func<string, DialogResult> Answer;
        /// <summary>Handles another modal form (a lookup, a picker); returns true once it has dealt with it.</summary>
        public static Func<Form, bool> OnDialog;
        [ThreadStatic] private static Timer timer;
        private static readonly FieldInfo MessageText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        private static readonly HashSet<Form> handled = new HashSet<Form>();

        public static void Reset()
        {
            Messages.Clear();
            Answer = text => DialogResult.Yes;
            OnDialog = f => false;
            handled.Clear();
            // keys the forms of an earlier test sent (no message loop took them) are not for this one
            Pending.Clear();
            if (timer == null)
            {
                timer = new Timer { Interval = 50 };
                timer.Tick += Tick;
                timer.Start();
                Application.AddMessageFilter(new KeyFilter());
            }
        }

        private static void Tick(object sender, EventArgs e)
        {
            foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
            {
                if (!f.Visible || !f.Modal || handled.Contains(f)) continue;
                if (f.GetType().Name == "MessageBoxForm")
                {
                    string text = (string)MessageText.GetValue(f);
                    Messages.Add(text);
                    handled.Add(f);
                    f.DialogResult = Answer(text);
                }
                else if (OnDialog(f)) handled.Add(f);
                return;
            }
        }

        private static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }

        /// <summary>Calls a method of the object (an event handler, usually private) by name.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            Assert.True(m != null, method + " not found");
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>A field of the object (a control, usually private) by name.</summary>
        public static T Get<T>(object target, string field)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return (T)f.GetValue(target);
            }
            throw new ArgumentException(field + " not found");
        }

        public static void Set(object target, string field, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) { f.SetValue(target, value); return; }
            }
            throw new ArgumentException(field + " not found");
        }

        /// <summary>Opens a bill form (shown, its txtBillno entered and left) on a new bill, or the bill given; an account given is typed in and left.</summary>
        public static T Open<T>(string billno = null, string account = null) where T : Form, new()
        {
            T f = new T();
            f.Show();
            Call(f, "txtBillno_Enter", f, EventArgs.Empty);
            if (billno != null) Get<TextBox>(f, "txtBillno").Text = billno;
            Call(f, "txtBillno_Leave", f, EventArgs.Empty);
            if (account == null) return f;
            Get<TextBox>(f, "txtAccountCode").Text = account;
            Call(f, "txtAccountCode_Leave", f, EventArgs.Empty);
            return f;
        }

        /// <summary>Puts a value in a cell of the form's grid (dataGridView1) and ends the edit, as leaving the cell does (CellEndEdit runs).</summary>
        public static void Enter(Form f, int row, string column, object value)
        {
            DataGridView g = Get<DataGridView>(f, "dataGridView1");
            g.CurrentCell = g[column, row];
            g.CurrentCell.Value = value;
            Call(f, "dataGridView1_CellEndEdit", g, new DataGridViewCellEventArgs(g.CurrentCell.ColumnIndex, row));
        }

        /// <summary>Moves to a grid cell (CellEnter runs) and, given a text, types it in and ends the edit (CellEndEdit runs).</summary>
        public static void Type(DataGridView grid, int row, string column, string text = null)
        {
            grid.Focus();
            grid.CurrentCell = grid[column, row];
            if (text == null) return;
            Assert.True(grid.BeginEdit(true));
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        /// <summary>Types the text in the grid's current cell (over a cell in edit already, as a user types over a filled-in
        /// amount) and presses Tab; then the keys the form sends land (Loop).</summary>
        public static void TypeTab(DataGridView grid, string text)
        {
            Assert.True(grid.IsCurrentCellInEditMode || grid.BeginEdit(true));
            grid.EditingControl.Text = text;
            Message tab = Message.Create(grid.EditingControl.Handle, 0x100, (IntPtr)Keys.Tab, IntPtr.Zero);   // the Tab key down, as the edit box gets it
            grid.EditingControl.PreProcessControlMessage(ref tab);
            Loop();
        }

        /// <summary>For OnDialog: a lookup (HelpForm) takes the row whose column holds the value.</summary>
        public static Func<Form, bool> Pick(string column, string value)
        {
            return d =>
            {
                DataGridView g = Get<DataGridView>(d, "dataGridView1");
                g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[column].Value) == value).Cells[0];
                ((HelpForm)d).Pick("ENTER");
                return true;
            };
        }

        /// <summary>For OnDialog: a report form (one with a reportViewer1) is read, then closed.</summary>
        public static Func<Form, bool> Report(Action<LocalReport> read)
        {
            return d =>
            {
                FieldInfo viewer = d.GetType().GetField("reportViewer1", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (viewer == null) return false;
                read(((ReportViewer)viewer.GetValue(d)).LocalReport);
                d.Close();
                return true;
            };
        }

        /// <summary>Where the printer stand-in leaves a file sent to the default printer.</summary>
        public static string PrinterFile(string file)
        {
            return Path.Combine(Path.GetTempPath(), "printer", string.IsNullOrEmpty(MyGlobals.G_DEFAULTPRN) ? "default" : MyGlobals.G_DEFAULTPRN, file);
        }

        /// <summary>Lets the form process pending messages (layout, focus, timers).</summary>
        public static void Pump()
        {
            Application.DoEvents();
        }

        /// <summary>Turns of a message loop, where the keys the form sends land: pending messages, with a key's processing
        /// before dispatch (ProcessCmdKey, ProcessDialogKey) that Mono's DoEvents leaves out, then Idle, where they are sent
        /// under Mono; until no key waits and a form has been active (the window manager activates a shown form) for ten turns.</summary>
        public static void Loop()
        {
            looping = true;
            for (int turn = 0, active = 0; (active < 10 || Pending.Count > 0) && turn < 300; turn++)
            {
                Application.DoEvents();
                Application.RaiseIdle(EventArgs.Empty);
                if (Form.ActiveForm != null && Pending.Count == 0) active++;
                else System.Threading.Thread.Sleep(10);
            }
            looping = false;
        }

        private static bool looping;
        private static readonly Queue<string> Pending = (Queue<string>)typeof(SendKeys).GetField("pending", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        private class KeyFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                Control c = looping && m.Msg >= 0x100 && m.Msg <= 0x108 ? Control.FromHandle(m.HWnd) : null;
                return c != null && c.PreProcessControlMessage(ref m) == PreProcessControlState.MessageProcessed;
            }
        }
    }

    /// <summary>Base of the tests that drive forms: database ready, dialogs answered, forms closed after.</summary>
    public abstract class FormTest : IDisposable
    {
        protected FormTest()
        {
            Db.Ready();
            Ui.Reset();
        }

        public virtual void Dispose()
        {
            foreach (Form f in new List<Form>(OpenForms()))
                if (!(f is Login)) { f.Dispose(); }
            MyGlobals.G_READONLY = false;
        }

        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }
    }
}
