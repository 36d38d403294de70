using System.Collections.Generic;
using System.IO;
using System.Linq;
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
    }
}
