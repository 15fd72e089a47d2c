/*
 * Backs a receivables analysis screen. It holds the user's filters (person, account categories,
 * balance mode, instalment view and aging scheme), reloads per-person aging rows from
 * CarteraRepository when one of them changes, and rolls those rows into category totals, a signed
 * overall balance and a summary row. Changes arrive through PropertyChanged: the view model's own
 * handler and a handler on each category item both lead to Filtrar, which validates the filters,
 * queries and then calls Totalizar. Init builds the lookup lists lazily, on the first property
 * change or on the first Filtrar call. The Cancelando flag lets a reset deselect every category
 * without each change starting its own reload.
 */
using DocumentFormat.OpenXml.Office2010.Excel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection.Emit;
using System.Threading.Tasks;
using EvvaRex.Common.Enums;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Cartera;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using EvvaRex.Administrativo.BO.ViewModel;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class AnalisisCarteraVM: BaseModel
    {
        /// <summary>
        /// Contract record of the person picked in the search box; while null, Filtrar queries with
        /// id 0 and a null NIT.
        /// </summary>
        private Merlin_Contratos _TerceroSeleccionado;
        private ProgresoTarea _Progreso;
        private bool _MostrarDetalleAutomaticamente;
        private bool _MostrarSaldosCuotas;
        private ObservableCollection<EnumDetail<ModoConsultaSaldosTesoreria>> _ModosConsultaSaldos;
        private EnumDetail<ModoConsultaSaldosTesoreria> _ModoConsultaSaldos;
        private ObservableCollection<AnalisisCarteraTotal> _Rubros;
        /// <summary>
        /// Per-category sums rebuilt by Totalizar from Report, each with a sign factor used for
        /// BalanceGeneral.
        /// </summary>
        private ObservableCollection<AnalisisCarteraTotal> _Totales;

        /// <summary>
        /// Signed sum of Totales, in which payables count as positive and every other category as
        /// negative.
        /// </summary>
        private decimal? _BalanceGeneral;
        private IEasySearchParms _BusqTercero;
        private ObservableCollection<AccountReportByPerson> _Report;
        private ObservableCollection<AccountReportByPerson> _DetailedReport;
        private AccountReportByPerson _ResumenGeneral;

        private string _TituloRango1;
        private string _TituloRango2;
        private string _TituloRango3;
        private string _TituloRango4;
        private string _TituloRango5;
        private ObservableCollection<Merlin_CxC_Rangos_Edades_Tipos> _TiposDeRangos;
        private Merlin_CxC_Rangos_Edades_Tipos _TipoDeRango;

        /// <summary>
        /// Range rows for all aging schemes, loaded once by AsignarTitulos and then filtered by
        /// scheme id.
        /// </summary>
        private List<Merlin_CxC_Rangos_Edades> _Edades;
        private AccountReportByPerson _TerceroCreditoSeleccionado;

        public AnalisisCarteraVM(DapperContext context)
        {
            InitComponents(Cx.Clone(context));
        }
        public AnalisisCarteraVM()
        {
            InitComponents(Cx.Default());
        }
        /// <summary>
        /// Context must be assigned before the search parameters are built because they receive it.
        /// The PropertyChanged subscription comes last, so setting Progreso and BusqTercero here
        /// does not run the handler.
        /// </summary>
        private void InitComponents(DapperContext context)
        {
            DelegateCommands();
            Context = context;
            Progreso = new ProgresoTarea();
            BusqTercero = SearchFuncs.GetSearchPersonParms(Context, RolDelTercero.Ambas, null, OnSelectedPersonChanged);

            PropertyChanged += AnalisisCarteraVM_PropertyChanged;
        }
        
        private DapperContext Context { get; set; }
        /// <summary>
        /// Runs on every property change of this view model. When Report is still null, Init runs
        /// first. Init assigns Report at once, so the nested change event it raises sees a non-null
        /// Report and does not start Init again.
        /// </summary>
        private async void AnalisisCarteraVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Report == null) await Init();

            if (e.PropertyName == nameof(ModoConsultaSaldos) || e.PropertyName == nameof(MostrarSaldosCuotas))
                await Filtrar();

            if (e.PropertyName == nameof(TipoDeRango))
            {
                // Stores the chosen scheme id as a user preference, which Init reads back on the
                // next load.
                await Funcs.SetValue(PreferenciasUsuarioEnum.UltimoRangoAnalisisCartera, TipoDeRango.Id, Context);
                await AsignarTitulos(TipoDeRango);       
                await Filtrar();
            }
            // Choosing a row in the report loads that person's detail. Clearing the choice to null
            // loads nothing.
            if (e.PropertyName == nameof(TerceroCreditoSeleccionado) && TerceroCreditoSeleccionado != null)
            {
                await ConsultarDetalleTercero();
            }
        }
      

        /// <summary>
        /// Callback handed to the person search. The result key is converted to a decimal contract
        /// id and the full record is fetched before filtering. A null result leaves the current
        /// person in place. It returns true in every case.
        /// </summary>
        private async Task<bool> OnSelectedPersonChanged(SearchResults arg1, object arg2)
        {
            if (arg1 != null)
            {
                TerceroSeleccionado = await TerceroFuncs.GetByIdAsync(Convert.ToDecimal(arg1.Key), Context);
                await Filtrar();
            }

            return true;
        }

        /// <summary>
        /// Attached to each category item by LoadRubros. During a reset it does nothing, so
        /// ExecuteCancelar can deselect all categories without several reloads.
        /// </summary>
        private async void Rubro_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Cancelando)
                return;
                
            // With no category selected, the grid is emptied here, because Filtrar will then
            // record a validation error and skip the query.
            if (Rubros.Where(x => x.IsSelected).Count() == 0)
                Report = new ObservableCollection<AccountReportByPerson>();
            // Only selection changes reload. Valor assignments made by Totalizar do not pass this
            // check, so they cannot start another reload.
            if (e.PropertyName == "IsSelected")
                await Filtrar();
        }

        public Merlin_Contratos TerceroSeleccionado { get => _TerceroSeleccionado; set => SetProperty(ref _TerceroSeleccionado, value); }
        public ProgresoTarea Progreso { get { return _Progreso; } set { SetProperty(ref _Progreso, value); } }

        public bool MostrarDetalleAutomaticamente { get => _MostrarDetalleAutomaticamente; set => SetProperty(ref _MostrarDetalleAutomaticamente, value); }
        public bool MostrarSaldosCuotas { get => _MostrarSaldosCuotas; set => SetProperty(ref _MostrarSaldosCuotas, value); }

        public ObservableCollection<EnumDetail<ModoConsultaSaldosTesoreria>> ModosConsultaSaldos { get { return _ModosConsultaSaldos; } set { SetProperty(ref _ModosConsultaSaldos, value); } }
        public EnumDetail<ModoConsultaSaldosTesoreria> ModoConsultaSaldos { get { return _ModoConsultaSaldos; } set { SetProperty(ref _ModoConsultaSaldos, value); } }
        public ObservableCollection<AnalisisCarteraTotal> Rubros { get { return _Rubros; } set { SetProperty(ref _Rubros, value); } }
        public ObservableCollection<AnalisisCarteraTotal> Totales { get { return _Totales; } set { SetProperty(ref _Totales, value); } }

        public decimal? BalanceGeneral { get { return _BalanceGeneral; } set { SetProperty(ref _BalanceGeneral, value); } }
        public IEasySearchParms BusqTercero { get { return _BusqTercero; } set { SetProperty(ref _BusqTercero, value); } }
        public ObservableCollection<AccountReportByPerson> Report { get { return _Report; } set { SetProperty(ref _Report, value); } }
        public ObservableCollection<AccountReportByPerson> DetailedReport { get { return _DetailedReport; } set { SetProperty(ref _DetailedReport, value); } }
        public AccountReportByPerson ResumenGeneral { get { return _ResumenGeneral; } set { SetProperty(ref _ResumenGeneral, value); } }
        public string TituloRango1 { get => _TituloRango1; set => SetProperty(ref _TituloRango1, value); }
        public string TituloRango2 { get => _TituloRango2; set => SetProperty(ref _TituloRango2, value); }
        public string TituloRango3 { get => _TituloRango3; set => SetProperty(ref _TituloRango3, value); }
        public string TituloRango4 { get => _TituloRango4; set => SetProperty(ref _TituloRango4, value); }
        public string TituloRango5 { get => _TituloRango5; set => SetProperty(ref _TituloRango5, value); }

        public ObservableCollection<Merlin_CxC_Rangos_Edades_Tipos> TiposDeRangos { get => _TiposDeRangos; set => SetProperty(ref _TiposDeRangos, value); }
        public Merlin_CxC_Rangos_Edades_Tipos TipoDeRango { get => _TipoDeRango; set => SetProperty(ref _TipoDeRango, value); }

        public List<Merlin_CxC_Rangos_Edades> Edades { get => _Edades; set => SetProperty(ref _Edades, value); }
        public AccountReportByPerson TerceroCreditoSeleccionado { get => _TerceroCreditoSeleccionado; set => SetProperty(ref _TerceroCreditoSeleccionado, value); }

        public void DelegateCommands()
        {
            CancelarCommand = new DelegateCommandBase(ExecuteCancelar, CanExecuteCancelar);
            CalcualrInteresHonorariosCommand = new DelegateCommandBase(ExecuteCalcualrInteresHonorarios, CanExecuteCalcualrInteresHonorarios);
        }

        public DelegateCommandBase MostrarExtractoCommand { get; set; }

        public bool CanExecuteMostrarExtracto(object p)
        {
            return true;
        }

        public void ExecuteMostrarExtracto(object p)
        {
        }

        public bool Cancelando { get; set; }
        public DelegateCommandBase CancelarCommand { get; set; }

        public bool CanExecuteCancelar(object p)
        {
            return true;
        }

        /// <summary>
        /// Resets the screen to no person and no categories. Cancelando is raised while the
        /// categories are cleared and lowered before the single Filtrar call. With nothing
        /// selected, that call records a validation error and recomputes totals from the empty
        /// Report.
        /// </summary>
        public async void ExecuteCancelar(object p)
        {
            Cancelando = true;
            Progreso.IniciarProgreso(4);
            TerceroSeleccionado = null;
            BusqTercero.SelectedItem = null;
            Report = new ObservableCollection<AccountReportByPerson>();
            foreach (var rubro in Rubros)
            {
                rubro.IsSelected = false;
            }
            Progreso.NumeroTareasProcesadas++;
            Cancelando = false;
            await Filtrar();
            // Filtrar restarts the progress count with its own size, so the count is forced to
            // complete here once it returns.
            Progreso.NumeroTareasProcesadas = Progreso.NumeroTareasAProcesar;
        }

        public DelegateCommandBase CalcualrInteresHonorariosCommand { get; set; }

        public bool CanExecuteCalcualrInteresHonorarios(object p)
        {
            return true;
        }

        /// <summary>
        /// Only in instalment view: for each report row, in turn, it awaits an interest and
        /// collection-fee estimate for the row's document as of now and stores it on the row.
        /// Progress is sized to the row count. Totalizar runs afterwards in either view, so the
        /// summary row takes in the new estimates.
        /// </summary>
        public async void ExecuteCalcualrInteresHonorarios(object p)
        {
            if (MostrarSaldosCuotas)
            {

                Progreso.IniciarProgreso(Report.Count());
                CuentaCorrienteBO calc = new CuentaCorrienteBO();
                foreach (var doc in Report)
                {                   
                    Progreso.Descripcion = doc.StrNombreUsuario;
                    var resultado = await calc.GenerarInteresMoraByDocIdAsync(doc.StrIdDocumento, DateTime.Now);
                    doc.EstimatedInterest = resultado.Intereses;
                    doc.EstimatedFees = resultado.GastosCobranza;         
                    Progreso.NumeroTareasProcesadas++;
                }             
            }
            Totalizar();
        }       
        /// <summary>
        /// Builds the lookup data. Report is assigned first so that property events raised below do
        /// not reenter Init.
        /// </summary>
        public async Task Init()
        {
            Report = new ObservableCollection<AccountReportByPerson>();

            TiposDeRangos = new ObservableCollection<Merlin_CxC_Rangos_Edades_Tipos>(await CarteraRepository.GetTiposEdadesAsync(Context));

            // The last aging scheme the user picked is restored; a stored id that is no longer
            // among the loaded schemes is skipped.
            var PreferenciaRango = await Funcs.GetUserSettingByType<int?>(PreferenciasUsuarioEnum.UltimoRangoAnalisisCartera, Context);
            // Runs only when a preference holds a value. An id missing from the loaded schemes
            // leaves no scheme marked and no titles set.
            if (PreferenciaRango is int RangoPreferido)
            {
                var rango = TiposDeRangos.Where(x => x.Id == RangoPreferido).FirstOrDefault();
                if (rango != null)
                {
                    rango.IsSelected = true;
                    await AsignarTitulos(TiposDeRangos.First(x => x.IsSelected));
                }
            }

            // Validation state that Filtrar clears and fills on each run. It must exist before
            // Filtrar's checks.
            EstadoValidar = new EstadoProceso(this);
            ModosConsultaSaldos = new ObservableCollection<EnumDetail<ModoConsultaSaldosTesoreria>>(EnumHelper.GetEnumDescriptionsFromResx<ModoConsultaSaldosTesoreria>().ToList());
            LoadRubros();
            // Marks the up-to-date mode as selected by default, so the selected-mode check in
            // Filtrar passes without user action.
            ModosConsultaSaldos.Where(x => x.IdEnum == ModoConsultaSaldosTesoreria.AlDia).FirstOrDefault().IsSelected = true;
        }

        /// <summary>
        /// Sets the range column titles from the given scheme's ranges, ordered by
        /// NumIdRangoCartera. Only the first five ranges are used. If a scheme has three ranges,
        /// titles 1 to 3 change and titles 4 and 5 keep their earlier values.
        /// </summary>
        private async Task AsignarTitulos(Merlin_CxC_Rangos_Edades_Tipos tipo)
        {
            if (Edades == null)
                Edades = await CarteraRepository.GetEdadesAsync(Context);

            List<Merlin_CxC_Rangos_Edades> Rangos = Edades.Where(x => x.IdTipo == tipo.Id).OrderBy(o => o.NumIdRangoCartera).ToList();
            if (Rangos.Count > 0)
                TituloRango1 = Rangos[0].StrDescripcionRangoCartera;
            if (Rangos.Count > 1)
                TituloRango2 = Rangos[1].StrDescripcionRangoCartera;
            if (Rangos.Count > 2)
                TituloRango3 = Rangos[2].StrDescripcionRangoCartera;
            if (Rangos.Count > 3)
                TituloRango4 = Rangos[3].StrDescripcionRangoCartera;
            if (Rangos.Count > 4)
                TituloRango5 = Rangos[4].StrDescripcionRangoCartera;
        }

        /// <summary>
        /// Validates the filters, queries the repository only when every check passes, then
        /// recomputes totals. Progress starts before the Cancelando check, so a call made during a
        /// reset returns with progress begun but not finished.
        /// </summary>
        private async Task Filtrar()
        {
            Progreso.IniciarProgreso(4);
            if (Cancelando)
                return;
            EstadoValidar.Clean();

            // Covers a call that comes before any property change has run Init, such as from the
            // person search.
            if (Rubros == null)
                await Init();

            // A missing mode and a list with no selected mode record the same error. All checks
            // run before the decision, so every problem is reported together.
            if (ModoConsultaSaldos == null)
                EstadoValidar.AddInconsistencia(Labels.CARTERA_Cartera, Errores.CARTERA_ConsultaRequieresModo);

            if (Rubros.Where(x => x.IsSelected).Count() == 0)
                EstadoValidar.AddInconsistencia(Labels.CARTERA_Cartera, Errores.CARTERA_ConsultaRequiereAlMenosUnRubro);

            if (ModosConsultaSaldos.Where(s => s.IsSelected).Count() == 0)
                EstadoValidar.AddInconsistencia(Labels.CARTERA_Cartera, Errores.CARTERA_ConsultaRequieresModo);
                        
            if (TipoDeRango == null)
                EstadoValidar.AddInconsistencia(Labels.CARTERA_Cartera, Errores.CARTERA_RangoRequerido);

            if (!EstadoValidar.TieneInconsistencias) // solo si todo lo necesario esta ok
            {
                // This local array of selected category ids hides the Rubros property for the rest
                // of the block.
                RubroCartera[] Rubros = this.Rubros.Where(x => x.IsSelected).Select(s => s.Rubro.IdEnum).ToArray();

                // With no person selected, the id falls back to 0 and the NIT to null, and these
                // are passed to the query unchanged.
                decimal IdTercero = TerceroSeleccionado?.NumIdContrato is decimal ? TerceroSeleccionado.NumIdContrato : default;
                // Instalment view asks the repository for quota-level rows, the other view for
                // per-person rows. Both get the same filters.
                if (MostrarSaldosCuotas)
                {
                    Report = await CarteraRepository.GetAccountReportByPersonQuotasAsync(IdTercero, TerceroSeleccionado?.StrNitUsuario, Rubros, ModoConsultaSaldos.IdEnum, Context);
                }
                else
                {
                    Report = await CarteraRepository.GetAccountReportByPersonAsync(IdTercero, TerceroSeleccionado?.StrNitUsuario, Rubros, ModoConsultaSaldos.IdEnum, Context);
                }
            }
            // Runs even when validation failed, so totals and the summary follow whatever Report
            // holds at that point.
            Totalizar();
            Progreso.FinalizarProgreso();
        }

        /// <summary>
        /// Groups Report by category, sums each group's Total and gives it a sign. For example,
        /// receivables 1,000 and payables 300 give a BalanceGeneral of 300·1 + 1,000·(−1) = −700.
        /// </summary>
        private void Totalizar()
        {
            Totales = new ObservableCollection<AnalisisCarteraTotal>(Report.GroupBy(g=> g.Rubro).Select(s => new AnalisisCarteraTotal { Rubro =s.Key, Valor= s.Sum(a => a.Total) }).ToList());
            foreach (var t in Totales)
            {
                if (t.Rubro.IdEnum == RubroCartera.CuentasPorPagar || t.Rubro.IdEnum == RubroCartera.CuentasPorPagarAPlazos)
                    t.Factor = 1;
                else
                    t.Factor = -1;
            }
            // Copies each group total into the matching category item, and sets 0 for categories
            // absent from Report, so stale amounts are not left behind.
            foreach (AnalisisCarteraTotal rubro in Rubros)
            {
                // Matched by enum id, because the grouping key is the row's category object and
                // not the item held in Rubros.
                AnalisisCarteraTotal total = Totales.Where(x => x.Rubro.IdEnum == rubro.Rubro.IdEnum).FirstOrDefault();
                if (total == null)
                    rubro.Valor = 0;
                else
                    rubro.Valor = total.Valor;
            }
            BalanceGeneral = Totales.Sum(s => s.Valor * s.Factor);

            if (Report != null)
            {
               
                // The summary row sums every amount column across Report, except OverdueFees,
                // which is averaged.
                ResumenGeneral = new AccountReportByPerson()
                {
                    Rango0 = Report.Sum(s => s.Rango0),
                    Rango1 = Report.Sum(s => s.Rango1),
                    Rango2 = Report.Sum(s => s.Rango2),
                    Rango3 = Report.Sum(s => s.Rango3),
                    Rango4 = Report.Sum(s => s.Rango4),
                    Rango5 = Report.Sum(s => s.Rango5),
                    Total = Report.Sum(s => s.Total),
                    EstimatedInterest = Report.Sum(s => s.EstimatedInterest),
                    EstimatedFees = Report.Sum(s => s.EstimatedFees),
                    OverdueFees = Report.Count() > 0 ? Report.Average(a => a.OverdueFees) : (decimal)0,
                    NumCuotasCuentaCorriente = Report.Sum(s => s.NumCuotasCuentaCorriente)
                };       
            }
        }

        /// <summary>
        /// Creates one category item per RubroCartera value except GastosInteresLetras, each
        /// starting at zero. The handler is attached after the item is added, so building the list
        /// starts no reloads.
        /// </summary>
        private void LoadRubros()
        {
            Rubros = new ObservableCollection<AnalisisCarteraTotal>();
            var EnumDetails = EnumHelper.GetEnumDescriptionsFromResx<RubroCartera>().Where(x => x.IdEnum != RubroCartera.GastosInteresLetras).ToList();
           
            foreach (EnumDetail<RubroCartera> IProp in EnumDetails)
            {
                AnalisisCarteraTotal rubro = new AnalisisCarteraTotal() { Rubro = IProp, Valor = 0 };
                Rubros.Add(rubro);
                rubro.PropertyChanged += Rubro_PropertyChanged;
            }
        }
        /// <summary>
        /// DetailedReport is reset first, so the previous person's detail disappears before the new
        /// query. The query uses the selected row's person and the selected categories, always in
        /// Completo mode, whatever the mode chosen for the main report.
        /// </summary>
        private async Task ConsultarDetalleTercero()
        {
            DetailedReport = new ObservableCollection<AccountReportByPerson>();
            if (TerceroCreditoSeleccionado != null)
            {
                RubroCartera[] Rubros = this.Rubros.Where(x => x.IsSelected).Select(s => s.Rubro.IdEnum).ToArray();
                                
                if (MostrarSaldosCuotas)
                {
                }
                else
                {
                    DetailedReport = await CarteraRepository.GetAccountReportByPersonAsync(TerceroCreditoSeleccionado.IdTercero, TerceroCreditoSeleccionado.StrNitUsuario, Rubros, ModoConsultaSaldosTesoreria.Completo, Context);
                }
            }
        }    
    }
}
