using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Inventario;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Administrativo.BO.ViewModel;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    /// <summary>
    /// ViewModel para la página de "Análisis de inventario por lote".
    /// Administra filtros, rangos de fecha y comandos usados para el análisis
    /// de movimientos/saldos de lotes en inventario.
    /// </summary>
    public class AnalisisInventarioLoteVM : EvvaRexBase
    {
        private DateRange _RangoFechas;
        private CriteriosClasificacionItemsVM _FiltroClasificacionItems;
        private bool _FiltroLotesConBeneficioCI;

        /// <summary>
        /// ViewModel para la página de "Análisis de inventario por lote".
        /// </summary>
        public AnalisisInventarioLoteVM()
        {
            Init();
        }

        /// <summary>
        /// Inicializa contexto, comandos y suscripciones a cambios de propiedades.
        /// Llamada interna del constructor.
        /// </summary>
        private void Init()
        {
            Context = Cx.Default();

            // Commands must exist before RefreshCommands runs, and before the handler is attached,
            // because the handler calls RefreshCommands on every change.
            DelegateCommands();
            RefreshCommands();

            KardexLoteHelper = new BussinessObjects.Inventario.KardexLote();
            // The handler is attached last, so the KardexLoteHelper assignment above does not
            // reach it.
            PropertyChanged += AnalisisInventarioLoteVM_PropertyChanged;
        }

        /// <summary>
        /// Lista de nombres de propiedades que, cuando cambian, provocan
        /// la ejecución automática del filtrado <see cref="DoFilter"/>.
        /// </summary>
        public string[] PropertiesToMonitor = { "FiltroLotesConBeneficioCI","Item", "Grupo", "Linea", "Clase", "EndDate", "StartDate", "VerSaldos" };

        /// <summary>
        /// Handler del evento PropertyChanged. Si una de las propiedades monitorizadas cambia,
        /// ejecuta <see cref="DoFilter"/> y refresca los comandos.
        /// </summary>
        /// <param name="sender">Origen del evento.</param>
        /// <param name="e">Argumentos del evento (nombre de la propiedad).</param>
        private async void AnalisisInventarioLoteVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Matching is by name only. The same handler gets StartDate and EndDate from
            // RangoFechas, and Item, Grupo, Linea and Clase from FiltroClasificacionItems, so a
            // monitored name from any source reloads the list. RefreshCommands runs for every
            // change, monitored or not.
            if (PropertiesToMonitor.Contains(e.PropertyName))
                await DoFilter();
            RefreshCommands();
        }

        /// <summary>
        /// Contexto de datos Dapper usado para consultas y persistencia.
        /// </summary>
        DapperContext Context { get; set; }

        /// <summary>
        /// Rango de fechas (StartDate - EndDate) usado como filtros principales.
        /// Al crearse se suscribe a sus cambios para provocar refresco.
        /// </summary>
        public DateRange RangoFechas
        {
            get
            {
                if (_RangoFechas == null)
                {
                    _RangoFechas = new DateRange();
                    // _RangoFechas is assigned first, so reading the property here returns the new
                    // instance and does not re-enter this branch. Only an instance created here
                    // gets the handler; one passed to the setter does not.
                    RangoFechas.PropertyChanged += AnalisisInventarioLoteVM_PropertyChanged;
                }
                return _RangoFechas;
            }


            set { SetProperty(ref _RangoFechas, value); }
        }

        /// <summary>
        /// ViewModel que gestiona los criterios de busqueda.
        /// Al crearse se suscribe a sus cambios para provocar refresco.
        /// </summary>
        public CriteriosClasificacionItemsVM FiltroClasificacionItems
        {
            get
            {
                if (_FiltroClasificacionItems == null)
                {
                    _FiltroClasificacionItems = new CriteriosClasificacionItemsVM();
                    // As with RangoFechas, only the lazily created instance is subscribed; the
                    // field is set first, so the nested read does not recurse.
                    FiltroClasificacionItems.PropertyChanged += AnalisisInventarioLoteVM_PropertyChanged;
                }

                return _FiltroClasificacionItems;
            }

            set
            {
                SetProperty(ref _FiltroClasificacionItems, value);
            }
        }

        /// <summary>
        /// Habilitar/Desabilitar filtro de lotes en negociaciones beneficio ci
        /// </summary>
        public bool FiltroLotesConBeneficioCI
        {
            get => _FiltroLotesConBeneficioCI;
            set => SetProperty(ref _FiltroLotesConBeneficioCI, value);
        }

        bool _VerSaldos;


        /// <summary>
        /// Ayudante que reprocesa el kardex de lotes
        /// </summary>
        public KardexLote KardexLoteHelper
        {
            get => _KardexLoteHelper;
            set => SetProperty(ref _KardexLoteHelper, value);
        }
        #region Repositorio observable de movimientos por lote

        /// <summary>
        /// Colección observable de los movimientos de lotes para el rango de fechas indicado.
        /// </summary>
        public AsyncObservableCollection<EvvaRex_vw_inv_MaestroInventarioLotes> MovimientoLotes
        {
            get => _MovimientoLotes;
            set => SetProperty(ref _MovimientoLotes, value);
        }

        /// <summary>
        /// Colección observable de los saldos de lotes.
        /// </summary>
        public AsyncObservableCollection<EvvaRex_vw_inv_MaestroInventarioLotes> Saldos
        {
            get => _Saldos;
            set => SetProperty(ref _Saldos, value);
        }

        /// <summary>
        /// Decide si se ve saldo o movimientod e lotes del inventario
        /// </summary>
        public bool VerSaldos
        {
            get => _VerSaldos;
            set => SetProperty(ref _VerSaldos, value);
        }
        #endregion

        #region Métodos de comandos
        /// <summary>
        /// Inicializa las instancias DelegateCommandBase asociadas a los comandos del VM.
        /// </summary>
        void DelegateCommands()
        {
            ReprocesarCommand = new DelegateCommandBase(ExecuteReprocesar, CanExecuteReprocesar);
            RefreshCommand = new DelegateCommandBase(ExecuteRefresh, CanExecuteRefresh);
        }

        /// <summary>
        /// Fuerza la actualización de la lista de comandos dependientes (CanExecute).
        /// </summary>
        void RefreshCommands()
        {
            ReprocesarCommand.RaiseCanExecuteChanged();
            RefreshCommand.RaiseCanExecuteChanged();
        }

        #region Reprocesar Command
        public DelegateCommandBase ReprocesarCommand { get; set; }
        public bool CanExecuteReprocesar(object p)
        {
            return true;
        }
        public async void ExecuteReprocesar(object p)
        {
            Ocupado = true;
            try
            {
                // The lot list is not reloaded after reprocessing; RefreshCommand does that.
                await KardexLoteHelper.ProcesarKardexLote();
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia("", "", ex);
            }
            finally
            {
                Ocupado = false;
            }

        }
        #endregion

        #region RefreshCommand
        public DelegateCommandBase RefreshCommand { get; set; }
        public bool CanExecuteRefresh(object p)
        {
            return true;
        }
        public async void ExecuteRefresh(object p)
        {
            await DoFilter();
        }
        #endregion

        /// <summary>
        /// Actualiza <see cref="MovimientoLotes"/> aplicando los filtros actuales y colorea los registros.
        /// Activa el estado 'Ocupado' durante la ejecución.
        /// </summary>
        async Task DoFilter()
        {
            Ocupado = true;
            try
            {
            // Each classification level stays 0 when nothing is selected there, and 0 is what the
            // repository receives for that level.
            decimal item;
            item = default(decimal);
            if (FiltroClasificacionItems.Filtro.Item != null)
                item = FiltroClasificacionItems.Filtro.Item.NumIdConcepto;

            decimal grupo;
            grupo = default(decimal);
            if (FiltroClasificacionItems.Filtro.Grupo != null)
                grupo = FiltroClasificacionItems.Filtro.Grupo.NumIdGrupoProducto;

            decimal linea;
            linea = default(decimal);
            if (FiltroClasificacionItems.Filtro.Linea != null)
                linea = FiltroClasificacionItems.Filtro.Linea.NumIdLineaProducto;

            decimal clase;
            clase = default(decimal);
            if (FiltroClasificacionItems.Filtro.Clase != null)
                clase = FiltroClasificacionItems.Filtro.Clase.NumIdClaseProducto;

            // With VerSaldos on, MovimientoLotes keeps its previous contents and Saldos is not
            // loaded here.
            if (!VerSaldos)
                MovimientoLotes = await LotesInventariosRepository.AnalisisInventarioAsync(RangoFechas, item, grupo, linea, clase, FiltroLotesConBeneficioCI, Context);

            // The task Colorear returns is not awaited, so row flags may still be changing after
            // Ocupado goes false.
            Colorear();
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia("", "", ex);
            }
            finally
            {
                Ocupado = false;
            }

        }
        #endregion

        /// <summary>
        /// Marca cada movimiento según la cercanía a su fecha límite de exportación.
        /// </summary>
        public Task Colorear()
        {
            return Task.Factory.StartNew(() =>
            {
                // In balance mode the rows keep their current State.
                if (VerSaldos)
                {
                    return;
                }
                foreach (var item in MovimientoLotes)
                {
                    // The cast throws InvalidOperationException when DatFechaDocumento is null, so
                    // every loaded row needs it.
                    DateTime FechaOriginal = (DateTime)item.DatFechaDocumento;

                    // Only a document date strictly after the limit is Red. The same day falls
                    // through with zero available days. A null limit makes this comparison false,
                    // and the cast below then throws.
                    if (FechaOriginal > item.FechaLimiteExportar)
                    {
                        item.State = IColorFlagsState.Red;
                        continue;
                    }
                    // Example: a document dated 10 days before the limit, with Fecha 100 days
                    // before it, gives 10 / 100 = 0.1. That is below 0.2, so the row turns Yellow.
                    // TimeSpan.Days drops fractional days.
                    double _TotalDiasDisponibles = ((DateTime)item.FechaLimiteExportar - FechaOriginal).Days;
                    double _TotalDiasTranscurridos = ((TimeSpan)((DateTime)item.FechaLimiteExportar - item.Fecha)).Days;
                    // The division is in double. When Fecha equals the limit the divisor is 0,
                    // which gives Infinity or NaN; both fail the 0.2 test and leave the default
                    // colour. A Fecha after the limit makes the divisor negative, and the row
                    // becomes Yellow.
                    double _DiasRestantes = _TotalDiasDisponibles / _TotalDiasTranscurridos;

                    if (_DiasRestantes < 0.2)
                    {
                        item.State = IColorFlagsState.Yellow;
                    }
                    else
                    {
                        item.State = IColorFlagsState.BackgroundDefault;
                    }
                }
            });
        }

        private EvvaRex.BussinessObjects.Inventario.KardexLote _KardexLoteHelper;
        private AsyncObservableCollection<EvvaRex_vw_inv_MaestroInventarioLotes> _MovimientoLotes;
        private AsyncObservableCollection<EvvaRex_vw_inv_MaestroInventarioLotes> _Saldos;
    }
}
