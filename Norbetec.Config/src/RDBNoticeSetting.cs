namespace Norbetec.Config
{
    /// <summary>
    /// A remote database to watch: mail EmailTo when its last sync is DaysSinceLastSync days old.
    /// </summary>
    public class RDBNoticeSetting
    {
        public string RDBName { get; set; }
        public int DaysSinceLastSync { get; set; }
        public string EmailTo { get; set; }
    }
}
