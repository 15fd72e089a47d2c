namespace EvvaRex.FacturaElectronica
{
    /// <summary>
    /// The amounts of a document's LegalMonetaryTotal (UBL MonetaryTotalType), as the totals builders compute them.
    /// </summary>
    public class FACE_Totals
    {
        public decimal LineExtensionAmount { get; set; }
        public decimal TaxExclusiveAmount { get; set; }
        public decimal TaxInclusiveAmount { get; set; }
        public decimal AllowanceTotalAmount { get; set; }
        public decimal ChargeTotalAmount { get; set; }
        public decimal PrePaidAmount { get; set; }
        public decimal PayableRoundingAmount { get; set; }
        public decimal PayableAmount { get; set; }
    }
}
