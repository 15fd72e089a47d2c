/*
 * Holds one line of a sales report per document and concept. Order, document id, prefix, number,
 * date, client, taxed or exempt label, and concept value are all plain properties.
 */
using System;

namespace EvvaRex.Modelos.Shared.Admin
{
    public class InformeVentas_Imp_Rete
    {
        public string Orden { get; set; }
        public string StrIdDocumentoFinal { get; set; }
        public string Prefijo { get; set; }
        public string NumeroDocumento { get; set; }
        public DateTime FechaDocumento { get; set; }
        public string NitCliente { get; set; }
        public string NombreCliente { get; set; }
        public string GravadoExento { get; set; }
        public string Concepto { get; set; }
        public decimal ValorConcepto { get; set; }
    }
}
