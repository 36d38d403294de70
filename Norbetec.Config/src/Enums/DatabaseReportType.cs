/*
 * Kinds of database report; UserLogin is the default zero value.
 */
namespace Norbetec.Config.Enums
{
    public enum DatabaseReportType
    {
        UserLogin,
        HistoryReport,
        OppReport,
        ActivityReport,
        Contact,
    }
}    
