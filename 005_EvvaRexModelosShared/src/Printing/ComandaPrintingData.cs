using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Printing
{
    /// <summary>
    /// What the kitchen tickets (comandas) of one order print: the order header, its location and
    /// customer, its lines, the serving times and the assembly centres that receive a ticket.
    /// </summary>
    public class ComandaPrintingData
    {
        public Merlin_MovimientoDocumentosFacturacion_Enc Doc { get; set; }
        public Merlin_BR_Mesas Ubicacion { get; set; }
        public Merlin_Contratos Tercero { get; set; }
        public List<EvvaRex_ABH_Comanda> Detalle { get; set; }
        public List<Transaccional.Merlin_BR_Tiempos> Tiempos { get; set; }
        public List<Merlin_BR_CEN> CentrosEnsamble { get; set; }
        public PosPrintingFormatInfo PosPrintingFormatInfo { get; set; }
    }
}
