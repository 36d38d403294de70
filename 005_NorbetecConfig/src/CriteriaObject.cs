namespace Norbetec.Db.Sdk
{
    using Norbetec.Config;
    using Norbetec.Config.Enums;
    using Norbetec.Localization;

    public class QueryLineItem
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

        #endregion // properties

        #region Constructors

        /// <summary>
        /// New lines start with an empty operator and the localized "And" connector, so they are
        /// never null.
        /// </summary>
        public QueryLineItem()
        {
            this.OperatorObject = new QueryOperator();
            this.AndOr = StringResources.And;
        }

        #endregion // Constructors

    }
}
