/*
 * Data carrier for a check-out result: the guest registration, the invoice and its amount, and the
 * process state reporting validation; no logic.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared
{
    public class CheckOutResults
    {
        public EvvaRex_Hotel_RegistroHuesped RegistroHuesped { get; set; }
        public string Factura { get; set; }
        public decimal ValorFactura { get; set; }
        public EstadoProceso EstadoValidar { get; set; }
        public CheckOutResults() { }

    }
}
