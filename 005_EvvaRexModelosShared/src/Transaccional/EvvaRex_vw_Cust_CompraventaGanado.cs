/*
 * Two models built on BaseModel whose properties all store through its SetProperty.
 * EvvaRex_vw_Cust_CompraventaGanado is a flat record of identifiers, party and farm names,
 * document codes, dates, head and kilo counts and money totals. It meets IDetallable with a
 * Detalle collection of IDetalleMovimiento lines. IDetalleMovimientoDetallesAdicionalStatus wraps
 * one such line and listens to its own PropertyChanged event to copy its DetalleLoteStatus flag
 * onto the line's RegistroConfirmado. Neither class calls the other; they share only the
 * IDetalleMovimiento type.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;


namespace EvvaRex.Modelos.Shared.Transaccional
{    
    /// <summary>
    /// Nothing here derives one value from another: ValorTotal, ValorPromedioXKilo,
    /// FleteComisionOtrosCostos and NumCostoTotal are each set on their own, so whoever fills a
    /// record must keep them consistent with the counts and partial totals.
    /// </summary>
    public class EvvaRex_vw_Cust_CompraventaGanado : BaseModel,IDetallable
    {
        /// <summary>
        /// Starts null, since the class has no constructor or initializer, so code that adds lines
        /// must assign a collection first.
        /// </summary>
        private AsyncObservableCollection<IDetalleMovimiento> _Detalle;
        private decimal _Id;
        private decimal _IdTercero;
        private decimal? _IdTerceroFinca;
        private decimal? _IdTerceroTransporte;
        private decimal? _ItemFlete;
        private decimal? _ValorFlete;
        private decimal? _IdTerceroComisionista;
        private decimal? _ItemComision;
        private decimal? _ValorComision;
        private string _Usuario;
        private DateTime? _Fecha;
        private string _Usuariomodifica;
        private DateTime? _FechaModifica;
        private string _IdDocumentoCompraVenta;
        private string _IdDocumentoFlete;
        private string _IdDocumentoComision;
        private decimal? _NumValor_CR;
        private decimal? _NumValor_DB;
        private string _NombreTercero;
        private string _NombreFinca;
        private decimal? _NumIdContrato;
        private decimal? _NumIdContratoShipTo;
        private decimal? _DocMgr_BackGroundColor;
        private decimal? _DocMgr_ForeGroundColor;
        private DateTime? _DatFechaDocumento;
        private int? _IntIdModulo;
        private decimal? _CantidadCabezas;
        private decimal? _CantidadKilos;
        private decimal? _ValorTotalGanado;
        private decimal? _ValorTotalComision;
        private decimal? _ValorTotalOtrosCostos;
        private decimal? _ValorPromedioXKilo;
        private decimal? _ValorTotal;
        private decimal? _ValorTotalFlete;
        private decimal? _CantidadFlete;
        private string _IdDocumento;
        private int? _IntIdDocumento;
        private decimal? _FleteComisionOtrosCostos;
        private decimal? _NumCostoTotal;
        #region Propiedades del Objeto IDetallable
        /// <summary> Detalle de Documentos </summary>
        public AsyncObservableCollection<IDetalleMovimiento> Detalle { get => _Detalle; set => SetProperty(ref _Detalle, value); }
        #endregion Propiedades del Objeto IDetallable

        /// <summary>
        /// Id and IdTercero are the only non-nullable numbers, so an unfilled record reads 0 for
        /// them and null for every other number and date.
        /// </summary>
        public decimal Id { get => _Id; set => SetProperty(ref _Id, value); }
        public decimal IdTercero { get => _IdTercero; set => SetProperty(ref _IdTercero, value); }
        public decimal? IdTerceroFinca { get => _IdTerceroFinca; set => SetProperty(ref _IdTerceroFinca, value); }
        public decimal? IdTerceroTransporte { get => _IdTerceroTransporte; set => SetProperty(ref _IdTerceroTransporte, value); }
        public decimal? ItemFlete { get => _ItemFlete; set => SetProperty(ref _ItemFlete, value); }
        public decimal? ValorFlete { get => _ValorFlete; set => SetProperty(ref _ValorFlete, value); }
        public decimal? IdTerceroComisionista { get => _IdTerceroComisionista; set => SetProperty(ref _IdTerceroComisionista, value); }
        public decimal? ItemComision { get => _ItemComision; set => SetProperty(ref _ItemComision, value); }
        public decimal? ValorComision { get => _ValorComision; set => SetProperty(ref _ValorComision, value); }
        public string Usuario { get => _Usuario; set => SetProperty(ref _Usuario, value); }
        public DateTime? Fecha { get => _Fecha; set => SetProperty(ref _Fecha, value); }
        public string Usuariomodifica { get => _Usuariomodifica; set => SetProperty(ref _Usuariomodifica, value); }
        public DateTime? FechaModifica { get => _FechaModifica; set => SetProperty(ref _FechaModifica, value); }
        /// <summary>
        /// These three document codes are strings kept apart from IdDocumento and IntIdDocumento
        /// below, and no member relates them or checks them against each other.
        /// </summary>
        public string IdDocumentoCompraVenta { get => _IdDocumentoCompraVenta; set => SetProperty(ref _IdDocumentoCompraVenta, value); }
        public string IdDocumentoFlete { get => _IdDocumentoFlete; set => SetProperty(ref _IdDocumentoFlete, value); }
        public string IdDocumentoComision { get => _IdDocumentoComision; set => SetProperty(ref _IdDocumentoComision, value); }
        public decimal? NumValor_CR { get => _NumValor_CR; set => SetProperty(ref _NumValor_CR, value); }
        public decimal? NumValor_DB { get => _NumValor_DB; set => SetProperty(ref _NumValor_DB, value); }
        public string NombreTercero { get => _NombreTercero; set => SetProperty(ref _NombreTercero, value); }
        public string NombreFinca { get => _NombreFinca; set => SetProperty(ref _NombreFinca, value); }
        public decimal? NumIdContrato { get => _NumIdContrato; set => SetProperty(ref _NumIdContrato, value); }
        public decimal? NumIdContratoShipTo { get => _NumIdContratoShipTo; set => SetProperty(ref _NumIdContratoShipTo, value); }
        /// <summary>
        /// Colours are kept as decimal numbers and nothing here converts them, so the code that
        /// writes and reads these values must agree on their form.
        /// </summary>
        public decimal? DocMgr_BackGroundColor { get => _DocMgr_BackGroundColor; set => SetProperty(ref _DocMgr_BackGroundColor, value); }
        public decimal? DocMgr_ForeGroundColor { get => _DocMgr_ForeGroundColor; set => SetProperty(ref _DocMgr_ForeGroundColor, value); }
        public DateTime? DatFechaDocumento { get => _DatFechaDocumento; set => SetProperty(ref _DatFechaDocumento, value); }
        public int? IntIdModulo { get => _IntIdModulo; set => SetProperty(ref _IntIdModulo, value); }
        public decimal? CantidadCabezas { get => _CantidadCabezas; set => SetProperty(ref _CantidadCabezas, value); }
        public decimal? CantidadKilos { get => _CantidadKilos; set => SetProperty(ref _CantidadKilos, value); }
        public decimal? ValorTotalGanado { get => _ValorTotalGanado; set => SetProperty(ref _ValorTotalGanado, value); }
        public decimal? ValorTotalComision { get => _ValorTotalComision; set => SetProperty(ref _ValorTotalComision, value); }
        public decimal? ValorTotalOtrosCostos { get => _ValorTotalOtrosCostos; set => SetProperty(ref _ValorTotalOtrosCostos, value); }
        public decimal? ValorPromedioXKilo { get => _ValorPromedioXKilo; set => SetProperty(ref _ValorPromedioXKilo, value); }
        public decimal? ValorTotal { get => _ValorTotal; set => SetProperty(ref _ValorTotal, value); }
        public decimal? ValorTotalFlete { get => _ValorTotalFlete; set => SetProperty(ref _ValorTotalFlete, value); }
        public decimal? CantidadFlete { get => _CantidadFlete; set => SetProperty(ref _CantidadFlete, value); }
        public string IdDocumento { get => _IdDocumento; set => SetProperty(ref _IdDocumento, value); }
        public int? IntIdDocumento { get => _IntIdDocumento; set => SetProperty(ref _IntIdDocumento, value); }
        public decimal? FleteComisionOtrosCostos { get => _FleteComisionOtrosCostos; set => SetProperty(ref _FleteComisionOtrosCostos, value); }
        public decimal? NumCostoTotal { get => _NumCostoTotal; set => SetProperty(ref _NumCostoTotal, value); }
    }
     

    /// <summary>
    /// Ties one detail line's RegistroConfirmado to a DetalleLoteStatus flag held on this wrapper,
    /// so the flag can be changed without touching the line directly.
    /// </summary>
    public class IDetalleMovimientoDetallesAdicionalStatus :  BaseModel
    {

         
        private IDetalleMovimiento _Detalle;
        private bool _DetalleLoteStatus;
        public IDetalleMovimiento Detalle { get => _Detalle; set => SetProperty(ref _Detalle, value); }
        public bool DetalleLoteStatus { get => _DetalleLoteStatus; set => SetProperty(ref _DetalleLoteStatus, value); }
        /// <summary>
        /// A null detalle fails at once, because Detalle is dereferenced right after it is stored.
        /// The line is confirmed first, then the handler is attached, then DetalleLoteStatus is set
        /// to true. This leaves flag and line in agreement from the start, whatever
        /// RegistroConfirmado the line held before, and because the handler is attached first, that
        /// last assignment also passes through it.
        /// </summary>
        public IDetalleMovimientoDetallesAdicionalStatus(IDetalleMovimiento detalle)        {                          
            Detalle                      =  detalle;
            Detalle.RegistroConfirmado   = true;
            PropertyChanged              += IDetalleMovimientoDetallesAdicionalStatus_PropertyChanged;
            DetalleLoteStatus            =  true;
        }

        /// <summary>
        /// Copies the flag onto the current line on any property change whose name is not Detalle.
        /// For example, if setting DetalleLoteStatus to false raises PropertyChanged named
        /// DetalleLoteStatus, the check passes and Detalle.RegistroConfirmado becomes false. A
        /// change to Detalle itself is skipped, so a newly assigned line keeps its own
        /// RegistroConfirmado until the next other change. Detalle must not be null when such a
        /// change arrives.
        /// </summary>
        private void IDetalleMovimientoDetallesAdicionalStatus_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(Detalle))
            {
                Detalle.RegistroConfirmado = DetalleLoteStatus;
            }
        }
    }
}
