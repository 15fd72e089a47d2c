using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Info asociada a una relacion entre el documento de remision y un empaque del tercero
    /// </summary>
    public class Merlin_Movimientos_Novedades_Empaques : BaseModel
    {
        /// <summary>
        /// Collections start empty rather than null so bindings and loops can add items without a
        /// null check.
        /// </summary>
        public Merlin_Movimientos_Novedades_Empaques()
        {
            Merlin_Movimientos = new ObservableCollection<Merlin_Movimientos>();
            Merlin_Movimientos_Novedades = new ObservableCollection<Merlin_Movimientos_Novedades>();
        }

        private string _StrIdDocumentoRemision;
        private decimal? _NumIdTercero;
        private decimal _NumIdEmpaque;
        /// <summary>
        /// Two separate display numbers; NumIdEmpaque is the real unique key, these are only for
        /// reading by people.
        /// </summary>
        private int _IntIdEmpaqueTercero;
        private int _IntIdEmpaqueTransporte;
        private DateTime _DatFechaCrea;
        /// <summary>
        /// Property names keep their stored spelling, including SrUsuariocrea and
        /// StrusuarioModifica; fixing the casing changes the mapped columns.
        /// </summary>
        private string _SrUsuariocrea;
        /// <summary>
        /// Null until the package is first modified.
        /// </summary>
        private DateTime? _DatFechaModifica;
        private string _StrusuarioModifica;

        /// <summary>
        /// Referencia al documento de remision del empaque
        /// </summary>
        public string StrIdDocumentoRemision
        {
            get { return _StrIdDocumentoRemision; }
            set { SetProperty(ref _StrIdDocumentoRemision, value); }
        }

        /// <summary>
        /// Del documento de remision
        /// </summary>
        public decimal? NumIdTercero
        {
            get { return _NumIdTercero; }
            set { SetProperty(ref _NumIdTercero, value); }
        }

        /// <summary>
        /// Id unico e irrepetible de empaque.
        /// </summary>
        public decimal NumIdEmpaque
        {
            get { return _NumIdEmpaque; }
            set { SetProperty(ref _NumIdEmpaque, value); }
        }

        /// <summary>
        /// Id visual para identificar el empaque por tercero
        /// </summary>
        public int IntIdEmpaqueTercero
        {
            get { return _IntIdEmpaqueTercero; }
            set { SetProperty(ref _IntIdEmpaqueTercero, value); }
        }

        /// <summary>
        /// Id visual para identificar el empaque durante el transporte
        /// </summary>
        public int IntIdEmpaqueTransporte
        {
            get { return _IntIdEmpaqueTransporte; }
            set { SetProperty(ref _IntIdEmpaqueTransporte, value); }
        }

        /// <summary>
        /// Fecha de creacion
        /// </summary>
        public DateTime DatFechaCrea
        {
            get { return _DatFechaCrea; }
            set { SetProperty(ref _DatFechaCrea, value); }
        }

        /// <summary>
        /// Usuario creador
        /// </summary>
        public string SrUsuariocrea
        {
            get { return _SrUsuariocrea; }
            set { SetProperty(ref _SrUsuariocrea, value); }
        }

        /// <summary>
        /// Fecha de modificacion
        /// </summary>
        public DateTime? DatFechaModifica
        {
            get { return _DatFechaModifica; }
            set { SetProperty(ref _DatFechaModifica, value); }
        }

        /// <summary>
        /// Usuario modificador
        /// </summary>
        public string StrusuarioModifica
        {
            get { return _StrusuarioModifica; }
            set { SetProperty(ref _StrusuarioModifica, value); }
        }

        /// <summary>
        /// Callers are expected to check this flag before removing the novedad or moving stock in
        /// or out of the package.
        /// </summary>
        private bool _BitEstadoCerrado;

        /// <summary>
        /// True: El empaque esta cerrado, no se puede eliminar la novedad, ni aplicar ingresos / salidas a ese empaque
        /// </summary>
        public bool BitEstadoCerrado
        {
            get { return _BitEstadoCerrado; }
            set { SetProperty(ref _BitEstadoCerrado, value); }
        }

        private decimal _NumIdConceptoEmpaque;
        /// <summary>
        /// Concepto de empaque asociado al documento de remision
        /// </summary>
        public decimal NumIdConceptoEmpaque
        {
            get { return _NumIdConceptoEmpaque; }
            set { SetProperty(ref _NumIdConceptoEmpaque, value); }
        }

        /// <summary>
        /// Both N1 fields are null for a package that sits on no carrier such as a pallet; set them
        /// together.
        /// </summary>
        private decimal? _NumIdConceptoEmpaqueAgrupaN1;
        /// <summary>
        /// Concepto de empaque padre, ej: Estiba
        /// </summary>
        public decimal? NumIdConceptoEmpaqueAgrupaN1
        {
            get { return _NumIdConceptoEmpaqueAgrupaN1; }
            set { SetProperty(ref _NumIdConceptoEmpaqueAgrupaN1, value); }
        }

        private int? _IntIdEmpaqueAgrupaN1;
        /// <summary>
        /// Referencia el portador, ej estiba
        /// </summary>
        public int? IntIdEmpaqueAgrupaN1
        {
            get { return _IntIdEmpaqueAgrupaN1; }
            set { SetProperty(ref _IntIdEmpaqueAgrupaN1, value); }
        }

        /// <summary>
        /// Cuando es falso, no imprime ningun tipo de etiqueta
        /// </summary>
        public bool ImprimirEtiqueta
        {
            // The backing field is declared below the property; field order does not affect the
            // mapping.
            get { return _ImprimirEtiqueta; }
            set { SetProperty(ref _ImprimirEtiqueta, value); }
        }

        private bool _ImprimirEtiqueta;
        /// <summary>
        /// Null when no external box is linked; Merlin_Movimientos_Pedidos_CustBoxId holds the
        /// per-transaction link.
        /// </summary>
        private decimal? _CustBoxId;
        private string _IdProduccion;
        /// <summary>
        /// Nullable, so packages without transport quantity control leave it empty instead of zero.
        /// </summary>
        private decimal? _NumCantidad;

        /// <summary>
        /// Nullable. Referencia la caja o empaque que desee externo del sistema.
        /// </summary>
        public decimal? CustBoxId
        {
            get { return _CustBoxId; }
            set { SetProperty(ref _CustBoxId, value); }
        }

        /// <summary>
        /// Ayuda a hacer referencia el empaque a una orden de producción.
        /// </summary>
        public string IdProduccion
        {
            get { return _IdProduccion; }
            set { SetProperty(ref _IdProduccion, value); }
        }

        /// <summary>
        /// Control de cantidades en transporte
        /// </summary>
        public decimal? NumCantidad
        {
            get { return _NumCantidad; }
            set { SetProperty(ref _NumCantidad, value); }
        }

        #region REFERENCIAS

        /// <summary>
        /// These references are [Ignore], so saving the package does not save them or their
        /// collections.
        /// </summary>
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;

        /// <summary>
        /// Referencia al concepto del empaque
        /// </summary>
        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get => _Merlin_ConceptosFacturacion;
            set => SetProperty(ref _Merlin_ConceptosFacturacion, value);
        }

        private Merlin_Contratos _Merlin_Contratos;

        /// <summary>
        /// Referencia al contrato
        /// </summary>
        [Ignore]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get => _Merlin_Contratos;
            set => SetProperty(ref _Merlin_Contratos, value);
        }

        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;

        /// <summary>
        /// Referencia al documento de remision que le corresponde el empaque
        /// </summary>
        [Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get => _Merlin_MovimientoDocumentosFacturacion_Enc;
            set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value);
        }

        /// <summary>
        /// Not persisted; replacing the collection through the setter raises change notification,
        /// while adding items notifies only through the collection.
        /// </summary>
        private ObservableCollection<Merlin_Movimientos> _Merlin_Movimientos;

        /// <summary>
        /// Excedentes y remisionadas de datos que se mueven dentro de este empaque
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos> Merlin_Movimientos
        {
            get => _Merlin_Movimientos;
            set => SetProperty(ref _Merlin_Movimientos, value);
        }

        private ObservableCollection<Merlin_Movimientos_Novedades> _Merlin_Movimientos_Novedades;

        /// <summary>
        /// Referencia a las novedades (pedido) en las que se manipula el empaque
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Novedades> Merlin_Movimientos_Novedades
        {
            get => _Merlin_Movimientos_Novedades;
            set => SetProperty(ref _Merlin_Movimientos_Novedades, value);
        }

        #endregion
    }
}
