namespace Norbetec.UI
{
    /// <summary>
    /// The hidden resource key table is not in the project: each key gives a placeholder made from
    /// the key alone.
    /// </summary>
    internal static class ResourceKeys
    {
        internal static class Lookup
        {
            internal static string Resolve(int key)
            {
                return "Q" + key;
            }
        }
    }
}
