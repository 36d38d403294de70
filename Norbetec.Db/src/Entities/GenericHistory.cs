/*
 * Plain record for one history entry, where Duration is kept as a string rather than a TimeSpan,
 * so nothing here parses it or does arithmetic with it.
 */
using System;

namespace Norbetec.Db.Entities
{
    public class GenericHistory
    {
        public Guid Id { get; set; }
        public string Regarding { get; set; }
        public DateTime Date { get; set; }
        public string Result { get; set; }
        public string RecordManager { get; set; }
        public string Duration { get; set; }

        public GenericHistory()
        {
        }
    }
}
