/*
 * Carries one service reply: basic document headers, a flat list of their item rows, and the
 * server's timestamp.
 */
using System;
using System.Collections.Generic;

namespace EvvaRex.Apps.Modelos.Transaccional.Extended
{
    public class DetalleMesaServiceReponse
    {
        public List<Merlin_BR_DocumentosMesa_Basico> Pedidos { get; set; }
        public List<Merlin_BR_DocumentosMesa_Basico_Items> Detalle { get; set; }
        public DateTime FechaServidor { get; set; }
    }
}
