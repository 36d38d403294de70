/*
 * Replaces the save-as command with a dialog that suggests a default .doc name and asks before
 * overwriting an existing file. It then writes the document in Doc format to the chosen path.
 */
namespace Norbetec.UI
{
    using System.Windows.Forms;
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraRichEdit.Commands;

    public partial class CustomSaveAsDocumentAsCommand : SaveDocumentAsCommand
    {
        public CustomSaveAsDocumentAsCommand(IRichEditControl control, string initialDirectory) : base(control)
        {
            InitialDirectory = initialDirectory;
        }

        /// <summary>
        /// The folder the file dialog starts in.
        /// </summary>
        public string InitialDirectory { get; set; }

        /// <summary>
        /// Unlike CustomSaveDocumentCommand, this always shows the dialog. It does not check
        /// CurrentFileName first and does not reset Modified itself.
        /// </summary>
        protected override void ExecuteCore()
        {
            using SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Filter = "Word Document|*.doc|Todos os arquivos (*.*)|*.*",
                FileName = "NovoArquivo.doc",
                CheckFileExists = false,
                CheckPathExists = true,
                OverwritePrompt = true,
                DereferenceLinks = true,
                ValidateNames = true,
                AddExtension = true
            };

            saveFileDialog.InitialDirectory = this.InitialDirectory;

            // Cancelling returns without writing anything.
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            ((RichEditControl)Control).SaveDocument(saveFileDialog.FileName, DevExpress.XtraRichEdit.DocumentFormat.Doc);
        }
    }
}
