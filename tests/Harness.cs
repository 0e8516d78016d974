/*
 * Shared test helpers. Reset reloads the database scripts and deletes the application's registry
 * key, Sql runs one statement on a new OLE DB connection and returns the scalar result, and Key
 * opens subkeys under the application path where frmMain keeps its parameters. Open builds Main,
 * which replays frmMain's load steps without running FrmMainLoad and reaches private members by
 * reflection. Modal runs a handler while a UI timer closes the message boxes and dialogs that the
 * handler opens, and Input sends real pointer and key input through xdotool.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Sirius;

namespace ExpImpCodeBars.Tests
{
    /// <summary>
    /// Reloads the stand-in database, builds frmMain behind the licence check and closes the modal
    /// forms that its handlers open.
    /// </summary>
    static class Harness
    {
        /// <summary>
        /// EXPIMP_CONNECTION overrides the default, and Main passes the same string to its ADODB
        /// connection, so the harness and the window use the same database.
        /// </summary>
        public static readonly string ConnectionString = Environment.GetEnvironmentVariable("EXPIMP_CONNECTION")
            ?? "Provider=SQLOLEDB;Data Source=127.0.0.1;Initial Catalog=expimp;User ID=expimp;Password=expimp";

        public static void Reset()
        {
            // Climbs four levels from the build output folder to stubs/db.
            string db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/db/");
            // schema.sql and seed.sql run together as one batch in a single call.
            Sql(File.ReadAllText(db + "schema.sql") + File.ReadAllText(db + "seed.sql"));
            // With false, a missing key raises no error, and every test starts with no saved
            // parameters or window settings.
            Registry.CurrentUser.DeleteSubKeyTree(DataInterface.AppRegistryPath, false);
        }

        public static object Sql(string sql)
        {
            // The OleDbConnection type is looked up in frmMain's assembly and used through
            // dynamic.
            dynamic connection = Activator.CreateInstance(typeof(frmMain).Assembly.GetType("System.Data.OleDb.OleDbConnection"), ConnectionString);
            connection.Open();
            // Every call uses and closes its own connection, so session objects such as # temp
            // tables do not last between calls; tests use Scalar with main.Connection to reach the
            // window's session.
            try { return Scalar(connection, sql); }
            finally { connection.Close(); }
        }

        public static object Scalar(dynamic connection, string sql)
        {
            dynamic command = connection.CreateCommand();
            command.CommandText = sql;
            // ExecuteScalar returns the first column of the first row: null when there are no
            // rows, and DBNull when the value is NULL.
            return command.ExecuteScalar();
        }

        public static RegistryKey Key(string name)
        {
            // CreateSubKey opens the key or creates it, so reads from a new key return null.
            return Registry.CurrentUser.CreateSubKey(DataInterface.AppRegistryPath + "\\" + name);
        }

        /// <summary>
        /// Runs the action; each modal form that it opens goes in turn to the next handler, and each
        /// message box is closed. Returns the message boxes as "caption: text".
        /// </summary>
        public static List<string> Modal(Action action, params Action<Form>[] handlers)
        {
            List<string> messages = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            int next = 0;
            // A Windows Forms timer ticks on the UI thread inside the modal form's message loop,
            // so it runs while action() is still blocked in ShowDialog.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    // Takes the newest visible modal form not yet handled; seen keeps a form that
                    // is still closing from being handled a second time.
                    Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !(f is frmMain) && !seen.Contains(f));
                    if (form == null) return;
                    seen.Add(form);
                    // A form with a private msgbox_text field counts as a message box, and its
                    // caption and text are recorded before it is closed.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    // Other forms go to the handlers in the order they appear; one more dialog
                    // than there are handlers throws inside the tick.
                    if (text == null) { handlers[next++](form); return; }
                    messages.Add(form.Text + ": " + text.GetValue(form));
                    form.Close();
                };
                timer.Start();
                // action runs synchronously, and the timer is disposed only once it returns.
                action();
            }
            return messages;
        }

        /// <summary>
        /// real pointer and key input by xdotool; the window's loop runs until done or 5 s have passed
        /// </summary>
        public static void Input(string xdotool, Func<bool> done)
        {
            Application.DoEvents();
            using (Process process = Process.Start("xdotool", xdotool))
            {
                // 250 passes of 20 ms; the loop ends early only when xdotool has exited and done()
                // holds, otherwise it returns quietly and the caller's assertion fails.
                for (int i = 0; i < 250 && !(process.HasExited && done()); i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls as well; Single throws when the name matches no control or
            // more than one.
            return (T)form.Controls.Find(name, true).Single();
        }

        public static Main Open(string user = "Szef")
        {
            return new Main(user);
        }
    }

    /// <summary>
    /// frmMain after the steps that FrmMainLoad takes behind the licence check.
    /// </summary>
    sealed class Main : IDisposable
    {
        public readonly frmMain Form;
        public readonly dynamic Connection;

        public Main(string user)
        {
            // The ADODB connection goes to the constructor, and Main then opens the one that the
            // form keeps in _connection.
            Form = new frmMain(new ADODB.Connection { ConnectionString = Harness.ConnectionString }, user);
            // FrmMainLoad is removed before Show, so showing the form does not run it; the steps
            // below replace it.
            Form.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Form, "FrmMainLoad");
            Form.Show();
            Connection = Get("_connection");
            Connection.Open();

            dynamic command = Connection.CreateCommand();
            command.CommandText = "SELECT uz_Id FROM pd_Uzytkownik WHERE (uz_Identyfikator = ?)";
            command.Parameters.AddWithValue("@Identyfikator", user);
            // An unknown user gives id 0, which makes the user neither boss nor holder of the
            // right.
            int userId = Convert.ToInt32(command.ExecuteScalar() ?? 0);
            Set("m_bIsBoss", userId == 1);
            object right = Harness.Scalar(Connection, "SELECT uzup_Id FROM pd_UzytkUpraw WHERE (uzup_UzytkId = " + userId + ") AND (uzup_UprawId = 1315)");
            // The right counts only when a pd_UzytkUpraw row for right 1315 exists and its id is
            // positive.
            Set("m_bCanEdit", right != null && Convert.ToInt32(right) > 0);
            // Created on the window's session, because the tick handlers write their selection
            // there and a temp table is visible only to its own connection.
            Harness.Scalar(Connection, "CREATE TABLE #SelTowId(w_Id INT)");

            // The order follows the load: parameters and GUI first, then the grid structure before
            // FormatGrid, then the sort hook before the first SortList, the lookup views, and
            // finally GetData and DoFilter.
            Call("ReadParameters");
            Call("ChangeGUI");
            Grid.DataSource = Call("GetTableStructure");
            Call("FormatGrid", Grid);
            Form.ActiveControl = Grid;
            Grid.SortChanged += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Form, "SortChanged");
            // The first item of the sort menu sets the initial sort.
            Call("SortList", Menu("mnUporzadkuj").DropDownItems[0], null);
            Set("_dvGrupy", DataInterface.GetDataView(Connection, "SELECT grt_Id, grt_Nazwa FROM sl_GrupaTw ORDER BY grt_Nazwa"));
            Set("_dvCechy", DataInterface.GetDataView(Connection, "SELECT ctw_Id, ctw_Nazwa FROM sl_CechaTw ORDER BY ctw_Nazwa"));
            Call("GetData");
            Call("DoFilter");
        }

        public GridView Grid { get { return (GridView)Get("myResultGrid"); } }

        public ToolStripMenuItem Menu(string name) { return (ToolStripMenuItem)Get(name); }

        /// <summary>
        /// the column of the grid's rows, in the order shown
        /// </summary>
        public string[] Column(string name)
        {
            // Reads through dataView, so filters and sort order are reflected.
            return Grid.dataView.Cast<DataRowView>().Select(row => row[name].ToString()).ToArray();
        }

        public object Get(string field)
        {
            // An unknown field name makes GetField return null, so the call fails with
            // NullReferenceException.
            return typeof(frmMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public void Set(string field, object value)
        {
            typeof(frmMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Form, value);
        }

        public object Call(string method, params object[] arguments)
        {
            return typeof(frmMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, arguments);
        }

        /// <summary>
        /// a menu or toolbar handler, as a click calls it
        /// </summary>
        public List<string> Click(string handler, params Action<Form>[] dialogs)
        {
            // The handler gets a null sender and EventArgs.Empty, and the result lists the message
            // boxes it showed.
            return Harness.Modal(() => Call(handler, null, EventArgs.Empty), dialogs);
        }

        public void Dispose()
        {
            // PreferencesTests reads the saved window settings only after this close.
            Form.Close();
        }
    }
}
