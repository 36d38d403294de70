/*
 * Asks the user for a target path and writes the rich edit control's document there in Doc format;
 * cancelling the dialog writes nothing.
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
	public partial class CustomSaveAsDocumentAsCommand: SaveDocumentAsCommand
	{
		protected override void ExecuteCore()
		{
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "";
			saveFileDialog.FileName = "";
			// The target need not exist yet; OverwritePrompt asks before an existing file is
			// replaced.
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
			RichEditControl control = (RichEditControl)base.Control;
			// The format is Doc whatever extension the chosen name carries.
			control.SaveDocument(saveFileDialog.FileName, DocumentFormat.Doc);
		}
	}
}
