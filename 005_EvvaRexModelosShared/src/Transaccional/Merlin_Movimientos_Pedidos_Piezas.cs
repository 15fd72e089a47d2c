using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// En esta tabla guardaremos las piezas y partes del item seleccionadas para el pedido
    /// </summary>
    public class Merlin_Movimientos_Pedidos_Piezas : BaseModel
    {
        /// <summary>
        /// Parts and pieces chosen for an order item, each with a diagnosis and a concept.
        /// </summary>
        public Merlin_Movimientos_Pedidos_Piezas()
        {
        }

        /// <summary>
        /// Declared int despite the Num prefix used elsewhere for decimals; ids beyond int range do
        /// not fit.
        /// </summary>
        private int _NumIdPieza;

        /// <summary>
        ///  Pieza de la referencia seleccionada
        /// </summary>
        public int NumIdPieza
        {
            get { return _NumIdPieza; }
            set { SetProperty(ref _NumIdPieza, value); }
        }

        /// <summary>
        /// The lower-case p in NumIdparte is part of the column name.
        /// </summary>
        private int _NumIdparte;

        /// <summary>
        /// Parte de la referencia seleccionada
        /// </summary>
        public int NumIdparte
        {
            get { return _NumIdparte; }
            set { SetProperty(ref _NumIdparte, value); }
        }

        /// <summary>
        /// Decimal, unlike the piece and part ids, to match the diagnosis key type.
        /// </summary>
        private decimal _NumIdDiagnostico;

        /// <summary>
        /// Diagnostico de pieza o parte seleccionada
        /// </summary>
        public decimal NumIdDiagnostico
        {
            get { return _NumIdDiagnostico; }
            set { SetProperty(ref _NumIdDiagnostico, value); }
        }

        private decimal _NumIdConcepto;

        /// <summary>
        /// Referencia al tipo de operación del pedido
        /// </summary>
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value); }
        }

        private string _StrDescripcion;

        /// <summary>
        /// Comentario
        /// </summary>
        public string StrDescripcion
        {
            get { return _StrDescripcion; }
            set { SetProperty(ref _StrDescripcion, value); }
        }

        #region REFERENCIAS

        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;

        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get => _Merlin_ConceptosFacturacion;
            set => SetProperty(ref _Merlin_ConceptosFacturacion, value);
        }

        /// <summary>
        /// Not persisted; callers fill it to reach part data without another query.
        /// </summary>
        private Merlin_Partes_de_Piezas _Merlin_Partes_de_Piezas;

        [Ignore]
        public virtual Merlin_Partes_de_Piezas Merlin_Partes_de_Piezas
        {
            get => _Merlin_Partes_de_Piezas;
            set => SetProperty(ref _Merlin_Partes_de_Piezas, value);
        }

        #endregion
    }
}
