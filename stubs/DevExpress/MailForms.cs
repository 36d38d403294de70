// Stands in for the DevExpress XtraRichEdit ribbon items the mail-merge template editor keeps (the
// File page with Open, Save, Save As and Spelling, and the bar controller that runs them), written
// from that form's designer code only: each file item runs its command through the control's
// command factory.
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit.Commands;

namespace DevExpress.XtraRichEdit.UI
{
    /// <summary>
    /// A ribbon button that runs one rich-edit command on the control of its bar controller.
    /// </summary>
    public class RichEditCommandBarButtonItem : BarButtonItem
    {
        internal RichEditBarController Controller;

        internal RichEditCommandBarButtonItem(RichEditCommandId commandId, string caption)
        {
            Caption = caption;
            ItemClick += (s, e) => Controller?.Control?.CreateCommand(commandId)?.Execute();
        }
    }

    public class FileOpenItem : RichEditCommandBarButtonItem
    {
        public FileOpenItem() : base(RichEditCommandId.FileOpen, "Open")
        {
        }
    }

    public class FileSaveItem : RichEditCommandBarButtonItem
    {
        public FileSaveItem() : base(RichEditCommandId.FileSave, "Save")
        {
        }
    }

    public class FileSaveAsItem : RichEditCommandBarButtonItem
    {
        public FileSaveAsItem() : base(RichEditCommandId.FileSaveAs, "Save As")
        {
        }
    }

    /// <summary>
    /// The Spelling button; the form runs its spell checker on click.
    /// </summary>
    public class CheckSpellingItem : BarButtonItem
    {
        public CheckSpellingItem()
        {
            Caption = "Spelling";
        }
    }

    public class FileRibbonPage : RibbonPage
    {
        public FileRibbonPage()
        {
            Text = "File";
        }
    }

    public class CommonRibbonPageGroup : RibbonPageGroup
    {
        public CommonRibbonPageGroup()
        {
            Text = "Common";
        }
    }

    /// <summary>
    /// Ties its bar items to the rich-edit control: an item added to BarItems runs its command on
    /// Control.
    /// </summary>
    public class RichEditBarController : Component, ISupportInitialize
    {
        public RichEditBarController()
        {
            BarItems.Changed += (s, e) =>
            {
                foreach (BarItem item in BarItems)
                {
                    if (item is RichEditCommandBarButtonItem commandItem) commandItem.Controller = this;
                }
            };
        }

        public RichEditBarController(IContainer container) : this()
        {
            container?.Add(this);
        }

        public BarItems BarItems { get; } = new BarItems();
        public RichEditControl Control { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
