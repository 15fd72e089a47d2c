namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    /// One row found by a search: the key of the record, the text shown for it and an optional
    /// extra column. The queries fill them through the aliases [Key], DisplayField and
    /// AditionalField.
    /// </summary>
    public class SearchResults
    {
        public object Key { get; set; }

        public string DisplayField { get; set; }

        public string AditionalField { get; set; }

        /// <summary>
        /// How closely DisplayField matches the text searched for, set by the caller that ranks
        /// the rows.
        /// </summary>
        public decimal PorcentajeAproximacion { get; set; }
    }

    /// <summary>
    /// The same row as read by the older repositories (040) and held by InfoPrefactura.
    /// </summary>
    public class SearchResultsB : SearchResults
    {
    }
}
