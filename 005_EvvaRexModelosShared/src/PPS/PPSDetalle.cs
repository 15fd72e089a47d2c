/*
 * Holds one detail row of a PPS document: the document id, a concept id with its description, an
 * estimated duration and four decimal quantities. Each property keeps a private backing field and
 * writes through the inherited SetProperty. No property is derived from another, so only whoever
 * fills the row keeps the quantities consistent.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.PPS
{
    public class PPSDetalle : BaseModel
    {
        /// <summary>
        /// Sets nothing, so strings start null and numbers start at zero until a loader assigns
        /// them.
        /// </summary>
        public PPSDetalle()
        {
            
        }

        /// <summary>
        /// Same name and type as StrIdDocumento on PPSEncabezado, whose Detalle collection holds
        /// these rows.
        /// </summary>
        private string _StrIdDocumento;

        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }

        private decimal _NumIdConcepto;

        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value); }
        }

        private int _IntDuracionEstimada;

        public int IntDuracionEstimada
        {
            get { return _IntDuracionEstimada; }
            set { SetProperty(ref _IntDuracionEstimada, value); }
        }

        private string _StrDescripcionConcepto;
        /// <summary>
        /// Campo calculado. Viene del MerlinConceptosFacturacion
        /// </summary>
        public string StrDescripcionConcepto
        {
            get { return _StrDescripcionConcepto; }
            set { SetProperty(ref _StrDescripcionConcepto, value); }
        }

        private decimal _NumCantidad;
        /// <summary>
        /// Es la cantidad pendiente de programar
        /// </summary>
        public decimal NumCantidad
        {
            get { return _NumCantidad; }
            set { SetProperty(ref _NumCantidad, value); }
        }

        private decimal _NumCantidadProgramada;

        public decimal NumCantidadProgramada
        {
            get { return _NumCantidadProgramada; }
            set { SetProperty(ref _NumCantidadProgramada, value); }
        }

        /// <summary>
        /// Stored as given; nothing here subtracts it from NumCantidad or updates
        /// CantidadPorProgramar.
        /// </summary>
        private decimal _CantidadTotalEjecutada;

        public decimal CantidadTotalEjecutada
        {
            get { return _CantidadTotalEjecutada; }
            set { SetProperty(ref _CantidadTotalEjecutada, value); }
        }

        private decimal _CantidadPorProgramar;

        public decimal CantidadPorProgramar
        {
            get { return _CantidadPorProgramar; }
            set { SetProperty(ref _CantidadPorProgramar, value); }
        }
    }
}
