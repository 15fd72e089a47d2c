namespace EvvaRex.FacturaElectronica
{
    /// <summary>
    /// The engine document of a payroll, as the payroll builders name it: its ids, number and
    /// resolution (the data repository's Documento) and the prefix of its document type.
    /// </summary>
    public class Documento : Modelos.DataRepository.Documento
    {
        public string Prefijo { get; set; }
    }
}
