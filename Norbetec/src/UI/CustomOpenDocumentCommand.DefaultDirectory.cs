/*
 * Lets the user pick an existing file, loads it into the rich edit control as a Doc document, and
 * then switches the control to showing field codes. The chosen path is kept as the control's
 * current file name, which the save command reads to save in place.
 */
using System.Windows.Forms;
using DevExpress.Office.Localization;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraRichEdit.Export;

namespace Norbetec.UI
{
	public partial class CustomOpenDocumentCommand: LoadDocumentCommand
	{
		protected override void ExecuteCore()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "";
			// A typed name that does not exist is refused by the dialog and never reaches the load
			// call.
			openFileDialog.CheckFileExists = true;
			openFileDialog.CheckPathExists = true;
			openFileDialog.DereferenceLinks = true;
			openFileDialog.ValidateNames = true;
			openFileDialog.AddExtension = true;
			openFileDialog.InitialDirectory = DefaultDirectory;
			// Cancelling leaves the current document untouched.
			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			RichEditControl richEditControl = (RichEditControl)base.Control;
			richEditControl.LoadDocumentTemplate(openFileDialog.FileName, DocumentFormat.Doc);
			// Stored explicitly so a later plain save can write back to this path without asking.
			richEditControl.Options.DocumentSaveOptions.CurrentFileName = openFileDialog.FileName;
			richEditControl.Modified = false;
			new ShowAllFieldCodesCommand(base.Control).Execute();
		}
	}
}
