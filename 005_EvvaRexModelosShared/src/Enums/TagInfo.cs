namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// One entry of the tag catalogue (EvvaRexTagsInfo.Tags): the tag id, the id of its group,
    /// its name and code. Payroll lines keep the entry of the concept they report.
    /// </summary>
    public class TagInfo
    {
        public int TagId { get; set; }
        public int TagGroup { get; set; }
        public string TagName { get; set; }
        public string Codigo { get; set; }
        public string StrConcepto { get; set; }
        public string StrDescripcion { get; set; }
    }
}
