// Stands in for DevExpress namespaces that the project's files import without using a type from
// them (Office, Utils.Commands, RichEdit export/forms/model, spell-checker forms): each one holds an
// empty internal class so that the namespace exists.
namespace DevExpress.Office.Localization
{
    internal static class OfficeLocalizationNamespace
    {
    }
}

namespace DevExpress.Office.Utils
{
    internal static class OfficeUtilsNamespace
    {
    }
}

namespace DevExpress.Utils.Commands
{
    internal static class UtilsCommandsNamespace
    {
    }
}

namespace DevExpress.XtraRichEdit.Export
{
    internal static class RichEditExportNamespace
    {
    }
}

namespace DevExpress.XtraRichEdit.Forms
{
    internal static class RichEditFormsNamespace
    {
    }
}

namespace DevExpress.XtraRichEdit.Model
{
    internal static class RichEditModelNamespace
    {
    }
}

namespace DevExpress.SpellChecker
{
    internal static class SpellCheckerNamespace
    {
    }
}

namespace DevExpress.XtraSpellChecker.Forms
{
    internal static class SpellCheckerFormsNamespace
    {
    }
}
