using System;

namespace EvvaRex.BussinessObjects.Cartera
{
    /// <summary>
    /// A sales document that is not in receivables, as CarteraFuncs.GetDocumentosSinCarterasAsync reads it for
    /// the CarteraAgent.
    /// </summary>
    public class AgentDocumentosSinCartera
    {
        public string StrIdDocumento { get; set; }
        public string StrIdDocumentoFinal { get; set; }
        public DateTime DatFechaDocumento { get; set; }
        public string StrNitUsuario { get; set; }
        public string StrNombreUsuario { get; set; }
    }
}
