// Stands in for DevExpress XtraRichEdit commands and the command factory service, written from the
// project's callers only: a command runs ExecuteCore on Execute; the built-in file commands open,
// save and save as through the standard dialogs.
using System.Windows.Forms;
using DevExpress.XtraRichEdit.Commands;

namespace DevExpress.XtraRichEdit.Commands
{
    public enum RichEditCommandId { FileOpen, FileSave, FileSaveAs, ShowAllFieldCodes }

    public abstract class RichEditCommand
    {
        protected RichEditCommand(IRichEditControl control)
        {
            Control = control;
        }

        public IRichEditControl Control { get; }

        public void Execute()
        {
            ExecuteCore();
        }

        protected abstract void ExecuteCore();
    }

    public class LoadDocumentCommand : RichEditCommand
    {
        public LoadDocumentCommand(IRichEditControl control) : base(control)
        {
        }

        protected override void ExecuteCore()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = SaveDocumentAsCommand.Filter })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    ((RichEditControl)Control).LoadDocument(dialog.FileName, DocumentFormat.Undefined);
            }
        }
    }

    /// <summary>
    /// Saves to the current file; without one it asks where, as the save-as command does.
    /// </summary>
    public class SaveDocumentCommand : RichEditCommand
    {
        public SaveDocumentCommand(IRichEditControl control) : base(control)
        {
        }

        protected override void ExecuteCore()
        {
            RichEditControl control = (RichEditControl)Control;
            string fileName = control.Options.DocumentSaveOptions.CurrentFileName;
            if (string.IsNullOrEmpty(fileName))
            {
                new SaveDocumentAsCommand(Control).Execute();
                return;
            }
            control.SaveDocument(fileName, DocumentFormat.Rtf);
            control.Modified = false;
        }
    }

    public class SaveDocumentAsCommand : RichEditCommand
    {
        internal const string Filter = "Rich Text Format (*.rtf;*.doc)|*.rtf;*.doc|All files (*.*)|*.*";

        public SaveDocumentAsCommand(IRichEditControl control) : base(control)
        {
        }

        protected override void ExecuteCore()
        {
            RichEditControl control = (RichEditControl)Control;
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = Filter })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                control.SaveDocument(dialog.FileName, DocumentFormat.Rtf);
                control.Options.DocumentSaveOptions.CurrentFileName = dialog.FileName;
                control.Modified = false;
            }
        }
    }

    /// <summary>
    /// Fields are kept in the text as their codes, so the codes are always shown: nothing to do.
    /// </summary>
    public class ShowAllFieldCodesCommand : RichEditCommand
    {
        public ShowAllFieldCodesCommand(IRichEditControl control) : base(control)
        {
        }

        protected override void ExecuteCore()
        {
        }
    }
}

namespace DevExpress.XtraRichEdit.Services
{
    /// <summary>
    /// Makes the commands a RichEditControl runs; replace it on the control to run other commands.
    /// </summary>
    public interface IRichEditCommandFactoryService
    {
        RichEditCommand CreateCommand(RichEditCommandId id);
    }

    class RichEditCommandFactoryService : IRichEditCommandFactoryService
    {
        readonly IRichEditControl control;

        public RichEditCommandFactoryService(IRichEditControl control)
        {
            this.control = control;
        }

        public RichEditCommand CreateCommand(RichEditCommandId id)
        {
            switch (id)
            {
                case RichEditCommandId.FileOpen: return new LoadDocumentCommand(control);
                case RichEditCommandId.FileSave: return new SaveDocumentCommand(control);
                case RichEditCommandId.FileSaveAs: return new SaveDocumentAsCommand(control);
                case RichEditCommandId.ShowAllFieldCodes: return new ShowAllFieldCodesCommand(control);
                default: return null;
            }
        }
    }
}
