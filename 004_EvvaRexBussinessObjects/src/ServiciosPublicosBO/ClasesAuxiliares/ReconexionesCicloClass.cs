/*
 * Pairs, for one contract, a reconnection (the _RX fields) with a disconnection (the _DX fields),
 * each with its cycle key, service ids and effective date. The DateTime fields default to
 * DateTime.MinValue when unset.
 */
using System;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.ServiciosPublicosBO.ClasesAuxiliares
{
    public class ReconexionesCicloClass
    {
        public decimal NumIdContrato { get; set; }
        public decimal NumClaveCiclo_RX { get; set; }
        public int IntIdServicio_RX { get; set; }
        public DateTime DatFechaEfectuado_RX { get; set; }
        public decimal NumIdServicio_RX { get; set; }

        public decimal NumClaveCiclo_DX { get; set; }
        public int IntIdServicio_DX { get; set; }
        public DateTime DatFechaEfectuado_DX { get; set; }

        public decimal NumIdServicio_DX { get; set; }
    }
}
