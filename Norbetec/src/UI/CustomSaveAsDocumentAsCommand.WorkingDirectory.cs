/*
 * Always prompts for a target path, starting in the working directory with a suggested name, and
 * writes the control's document there in Doc format; unlike the save command it never checks for
 * an existing current file.
 */
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit;
using Norbetec.Config;

namespace Norbetec.UI
{
    public class CustomSaveAsDocumentAsCommand : SaveDocumentAsCommand
    {
        protected override void ExecuteCore()
        {
            System.Windows.Forms.SaveFileDialog fileDlg = new System.Windows.Forms.SaveFileDialog();
            fileDlg.Filter = OPTION_CONSTANTS.DEFAULT_FILTER;
            fileDlg.FileName = "RichEdit";
            fileDlg.CheckFileExists = false;
            fileDlg.CheckPathExists = true;
            // Asks before replacing an existing file.
            fileDlg.OverwritePrompt = true;
            fileDlg.DereferenceLinks = true;
            fileDlg.ValidateNames = true;
            fileDlg.AddExtension = true;

            fileDlg.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
            if (fileDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            ((RichEditControl)Control).SaveDocument(fileDlg.FileName, DevExpress.XtraRichEdit.DocumentFormat.Doc);
        }
    }
}
