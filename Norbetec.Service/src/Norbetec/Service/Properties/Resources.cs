namespace Norbetec.Service.Properties
{
    /// <summary>
    /// The service's resources. Their .resx is not in the project, so each is written here in its
    /// plainest form.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The parameter file of the report tool: {settings} and {report} are replaced by the
        /// attributes of the connection and of the report.
        /// </summary>
        internal static string R4ASettings => "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<parameters>\r\n  <settings {settings}/>\r\n  <report{report}/>\r\n</parameters>\r\n";
    }
}
