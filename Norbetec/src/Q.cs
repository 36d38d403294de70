namespace Norbetec
{
    /// <summary>
    /// The program's hidden string table is not in the project: each id gives a placeholder made
    /// from the id alone.
    /// </summary>
    internal static class Q
    {
        internal static string s(int id)
        {
            return "Q" + id;
        }
    }
}
