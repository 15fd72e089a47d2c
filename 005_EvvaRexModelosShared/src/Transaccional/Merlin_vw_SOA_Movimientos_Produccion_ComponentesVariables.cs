/*
 * Holds one row linking a production transaction to a variable component. The row carries
 * NumIdTransaccion, the document id and production id as strings, IdFichaTecnica, the component's
 * NumIdConcepto and its quantity. Every value goes through the base class's SetProperty and is
 * stored as given, with no field derived from another.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables : BaseModel
    {
        private decimal _NumIdTransaccion;
        public decimal NumIdTransaccion
        {
            get => _NumIdTransaccion;
            set => SetProperty(ref _NumIdTransaccion, value);
        }

        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get => _StrIdDocumento;
            set => SetProperty(ref _StrIdDocumento, value);
        }

        private string _IdProduccion;
        public string IdProduccion
        {
            get => _IdProduccion;
            set => SetProperty(ref _IdProduccion, value);
        }

        private decimal _IdFichaTecnica;
        public decimal IdFichaTecnica
        {
            get => _IdFichaTecnica;
            set => SetProperty(ref _IdFichaTecnica, value);
        }

        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get => _NumIdConcepto;
            set => SetProperty(ref _NumIdConcepto, value);
        }

        /// <summary>
        /// Not nullable, so an unset quantity reads 0.
        /// </summary>
        private decimal _NumCantidad;
        public decimal NumCantidad
        {
            get => _NumCantidad;
            set => SetProperty(ref _NumCantidad, value);
        }
    }
}
