using System;

namespace EvvaRex.Modelos.Shared.Admin
{
    /// <summary>
    /// A client's line of the credit-limit report (CARTERA_CUPO_POR_CLIENTE): its limit, what it owes
    /// at the date and what of the limit is left.
    /// </summary>
    public class InformeCupoCredito
    {
        public string NitCliente { get; set; }
        public string NombreCliente { get; set; }
        public decimal CupoCredito { get; set; }
        public decimal SaldoCartera { get; set; }
        public decimal CupoDisponible { get; set; }
    }

    /// <summary>
    /// A tax line of a document in the tax report (TRIBUTARIO_INFORME_IMPUESTOS): the base, the rate
    /// and the value of the tax.
    /// </summary>
    public class InformeImpuestos
    {
        public DateTime FechaDocumento { get; set; }
        public string StrIdDocumento { get; set; }
        public string NitTercero { get; set; }
        public string NombreTercero { get; set; }
        public string Impuesto { get; set; }
        public decimal Base { get; set; }
        public decimal Tarifa { get; set; }
        public decimal Valor { get; set; }
    }

    /// <summary>
    /// An item's line of the unit profit report (VTA_UTILIDADUNITARIA_X_ITEM): its price in a price
    /// list against its cost, and the profit.
    /// </summary>
    public class UtilidadPorItem
    {
        public string CodigoItem { get; set; }
        public string NombreItem { get; set; }
        public string ListaPrecios { get; set; }
        public decimal Precio { get; set; }
        public decimal Costo { get; set; }
        public decimal Utilidad { get; set; }
        public decimal PorcentajeUtilidad { get; set; }
    }
}
