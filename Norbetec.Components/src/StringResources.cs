namespace Norbetec.Components
{
    /// <summary>
    /// The hidden string table of the components is not in the project: each id gives a
    /// placeholder made from the id alone.
    /// </summary>
    internal static class StringResources
    {
        internal static class StringTable
        {
            internal static object Get(int id)
            {
                return "S" + id;
            }
        }
    }
}
