/*
 * Kinds of notice; Null is zero, so an unset value reads as Null rather than a real notice kind.
 */
namespace Norbetec.Config.Enums
{
    public enum NoticeType
    {
        Null,
        EmailNotice,
        EmailReportNotice,
        ActivityNotice,
        RDBNotice,
        Reporting4ActNotice,
        WorkflowActivity,
		ChartReport,
        KpiReport,
        AutoLimitedAccess,
	  	DatabaseReport,
        FollowUpEmail,
    }
}    
