/*
 * Runs the screen for physical inventory counts. It loads the counts and tracks which one is
 * active, and it builds a class/line/group tree whose selections decide which items a count
 * includes. It also provides commands for the snapshot, count capture, the adjustment report, the
 * adjustment itself, printing, and Excel export and import. Property changes go through one
 * PropertyChanged handler: toggling SoloPorAjustar reloads the list, switching InventarioActivo
 * validates and loads that count, and print options are saved as user preferences. The search
 * objects created in Init call back into the ItemEncontrado*, ItemEncontradoAjuste and
 * BodegaEncontrada methods, and RefreshCommands re-evaluates command availability after those
 * changes.
 */
using DocumentFormat.OpenXml;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.Inventario.Fisico;
using EvvaRex.BussinessObjects.ReportsBO;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.BussinessObjects.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Printing.FastReport;
using EvvaRex.Modelos.Shared.Search;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Inventario;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Tools.Dapper;
using static EvvaRex.BussinessObjects.ItemsBO;
using EvvaRex.Tools;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;

namespace EvvaRex.BussinessObjects.Inventario
{
    public class InvFisicoGuiHelper : BaseModel
    {
        public InvFisicoGuiHelper()
        {
            // Uses the context returned by Cx.Default(); the other constructor takes the context
            // from the caller.
            Init(Cx.Default());
        }

        public InvFisicoGuiHelper(DapperContext context)
        {
            Init(context);
        }

        /// <summary>
        /// Order matters here. Context is set first because the search parameter factories receive
        /// it. Commands are created before the handler is attached because the handler ends in
        /// RefreshCommands, which calls RaiseCanExecuteChanged on them. Setting SoloPorAjustar
        /// last, after the handler is attached, changes it from its default false, so the handler's
        /// SoloPorAjustar branch performs the first ConsultarInventarios (provided SetProperty
        /// raises PropertyChanged on a change).
        /// </summary>
        void Init(DapperContext context)
        {
            this.Context = context;
            DelegateCommands();
            // Each of the three item searches is wired to its own callback: ItemEncontrado edits
            // the inclusion list, ItemEncontradoConteo prepares a count detail row, and
            // ItemEncontradoAjuste selects a line of the adjustment report.
            BusqItem = SearchFuncs.GetSearchItemParms(Context, TipoDeItem.Inventariables, null, ItemEncontrado);
            BusqItemConteo = SearchFuncs.GetSearchItemParms(Context, TipoDeItem.Inventariables, null, ItemEncontradoConteo);
            BusqItemAjuste = SearchFuncs.GetSearchItemParms(Context, TipoDeItem.Inventariables, null, ItemEncontradoAjuste);
            BusqBodega = SearchFuncs.GetSearchBodegaParms(context, null, BodegaEncontrada, TipoBodega.Productos);


            this.PropertyChanged += InvFisicoGuiHelper_PropertyChanged;
            this.SoloPorAjustar = true;
        }
        /// <summary>
        /// Runs for every property change on this object, including changes made inside this
        /// handler, so setting SeleccionarTodo or InventarioActivo here re-enters it. The
        /// preference save and command refresh at the bottom run for every property name;
        /// GuardarPreferencias itself filters out the names it does not store.
        /// </summary>
        private async void InvFisicoGuiHelper_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Pushing the flag onto each class starts a cascade: Clase_PropertyChanged sets its
            // lines, Linea_PropertyChanged sets their groups, and Grupo_PropertyChanged adds or
            // removes the group's items from the active count.
            if (e.PropertyName == "SeleccionarTodo" && !_LimpiandoSeleccionarTodo)
            {
                foreach (var clase in EstructuraClasificacion)
                {
                    clase.IsSelected = SeleccionarTodo;
                }
            }
            // ConsultarInventarios may itself set SoloPorAjustar to false when the filtered list
            // is empty; that re-enters this branch and runs a second, unfiltered load.
            if (e.PropertyName == "SoloPorAjustar")
                await ConsultarInventarios();

            if (e.PropertyName == "InventarioActivo")
            {
                if (InventarioActivo != null)
                {
                    if (InventarioActivo.Header != null)
                    {
                        // Guarantees a collection exists before the tree rebuild, because the
                        // group handlers add to and remove from ItemIncluidos directly.
                        InventarioActivo.ItemIncluidos = InventarioActivo.ItemIncluidos ?? new AsyncObservableCollection<InfoClasificacionItem>();

                        // Clears the select-all flag for the newly active count without walking
                        // the tree still built for the previous count.
                        _LimpiandoSeleccionarTodo = true;
                        SeleccionarTodo = false;
                        _LimpiandoSeleccionarTodo = false;
                        // The validation result lands in EstadoValidar, which
                        // CanExecuteGenerarInstantanea reads through TieneInconsistencias.
                        await InvFuncs.RunHeaderValidationsAsync(InventarioActivo);

                        // Only counts that are not yet adjusted get a fresh classification tree;
                        // an adjusted count leaves the tree from the previous selection in place.
                        if (!InventarioActivo.Header.BitEstadoAjustado)
                            await ActualizarArbolEstructura();

                        await InvFuncs.CargarDetalleInventarioFisico(InventarioActivo);
                        await ActualizarBodegaSeleccionada();
                    }
                }
            }
            // Awaited after the InventarioActivo work, so a count switch finishes loading before
            // commands are re-evaluated.
            await GuardarPreferencias(e.PropertyName);
            RefreshCommands();
        }

        bool _MostrarparametrosImpresion;
        /// <summary>
        /// Toggled by ExecuteMostrarParmsImpresion and cleared when the count sheet is printed.
        /// </summary>
        public bool MostrarparametrosImpresion { get => _MostrarparametrosImpresion; set => SetProperty(ref _MostrarparametrosImpresion, value); }

        /// <summary>
        /// True only while the handler resets SeleccionarTodo for a newly active count; it stops
        /// that reset from cascading through the tree.
        /// </summary>
        bool _LimpiandoSeleccionarTodo;
        bool _SeleccionarTodo;
        public bool SeleccionarTodo { get => _SeleccionarTodo; set => SetProperty(ref _SeleccionarTodo, value); }
        AsyncObservableCollection<Merlin_INV_Bodegas> _Bodegas;
        public AsyncObservableCollection<Merlin_INV_Bodegas> Bodegas { get => _Bodegas; set => SetProperty(ref _Bodegas, value); }
        IEasySearchParms _BusqBodega;
        public IEasySearchParms BusqBodega { get => _BusqBodega; set => SetProperty(ref _BusqBodega, value); }
        IEasySearchParms _BusqItem;
        public IEasySearchParms BusqItem { get => _BusqItem; set => SetProperty(ref _BusqItem, value); }
        IEasySearchParms _BusqItemAjuste;
        public IEasySearchParms BusqItemAjuste { get => _BusqItemAjuste; set => SetProperty(ref _BusqItemAjuste, value); }
        IEasySearchParms _BusqItemConteo;
        public IEasySearchParms BusqItemConteo { get => _BusqItemConteo; set => SetProperty(ref _BusqItemConteo, value); }

        InformeAjuste _ItemInfoAjusteSeleccionado;
        /// <summary>
        /// Filled by ItemEncontradoAjuste with the report line whose concept id matches the
        /// searched item, or null when none matches.
        /// </summary>
        public InformeAjuste ItemInfoAjusteSeleccionado { get => _ItemInfoAjusteSeleccionado; set => SetProperty(ref _ItemInfoAjusteSeleccionado, value); }
        public DapperContext Context { get; set; }
        bool _SoloPorAjustar;
        /// <summary>
        /// Passed as the filter to InvFuncs.GetInventariosFisicos; every change triggers a reload
        /// through the property handler.
        /// </summary>
        public bool SoloPorAjustar { get => _SoloPorAjustar; set => SetProperty(ref _SoloPorAjustar, value); }
        AsyncObservableCollection<EngineInventarioFisico> _Inventarios;
        public AsyncObservableCollection<EngineInventarioFisico> Inventarios { get => _Inventarios; set => SetProperty(ref _Inventarios, value); }

        EngineInventarioFisico _InventarioActivo;
        /// <summary>
        /// Assigning this runs the InventarioActivo branch of the handler: validations, tree
        /// rebuild, count detail load and warehouse refresh.
        /// </summary>
        public EngineInventarioFisico InventarioActivo { get => _InventarioActivo; set => SetProperty(ref _InventarioActivo, value); }

        AsyncObservableCollection<Merlin_ConceptosFacturacion_Clases> _EstructuraClasificacion;
        /// <summary>
        /// Root level of the class → line → group tree rebuilt by ActualizarArbolEstructura; each
        /// node's IsSelected feeds the cascade that fills ItemIncluidos.
        /// </summary>
        public AsyncObservableCollection<Merlin_ConceptosFacturacion_Clases> EstructuraClasificacion { get => _EstructuraClasificacion; set => SetProperty(ref _EstructuraClasificacion, value); }

        AsyncObservableCollection<IntEnumList> _ModoOrdenarPlanillaConteo;
        /// <summary>
        /// Stays null until PrepararParaImprimir runs; that null doubles as the "print options not
        /// loaded yet" marker.
        /// </summary>
        public AsyncObservableCollection<IntEnumList> ModoOrdenarPlanillaConteo { get => _ModoOrdenarPlanillaConteo; set => SetProperty(ref _ModoOrdenarPlanillaConteo, value); }
        IntEnumList _ModoOrdenarPlanillaSeleccionado;
        public IntEnumList ModoOrdenarPlanillaSeleccionado { get => _ModoOrdenarPlanillaSeleccionado; set => SetProperty(ref _ModoOrdenarPlanillaSeleccionado, value); }

        bool _Ocultarinactivos;
        public bool Ocultarinactivos { get => _Ocultarinactivos; set => SetProperty(ref _Ocultarinactivos, value); }
        bool _OcultarItemsCero;
        public bool OcultarItemsCero { get => _OcultarItemsCero; set => SetProperty(ref _OcultarItemsCero, value); }

        bool _MostrarTeorico;
        public bool MostrarTeorico { get => _MostrarTeorico; set => SetProperty(ref _MostrarTeorico, value); }
        AsyncObservableCollection<IntEnumList> _FormatosDisponibles;
        public AsyncObservableCollection<IntEnumList> FormatosDisponibles { get => _FormatosDisponibles; set => SetProperty(ref _FormatosDisponibles, value); }
        IntEnumList _FormatoSeleccionado;
        /// <summary>
        /// Its Key (1 to 4) is translated into a report by ReporteFormatoSeleccionado and stored as
        /// a user preference whenever it changes.
        /// </summary>
        public IntEnumList FormatoSeleccionado { get => _FormatoSeleccionado; set => SetProperty(ref _FormatoSeleccionado, value); }

        #region Commands
        /// <summary>
        /// Pairs each command's execute method with its availability check; must run before
        /// RefreshCommands is first called.
        /// </summary>
        void DelegateCommands()
        {
            CrearInventarioCommand = new DelegateCommandBase(ExecuteCrearInventario, CanExecuteCrearInventario);
            EliminarItemAInventariarCommand = new DelegateCommandBase(ExecuteEliminarItemAInventariar, CanExecuteEliminarItemAInventariar);
            GenerarInstantaneaCommand = new DelegateCommandBase(ExecuteGenerarInstantanea, CanExecuteGenerarInstantanea);
            EliminarInvCommand = new DelegateCommandBase(ExecuteEliminarInv, CanExecuteEliminarInv);
            AjustarInvCommand = new DelegateCommandBase(ExecuteAjustarInv, CanExecuteAjustarInv);
            EliminarItemConteoCommand = new DelegateCommandBase(ExecuteEliminarItemConteo, CanExecuteEliminarItemConteo);
            ActualizarInfAjusteCommand = new DelegateCommandBase(ExecuteActualizarInfAjuste, CanExecuteActualizarInfAjuste);
            ActualizarInvCommand = new DelegateCommandBase(ExecuteActualizarInv, CanExecuteActualizarInv);
            CargarDocAjusteCommand = new DelegateCommandBase(ExecuteCargarDocAjuste, CanExecuteCargarDocAjuste);
            MostrarParmsImpresionCommand = new DelegateCommandBase(ExecuteMostrarParmsImpresion, CanExecuteMostrarParmsImpresion);
            ImprimirListadoConteoCommand = new DelegateCommandBase(ExecuteImprimirListadoConteo, CanExecuteImprimirListadoConteo);
            SendToExcelCommand = new DelegateCommandBase(ExecuteSendToExcel, CanExecuteSendToExcel);
            ImportarConteoExcelCommand = new DelegateCommandBase(ExecuteImportarConteoExcel, CanExecuteImportarConteoExcel);
            PreguntarAceptaConteoCommand = new DelegateCommandBase(ExecutePreguntarAceptaConteo, CanExecutePreguntarAceptaConteo);
        }

        /// <summary>
        /// The three commands not listed here (EliminarItemConteo, ImportarConteoExcel,
        /// PreguntarAceptaConteo) return true from CanExecute, so re-evaluating them would not
        /// change their state.
        /// </summary>
        void RefreshCommands()
        {
            this.CrearInventarioCommand.RaiseCanExecuteChanged();
            this.EliminarItemAInventariarCommand.RaiseCanExecuteChanged();
            this.GenerarInstantaneaCommand.RaiseCanExecuteChanged();
            this.EliminarInvCommand.RaiseCanExecuteChanged();
            this.AjustarInvCommand.RaiseCanExecuteChanged();
            this.ActualizarInfAjusteCommand.RaiseCanExecuteChanged();
            this.ActualizarInvCommand.RaiseCanExecuteChanged();
            this.CargarDocAjusteCommand.RaiseCanExecuteChanged();
            this.MostrarParmsImpresionCommand.RaiseCanExecuteChanged();
            this.ImprimirListadoConteoCommand.RaiseCanExecuteChanged();
            this.SendToExcelCommand.RaiseCanExecuteChanged();
        }

        public DelegateCommandBase CrearInventarioCommand { get; set; }
        public bool CanExecuteCrearInventario(object p) { return true; }
        /// <summary>
        /// The prepared count is appended and then made active, which fires the InventarioActivo
        /// branch of the handler to validate and load it.
        /// </summary>
        public async void ExecuteCrearInventario(object p)
        {
            Inventarios.Add(await InvFuncs.PrepararNuevoInventarioFisico(Context));
            InventarioActivo = Inventarios.LastOrDefault();
        }

        public DelegateCommandBase EliminarItemAInventariarCommand { get; set; }
        /// <summary>
        /// Editing the inclusion list is allowed only while the active count has a header and has
        /// not been adjusted.
        /// </summary>
        public bool CanExecuteEliminarItemAInventariar(object p)
        {
            return InventarioActivo != null && InventarioActivo.Header != null && !InventarioActivo.Header.BitEstadoAjustado;
        }
        /// <summary>
        /// p is the list entry from the view; any other type is ignored.
        /// </summary>
        public void ExecuteEliminarItemAInventariar(object p)
        {
            var itemREmover = p as InfoClasificacionItem;
            if (itemREmover != null)
            {
                InventarioActivo.ItemIncluidos.Remove(itemREmover);
            }
        }
        public DelegateCommandBase EliminarItemConteoCommand { get; set; }
        public bool CanExecuteEliminarItemConteo(object p) { return true; }
        /// <summary>
        /// Deletion of the count line is left entirely to InvFuncs.EliminarDetalleConteoAsync for
        /// the active count.
        /// </summary>
        public async void ExecuteEliminarItemConteo(object p)
        {
            var itemConteoAremover = p as Merlin_Inv_InventarioFisico_Detalle;
            if (itemConteoAremover != null)
            {
                await InvFuncs.EliminarDetalleConteoAsync(InventarioActivo, itemConteoAremover);
            }
        }
        public DelegateCommandBase GenerarInstantaneaCommand { get; set; }
        /// <summary>
        /// The snapshot can be taken only once per count: InstantaneaGenerada must still be false
        /// and the header validations must report no inconsistencies.
        /// </summary>
        public bool CanExecuteGenerarInstantanea(object p)
        {
            return InventarioActivo != null && !InventarioActivo.InstantaneaGenerada && !InventarioActivo.EstadoValidar.TieneInconsistencias;
        }
        /// <summary>
        /// Generates and then reloads the snapshot; the final refresh lets the now-set
        /// InstantaneaGenerada disable this command.
        /// </summary>
        public async void ExecuteGenerarInstantanea(object p)
        {
            await InvFuncs.GenerarInstantanea(InventarioActivo);
            await InvFuncs.CargarInstantaneaAsync(InventarioActivo);
            RefreshCommands();
        }
        public DelegateCommandBase EliminarInvCommand { get; set; }
        public bool CanExecuteEliminarInv(object p) { return InventarioActivo != null && InventarioActivo.Header != null && !InventarioActivo.Header.BitEstadoAjustado; }

        /// <summary>
        /// The count is dropped from the list only when the delete reports success; the reload then
        /// makes the first count returned the active one.
        /// </summary>
        public async void ExecuteEliminarInv(object p)
        {
            if (await InvFuncs.DeleteInvFisicoAsync(InventarioActivo, Context))
            {
                this.Inventarios.Remove(InventarioActivo);
                await ConsultarInventarios();
            }
        }
        public DelegateCommandBase CargarDocAjusteCommand { get; set; }
        /// <summary>
        /// Unlike most commands here, this is available only after the count has been adjusted,
        /// since it opens the adjustment's document.
        /// </summary>
        public bool CanExecuteCargarDocAjuste(object p) { return InventarioActivo != null && InventarioActivo.Header != null && InventarioActivo.Header.BitEstadoAjustado; }

        public async void ExecuteCargarDocAjuste(object p)
        {
            await CargarDocumentoAjuste();
        }
        /// <summary>
        /// Runs the document task for the header's striddocumento inside the count's own progress
        /// indicator.
        /// </summary>
        async Task CargarDocumentoAjuste()
        {
            InventarioActivo.Progreso.IniciarProgreso(10, (decimal)5);
            await DocEngine.Validations.EngineFuncs.LaunchTaskDocConfigBased(InventarioActivo.Header.striddocumento, InventarioActivo.Context);
            InventarioActivo.Progreso.FinalizarProgreso();
        }
        public DelegateCommandBase AjustarInvCommand { get; set; }
        /// <summary>
        /// Needs an idle, unadjusted count with a non-empty adjustment report and no report line
        /// flagged with inconsistencies; for example, a report of 3 lines where 1 has
        /// TieneInconsistencias gives a count of 1 and keeps the command disabled.
        /// </summary>
        public bool CanExecuteAjustarInv(object p)
        {
            return InventarioActivo != null && !InventarioActivo.Ocupado && InventarioActivo.Header != null && !InventarioActivo.Header.BitEstadoAjustado && InventarioActivo.InformeAjustes != null && InventarioActivo.InformeAjustes.Count() > 0 &&
                InventarioActivo.InformeAjustes.Where(x => x.EstadoValidar.TieneInconsistencias == true).Count() == 0;
        }
        /// <summary>
        /// Processes the adjustment with a null second argument; the refresh afterwards lets the
        /// new adjusted state disable the editing commands.
        /// </summary>
        public async void ExecuteAjustarInv(object p)
        {
            await InvFuncs.ProcesarAjusteInv(InventarioActivo, null, Context);
            RefreshCommands();
        }
        public DelegateCommandBase ActualizarInfAjusteCommand { get; set; }
        public bool CanExecuteActualizarInfAjuste(object p) { return InventarioActivo != null && !InventarioActivo.Ocupado; }
        public async void ExecuteActualizarInfAjuste(object p)
        {
            await ActualizarInformeAjuste();
        }
        /// <summary>
        /// Rebuilds InventarioActivo.InformeAjustes; the refresh matters because
        /// AjustarInvCommand's availability depends on that report.
        /// </summary>
        async Task ActualizarInformeAjuste()
        {
            InventarioActivo.Progreso.IniciarProgreso(10, (decimal)5);
            await InvFuncs.GetInformeAjuste(InventarioActivo);
            InventarioActivo.Progreso.FinalizarProgreso();
            RefreshCommands();
        }
        public DelegateCommandBase ActualizarInvCommand { get; set; }
        public bool CanExecuteActualizarInv(object p) { return true; }
        public async void ExecuteActualizarInv(object p)
        {
            await ConsultarInventarios();
        }
        public DelegateCommandBase MostrarParmsImpresionCommand { get; set; }
        public bool CanExecuteMostrarParmsImpresion(object p)
        {
            return InventarioActivo != null && InventarioActivo.Header != null && !InventarioActivo.Header.BitEstadoAjustado;
        }
        /// <summary>
        /// Each press flips the panel, but PrepararParaImprimir loads the option lists and
        /// preferences only on the first call.
        /// </summary>
        public async void ExecuteMostrarParmsImpresion(object p)
        {
            MostrarparametrosImpresion = !MostrarparametrosImpresion;
            await PrepararParaImprimir();
        }
        public DelegateCommandBase ImprimirListadoConteoCommand { get; set; }
        public bool CanExecuteImprimirListadoConteo(object p)
        {
            return InventarioActivo != null && InventarioActivo.Header != null && !InventarioActivo.Header.BitEstadoAjustado;
        }
        /// <summary>
        /// Reads FormatoSeleccionado and ModoOrdenarPlanillaSeleccionado, which
        /// PrepararParaImprimir fills, so the print options panel is expected to have been opened
        /// first.
        /// </summary>
        public async void ExecuteImprimirListadoConteo(object p)
        {

            InventarioActivo.Progreso.IniciarProgreso(10, (decimal)5, "Consultando");
            MostrarparametrosImpresion = false;
            var rpt = new ReportHolder("Imprimir", PrintProccessMode.PrintDocumentDirect);
            // The nested calls apply inside-out: AddGenericReport yields the holder, then the
            // count id, the hide-inactive flag, the hide-zero flag, the show-theoretical flag and
            // the sort key are added in that order.
            ReportFuncs.AddParameter(ReportFuncs.AddParameter(ReportFuncs.AddParameter(ReportFuncs.AddParameter(ReportFuncs.AddParameter(
                 await ReportFuncs.AddGenericReport(rpt, ReporteFormatoSeleccionado(), 0, Context), ParmsAllowed.NumIdInvAjustes, InventarioActivo.Header.NumIdInventarioFisico),
                 ParmsAllowed.Ocultarinactivos, Ocultarinactivos), ParmsAllowed.OcultarItemsCero, OcultarItemsCero),
                 ParmsAllowed.MostrarTeorico, MostrarTeorico), ParmsAllowed.ModoOrdenarPlanillaConteo, ModoOrdenarPlanillaSeleccionado.Key);
            // Printing is queued as a task under the name "REPORTSPrintDocByDocId" rather than
            // rendered here.
            await TaskFuncs.PutTaskAsync("REPORTSPrintDocByDocId", rpt, Context);
            InventarioActivo.Progreso.FinalizarProgreso();
        }
        /// <summary>
        /// Maps the format key to a report; for example, Key 3 yields
        /// ConteoInvFisicoPaginadoPorLinea, and any key outside 1–4 falls back to the same report
        /// as Key 1.
        /// </summary>
        ReportesEmpresa ReporteFormatoSeleccionado()
        {
            switch (FormatoSeleccionado.Key)
            {
                case 1:
                    return ReportesEmpresa.ConteoInvFisicoPorLineaGrupoItem;
                case 2:
                    return ReportesEmpresa.ConteoInvFisicoPorItem;
                case 3:
                    return ReportesEmpresa.ConteoInvFisicoPaginadoPorLinea;
                case 4:
                    return ReportesEmpresa.ConteoInvFisicoPaginadoPorGrupo;
                default:
                    return ReportesEmpresa.ConteoInvFisicoPorLineaGrupoItem;
            }
        }
        public DelegateCommandBase SendToExcelCommand { get; set; }
        public bool CanExecuteSendToExcel(object p)
        {
            return true;
        }
        /// <summary>
        /// The runtime type of p picks the export: the adjustment report, the count detail or the
        /// snapshot. File names combine a label, the count id and the count name.
        /// </summary>
        public async void ExecuteSendToExcel(object p)
        {
            var iA = p as AsyncObservableCollection<InformeAjuste>;
            if (iA != null)
            {
                await Funcs.SendToExcel(iA.ToList(), "Informe del Ajuste" + "-" + InventarioActivo.Header.NumIdInventarioFisico + "-" + InventarioActivo.Header.StrNombreInventario, InventarioActivo.Progreso, Context);
            }
            var iC = p as AsyncObservableCollection<Merlin_Inv_InventarioFisico_Detalle>;
            if (iC != null)
            {

                // Count rows are flattened into anonymous objects so the sheet gets the item
                // description instead of the navigation object.
                await Funcs.SendToExcel(iC.ToList().Select(s => new
                {
                    s.NumIdInventarioFisico,
                    s.IntIdConteo,
                    s.NumIdTransaccion,
                    s.NumIdConcepto,
                    descripcion = s.Merlin_ConceptosFacturacion.StrDescripcionConcepto,
                    s.NumCantidad,
                    s.NumCosto,
                    s.StrUsuarioCrea,
                    s.DatFechaCrea
                }).ToList(), $"Conteo" + "-" + InventarioActivo.Header.NumIdInventarioFisico + "-" + InventarioActivo.Header.StrNombreInventario, InventarioActivo.Progreso, Context);
            }
            var aIns = p as AsyncObservableCollection<Merlin_Inv_InventarioFisico_Instantanea>;
            if (aIns != null)
            {
                // Snapshot rows carry barcode and description plus three columns fixed at zero:
                // enMano, existenciaActual and corregido.
                var datos = aIns.ToList().Select(s => new
                {
                    s.NumIdInventarioFisico,
                    s.NumIdConcepto,
                    s.Merlin_ConceptosFacturacion.StrCodBarras,
                    s.Merlin_ConceptosFacturacion.StrDescripcionConcepto,
                    s.NumCantidad,
                    s.NumCostoUnitario,
                    s.NumCostoTotal,
                    enMano = 0, existenciaActual = 0, corregido = 0
                }).ToList();
                var nombreArchivo  =  $"Detalle Instantánea." + "-" + InventarioActivo.Header.NumIdInventarioFisico + "-" + InventarioActivo.Header.StrNombreInventario;
                // This overload names the folder "InventarioFisico" and the sheet
                // "ItemsInventario"; afterwards the user's documents folder for that name is
                // opened unless it is already open.
                await Funcs.SendToExcel(datos, "InventarioFisico", nombreArchivo, "ItemsInventario", InventarioActivo.Progreso, Context);
                var path = FileHelper.DocumentsFolder("InventarioFisico", Context.UserName);
                long handle;
                var isOpen = FileHelper.IsFolderOpen(path, out handle, false);
                if (!isOpen)
                {
                    FileHelper.OpenFolder(path);
                }
            }
        }
        public DelegateCommandBase PreguntarAceptaConteoCommand { get; set; }
        public bool CanExecutePreguntarAceptaConteo(object p) { return true; }
        /// <summary>
        /// Only raises the confirmation flag; the actual import happens when
        /// ImportarConteoExcelCommand receives the answer.
        /// </summary>
        public void ExecutePreguntarAceptaConteo(object p)
        {
            this.PregutarAceptaImportarConteo = true;
        }

        public DelegateCommandBase ImportarConteoExcelCommand { get; set; }
        public bool CanExecuteImportarConteoExcel(object p) { return true; }

        /// <summary>
        /// p must be a string answer; it is passed unchanged to ImportarConteo, which validates it.
        /// </summary>
        public async void ExecuteImportarConteoExcel(object p)
        {
            await ImportarConteo((string)p);
        }
        #endregion
        #region Metodos
        /// <summary>
        /// Returns true only when the item is already included. A new item is fetched and appended,
        /// yet the method still returns false; for example, searching id 42 with 42 absent adds it
        /// and returns false.
        /// </summary>
        async Task<bool> ItemEncontrado(SearchResults arg1, object arg2)
        {
            var ok = false;
            if (arg1 != null)
            {
                if (arg1.Key is decimal)
                {
                    var id = (decimal)arg1.Key;
                    var item = InventarioActivo.ItemIncluidos.Where(x => x.NumIdConcepto == id).FirstOrDefault();
                    if (item != null)
                    {
                        ok = true;
                    }
                    else
                    {
                        var infoItem = await InvFuncs.GetItemInventariablesByIdAsync(id, Context);
                        if (infoItem != null)
                            InventarioActivo.ItemIncluidos.Add(infoItem);
                    }
                }
            }
            RefreshCommands();
            return ok;
        }

        /// <summary>
        /// Nulling RegistroActualDetalle first makes the next assignment a change from null. In POS
        /// capture mode the quantity is preset to 1 and focus returns to the item search for the
        /// next scan; otherwise focus goes to the quantity field. Always returns false.
        /// </summary>
        async Task<bool> ItemEncontradoConteo(SearchResults arg1, object arg2)
        {
            var id = 0m;
            if (arg1 != null)
            {
                if (arg1.Key is decimal)
                {
                    id = (decimal)arg1.Key;
                    InventarioActivo.RegistroActualDetalle = null;
                    InventarioActivo.RegistroActualDetalle = await InvFuncs.GetDetalleConteoParaItemAsync(InventarioActivo, id);
                    if (InventarioActivo.Header.CapturaTipoPOS)
                    {
                        InventarioActivo.RegistroActualDetalle.NumCantidad = 1;
                        InventarioActivo.FocusBusquedaItemConteo();
                    }
                    else
                    {
                        InventarioActivo.FocusCantidad();
                    }

                }
            }
            return false;
        }

        /// <summary>
        /// Loads the adjustment report on first use, then selects the line for the searched concept
        /// id; always returns false.
        /// </summary>
        async Task<bool> ItemEncontradoAjuste(SearchResults arg1, object arg2)
        {
            if (InventarioActivo.InformeAjustes == null)
                await ActualizarInformeAjuste();
            if (arg1 != null)
            {
                if (arg1.Key is decimal)
                {
                    var id = (decimal)arg1.Key;
                    ItemInfoAjusteSeleccionado = null;
                    ItemInfoAjusteSeleccionado = InventarioActivo.InformeAjustes.Where(x => x.NumIdConcepto == id).FirstOrDefault();
                }
            }
            return false;
        }

        /// <summary>
        /// Warehouses are loaded first so BodegaEncontrada can match against them. If the filtered
        /// query returns nothing, the filter is cleared and the query repeated. When even that is
        /// empty, a blank engine with InstantaneaGenerada set to true becomes active, which keeps
        /// the snapshot command disabled.
        /// </summary>
        async Task ConsultarInventarios()
        {
            Bodegas = new AsyncObservableCollection<Merlin_INV_Bodegas>(await InvFuncs.GetBodegasAsync(Context));
            this.Ocupado = true;
            this.Inventarios = new AsyncObservableCollection<EngineInventarioFisico>(await InvFuncs.GetInventariosFisicos( SoloPorAjustar, Context));
            if (Inventarios.Count() == 0)
            {
                SoloPorAjustar = false;
                this.Inventarios = new AsyncObservableCollection<EngineInventarioFisico>(await InvFuncs.GetInventariosFisicos( SoloPorAjustar, Context));
            }
            var ingvinfo = Inventarios.FirstOrDefault();
            if (ingvinfo == null)
            {
                ingvinfo = new EngineInventarioFisico();
                ingvinfo.InstantaneaGenerada = true;
            }
            InventarioActivo = ingvinfo;
            InventarioActivo.Progreso.FinalizarProgreso();
            this.Ocupado = false;
        }

        async Task ActualizarArbolEstructura()
        {
            EstructuraClasificacion = new AsyncObservableCollection<Merlin_ConceptosFacturacion_Clases>();
            var infoClasificacionItems = await InvFuncs.GetEstructuraInventariablesAsync(Context);

            void WorkWithClase(Merlin_ConceptosFacturacion_Clases tmpClase)
            {
                // Descriptions come from the first row of each group of rows, so rows sharing a
                // line id are expected to share its description.
                var lineas = infoClasificacionItems.Where(y => y.NumIdClaseProducto == tmpClase.NumIdClaseProducto).GroupBy(g => g.NumIdLineaProducto).Select(x => new ItemEstructura
                {
                    Parent = tmpClase.NumIdClaseProducto,
                    Id = x.Key,
                    Descripcion = x.First().StrDescripcionLinea,
                }).Distinct().ToList();
                foreach (var linea in lineas)
                {
                    var tmpLinea = new Merlin_ConceptosFacturacion_Lineas
                    {
                        NumIdClaseProducto = tmpClase.NumIdClaseProducto,
                        NumIdLineaProducto = linea.Id,
                        StrDescripcion = linea.Descripcion,
                        Merlin_ConceptosFacturacion_Grupos = new System.Collections.ObjectModel.ObservableCollection<Merlin_ConceptosFacturacion_Grupos>()
                    };
                    WorkWithLinea(tmpLinea);
                    tmpClase.Merlin_ConceptosFacturacion_Lineas.Add(tmpLinea);
                    // Handlers are attached only after each node is fully initialised, so the
                    // initialiser's assignments do not start the selection cascade.
                    tmpLinea.PropertyChanged += Linea_PropertyChanged;
                }
            }

            void WorkWithLinea(Merlin_ConceptosFacturacion_Lineas tmpLinea)
            {
                var grupos = infoClasificacionItems.Where(y => y.NumIdLineaProducto == tmpLinea.NumIdLineaProducto).GroupBy(g => g.NumIdGrupoProducto).Select(x => new ItemEstructura
                {
                    Parent = tmpLinea.NumIdLineaProducto,
                    Id = x.Key,
                    Descripcion = x.First().StrDescripcion
                }).Distinct().ToList();
                foreach (var grupo in grupos)
                {
                    var tmpGrupo = new Merlin_ConceptosFacturacion_Grupos
                    {
                        NumIdLineaProducto = tmpLinea.NumIdLineaProducto,
                        NumIdGrupoProducto = grupo.Id,
                        StrDescripcion = grupo.Descripcion,
                    };
                    tmpLinea.Merlin_ConceptosFacturacion_Grupos.Add(tmpGrupo);
                    tmpGrupo.PropertyChanged += Grupo_PropertyChanged;
                }
            }

            var clases = infoClasificacionItems.GroupBy(g => g.NumIdClaseProducto).Select(s => new ItemEstructura { Parent = 0, Id = s.Key, Descripcion = s.First().StrDescripcionClase }).ToList();
            // The lock is taken on the freshly created collection while it is filled.
            lock (this.EstructuraClasificacion)
            {

                foreach (var clase in clases)
                {
                    var claseNueva = new Merlin_ConceptosFacturacion_Clases
                    {
                        NumIdClaseProducto = clase.Id,
                        StrDescripcion = clase.Descripcion,
                        Merlin_ConceptosFacturacion_Lineas = new System.Collections.ObjectModel.ObservableCollection<Merlin_ConceptosFacturacion_Lineas>()
                    };
                    WorkWithClase(claseNueva);
                    EstructuraClasificacion.Add(claseNueva);
                    claseNueva.PropertyChanged += Clase_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Temporary holder for one tree node's id, description and parent id while
        /// ActualizarArbolEstructura groups the rows.
        /// </summary>
        class ItemEstructura
        {
            public decimal Parent { get; set; }
            public decimal Id { get; set; }
            public string Descripcion { get; set; }
        }

        /// <summary>
        /// Reacts to any property change on a group, not only IsSelected, by syncing that group's
        /// items and refreshing commands.
        /// </summary>
        private async void Grupo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is Merlin_ConceptosFacturacion_Grupos g)
            {
                await ProcesarItemsGrupo(g);
                RefreshCommands();
            }
        }

        /// <summary>
        /// Deselecting removes every included item of the group. Selecting fetches the group's
        /// items and adds only concept ids not yet present; for example, included {5, 7} and group
        /// items {7, 9} add only 9.
        /// </summary>
        async Task ProcesarItemsGrupo(Merlin_ConceptosFacturacion_Grupos g)
        {
            if (!g.IsSelected)
            {
                InventarioActivo.ItemIncluidos.Where(x => x.NumIdGrupoProducto == g.NumIdGrupoProducto).ToList().ForEach(i => InventarioActivo.ItemIncluidos.Remove(i));
            }
            if (g.IsSelected)
            {                
              var itemsGrupo =  await InvFuncs.GetItemsInventariablesByGroupAsync(g.NumIdGrupoProducto, Context);
              if (itemsGrupo != null)
                  InventarioActivo.ItemIncluidos.AddRange(itemsGrupo.Where(x=> !InventarioActivo.ItemIncluidos.Select(s=> s.NumIdConcepto).Contains(x.NumIdConcepto)).ToList());
            }
        }

        /// <summary>
        /// Copies the line's selection onto each of its groups, and each group's own handler then
        /// updates ItemIncluidos.
        /// </summary>
        private void Linea_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is Merlin_ConceptosFacturacion_Lineas a)
            {
                foreach (var grupo in a.Merlin_ConceptosFacturacion_Grupos)
                {
                    grupo.IsSelected = a.IsSelected;
                }
                RefreshCommands();
            }
        }

        /// <summary>
        /// Copies the class's selection onto each of its lines, which continue the cascade down to
        /// groups and items.
        /// </summary>
        private void Clase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is Merlin_ConceptosFacturacion_Clases a)
            {
                foreach (var linea in a.Merlin_ConceptosFacturacion_Lineas)
                {
                    linea.IsSelected = a.IsSelected;
                }
                RefreshCommands();
            }
        }
        /// <summary>
        /// Matches the search key, cast to int, against the warehouses loaded by
        /// ConsultarInventarios and stores the match (or null) on the active header. Returns false
        /// only when no count is active.
        /// </summary>
        async Task<bool> BodegaEncontrada(SearchResults arg1, object arg2)
        {
            var ie = InventarioActivo;
            if (ie != null)
            {
                ie.Header.Merlin_INV_Bodegas = Bodegas.Where(x => x.IntIdBodega == (int)arg1.Key).FirstOrDefault();
                await ActualizarBodegaSeleccionada();
                return true;
            }
            return false;
        }

        async Task ActualizarBodegaSeleccionada()
        {
            // The null-conditional chain passes null as the warehouse id when there is no active
            // count or header.
            BusqBodega.SelectedItem = await SearchFuncs.GetBodegaById(InventarioActivo?.Header?.IntIdBodega, Context);
        }

        /// <summary>
        /// Blocks a second preparation from starting while the first one's preference reads are
        /// still awaited.
        /// </summary>
        bool PreparandoImpresion { get; set; }
        /// <summary>
        /// Runs once, while ModoOrdenarPlanillaConteo is still null. Preference defaults are format
        /// 2, sort mode 1, hide inactive true, hide zero false and show theoretical false. Each
        /// assignment also passes through the handler, so GuardarPreferencias writes the value
        /// straight back. A stored key missing from the lists leaves the selection null.
        /// </summary>
        async Task PrepararParaImprimir()
        {
            if (ModoOrdenarPlanillaConteo == null && !PreparandoImpresion)
            {
                PreparandoImpresion = true;
                FormatosDisponibles =  new AsyncObservableCollection<IntEnumList> {
                           new IntEnumList {Key = 1, Descripcion = "Formato de captura por Linea/Grupo/Item." },
                         new IntEnumList {Key = 2, Descripcion = "Formato de captura por Item." },
                         new IntEnumList {Key = 3, Descripcion = "Formato de Captura por linea y grupo Paginado por línea" },
                         new IntEnumList {Key = 4, Descripcion = "Conteo de inventario por Grupo / Item Paginado grupo." }
                     };
                var formatoPreferido = await Funcs.GetPreferenceValue(PreferenciasUsuarioEnum.ParametroImprimirInvFisico, (int)2, this.Context);
                FormatoSeleccionado = this.FormatosDisponibles.Where(x => x.Key == formatoPreferido).FirstOrDefault();
                ModoOrdenarPlanillaConteo = new AsyncObservableCollection<IntEnumList> {
                         new IntEnumList {Key = 1, Descripcion = "Ordenar alfabeticamente por Linea, Grupo e Item." },
                        new IntEnumList { Key = 2, Descripcion = "Ordernar por nombre del item." },
                        new IntEnumList { Key = 3, Descripcion = "Ordernar por Identificador del item." } ,
                        new IntEnumList { Key = 4, Descripcion = "Ordenar por  grupo e Item alfabéticamente." }
                     };
                var modoPreferido = await Funcs.GetPreferenceValue(PreferenciasUsuarioEnum.ModoOrdenarPlanillaConteo, (int)1, this.Context);
                ModoOrdenarPlanillaSeleccionado = this.ModoOrdenarPlanillaConteo.Where(x => x.Key == modoPreferido).FirstOrDefault();
                Ocultarinactivos = await Funcs.GetPreferenceValue(PreferenciasUsuarioEnum.ParmProccesPlanillaOcultarItemsInactivos, true, this.Context);
                OcultarItemsCero = await Funcs.GetPreferenceValue(PreferenciasUsuarioEnum.ParmProccesPlanillaOcultarItemsEnCero, false, this.Context);
                MostrarTeorico = await Funcs.GetPreferenceValue(PreferenciasUsuarioEnum.ParmMostrarTeoricoDetalle, false, this.Context);
                PreparandoImpresion = false;
            }
        }
        /// <summary>
        /// Only the five print-option names are persisted, each to its own preference key; any
        /// other property name does nothing.
        /// </summary>
        async Task GuardarPreferencias( string propertyName)
        {
            if ((new string[] { "FormatoSeleccionado", "ModoOrdenarPlanillaSeleccionado", "Ocultarinactivos", "OcultarItemsCero", "MostrarTeorico" }).Contains(propertyName))
                switch (propertyName)
                {
                    case "FormatoSeleccionado":
                        await Funcs.SetValue(PreferenciasUsuarioEnum.ParametroImprimirInvFisico, FormatoSeleccionado.Key, this.Context);
                        break;
                    case "ModoOrdenarPlanillaSeleccionado":
                        await Funcs.SetValue(PreferenciasUsuarioEnum.ModoOrdenarPlanillaConteo, ModoOrdenarPlanillaSeleccionado.Key, this.Context);
                        break;
                    case "Ocultarinactivos":
                        await Funcs.SetValue(PreferenciasUsuarioEnum.ParmProccesPlanillaOcultarItemsInactivos, this.Ocultarinactivos, this.Context);
                        break;
                    case "OcultarItemsCero":
                        await Funcs.SetValue(PreferenciasUsuarioEnum.ParmProccesPlanillaOcultarItemsEnCero, this.OcultarItemsCero, this.Context);
                        break;
                    case "MostrarTeorico":
                        await Funcs.SetValue(PreferenciasUsuarioEnum.ParmMostrarTeoricoDetalle, this.MostrarTeorico, this.Context);
                        break;
                }
        }

        bool _AceptaImportarConteo;
        public bool AceptaImportarConteo { get => _AceptaImportarConteo; set=> SetProperty(ref _AceptaImportarConteo , value); }
        bool _PregutarAceptaImportarConteo;
        /// <summary>
        /// Raised by PreguntarAceptaConteoCommand and cleared at the start of ImportarConteo
        /// whatever the answer.
        /// </summary>
        public bool PregutarAceptaImportarConteo { get => _PregutarAceptaImportarConteo; set => SetProperty(ref _PregutarAceptaImportarConteo, value); }
        /// <summary>
        /// Only the exact strings "true" or "false" pass, so "True" is rejected even though
        /// bool.Parse would accept it, and only "true" goes on to pick a file. On a valid import
        /// the list is reloaded, the same count is reselected by id and its current count is set to
        /// 1, with 500 ms pauses between the steps. On an invalid import the returned engine
        /// becomes the active count.
        /// </summary>
        async Task ImportarConteo(string respuesta)
        {
            var respuestasValidas = new List<string>() { "true", "false" };
            PregutarAceptaImportarConteo = false;
            if (respuestasValidas.Contains(respuesta) && bool.Parse(respuesta))
            {
                var path = ExcelExtensions.GetExcelFile();
                if (path != null && File.Exists(path))
                {
                    var  inv = await Conteos.ImportarDesdeArchivoAsync(path,Context, InventarioActivo.Progreso);
                    if (inv.IsValid)
                    {
                        // The id is captured before ConsultarInventarios replaces
                        // InventarioActivo, so the same count can be found again afterwards.
                        var idInv = InventarioActivo.Header.NumIdInventarioFisico;
                        await Task.Delay(500);
                        await ConsultarInventarios();
                        await Task.Delay(500);
                        InventarioActivo = Inventarios.Where(x => x.Header.NumIdInventarioFisico == idInv).FirstOrDefault();
                        InventarioActivo.ConteoActual = 1;
                        await Task.Delay(500);
                        RefreshCommands();
                    }
                    else {
                        InventarioActivo = inv;
                    }
                }
            }
        }
        #endregion
    }
}
