/*
 * Groups one location's record with its order and invoice document lists and the server's current
 * time.
 */
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Abh
{
    public class DetalleUbicacion
    {
        public DateTime NowOnServer { get; set; }
        public Merlin_BR_Mesas Ubicacion { get; set; }
        public List<DocModel> Pedidos { get; set; }
        public List<DocModel> Facturas { get; set; }
    }
}
