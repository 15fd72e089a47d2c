using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Remision o pedido del tercero con valores aun sin facturar (fila de GetDocumentosSinFacturar);
    /// IsSelected marca los que el usuario escoge para agregar a la factura.
    /// </summary>
    public class DocumentoSinFacturar : BaseModel
    {
        public string StrIdDocumentoFinal { get; set; }
        public string StrIdDocumento { get; set; }
        public decimal NumValor { get; set; }
        public decimal NumValorImpuesto { get; set; }
        public decimal NumIdContrato { get; set; }
        public string StrSimbolo { get; set; }
        public string StrAbreviatura { get; set; }
        public int IntIdModulo { get; set; }
        public DateTime DatFechaDocumento { get; set; }
    }
}
