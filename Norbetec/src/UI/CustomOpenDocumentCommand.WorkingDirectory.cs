/*
 * Lets the user pick an existing file, starting in the working directory, and loads it into the
 * rich edit control as a Doc template, then records its path as the current file name so the save
 * command can later save in place.
 */
using DevExpress.XtraRichEdit.Commands;
using Norbetec.Config;
using DevExpress.XtraRichEdit;

namespace Norbetec.UI
{
    public class CustomOpenDocumentCommand : LoadDocumentCommand
    {
        protected override void ExecuteCore()
        {
            System.Windows.Forms.OpenFileDialog fileDlg = new System.Windows.Forms.OpenFileDialog();
            fileDlg.Filter = OPTION_CONSTANTS.DEFAULT_FILTER;
            // A typed name that does not exist is refused by the dialog, so only existing files
            // reach the load call.
            fileDlg.CheckFileExists = true;
            fileDlg.CheckPathExists = true;
            fileDlg.DereferenceLinks = true;
            fileDlg.ValidateNames = true;
            fileDlg.AddExtension = true;

            fileDlg.InitialDirectory = System.IO.Directory.GetCurrentDirectory();

            if (fileDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            ((DevExpress.XtraRichEdit.RichEditControl)base.Control).LoadDocumentTemplate(fileDlg.FileName, DevExpress.XtraRichEdit.DocumentFormat.Doc);

            DevExpress.XtraRichEdit.RichEditControl rc = (RichEditControl)Control;
            (rc.Options).DocumentSaveOptions.CurrentFileName = fileDlg.FileName;
            // Cleared so the freshly loaded document does not count as having unsaved changes.
            rc.Modified = false;

            new DevExpress.XtraRichEdit.Commands.ShowAllFieldCodesCommand(base.Control).Execute();
        }
    }
}
