using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using Norbetec.UI;
using Xunit;

namespace Norbetec.Tests
{
    [Collection("ActManager")]
    public class MailMergeFormTests
    {
        [Fact]
        public void EditorOpensATemplateInsertsAMergeFieldAndSavesIt()
        {
            string dir = Path.Combine(Path.GetTempPath(), "mmtests-" + Path.GetRandomFileName());
            string file = Path.Combine(Directory.CreateDirectory(dir).FullName, "Renewal.doc");
            File.WriteAllText(file, @"{\rtf1\ansi Dear \{ MERGEFIELD ""First Name"" \},\par}");
            using (var form = new MailMergeForm(dir) { FileToOpen = file })
            {
                form.TablesAndFields = new Dictionary<string, List<string>> { { "Contact", new List<string> { "First Name", "Last Name" } } };
                form.Show();
                var editor = (RichEditControl)form.Controls.Find("richEditControl", true)[0];
                Assert.StartsWith("Dear { MERGEFIELD \"First Name\" },", editor.Text);

                editor.Select(editor.TextLength, 0);
                var picker = Application.OpenForms.OfType<InsertMergeFieldForm>().Single();
                ((ListBox)picker.Controls.Find("lbFields", true)[0]).SelectedItem = "Last Name";
                ((Button)picker.Controls.Find("btnInsert", true)[0]).PerformClick();
                editor.CreateCommand(RichEditCommandId.FileSave).Execute();

                Assert.False(editor.Modified);
                form.Close();
            }
            Assert.Empty(Application.OpenForms.OfType<InsertMergeFieldForm>());
            Assert.Contains(@"\{ MERGEFIELD ""Last Name"" \}", File.ReadAllText(file));
        }

        [Fact]
        public void ClosingAnEditedTemplateAndAnsweringYesSavesIt()
        {
            string dir = Path.Combine(Path.GetTempPath(), "mmtests-" + Path.GetRandomFileName());
            string file = Path.Combine(Directory.CreateDirectory(dir).FullName, "Renewal.doc");
            File.WriteAllText(file, @"{\rtf1\ansi Dear\par}");
            var form = new MailMergeForm(dir) { FileToOpen = file };
            form.Show();
            var editor = (RichEditControl)form.Controls.Find("richEditControl", true)[0];
            editor.Select(editor.TextLength, 0);
            editor.SelectedText = "Jane";

            // The save prompt is answered Yes.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()) f.DialogResult = DialogResult.Yes; };
            timer.Start();
            form.Close();
            timer.Dispose();

            Assert.True(form.IsDisposed);
            Assert.Contains("Jane", File.ReadAllText(file));
        }

        [Fact]
        public void OpeningATemplateNameThatDoesNotExistKeepsTheOpenDialog()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "mmtests-" + Path.GetRandomFileName())).FullName;
            using (var form = new MailMergeForm(dir))
            {
                form.Show();
                var editor = (RichEditControl)form.Controls.Find("richEditControl", true)[0];
                bool keptOpen = false;
                // The file dialog gets the missing name and Open; the dialog's message is answered.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Tag == null).ToList())
                    {
                        f.Tag = "seen";
                        if (f.GetType().Name == "MessageBoxForm") { f.DialogResult = DialogResult.OK; continue; }
                        if (f.GetType().Name != "DialogForm") continue;
                        var dialog = (FileDialog)f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                        T Field<T>(string name) => (T)typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                        f.BeginInvoke((MethodInvoker)(() =>
                        {
                            Field<ComboBox>("fileNameComboBox").Text = "Missing.doc";
                            Field<Button>("openSaveButton").PerformClick();
                            keptOpen = f.DialogResult == DialogResult.None;
                            if (keptOpen) Field<Button>("cancelButton").PerformClick();
                        }));
                    }
                };
                timer.Start();
                editor.CreateCommand(RichEditCommandId.FileOpen).Execute();
                timer.Dispose();

                Assert.True(keptOpen);
                form.Close();
            }
        }
    }
}
