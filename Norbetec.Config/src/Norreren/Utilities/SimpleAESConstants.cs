namespace Norreren.Utilities
{
    /// <summary>
    /// Key and vector of SimpleAES (32 and 16 bytes, three digits per byte) and its texts.
    /// </summary>
    public static class SimpleAESConstants
    {
        public const string KEY = "088050232171067062065074219182212076219173052250070052021085070106087234105180214223026035047063";
        public const string VECTOR = "247172238160093216190152173209205056020169126000";
        public const string STR_TO_BYTE_ARRAY_ERROR = "Invalid string value in StrToByteArray";
        public const string ZERO = "0";
    }
}
