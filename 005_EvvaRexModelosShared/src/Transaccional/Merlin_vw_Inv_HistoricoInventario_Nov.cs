/*
 * Holds the same inventory history row shape as Merlin_vw_Inv_HistoricoInventario_Mov, with an
 * identical field list, identical types and the same IMerlin_Inv_HistoricoInventario interface.
 * That covers quantities, costs, balances, warehouse, concept, movement, document, product
 * classification and error fields. Each property stores its value through BaseModel.SetProperty
 * without any calculation. IntIdMovimientoInventario and IntIdMovimientoInv read and write one
 * shared nullable field.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_vw_Inv_HistoricoInventario_Nov : BaseModel, IMerlin_Inv_HistoricoInventario
    {
        #region Declaraciones

        private decimal _NumUltimoCosto;
        private decimal _NumUltimoCostoTotal;
        private decimal _Secuencia;
        private decimal _NumIdTransaccion;
        private string _StrObservacionConcepto;
        private int _Bodega;
        private string _StrNombreBodega;
        private decimal _NumCantidad;
        private decimal _NumCostoUnitaro;
        private decimal _NumCostoTotal;
        private decimal _SaldoCantidad;
        private decimal _SaldoValor;
        private DateTime? _DatFechaDocumento;
        private string _Id;
        /// <summary>
        /// Shared by two public properties: assigning 12 to IntIdMovimientoInventario makes
        /// IntIdMovimientoInv return 12 as well, and the same holds the other way.
        /// </summary>
        private int? _IntIdMovimientoInv;
        private string _StrSentido;
        private string _StrDescripcionMovimientoInv;
        private string _OrigenMov;
        private decimal _NumIdConcepto;
        private string _StrDescripcionConcepto;
        private string _StrIdDocumento;
        private bool _ErrorStatus;
        private int? _IdError;
        private string _Descripcion;
        private decimal _NumIdGrupoProducto;
        private string _StrDescripcionGrupo;
        private decimal _NumIdLineaProducto;
        private string _StrDescripcionLinea;
        private decimal _NumIdClaseProducto;
        private string _StrDescripcionClase;
        private string _StrIdDocumentoFinal;

        #endregion

        
        /// <summary>
        /// Second name for the value in _IntIdMovimientoInv. Because the field is int?, a null
        /// assignment is kept and a null comes back.
        /// </summary>
        public int? IntIdMovimientoInventario
        {
            get { return _IntIdMovimientoInv; }
            set { SetProperty(ref _IntIdMovimientoInv, value); }
        }

        /// <summary>
        /// The last-cost pair is stored as given, with no relation enforced between unit and total.
        /// </summary>
        public decimal NumUltimoCosto { get => _NumUltimoCosto; set => SetProperty(ref _NumUltimoCosto, value); }
        public decimal NumUltimoCostoTotal { get => _NumUltimoCostoTotal; set => SetProperty(ref _NumUltimoCostoTotal, value); }
        public decimal Secuencia { get => _Secuencia; set => SetProperty(ref _Secuencia, value); }
        public decimal NumIdTransaccion { get => _NumIdTransaccion; set => SetProperty(ref _NumIdTransaccion, value); }
        public string StrObservacionConcepto { get => _StrObservacionConcepto; set => SetProperty(ref _StrObservacionConcepto, value); }
        public int Bodega { get => _Bodega; set => SetProperty(ref _Bodega, value); }
        public string StrNombreBodega { get => _StrNombreBodega; set => SetProperty(ref _StrNombreBodega, value); }
        /// <summary>
        /// Quantity, unit cost and total cost are independent fields. For example, 4 units at 1.25
        /// give 5.00 only if the caller assigns 5.00 to NumCostoTotal.
        /// </summary>
        public decimal NumCantidad { get => _NumCantidad; set => SetProperty(ref _NumCantidad, value); }
        public decimal NumCostoUnitaro { get => _NumCostoUnitaro; set => SetProperty(ref _NumCostoUnitaro, value); }
        public decimal NumCostoTotal { get => _NumCostoTotal; set => SetProperty(ref _NumCostoTotal, value); }
        /// <summary>
        /// Balance fields are not accumulated here; each row keeps whatever balance was assigned to
        /// it.
        /// </summary>
        public decimal SaldoCantidad { get => _SaldoCantidad; set => SetProperty(ref _SaldoCantidad, value); }
        public decimal SaldoValor { get => _SaldoValor; set => SetProperty(ref _SaldoValor, value); }
        /// <summary>
        /// A null date means none was supplied. Non-nullable numeric fields instead fall back to 0,
        /// so a 0 cannot be told apart from a missing value.
        /// </summary>
        public DateTime? DatFechaDocumento { get => _DatFechaDocumento; set => SetProperty(ref _DatFechaDocumento, value); }
        public string Id { get => _Id; set => SetProperty(ref _Id, value); }
        public int? IntIdMovimientoInv { get => _IntIdMovimientoInv; set => SetProperty(ref _IntIdMovimientoInv, value); }
        public string StrSentido { get => _StrSentido; set => SetProperty(ref _StrSentido, value); }
        public string StrDescripcionMovimientoInv { get => _StrDescripcionMovimientoInv; set => SetProperty(ref _StrDescripcionMovimientoInv, value); }
        public string OrigenMov { get => _OrigenMov; set => SetProperty(ref _OrigenMov, value); }
        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); }
        public string StrDescripcionConcepto { get => _StrDescripcionConcepto; set => SetProperty(ref _StrDescripcionConcepto, value); }
        public string StrIdDocumento { get => _StrIdDocumento; set => SetProperty(ref _StrIdDocumento, value); }
        /// <summary>
        /// ErrorStatus (default false) and IdError (default null) are not kept in step by this
        /// class.
        /// </summary>
        public bool ErrorStatus { get => _ErrorStatus; set => SetProperty(ref _ErrorStatus, value); }
        public int? IdError { get => _IdError; set => SetProperty(ref _IdError, value); }
        public string Descripcion { get => _Descripcion; set => SetProperty(ref _Descripcion, value); }
        /// <summary>
        /// Each product classification id is a decimal paired with a description string; the two
        /// are set separately and nothing checks that they agree.
        /// </summary>
        public decimal NumIdGrupoProducto { get => _NumIdGrupoProducto; set => SetProperty(ref _NumIdGrupoProducto, value); }
        public string StrDescripcionGrupo { get => _StrDescripcionGrupo; set => SetProperty(ref _StrDescripcionGrupo, value); }
        public decimal NumIdLineaProducto { get => _NumIdLineaProducto; set => SetProperty(ref _NumIdLineaProducto, value); }
        public string StrDescripcionLinea { get => _StrDescripcionLinea; set => SetProperty(ref _StrDescripcionLinea, value); }
        public decimal NumIdClaseProducto { get => _NumIdClaseProducto; set => SetProperty(ref _NumIdClaseProducto, value); }
        public string StrDescripcionClase { get => _StrDescripcionClase; set => SetProperty(ref _StrDescripcionClase, value); }
        /// <summary>
        /// Independent of StrIdDocumento; both document ids must be filled on their own.
        /// </summary>
        public string StrIdDocumentoFinal { get => _StrIdDocumentoFinal; set => SetProperty(ref _StrIdDocumentoFinal, value); }
    }
}
