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
using Norbetec.Config.Enums;
using Norbetec.Db;
using Norbetec.Db.Entities;
using Norbetec.Db.Enums;
using Norbetec.Forms;
using Norbetec.UI;
using Norbetec.UI.Forms;
using Xunit;

namespace Norbetec.Tests
{
    /// <summary>
    /// The notice editor behind the licence check, on the Act! stand-in's sample database (web API).
    /// </summary>
    [Collection("ActManager")]
    public class NoticeEditorTests
    {
        static readonly string SampleDb = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/Act/sample-db.json"));
        readonly List<string> messages = new List<string>();

        public NoticeEditorTests()
        {
            ActManager.Instance.Login(SampleDb, "Sample", "alice", "secret", ActConnectionType.Api);
            ActManager.Instance.Initialize();
        }

        static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        static void Click(object o, string button) => Get<Button>(o, button).PerformClick();

        /// <summary>
        /// Runs open, which shows a window modally, and hands that window to act once shown (outside
        /// the timer's tick, which does not fire again while it runs); the dialogs it opens then go
        /// to answer, and each message box is recorded and closed.
        /// </summary>
        void Run(Action open, Action<Form> act, Action<Form> answer = null)
        {
            var known = Application.OpenForms.Cast<Form>().ToList();
            bool acted = false;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Except(known).Where(f => f.Visible).ToList())
                {
                    known.Add(f);
                    if (f.GetType().Name == "MessageBoxForm") { messages.Add(Get<string>(f, "msgbox_text")); f.DialogResult = DialogResult.OK; }
                    else if (!acted) { acted = true; f.BeginInvoke(act, f); }
                    else answer?.Invoke(f);
                }
            };
            timer.Start();
            try { open(); } finally { timer.Dispose(); }
        }

        [Fact]
        public void ANoticeSetUpInTheEditorComesBackWithItsValues()
        {
            // Added through the main window, which opens the editor on a new notice.
            var main = new MainForm { Config = new Settings() };
            main.Show();
            int days = 7;
            Run(() => typeof(MainForm).GetMethod("btnAddNotice_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty }), f =>
            {
                // A button clicks only on the page shown.
                Get<TabControl>(f, "mainTabs").SelectedIndex = 1;
                Get<ComboBox>(f, "tableComboBox").SelectedItem = "Policies";
                Get<ComboBox>(f, "recordTypeComboBox").SelectedIndex = 2;
                Click(f, "criteriaAddButton");
                Get<TabControl>(f, "mainTabs").SelectedIndex = 2;
                Get<ComboBox>(f, "triggerComboBox").SelectedIndex = 0;
                Get<ComboBox>(f, "dateFieldComboBox").SelectedItem = "Expiry Date";
                Click(f, "dayAddButton");
                Click(f, "dayAddButton");
                Get<TextBox>(f, "filePathTextBox").Text = "renewal.rtf";
                Click(f, "saveButton");
            }, d =>
            {
                if (d is DayForm day) { Get<NumericUpDown>(day, "nudDay").Value = days++; Click(day, "okBtn"); }
                if (d is AddQueryFieldForm q)
                {
                    Get<ComboBoxEdit>(q, "cbFieldName").Text = "Policy Name";
                    Get<CheckedComboBoxEdit>(q, "cbValue").Text = "Home";
                    Click(q, "applyQueryDetailsBtn");
                }
            });

            NoticeOptions n = main.Config.NoticeOptions.Single();
            Assert.Equal(new object[] { RecordType.CustomTable, "Policies", "Expiry Date", "Date Field", "renewal.rtf" }, new object[] { n.RecordType, n.TableName, n.RenewalField, n.TriggerType, n.TemplatePath });
            Assert.Equal(new[] { new DayObject(7, BeforeOrAfter.Before), new DayObject(8, BeforeOrAfter.Before) }, n.DaySettings);
            CriteriaObject c = n.QueryList.Single();
            Assert.Equal("Policy Name EqualTo Home", c.FieldName + " " + c.OperatorObject + " " + c.Value);
            typeof(MainForm).GetField("_saved", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, true);
            main.Close();
        }

        [Fact]
        public void EditingANoticeAndCancellingLeavesItUnchanged()
        {
            var main = new MainForm { Config = new Settings() };
            main.Config.NoticeOptions.Add(new NoticeOptions { Name = "Renewal", TriggerType = "Date Field" });
            string before = JsonConvert.SerializeObject(main.Config.NoticeOptions);
            main.Show();
            Get<GridView>(main, "gridViewNotice").FocusedRowHandle = 0;
            Run(() => typeof(MainForm).GetMethod("EditNotice_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty }), f =>
            {
                Get<TextBox>(f, "titleTextBox").Text = "Changed";
                Get<TabControl>(f, "mainTabs").SelectedIndex = 2;
                Click(f, "dayAddButton");
                Click(f, "closeButton");
            }, d => Click(d, "okBtn"));

            Assert.Equal(before, JsonConvert.SerializeObject(main.Config.NoticeOptions));
            typeof(MainForm).GetField("_saved", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, true);
            main.Close();
        }

        /// <summary>
        /// Opens the editor on the notice, lets act set it up and saves it.
        /// </summary>
        void Save(NoticeOptions notice, Action<Form> act = null, Action<Form> answer = null)
        {
            var editor = new AddNoticeForm();
            editor.SetNoticeOptions(notice);
            Run(() => editor.ShowDialog(), f => { act?.Invoke(f); Click(f, "saveButton"); }, answer);
        }

        [Fact]
        public void AReportToAnAddressIsSavedAsAReportNoticeInTheBodyAndShownAgain()
        {
            var notice = new NoticeOptions();
            Save(notice, f =>
            {
                Get<ComboBox>(f, "recordTypeComboBox").SelectedIndex = 0;
                Get<TabControl>(f, "mainTabs").SelectedIndex = 3;
                Get<RadioButton>(f, "sendReportRadioButton").Checked = true;
                Get<CheckBox>(f, "noDateFieldCheckBox").Checked = true;
                Get<TextBox>(f, "reportAddressTextBox").Text = "boss@example.com";
                Click(f, "languageButton");
            }, d =>
            {
                Get<CheckedListBox>(d, "clbColumns").SetItemChecked(0, true);
                Get<CheckedListBox>(d, "clbColumns").SetItemChecked(5, true);
                Click(d, "okBtn");
            });
            Assert.Equal(new object[] { NoticeType.EmailReportNotice, true, Frequency.Daily, "boss@example.com", "Contact:Contact,Contact:Status" },
                new object[] { notice.NoticeType, notice.ReportAsBody, notice.Frequency, notice.ReportEmailAddress, string.Join(",", notice.ReportColumns) });

            // A report notice that another editor saved without the flag is shown, and saved, as one.
            notice.SendReportToEmail = false;
            Save(notice);
            Assert.Equal(NoticeType.EmailReportNotice, notice.NoticeType);
        }

        [Fact]
        public void ChosenEmailFieldsGiveEachAddress()
        {
            var notice = new NoticeOptions();
            Save(notice, f =>
            {
                Get<ComboBox>(f, "recordTypeComboBox").SelectedIndex = 0;
                Get<CheckBox>(f, "primaryEmailCheckBox").Checked = true;
                Get<CheckBox>(f, "contactEmailFieldsCheckBox").Checked = true;
                Get<CheckedComboBoxEdit>(f, "contactEmailFields").Text = "Personal E-mail";
            });

            GenericEntity jane = ActManager.Instance.GetContactById(new Guid("00000000-0000-0000-0000-0000000000c4"));
            Assert.Equal(new[] { "jane.doe@example.com", "jane@home.example.org" },
                ActManager.Instance.GetEmailAddressByFields(jane, notice.UsePrimaryEmailField, notice.UseContactEmailFields, notice.ListOfContactEmailFields, false, notice.ListOfCustomEmailFields, "", null));
        }

        [Fact]
        public void ARecordTypeAndTriggerTheEditorDoesNotListAreKept()
        {
            var notice = new NoticeOptions { Name = "Status changed", RecordType = RecordType.Company, TriggerType = "Field Change" };
            Save(notice);
            Assert.Equal(new object[] { RecordType.Company, "Field Change" }, new object[] { notice.RecordType, notice.TriggerType });
        }

        [Fact]
        public void TheCriteriaDialogKeepsOneValueTicked()
        {
            var query = new AddQueryFieldForm("Contact") { SelectedTableIndex = 1 };
            query.Show();
            Get<ComboBoxEdit>(query, "cbFieldName").Text = "Status";
            CheckedComboBoxEdit value = Get<CheckedComboBoxEdit>(query, "cbValue");
            value.DroppedDown = true;
            Application.DoEvents();
            value.InternalListBox.SetItemChecked(0, true);
            value.InternalListBox.SetItemChecked(1, true);
            Assert.Equal("Prospect", value.Text);
            query.Close();
        }

        [Fact]
        public void ApplyingTheCriteriaDialogWithoutAFieldShowsTheMessageAndKeepsItOpen()
        {
            var query = new AddQueryFieldForm("Policies") { SelectedTableIndex = 2 };
            string operatorText = null;
            Run(() => query.ShowDialog(), f =>
            {
                // Another table empties the field; the operator of the field before stays.
                Get<ComboBoxEdit>(f, "cbFieldName").Text = "Policy Name";
                Get<ComboBoxEdit>(f, "cbTable").SelectedIndex = 1;
                operatorText = Get<ComboBoxEdit>(f, "cbOperator").Text;
                Click(f, "applyQueryDetailsBtn");
                f.Close();
            });

            Assert.NotEmpty(operatorText);
            Assert.Equal(new[] { "Please verify the entered query values are valid" }, messages);
            Assert.Equal(DialogResult.Cancel, query.DialogResult);
        }

        [Fact]
        public void TheActivityGridTitlesEachColumnByWhatItShows()
        {
            var notice = new NoticeOptions();
            notice.ActivitySettings.Add(new ActivitySetting { ActivityCategory = "Call", DaySetting = new DayObject(7, BeforeOrAfter.Before), Priority = "High", ScheduleWith = "alice", Regarding = "Renewal" });
            var editor = new AddNoticeForm();
            editor.SetNoticeOptions(notice);
            string shown = null;
            Run(() => editor.ShowDialog(), f =>
            {
                DataGridView grid = Get<DataGridView>(f, "activityGrid");
                shown = string.Join(", ", grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText + ": " + grid.Rows[0].Cells[c.Index].Value));
                Click(f, "closeButton");
            });

            Assert.Equal("Type: Call, Day: 7 Before, Schedule with: alice, Subject: Renewal", shown);
        }

        [Fact]
        public void SavingWithoutARecordTypeShowsTheFormsMessageAndKeepsTheNotice()
        {
            var notice = new NoticeOptions();
            var editor = new AddNoticeForm();
            editor.SetNoticeOptions(notice);
            Run(() => editor.ShowDialog(), f =>
            {
                Get<ComboBox>(f, "recordTypeComboBox").SelectedIndex = -1;
                Get<ComboBox>(f, "triggerComboBox").SelectedIndex = 0;
                Get<TextBox>(f, "titleTextBox").Text = "Renewal";
                Click(f, "saveButton");
                Click(f, "closeButton");
            });

            Assert.Equal(new[] { "The date field settings are incomplete." }, messages);
            Assert.Equal(DialogResult.Cancel, editor.DialogResult);
            Assert.Null(notice.Name);
        }
    }
}
