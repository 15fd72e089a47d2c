/*
 * Drives a screen for reviewing suggested price changes item by item and for printing shelf price
 * labels. Init fills the print modes, search parameters, date range and commands, then subscribes
 * to its own PropertyChanged before setting Starter, which the handler answers by loading the
 * items to review. Selecting an item lazily loads its per-list prices and hooks each price row, so
 * that editing a margin or a suggested price recalculates through ItemFuncs. Changing any label
 * filter re-runs validation into EstadoValidar. Commands hand the view model's state and Context
 * to ItemFuncs, and RefreshCommands re-evaluates the enablement that depends on the selected row
 * or the item list.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class CambioDePrecioAutomaticoVM : BaseModel
    {
        #region Variables miembro

        /// <summary>
        /// Print modes offered to the user; Init fills it with six entries, one per label print
        /// mode.
        /// </summary>
        private AsyncObservableCollection<IntEnumList> _ModosImpresion;
        private IntEnumList _ModoImpresionSeleccionado;

        private DateTime _FechaInicial;
        private DateTime _FechaFinal;

        /// <summary>
        /// Item and group filters passed unchanged to label validation and printing; both start at
        /// 0 until the user picks one.
        /// </summary>
        private decimal _IdItem;
        private decimal _IdGrupo;

        /// <summary>
        /// Search parameters built without a result callback, unlike BusqItem, so picking a result
        /// here changes no selection in this class.
        /// </summary>
        private IEasySearchParms _BusqItemFlejes;
        private IEasySearchParms _BusqGrupoFlejes;

        /// <summary>
        /// Free text passed as-is to label validation and printing; its format is interpreted by
        /// ItemFuncs.
        /// </summary>
        private string _ListaDeItems;
        #endregion

        #region Comandos

        #endregion

        #region Constructores
        public CambioDePrecioAutomaticoVM(DapperContext context)
        {
            Init(context);
        }

        /// <summary>
        /// Falls back to the context returned by Cx.Default().
        /// </summary>
        public CambioDePrecioAutomaticoVM()
        {
            Init(Cx.Default());
        }
        #endregion

        #region Propiedades
        public DapperContext Context { set; get; }

        public AsyncObservableCollection<IntEnumList> ModosImpresion { get => _ModosImpresion; set => SetProperty(ref _ModosImpresion, value); }
        public IntEnumList ModoImpresionSeleccionado { get => _ModoImpresionSeleccionado; set => SetProperty(ref _ModoImpresionSeleccionado, value); }
        public DateTime FechaInicial { get => _FechaInicial; set => SetProperty(ref _FechaInicial, value); }
        public DateTime FechaFinal { get => _FechaFinal; set => SetProperty(ref _FechaFinal, value); }
        public decimal IdItem { get => _IdItem; set => SetProperty(ref _IdItem, value); }
        public decimal IdGrupo { get => _IdGrupo; set => SetProperty(ref _IdGrupo, value); }
        public IEasySearchParms BusqItemFlejes { get => _BusqItemFlejes; set => SetProperty(ref _BusqItemFlejes, value); }
        public IEasySearchParms BusqGrupoFlejes { get => _BusqGrupoFlejes; set => SetProperty(ref _BusqGrupoFlejes, value); }
        public string ListaDeItems { get => _ListaDeItems; set => SetProperty(ref _ListaDeItems, value); }

        /// <summary>
        /// Built in Init with ItemEnContrado as its callback, so a search result moves ItemActual
        /// to the matching row of ItemsParaCambio.
        /// </summary>
        private IEasySearchParms _BusqItem;
        public IEasySearchParms BusqItem
        {
            get { return _BusqItem; }
            set { SetProperty(ref _BusqItem, value); }
        }

        private bool _Starter;
        /// <summary>
        /// Holds no data of its own; setting it is what the PropertyChanged handler answers by
        /// running ActualizarItems.
        /// </summary>
        public bool Starter
        {
            get { return _Starter; }
            set { SetProperty(ref _Starter, value); }
        }

        private AsyncObservableCollection<Merlin_ConceptosFacturacion_Costos> _ItemsParaCambio;
        /// <summary>
        /// Replaced with a new collection on each reload rather than cleared and refilled.
        /// </summary>
        public AsyncObservableCollection<Merlin_ConceptosFacturacion_Costos> ItemsParaCambio
        {
            get { return _ItemsParaCambio; }
            set { SetProperty(ref _ItemsParaCambio, value); }
        }

        private Merlin_ConceptosFacturacion_Costos _ItemActual;
        public Merlin_ConceptosFacturacion_Costos ItemActual
        {
            get { return _ItemActual; }
            set { SetProperty(ref _ItemActual, value); }
        }

        private ProgresoTarea _Progreso;
        public ProgresoTarea Progreso
        {
            get { return _Progreso; }
            set { SetProperty(ref _Progreso, value); }
        }

        private string _Titulo;
        public string Titulo
        {
            get { return _Titulo; }
            set { SetProperty(ref _Titulo, value); }
        }

        private AsyncObservableCollection<Merlin_ListasPrecios> _ListasDePrecios;
        public AsyncObservableCollection<Merlin_ListasPrecios> ListasDePrecios { get => _ListasDePrecios; set => SetProperty(ref _ListasDePrecios, value); }

        private Merlin_ListasPrecios _ListaPreciosSeleccionada;
        public Merlin_ListasPrecios ListaPreciosSeleccionada { get => _ListaPreciosSeleccionada; set => SetProperty(ref _ListaPreciosSeleccionada, value); }

        /// <summary>
        /// Set once the label dialog has its price lists and a validation result;
        /// ExecuteCancelarPrintEtiquetas resets it.
        /// </summary>
        private bool _Imprimiendo;
        public bool Imprimiendo { get => _Imprimiendo; set => SetProperty(ref _Imprimiendo, value); }
        /// <summary>
        /// Re-entrancy guard for Precio_PropertyChanged, because recalculating prices raises
        /// PropertyChanged again on the same price rows.
        /// </summary>
        private bool ActualizandoPrecio { get; set; }
        #endregion

        #region Metodos

        /// <summary>
        /// Names of the label filter properties; a change to any of them re-validates the label
        /// parameters.
        /// </summary>
        readonly List<string> PropiedadesImprEtiquetas = new List<string>()
        {
            nameof(ModoImpresionSeleccionado),
            nameof(FechaInicial),
            nameof(FechaFinal),
            nameof(IdItem),
            nameof(IdGrupo),
            nameof(ListaPreciosSeleccionada),
            nameof(ListaDeItems)
        };
        /// <summary>
        /// Order matters here: Context must be set before the search parameters use it, the
        /// commands must exist before the handler calls RefreshCommands, and the subscription must
        /// come before Starter is set for the first load to run.
        /// </summary>
        void Init(DapperContext context)
        {
            Context = context;

            var listaModIni = new AsyncObservableCollection<IntEnumList>();
            listaModIni.Add(new IntEnumList { Key = (int)ModoImpresionEtiquetaEstanteria.ListaEntera, Descripcion = nameof(ModoImpresionEtiquetaEstanteria.ListaEntera).UpperSeparatedToSpaceSeparated() });
            listaModIni.Add(new IntEnumList { Key = (int)ModoImpresionEtiquetaEstanteria.SoloModificados, Descripcion = nameof(ModoImpresionEtiquetaEstanteria.SoloModificados).UpperSeparatedToSpaceSeparated() });
            listaModIni.Add(new IntEnumList { Key = (int)ModoImpresionEtiquetaEstanteria.SoloEsteItem, Descripcion = nameof(ModoImpresionEtiquetaEstanteria.SoloEsteItem).UpperSeparatedToSpaceSeparated() });
            listaModIni.Add(new IntEnumList { Key = (int)ModoImpresionEtiquetaEstanteria.SoloEsteGrupo, Descripcion = nameof(ModoImpresionEtiquetaEstanteria.SoloEsteGrupo).UpperSeparatedToSpaceSeparated() });
            listaModIni.Add(new IntEnumList { Key = (int)ModoImpresionEtiquetaEstanteria.ModifSoloEsteItem, Descripcion = nameof(ModoImpresionEtiquetaEstanteria.ModifSoloEsteItem).UpperSeparatedToSpaceSeparated() });
            listaModIni.Add(new IntEnumList { Key = (int)ModoImpresionEtiquetaEstanteria.ModifSoloEsteGrupo, Descripcion = nameof(ModoImpresionEtiquetaEstanteria.ModifSoloEsteGrupo).UpperSeparatedToSpaceSeparated() });
            ModosImpresion = listaModIni;
            // ListaEntera is the default mode; validation and printing cast
            // ModoImpresionSeleccionado.Key, so they expect a selection to be present.
            ModoImpresionSeleccionado = listaModIni.Where(x => x.Key == (int)ModoImpresionEtiquetaEstanteria.ListaEntera).FirstOrDefault();

            BusqItemFlejes = SearchFuncs.GetSearchItemParms(Context, TipoDeItem.Flejes, null, null, null);
            BusqGrupoFlejes = SearchFuncs.GetSearchGrupoItemParms(Context, null, null, null, null);

            BusqItem = SearchFuncs.GetSearchItemParms(Context, TipoDeItem.Flejes, ItemEnContrado, null, null);

            // The default range is the last 30 days, and both ends keep the current time of day:
            // at 15:00 now, FechaInicial is 15:00 thirty days earlier.
            FechaFinal = DateTime.Now;
            FechaInicial = FechaFinal.AddDays(-30);

            DelegateCommands();
            Progreso = new ProgresoTarea();
            PropertyChanged += CambioDePrecioAutomaticoVM_PropertyChanged;
            Starter = true;
        }

        /// <summary>
        /// The branches are exclusive, and RefreshCommands runs after whichever one was awaited.
        /// ActualizarItems sets ItemActual, which re-enters this handler and loads the first item's
        /// prices before the outer call continues.
        /// </summary>
        private async void CambioDePrecioAutomaticoVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == nameof(Starter))
            {
                await ActualizarItems();
            }
            else if(e.PropertyName == nameof(ItemActual) && ItemActual != null)
            {
                // Reads ItemActual.Merlin_ConceptosFacturacion without a null check, so every
                // loaded row must carry its concept.
                Titulo = Labels.GENERAL_PreciosSugeridosPorLista + ": " +
                                    ItemActual.Merlin_ConceptosFacturacion.StrDescripcionConcepto;
                await ActualizarPrecios();
            }
            else if(PropiedadesImprEtiquetas.Contains(e.PropertyName))
            {
                // Keeps EstadoValidar current while the user edits the label filters, not only
                // when printing.
                await ValidarImpresionEtiquetas();
            }
            RefreshCommands();
        }

        /// <summary>
        /// A margin change recalculates suggested prices for the whole current item, while a
        /// suggested price change adjusts that one row through AjustarTasaCambioPrecioManual. The
        /// flag stops the property changes those calls raise from starting another recalculation.
        /// </summary>
        private async void Precio_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is Merlin_ListaPreciosdetalle precio && !ActualizandoPrecio)
            {
                ActualizandoPrecio = true;
                if (e.PropertyName == nameof(Merlin_ListaPreciosdetalle.NumPorcentajeUtilidad))
                {
                    await ItemFuncs.CalcularPrecioSugeridoAsync(ItemActual, Context);
                }
                else if (e.PropertyName == nameof(Merlin_ListaPreciosdetalle.PrecioSugerido))
                {
                    await ItemFuncs.AjustarTasaCambioPrecioManual(ItemActual, precio, Context);
                }
                ActualizandoPrecio = false;
            }
        }

        #region Comandos
        /// <summary>
        /// Creates all ten commands; each pairs an Execute method with its CanExecute method below.
        /// </summary>
        private void DelegateCommands()
        {
            ConfirmarCambioCommand = new DelegateCommandBase(ExecuteConfirmarCambio, CanExecuteConfirmarCambio);
            RefreshCommand = new DelegateCommandBase(ExecuteRefresh, CanExecuteRefresh);
            IgnorarCambioCommand = new DelegateCommandBase(ExecuteIgnorarCambio, CanExecuteIgnorarCambio);
            ExportarCambioPrecioCommand = new DelegateCommandBase(ExecuteExportarCambioPrecio, CanExecuteExportarCambioPrecio);
            PrintEtiquetaPrecioEstanteriaCommand = new DelegateCommandBase(ExecutePrintEtiquetaPrecioEstanteria, CanExecutePrintEtiquetaPrecioEstanteria);
            PrintEtiquetasCommand = new DelegateCommandBase(ExecutePrintEtiquetas, CanExecutePrintEtiquetas);
            MarcarEtiquetasImpresasCommand = new DelegateCommandBase(ExecuteMarcarEtiquetasImpresas, CanExecuteMarcarEtiquetasImpresas);
            CancelarPrintEtiquetasCommand = new DelegateCommandBase(ExecuteCancelarPrintEtiquetas, CanExecuteCancelarPrintEtiquetas);
            GenerarPdfCommand = new DelegateCommandBase(ExecuteGenerarPdf, CanExecuteGenerarPdf);
            ImportarDeExcelCommand = new DelegateCommandBase(ExecuteImportarDeExcel, CanExecuteImportarDeExcel);
        }

        /// <summary>
        /// Only these five are re-evaluated; the print, cancel, mark and import commands always
        /// return true from CanExecute.
        /// </summary>
        private void RefreshCommands()
        {
            RefreshCommand.RaiseCanExecuteChanged();
            ConfirmarCambioCommand.RaiseCanExecuteChanged();
            IgnorarCambioCommand.RaiseCanExecuteChanged();
            ExportarCambioPrecioCommand.RaiseCanExecuteChanged();
            GenerarPdfCommand.RaiseCanExecuteChanged();
        }
        public DelegateCommandBase RefreshCommand { get; set; }
        public bool CanExecuteRefresh(object p)
        {
            return true;
        }
        public async void ExecuteRefresh(object p)
        {
            await ActualizarItems();
            RefreshCommands();
        }

        public DelegateCommandBase IgnorarCambioCommand { get; set; }
        public bool CanExecuteIgnorarCambio(object p)
        {
            // The command parameter is expected to be the row; any other parameter, or a row
            // already updated, disables the command.
            return p is Merlin_ConceptosFacturacion_Costos item && ! item.PrecioActualizado;
        }
        public async void ExecuteIgnorarCambio(object p)
        {
            if(p is Merlin_ConceptosFacturacion_Costos costo)
            {
                await ItemFuncs.IgnorarCambioDePrecio(costo, Context);
                RefreshCommands();
            }
        }

        public DelegateCommandBase ConfirmarCambioCommand { get; set; }
        public bool CanExecuteConfirmarCambio(object p)
        {
            return p is Merlin_ConceptosFacturacion_Costos item && !item.PrecioActualizado;
        }
        /// <summary>
        /// Confirming a row is not followed by a reload of ItemsParaCambio; only command enablement
        /// is refreshed.
        /// </summary>
        public async void ExecuteConfirmarCambio(object p)
        {
            if (p is Merlin_ConceptosFacturacion_Costos costo)
            {
                // Progress is shown only around the save call.
                Progreso.IniciarProgreso(Labels.GENERAL_Guardando);
                await ItemFuncs.ConfirmarCambioDePrecioAsync(costo, Context);
                Progreso.FinalizarProgreso();
                RefreshCommands();
            }
        }

        public DelegateCommandBase ExportarCambioPrecioCommand { get; set; }
        public bool CanExecuteExportarCambioPrecio(object p)
        {
            // With a null collection the comparison is null > 0, which is false, so the command
            // stays disabled.
            return ItemsParaCambio?.Count() > 0;
        }
        public async void ExecuteExportarCambioPrecio(object p)
        {
            await ItemFuncs.ExportarCambioPrecioSugerido(ItemsParaCambio.ToList(), Progreso, Context);
        }

        public DelegateCommandBase PrintEtiquetaPrecioEstanteriaCommand { get; set; }
        public bool CanExecutePrintEtiquetaPrecioEstanteria(object p)
        {
            return true;
        }
        public async void ExecutePrintEtiquetaPrecioEstanteria(object p)
        {
            // Price lists are fetched once on first use, and later openings reuse the same
            // collection.
            if(ListasDePrecios == null)
                ListasDePrecios = new AsyncObservableCollection<Merlin_ListasPrecios>(await ItemFuncs.GetListasPreciosVentasAsync(Context));

            // Validates before raising Imprimiendo, so the label dialog opens with a current
            // validation result.
            await ValidarImpresionEtiquetas();
            Imprimiendo = true;
        }

        public DelegateCommandBase PrintEtiquetasCommand { get; set; }
        public bool CanExecutePrintEtiquetas(object p)
        {
            return true;
        }
        public async void ExecutePrintEtiquetas(object p)
        {
            // Clears earlier validation messages first; the view model itself is passed in
            // alongside the filters, and a missing price list is sent as id 0.
            this.EstadoValidar.Clean();
            await ItemFuncs.PrintEtiquetasPrecioEstanteriaAsync(this, (ModoImpresionEtiquetaEstanteria)ModoImpresionSeleccionado.Key,
                ListaPreciosSeleccionada?.IntIdLista ?? 0, IdGrupo, IdItem, FechaInicial, FechaFinal, ListaDeItems,  Context);
        }
        public DelegateCommandBase GenerarPdfCommand { get; set; }
        public bool CanExecuteGenerarPdf(object p)
        {
            return true;
        }
        public async void ExecuteGenerarPdf(object p)
        {
            // The file name is "Etiquetas" plus the current time from ToAnsiPlain; an empty or
            // blank path returned by GetPdfFile means nothing is generated.
            var path = Funcs.GetPdfFile($"Etiquetas{DateTime.Now.ToAnsiPlain()}", Context);
            if (!path.IsNullOrEmptyOrWhiteSpace())
            {
                this.EstadoValidar.Clean();
                // Same call as ExecutePrintEtiquetas except for the trailing path argument.
                await ItemFuncs.PrintEtiquetasPrecioEstanteriaAsync(this, (ModoImpresionEtiquetaEstanteria)ModoImpresionSeleccionado.Key,
                ListaPreciosSeleccionada?.IntIdLista ?? 0, IdGrupo, IdItem, FechaInicial, FechaFinal, ListaDeItems, Context, path);
            }

        }


        public DelegateCommandBase CancelarPrintEtiquetasCommand { get; set; }
        public bool CanExecuteCancelarPrintEtiquetas(object p)
        {
            return true;
        }
        public void ExecuteCancelarPrintEtiquetas(object p)
        {
            // Closing the dialog also drops its validation messages.
            this.EstadoValidar.Clean();
            Imprimiendo = false;
        }

        public DelegateCommandBase MarcarEtiquetasImpresasCommand { get; set; }
        public bool CanExecuteMarcarEtiquetasImpresas(object p)
        {
            return true;
        }
        public async void ExecuteMarcarEtiquetasImpresas(object p)
        {
            // Marks every row currently in ItemsParaCambio by its NumIdConcepto, not just the
            // selected row.
            await ItemFuncs.MarcarPreciosEstanteriaComoImpresosAsync(this, 
                ItemsParaCambio.Select(s => s.NumIdConcepto).ToList(), Context);
        }

        public DelegateCommandBase ImportarDeExcelCommand { get; set; }
        public bool CanExecuteImportarDeExcel(object p)
        {
            return true;
        }
        public async void ExecuteImportarDeExcel(object p)
        {
            // Runs only for an existing file; the preliminary report read from it is the input for
            // generating the import script, so the two calls must stay in this order.
            var path = ExcelExtensions.GetExcelFile();
            if (!path.IsNullOrEmptyOrWhiteSpace() && System.IO.File.Exists(path))
            {
                var precios = await ItemFuncs.InformePreeliminarImportarPrecios(path, Progreso, Context);
                await ItemFuncs.GenerarScriptImportarPreciosAsync(precios, Progreso, Context);
            }
        }
        #endregion

        /// <summary>
        /// An empty result leaves ItemActual null, so the handler's ItemActual branch skips loading
        /// prices.
        /// </summary>
        async Task ActualizarItems()
        {
            ItemsParaCambio = new AsyncObservableCollection<Merlin_ConceptosFacturacion_Costos>(await ItemFuncs.GetItemsParaCambioPrecioAsync(Context));
            ItemActual = ItemsParaCambio.FirstOrDefault();
        }

        /// <summary>
        /// Cleans the previous state first so the new IsValid value is not mixed with old messages.
        /// </summary>
        async Task ValidarImpresionEtiquetas()
        {
            this.EstadoValidar.Clean();
            this.EstadoValidar.IsValid = await ItemFuncs.ParametrosValidosImpresionEtiquetasAsync(this, (ModoImpresionEtiquetaEstanteria)ModoImpresionSeleccionado.Key,
                ListaPreciosSeleccionada?.IntIdLista ?? 0, IdGrupo, IdItem, FechaInicial, FechaFinal, ListaDeItems, Context);
        }


        /// <summary>
        /// Prices load only while item.Precios is null, so returning to an item keeps its edited
        /// prices and does not subscribe its rows twice.
        /// </summary>
        async Task ActualizarPrecios()
        {
            var item = ItemActual;
            if (item != null && item.Precios == null)
            {
                item.Precios = item.Precios ?? new AsyncObservableCollection<Merlin_ListaPreciosdetalle>(await ItemFuncs.GetPreciosActualesByItemAsync(item.NumIdConcepto, Context));
                // Suggested prices are calculated before the rows are hooked, so this first
                // calculation does not fire Precio_PropertyChanged.
                await ItemFuncs.CalcularPrecioSugeridoAsync(item, Context);
                foreach (var precio in item.Precios)
                {
                    precio.PropertyChanged += Precio_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Moves ItemActual only when the result key is a decimal that matches a NumIdConcepto in
        /// ItemsParaCambio; otherwise the selection stays as it is, and true is returned in every
        /// case.
        /// </summary>
        private bool ItemEnContrado(SearchResults arg1, object arg2)
        {
            if (arg1 != null)
            {
                if (arg1.Key is decimal key)
                {
                    var item = ItemsParaCambio.Where(x => x.NumIdConcepto == key).FirstOrDefault();
                    if (item != null)
                        ItemActual = item;
                }
            }
            return true;
        }
        #endregion
    }
}
