using System.Drawing;
using DevExpress.Utils.Svg;

namespace Norbetec.Properties
{
    /// <summary>
    /// The program's resources. Their .resx is not in the project: the texts are written in their
    /// plainest form, after their names, and every image and icon is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static string btnAddNotice => "Add Notice";
        internal static string btnEmailConfig => "Email Config";
        internal static string btnNotices => "Notices";
        internal static string ttEdit => "Edit";
        internal static string ttTest => "Test";
        internal static string ttClone => "Clone";
        internal static string ttDelete => "Delete";
        internal static string WhatsNew => "<p>What's New</p>";

        internal static Bitmap AppIcon => new Bitmap(16, 16);
        internal static Bitmap LogViewerImage => new Bitmap(16, 16);
        internal static Bitmap StartService => new Bitmap(16, 16);
        internal static Bitmap StopService => new Bitmap(16, 16);
        internal static Bitmap Norbetec_3_0_Icon => new Bitmap(16, 16);

        internal static SvgImage EditSq_src => new SvgImage();
        internal static SvgImage TestSquare_src => new SvgImage();
        internal static SvgImage ClonSq_src => new SvgImage();
        internal static SvgImage DeleteSq_src => new SvgImage();
        internal static SvgImage svg_Outlook => new SvgImage();
        internal static SvgImage svg_Smtp => new SvgImage();

        // Images and the form icon that the forms get through a method call.
        internal static Bitmap GetStatusImage() { return new Bitmap(16, 16); }
        internal static Bitmap GetRestoreAllImage() { return new Bitmap(16, 16); }
        internal static Bitmap GetDuplicateImage() { return new Bitmap(16, 16); }
        internal static Icon GetFormIcon() { return Icon.FromHandle(new Bitmap(16, 16).GetHicon()); }
    }
}
