namespace Norbetec.Db
{
    /// <summary>
    /// The hidden string table of the Act! access code is not in the project: each id gives a
    /// placeholder made from the id alone.
    /// </summary>
    internal static class Lookup
    {
        internal static class Strings2
        {
            internal static string Get(int id)
            {
                return "Q" + id;
            }
        }
    }
}
