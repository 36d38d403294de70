/*
 * Lists notice kinds, with Null as 0, the default value of any unassigned NoticeType.
 */
using Newtonsoft.Json;

using System.Drawing.Design;

namespace Norbetec.Config
{
    public enum NoticeType
    {
        Null = 0,
        EmailNotice = 1,
        EmailReportNotice = 2,
        ActivityNotice = 3,
        RDBNotice = 4,
        Reporting4ActNotice = 5,
        WorkflowActivity = 6,
    }
}
