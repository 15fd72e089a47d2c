/*
 * Obsolete response shape for a table's detail: the location, its orders and their line items, the
 * server's date and time, and the process state; the attribute points callers to DetalleUbicacion.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared
{
    [Obsolete("Esta clase está obsoleta. Use DetalleUbicacion en su lugar.")]
    public class DetalleMesaServiceReponse
    { 
        public Merlin_BR_Mesas Ubicacion { get; set; }
        public List<EvvaRex.Modelos.Shared.Transaccional.Merlin_MovimientoDocumentosFacturacion_Enc> Pedidos { get; set; }
        public List<EvvaRex_Documentos_Basico_Items> Detalle { get; set; }
        public DateTime FechaServidor { get; set; }
        public EstadoProceso EstadoValidar { get; set; }
        public DetalleMesaServiceReponse() { }
    }
}
