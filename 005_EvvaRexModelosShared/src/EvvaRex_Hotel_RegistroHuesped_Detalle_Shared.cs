/*
 * Holds one detail row (two decimal ids, an identification string and a name) that
 * EvvaRex_Hotel_RegistroHuesped_Shared keeps in a collection; each setter passes its backing field
 * by reference to the base class's SetProperty.
 */
#nullable disable
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    public class EvvaRex_Hotel_RegistroHuesped_Detalle_Shared : BaseModel
    {
        private decimal _numIdTercero;
        public decimal NumIdTercero
        {
            get => _numIdTercero;
            set => SetProperty(ref _numIdTercero, value);
        }

        /// <summary>
        /// Adding the row to the parent's collection does not fill this in, so it stays 0 until it
        /// is set.
        /// </summary>
        private decimal _idRegsitroHuesped;
        public decimal IdRegsitroHuesped
        {
            get => _idRegsitroHuesped;
            set => SetProperty(ref _idRegsitroHuesped, value);
        }

        private string _identificacion;
        public string Identificacion
        {
            get => _identificacion;
            set => SetProperty(ref _identificacion, value);
        }

        private string _nombre;
        public string Nombre
        {
            get => _nombre;
            set => SetProperty(ref _nombre, value);
        }
    }
}
