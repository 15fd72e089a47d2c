/*
 * Holds the state of one treasury operation: the third party and currency, four balance groups,
 * totals, the chosen document type with its candidates, and the last collection made. Most setters
 * go through the inherited SetProperty. The constructor fills the four groups with empty
 * placeholders. SetTipoDocumentoManual and ClearTipoDocumentoManual manage the manual
 * document-type flag. EsDocIngreso and EsDocEgreso are derived only from ModoTransaccion.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Tesoreria
{
    public class TesoreriaObject : BaseModel
    {
        #region Private Fields
        private decimal _Tercero;
        private string _IdDocumentoConsultar;
        private int _Moneda;
        private GrupoSaldos _AnticiposActualesVentas;
        private GrupoSaldos _AnticiposActualesCompras;
        private GrupoSaldos _CuentasXCobrar;
        private GrupoSaldos _CuentasXPagar;
        private decimal _AjusteAlPeso;
        private decimal _BalanceTotal;
        private decimal _ValorNetoAplicado;
        private string _EtiquetaValor;
        private int _TipoDocumento;
        private List<DocumentoCandidatoCruce> _DocumentosCandidatos;
        private object _Documento;
        private ModosTesoreriaEnum _ModoTransaccion;
        private bool _TipoDocumentoSeleccionadoManualmente;
        #endregion

        /// <summary>
        /// Starts with a placeholder label and four placeholder balance groups, so code reading
        /// Detalle or the totals finds an empty collection and zeros instead of null.
        /// </summary>
        public TesoreriaObject()
        {
            EtiquetaValor = "...";

            AnticiposActualesCompras = GetGrupoSaldosDummie();
            AnticiposActualesVentas = GetGrupoSaldosDummie();
            CuentasXCobrar = GetGrupoSaldosDummie();
            CuentasXPagar = GetGrupoSaldosDummie();
        }

        /// <summary>
        /// Builds a new group on each call. If one instance were shared by the four properties, an
        /// item added to one Detalle would appear in all of them.
        /// </summary>
        private GrupoSaldos GetGrupoSaldosDummie()
        {
            return
                new GrupoSaldos()
                {
                    Descripcion = "....",
                    Detalle = new System.Collections.ObjectModel.ObservableCollection<DetalleCarteraBase>(),
                    BalanceTotal = decimal.Zero,
                    ValorTotalAplicado = decimal.Zero
                };
        }

        #region Public Properties

        public decimal Tercero
        {
            get { return _Tercero; }
            set
            {
                SetProperty(ref _Tercero, value);
            }
        }

        public string IdDocumentoConsultar { get => _IdDocumentoConsultar; set => SetProperty(ref _IdDocumentoConsultar, value); }

        public int Moneda
        {
            get { return _Moneda; }
            set
            {
                SetProperty(ref _Moneda, value);
            }
        }

        public GrupoSaldos AnticiposActualesVentas
        {
            get { return _AnticiposActualesVentas; }
            set
            {
                SetProperty(ref _AnticiposActualesVentas, value);
            }
        }

        public GrupoSaldos AnticiposActualesCompras
        {
            get { return _AnticiposActualesCompras; }
            set
            {
                SetProperty(ref _AnticiposActualesCompras, value);
            }
        }

        public GrupoSaldos CuentasXCobrar
        {
            get { return _CuentasXCobrar; }
            set
            {
                SetProperty(ref _CuentasXCobrar, value);
            }
        }

        public GrupoSaldos CuentasXPagar
        {
            get { return _CuentasXPagar; }
            set
            {
                SetProperty(ref _CuentasXPagar, value);
            }
        }

        public decimal AjusteAlPeso
        {
            get { return _AjusteAlPeso; }
            set
            {
                SetProperty(ref _AjusteAlPeso, value);
            }
        }

        /// <summary>
        /// Stored, not computed: nothing in this class sums the four groups into it, so code that
        /// changes the groups must set it as well.
        /// </summary>
        public decimal BalanceTotal
        {
            get { return _BalanceTotal; }
            set
            {
                SetProperty(ref _BalanceTotal, value);
            }
        }

        public decimal ValorNetoAplicado
        {
            get { return _ValorNetoAplicado; }
            set
            {
                SetProperty(ref _ValorNetoAplicado, value);
            }
        }

        public string EtiquetaValor
        {
            get { return _EtiquetaValor; }
            set
            {
                SetProperty(ref _EtiquetaValor, value);
            }
        }

        /// <summary>
        /// Plain auto-property that does not go through SetProperty, so whatever SetProperty does
        /// on a change does not happen here.
        /// </summary>
        public List<DetalleCarteraBase> TestData { get; set; }

        /// <summary>
        /// Assigned either directly or through SetTipoDocumentoManual;
        /// TipoDocumentoSeleccionadoManualmente records which route was taken.
        /// </summary>
        public int TipoDocumento
        {
            get { return _TipoDocumento; }
            set
            {
                SetProperty(ref _TipoDocumento, value);
            }
        }

        /// <summary>
        /// Only assigning a new list passes through this setter; adding to or removing from the
        /// existing List does not.
        /// </summary>
        public List<DocumentoCandidatoCruce> DocumentosCandidatos
        {
            get { return _DocumentosCandidatos; }
            set
            {
                SetProperty(ref _DocumentosCandidatos, value);
            }
        }

        /// <summary>
        /// Typed as object, so callers must cast it to whatever document type they stored.
        /// </summary>
        public object Documento
        {
            get { return _Documento; }
            set
            {
                SetProperty(ref _Documento, value);
            }
        }

        /// <summary>
        /// Like TestData, this bypasses SetProperty.
        /// </summary>
        public object TmpMov { get; set; }

        /// <summary>
        /// EsDocIngreso and EsDocEgreso read this value; until it is set it holds the enum's
        /// default value.
        /// </summary>
        public ModosTesoreriaEnum ModoTransaccion { get => _ModoTransaccion; set => SetProperty(ref _ModoTransaccion, value); }

        /// <summary>
        /// Permitir que el usuario forze el tipo de documento seleccionado, y no que el sistema elija el por defecto.
        /// </summary>
        public bool TipoDocumentoSeleccionadoManualmente
        {
            get { return _TipoDocumentoSeleccionadoManualmente; }
            set
            {
                SetProperty(ref _TipoDocumentoSeleccionadoManualmente, value);
            }
        }

        /// <summary>
        /// TipoDocumento is assigned before the flag, so the flag turns true only once the new type
        /// is in place.
        /// </summary>
        public void SetTipoDocumentoManual(int tipoDocumento)
        {
            TipoDocumento = tipoDocumento;
            TipoDocumentoSeleccionadoManualmente = true;
        }

        /// <summary>
        /// Clears only the flag; TipoDocumento keeps the last manual value until something assigns
        /// it again.
        /// </summary>
        public void ClearTipoDocumentoManual()
        {
            TipoDocumentoSeleccionadoManualmente = false;
        }
        #endregion

        /// <summary>
        /// Cash-in (collection) and cash-out (payment) modes of the point of payment.
        /// </summary>
        public bool EsDocIngreso => ModoTransaccion == ModosTesoreriaEnum.IngresosPuntoPago || ModoTransaccion == ModosTesoreriaEnum.CobrosPuntoPago;
        /// <summary>
        /// Both checks read only ModoTransaccion. The two pairs of modes share no value, so both
        /// properties are never true at once. A mode outside both pairs makes both false.
        /// </summary>
        public bool EsDocEgreso => ModoTransaccion == ModosTesoreriaEnum.PagosPuntoPago || ModoTransaccion == ModosTesoreriaEnum.EgresosPuntoPago;

        /// <summary>
        /// The last collection made on this object: its receipt and the receipt's validation.
        /// </summary>
        public RecaudoTesoreria RecaudoTesoreria { get => _RecaudoTesoreria; set => SetProperty(ref _RecaudoTesoreria, value); }
        /// <summary>
        /// Backing field for RecaudoTesoreria, declared after its property; it stays null until a
        /// collection is assigned.
        /// </summary>
        private RecaudoTesoreria _RecaudoTesoreria;
    }

    /// <summary>
    /// A collection made on a treasury object: the id of its receipt and the receipt (header)
    /// that carries its validation.
    /// </summary>
    public class RecaudoTesoreria
    {
        public string IdDocumento { get; set; }

        /// <summary>
        /// Typed as the IValidable interface, so any receipt header that implements it can be
        /// stored here.
        /// </summary>
        public IValidable Informacion { get; set; }
    }
}
