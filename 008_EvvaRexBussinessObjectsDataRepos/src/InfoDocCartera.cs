/*
 * Pairs one document header view row with its list of detail rows; Detalle stays null until
 * assigned.
 */
using System.Collections.Generic;
using Modelos = EvvaRex.Modelos.Shared;

namespace EvvaRex.BussinessObjects.DataRepository
{
    public class InfoDocCartera
    {
        public Modelos.Shared.Transaccional.EvvaRex_vw_Cartera_DocEncabezado Encabezado { get; set; }
        public List<Modelos.Shared.Transaccional.EvvaRex_vw_Cartera_DocDetalle> Detalle { get; set; }
    }
}
