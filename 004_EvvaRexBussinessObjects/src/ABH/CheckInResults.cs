using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.BussinessObjects.ABH
{
    /// <summary>
    /// What a room check-in hands back (HotelHelper.CheckIn, sent zipped by the hotel API): the
    /// registration, the commercial conditions of its party and the lodging-type item.
    /// </summary>
    public class CheckInResults : BaseModel
    {
        public EvvaRex_Hotel_RegistroHuesped Registro { get; set; }
        public TerceroCondicionesComerciales CondicionesComerciales { get; set; }
        public SearchResults ItemTipoAlojamiento { get; set; }
    }
}
