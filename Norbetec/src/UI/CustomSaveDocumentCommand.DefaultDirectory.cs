/*
 * Saves the rich edit control's document in Doc format. It writes straight to the stored current
 * file name when that file exists, and otherwise asks for a path first. Either successful save
 * clears Modified; a cancelled dialog saves nothing.
 */
using System.IO;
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
	public partial class CustomSaveDocumentCommand: SaveDocumentCommand
	{
		protected override void ExecuteCore()
		{
			RichEditControl richEditControl = (RichEditControl)base.Control;
			string text = richEditControl.Options.DocumentSaveOptions.CurrentFileName;
			// File.Exists is false for a null or empty name and for a file deleted since loading,
			// so those cases fall through to the dialog.
			if (File.Exists(text))
			{
				richEditControl.SaveDocument(text, DocumentFormat.Doc);
				richEditControl.Modified = false;
				return;
			}
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "";
			saveFileDialog.FileName = "";
			saveFileDialog.CheckFileExists = false;
			saveFileDialog.CheckPathExists = true;
			saveFileDialog.OverwritePrompt = true;
			saveFileDialog.DereferenceLinks = true;
			saveFileDialog.ValidateNames = true;
			saveFileDialog.AddExtension = true;
			saveFileDialog.InitialDirectory = DefaultDirectory;
			if (saveFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			richEditControl.SaveDocument(saveFileDialog.FileName, DocumentFormat.Doc);
			richEditControl.Modified = false;
		}
	}
}
