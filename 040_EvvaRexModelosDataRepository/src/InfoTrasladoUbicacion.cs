/*
 * Groups the orders, invoices, document headers, origin and destination tables and guest
 * registration involved in moving between locations. It holds data only.
 */
using EvvaRex.Modelos.Transaccional;
using System.Collections.Generic;

namespace EvvaRex.Modelos.DataRepository
{
    public class InfoTrasladoUbicacion
    {
        public List<Merlin_BR_Documentos_Mesa> Comandas { get; set; }
        public List<Merlin_Br_FacturasMesa> Facturas { get; set; }
        public List<Merlin_MovimientoDocumentosFacturacion_Enc> EncDocs { get; set; }
        public Merlin_BR_Mesas UbicacionOrigen { get; set; }
        public Merlin_BR_Mesas UbicacionDestino { get; set; }
        public EvvaRex_Hotel_RegistroHuesped RegistroHuesped { get; set; }

    }
}
