/*
 * Saves the document in Doc format to the control's current file name when that file exists,
 * without a dialog. Otherwise, for example when the name is null or empty or the file was deleted,
 * it shows a save dialog; a completed save clears the modified flag.
 */
using System.IO;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using Norbetec.Config;

namespace Norbetec.UI
{
    public class CustomSaveDocumentCommand : SaveDocumentCommand
    {
        protected override void ExecuteCore()
        {
            RichEditControl rc = (RichEditControl)Control;
            string currentFileName = rc.Options.DocumentSaveOptions.CurrentFileName;

            if (File.Exists(currentFileName))
            {
                rc.SaveDocument(currentFileName, DevExpress.XtraRichEdit.DocumentFormat.Doc);
                rc.Modified = false;
                return;
            }

            System.Windows.Forms.SaveFileDialog fileDlg = new System.Windows.Forms.SaveFileDialog();
            fileDlg.Filter = OPTION_CONSTANTS.DEFAULT_FILTER;
            // AddExtension appends the filter's extension when the user keeps a bare name like
            // this default.
            fileDlg.FileName = "RichText";
            fileDlg.CheckFileExists = false;
            fileDlg.CheckPathExists = true;
            fileDlg.OverwritePrompt = true;
            fileDlg.DereferenceLinks = true;
            fileDlg.ValidateNames = true;
            fileDlg.AddExtension = true;

            fileDlg.InitialDirectory = System.IO.Directory.GetCurrentDirectory();

            // Cancelling returns without saving and leaves Modified set.
            if (fileDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            ((RichEditControl)Control).SaveDocument(fileDlg.FileName, DevExpress.XtraRichEdit.DocumentFormat.Doc);
            rc.Modified = false;
        }
    }
}
