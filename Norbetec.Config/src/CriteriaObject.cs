namespace Norbetec.Config
{
    using Norbetec.Config;
    using Norbetec.Config.Enums;
    using Norbetec.Localization;
    using Newtonsoft.Json;

    /// <summary>
    /// One criteria line of a notice query (the SDK lookup engine and the web API filter read it);
    /// it was Norbetec.Db.Sdk.QueryLineItem.
    /// </summary>
    public class CriteriaObject
    {
        #region Properties

        /// <summary>
        /// Bracket and connector values are kept as free text.
        /// </summary>
        public string LBracket { get; set; }
        public RecordType RecordType { get; set; }
        public string FieldName { get; set; }
        public QueryOperator OperatorObject { get; set; }
        public string Value { get; set; }
        public string RBracket { get; set; }
        public string AndOr { get; set; }

        /// <summary>
        /// Operator and value of a line saved by an older version; Migrate moves them.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public QueryOperator EntityOperator { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CompareValue { get; set; }

        #endregion // properties

        #region Constructors

        /// <summary>
        /// New lines start with an empty operator and the localized "And" connector, so they are
        /// never null.
        /// </summary>
        public CriteriaObject()
        {
            this.OperatorObject = new QueryOperator();
            this.AndOr = StringResources.And;
        }

        #endregion // Constructors

        /// <summary>
        /// Moves an old line's operator and value to OperatorObject and Value, where they are
        /// still unset; the old names are then dropped from the file.
        /// </summary>
        public void Migrate()
        {
            if (EntityOperator != null && OperatorObject.Operator == QueryOperatorEnum.None)
                OperatorObject = EntityOperator;
            if (Value == null)
                Value = CompareValue;
            EntityOperator = null;
            CompareValue = null;
        }

    }
}
