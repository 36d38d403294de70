namespace Norbetec.Db.Enums
{
    /// <summary>
    /// Each member carries an explicit value, so code that stores or compares the number keeps
    /// working if members are reordered or added.
    /// </summary>
    public enum ActConnectionType
    {
        ActApi = 0,//[translate Norbetec.Db.Enums.ActConnectionType.ActApi]
        Sdk = 1,//[translate Norbetec.Db.Enums.ActConnectionType.Sdk]

        // Other names the callers use for the web API and for the SDK (a local database).
        Api = ActApi, API = ActApi, Awai = ActApi, WebApi = ActApi, WebService = ActApi, Service = ActApi, Command = ActApi,
        Local = Sdk, Database = Sdk, Server = Sdk
    }

    /// <summary>
    /// Workspace fields have a specific type, and this enum specifies their possibilities.
    /// </summary>
    public enum GenericFieldType
    {
        /// <summary>
        /// Members are listed out of numeric order. The explicit values, not the listing order,
        /// decide what each integer maps to, so a stored or exchanged integer must keep its value.
        /// </summary>
        AnnualEvent = 13,//<translate>Norbetec.Db.Enums.GenericFieldType.AnnualEvent</translate>
        Character = 1,//<translate>Norbetec.Db.Enums.GenericFieldType.Character</translate>
        Uppercase = 4,//<translate>Norbetec.Db.Enums.GenericFieldType.Uppercase</translate>
        Lowercase = 3,//<translate>Norbetec.Db.Enums.GenericFieldType.Lowercase</translate>
        InitialCaps = 2,//<translate>Norbetec.Db.Enums.GenericFieldType.InitialCaps</translate>
        Date = 10,//<translate>Norbetec.Db.Enums.GenericFieldType.Date</translate>
        Time = 11,//<translate>Norbetec.Db.Enums.GenericFieldType.Time</translate>
        DateTime = 12,  // Date and Time//<translate>Norbetec.Db.Enums.GenericFieldType.DateTime</translate>
        Url = 6, //<translate>Norbetec.Db.Enums.GenericFieldType.Url</translate>
        Currency = 8,//<translate>Norbetec.Db.Enums.GenericFieldType.Currency</translate>
        Decimal = 9,//<translate>Norbetec.Db.Enums.GenericFieldType.Decimal</translate>
        Number = 7,//<translate>Norbetec.Db.Enums.GenericFieldType.Number</translate>
        /// <summary>
        /// YesNo takes 0, which makes it the value of default(GenericFieldType) and of any field
        /// type left unset.
        /// </summary>
        YesNo = 0,//<translate>Norbetec.Db.Enums.GenericFieldType.YesNo</translate>  // Yes/No
        Calculated = 15, //<translate>Norbetec.Db.Enums.GenericFieldType.Calculated</translate>
        Picture = 14,//<translate>Norbetec.Db.Enums.GenericFieldType.Picture</translate>
        Memo = 5,//<translate>Norbetec.Db.Enums.GenericFieldType.Memo</translate>
        Email = 16,//<translate>Norbetec.Db.Enums.GenericFieldType.Email</translate>
        Phone = 17,//<translate>Norbetec.Db.Enums.GenericFieldType.Phone</translate>
        /// <summary>
        /// TinyInt sits at 102, apart from the 0 to 17 run, so new types can go between without a
        /// clash.
        /// </summary>
        TinyInt = 102//<translate>Norbetec.Db.Enums.GenericFieldType.TinyInt</translate>
    }
}
