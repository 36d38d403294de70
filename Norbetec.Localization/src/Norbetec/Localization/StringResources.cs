namespace Norbetec.Localization
{
    /// <summary>
    /// Texts the query lines use; the value of each is its name.
    /// </summary>
    public static class StringResources
    {
        public const string And = "And";
    }
}
