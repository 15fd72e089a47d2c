/*
 * Stores as a sqlite-net row the quantity of one concept recorded against a production id,
 * document and technical sheet. The concept entity can be attached in memory through the
 * Ignore-marked navigation property, and every setter goes through BaseModel.SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{

    public class Merlin_Movimientos_Produccion_ComponentesVariables : BaseModel
    {
        private decimal _NumIdTransaccion;
        private string _StrIdDocumento;
        private string _IdProduccion;
        /// <summary>
        /// A plain decimal, so it reads 0 when unset and cannot hold "no sheet"; copying from the
        /// nullable IdFichatecnica on the production movement needs a null check.
        /// </summary>
        private decimal _IdFichaTecnica;
        private decimal _NumIdConcepto;
        private decimal _NumCantidad;
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;


        public decimal NumIdTransaccion { get => _NumIdTransaccion; set => SetProperty(ref _NumIdTransaccion, value); }
        public string StrIdDocumento { get => _StrIdDocumento; set => SetProperty(ref _StrIdDocumento, value); }
        public string IdProduccion { get => _IdProduccion; set => SetProperty(ref _IdProduccion, value); }
        public decimal IdFichaTecnica { get => _IdFichaTecnica; set => SetProperty(ref _IdFichaTecnica, value); }
        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); }
        public decimal NumCantidad { get => _NumCantidad; set => SetProperty(ref _NumCantidad, value); }

        /// <summary>
        /// Not a column, and null until assigned, since no constructor fills it.
        /// </summary>
        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get => _Merlin_ConceptosFacturacion; set => SetProperty(ref _Merlin_ConceptosFacturacion, value); }

    }

}
