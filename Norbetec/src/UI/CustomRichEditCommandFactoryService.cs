namespace Norbetec.UI
{
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraRichEdit.Commands;
    using DevExpress.XtraRichEdit.Services;

    /// <summary>
    /// The editor's command factory with Open, Save and Save As replaced by the custom commands,
    /// whose dialogs start in the given folder; every other command comes from the factory it wraps.
    /// </summary>
    public class CustomRichEditCommandFactoryService : IRichEditCommandFactoryService
    {
        private readonly RichEditControl control;
        private readonly IRichEditCommandFactoryService service;
        private readonly string initialDirectory;

        public CustomRichEditCommandFactoryService(RichEditControl control, IRichEditCommandFactoryService service, string initialDirectory)
        {
            this.control = control;
            this.service = service;
            this.initialDirectory = initialDirectory;
        }

        public RichEditCommand CreateCommand(RichEditCommandId id)
        {
            switch (id)
            {
                case RichEditCommandId.FileOpen:
                    return new CustomOpenDocumentCommand(control, initialDirectory);
                case RichEditCommandId.FileSave:
                    return new CustomSaveDocumentCommand(control, initialDirectory);
                case RichEditCommandId.FileSaveAs:
                    return new CustomSaveAsDocumentAsCommand(control, initialDirectory);
                default:
                    return service.CreateCommand(id);
            }
        }
    }
}
