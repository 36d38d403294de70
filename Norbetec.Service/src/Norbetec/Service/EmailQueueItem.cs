/*
 * Plain data holder pairing a NoticeOptions value with four settable Guid identifiers; it has no
 * logic of its own.
 */
using System;
using Norbetec.Common;
using Norbetec.Config;

namespace Norbetec.Service
{
    public class EmailQueueItem
    {
        public NoticeOptions notice { get; set; }
        public Guid ContactID { get; set; }
        public Guid OpportunityID { get; set; }
        public Guid CustomEntityID { get; set; }
        public Guid ActivityID { get; set; }
    }
}
