using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Newtonsoft.Json;
using Norbetec.Config;
using Norbetec.Db;
using Norbetec.Db.Enums;
using Norbetec.Forms;
using Norbetec.Localization;
using Xunit;

namespace Norbetec.Tests
{
    /// <summary>
    /// The desktop windows behind the licence check, on the Act! stand-in's sample database (web API).
    /// </summary>
    [Collection("ActManager")]
    public class DesktopTests
    {
        static readonly string SampleDb = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/Act/sample-db.json"));

        static object Get(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        static void Set(object o, string name, object value) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);

        static void Click(object o, string handler) => o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });

        /// <summary>
        /// Runs the action; each window it opens is handed to answer, and every message box is
        /// recorded and answered Yes.
        /// </summary>
        static List<string> Answering(Action action, Action<Form> answer = null)
        {
            var messages = new List<string>();
            var known = Application.OpenForms.Cast<Form>().ToList();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Except(known).ToList())
                {
                    known.Add(f);
                    if (f.GetType().Name != "MessageBoxForm") { answer?.Invoke(f); continue; }
                    messages.Add(f.Text + ": " + Get(f, "msgbox_text"));
                    f.DialogResult = DialogResult.Yes;
                }
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
            return messages;
        }

        static LoginForm Login(string password, Action<Form> answer, out List<string> messages)
        {
            var login = new LoginForm();
            typeof(LoginForm).GetProperty("Config").SetValue(login, new Settings { NoticeOptions = { new NoticeOptions { Name = "Renewal" } } });
            ((RadioButton)Get(login, "rdoWeb")).Checked = true;
            ((TextEdit)Get(login, "txtWebUrl")).Text = SampleDb;
            ((TextEdit)Get(login, "txtDbName")).Text = "Sample";
            ((TextEdit)Get(login, "txtWebUsername")).Text = "alice";
            ((TextEdit)Get(login, "txtWebPassword")).Text = password;
            messages = Answering(() => Click(login, "btnLogin_Click"), answer);
            return login;
        }

        static MainForm Open(params string[] notices)
        {
            ActManager.Instance.Login(SampleDb, "Sample", "alice", "secret", ActConnectionType.Api);
            var config = new Settings();
            config.NoticeOptions.AddRange(notices.Select(n => new NoticeOptions { Name = n }));
            var main = new MainForm { Config = config };
            main.Show();
            return main;
        }

        static void Do(MainForm main, string handler, int row)
        {
            ((GridView)Get(main, "gridViewNotice")).FocusedRowHandle = row;
            Answering(() => Click(main, handler));
        }

        static string Names(MainForm main) => string.Join(",", main.Config.NoticeOptions.Select(n => n.Name));

        static void Close(MainForm main)
        {
            Set(main, "_saved", true);
            main.Close();
        }

        [Fact]
        public void LoginWithTheSampleUserOpensTheMainWindowWithTheSettings()
        {
            Settings shown = null;
            int rows = -1;
            LoginForm login = Login("secret", f =>
            {
                if (!(f is MainForm main)) return;
                shown = main.Config;
                rows = ((System.Data.DataTable)Get(main, "dtConfiguredNotice")).Rows.Count;
                Close(main);
            }, out List<string> messages);

            Assert.Empty(messages);
            Assert.Same(login.Config, shown);
            Assert.Equal(1, rows);
            Assert.Equal(SampleDb, shown.DatabaseLocation);
            Assert.Equal("secret", ConfigManager.Decrypt(shown.Password));
        }

        [Fact]
        public void WrongPasswordShowsTheLoginErrorAndKeepsTheForm()
        {
            bool mainOpened = false;
            LoginForm login = Login("wrong", f => mainOpened |= f is MainForm, out List<string> messages);

            Assert.False(mainOpened);
            Assert.Equal(new[] { "Norbetec: " + Strings.LoginForm_btnLogin_Click_Unable_to_log_in_to_the_Act__database__Please_verify_your_connection_information_and_try_again }, messages);
            Assert.False(login.IsDisposed);
        }

        [Fact]
        public void CopyMoveAndDeleteChangeTheNoticesInThatOrder()
        {
            MainForm main = Open("A", "B");

            Do(main, "CopyNotice_Click", 0);
            Assert.Equal("A,B,Copy of A", Names(main));
            Assert.False(main.Config.NoticeOptions[2].NoticeEnabled);
            Do(main, "MoveNoticeUp_Click", 2);
            Assert.Equal("A,Copy of A,B", Names(main));
            // The search leaves one row: its row handle is 0, its notice the second.
            ((TextEdit)Get(main, "txtSearch")).Text = "Copy";
            Do(main, "DeleteNotice_Click", 0);
            Assert.Equal("A,B", Names(main));
            Close(main);
        }

        [Fact]
        public void RunNowWritesTheNoticeFileIntoTheManualRunFolder()
        {
            MainForm main = Open("A", "B");
            Directory.CreateDirectory(ConfigManager.TriggerFolder);
            string[] before = Directory.GetFiles(ConfigManager.TriggerFolder);

            Do(main, "RunNotice_Click", 1);

            string file = Directory.GetFiles(ConfigManager.TriggerFolder).Except(before).Single();
            Assert.Equal("B", File.ReadAllText(file));
            File.Delete(file);
            Close(main);
        }

        [Fact]
        public void SaveAndExitWritesTheSettingsFile()
        {
            string path = new ConfigManager().sConfigPath;
            string kept = File.Exists(path) ? File.ReadAllText(path) : null;
            MainForm main = Open("A");

            Do(main, "SaveAndExit_Click", 0);

            Assert.True(main.IsDisposed);
            Assert.Equal("A", JsonConvert.DeserializeObject<Settings>(File.ReadAllText(path)).NoticeOptions.Single().Name);
            if (kept == null) File.Delete(path); else File.WriteAllText(path, kept);
        }

        [Fact]
        public void LogViewerListsAndReadsALogFile()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Q.s(34552));
            string file = Path.Combine(folder, "DesktopTests_" + Guid.NewGuid().ToString("N") + ".log");
            Directory.CreateDirectory(folder);
            File.WriteAllText(file, "first line\n");
            var viewer = new LogViewerForm();
            viewer.Show();

            var files = (ComboBoxEdit)Get(viewer, "comboBoxEditFile");
            files.SelectedIndex = files.Properties.Items.IndexOf(Path.GetFileName(file));

            Assert.Contains("first line", ((MemoEdit)Get(viewer, "memoEditLog")).Text);
            viewer.Close();
            File.Delete(file);
        }
    }
}
