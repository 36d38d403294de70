/*
 * Three rich-edit commands replace the stock save-as, save and open actions, and each reads or
 * writes files in the Doc format. The open command records the chosen path as the control's
 * current file name, and the save command checks that name. If the file still exists, saving
 * overwrites it silently; otherwise it falls back to a dialog.
 */
namespace Norbetec.UI {
	using System.IO;
	using System.Xml.Serialization;

	using DevExpress.XtraRichEdit;
	using DevExpress.XtraRichEdit.Commands;
	using DevExpress.XtraRichEdit.Forms;
	using DevExpress.XtraRichEdit.Model;
	using DevExpress.Data;

	using System.Windows.Forms;

	public class CustomSaveAsDocumentAsCommand : SaveDocumentAsCommand {
		protected override void ExecuteCore() {

			SaveFileDialog dialog = new SaveFileDialog();
			// Filter and default name are resource strings shared by all three dialogs;
			// CheckFileExists is off so a new name can be typed, and OverwritePrompt asks before
			// replacing a file.
			dialog.    Filter = Res.GetString(33980);
			dialog.    FileName = Res.GetString(34058);
			dialog.    CheckFileExists = false;
			dialog.    CheckPathExists = true;
			dialog.    OverwritePrompt = true;
			dialog.    DereferenceLinks = true;
			dialog.    ValidateNames = true;
			dialog.    AddExtension = true;

			dialog.InitialDirectory = this.InitialDirectory;

			// A cancelled dialog leaves both the file and the document state unchanged.
			if (dialog.ShowDialog() != DialogResult.OK)
				return;

			((RichEditControl)base.Control).SaveDocument(dialog.FileName, DocumentFormat.Doc);
		}
	}

	public class CustomSaveDocumentCommand : SaveDocumentCommand {
		protected override void ExecuteCore() {

			RichEditControl control = (RichEditControl)base.Control;
			string path = control.Options.DocumentSaveOptions.CurrentFileName;

			// A new document or a file deleted since loading fails this check, and so does a null
			// name, so the user is asked for a path instead.
			if (File.Exists(path)) {
				control.SaveDocument(path, DocumentFormat.Doc);
				control.Modified = false;
				return;
			}

			SaveFileDialog saveDialog = new SaveFileDialog();
			saveDialog.    Filter = Res.GetString(33980);
			saveDialog.    FileName = Res.GetString(34058);
			saveDialog.    CheckFileExists = false;
			saveDialog.    CheckPathExists = true;
			saveDialog.    OverwritePrompt = true;
			saveDialog.    DereferenceLinks = true;
			saveDialog.    ValidateNames = true;
			saveDialog.    AddExtension = true;

			saveDialog.    InitialDirectory = this.InitialDirectory;

			if (saveDialog.ShowDialog() != DialogResult.OK)
				return;

			((RichEditControl)base.Control).SaveDocument(saveDialog.FileName, DocumentFormat.Doc);
			control.Modified = false;
		}
	}
	public class CustomOpenDocumentCommand : LoadDocumentCommand {
		
		protected override void ExecuteCore() {

			OpenFileDialog dialog = new OpenFileDialog();
			dialog.    Filter = Res.GetString(33980);
			// Unlike the save dialogs, only files that already exist can be picked here.
			dialog.    CheckFileExists = true;
			dialog.    CheckPathExists = true;
			dialog.    DereferenceLinks = true;
			dialog.    ValidateNames = true;
			dialog.    AddExtension = true;

			dialog.    InitialDirectory = this.InitialDirectory;

			if (dialog.ShowDialog() != DialogResult.OK)
				return;

			(((RichEditControl)base.Control)).LoadDocumentTemplate(dialog.FileName, DocumentFormat.Doc);

			RichEditControl control = (RichEditControl)base.Control;
			// This stored path is what lets a later save skip the dialog and write back to the
			// same file.
			control.Options.DocumentSaveOptions.CurrentFileName = dialog.FileName;
			control.Modified = false;

			new ShowAllFieldCodesCommand(base.Control).Execute();
		}
	}
}
