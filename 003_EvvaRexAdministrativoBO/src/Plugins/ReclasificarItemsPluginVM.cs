/*
 * Drives a WPF screen that exports the items of one product class to Excel, reads an edited sheet
 * back, validates and previews it, and then applies the reclassification of class, line, group,
 * descriptive fields, accounts and taxes. The constructor wires the commands and the field
 * options, then sets Start, whose change notification runs Refresh to load classes, lines and
 * groups. Loading a sheet fills ItemsParaReclasificar, runs ValidarArchivo and clears the preview
 * flags. ImportarExcel then runs Preview on the first click, and Reclasificar only after a valid
 * preview and a Yes confirmation. Reads share the Context connection, while Reclasificar, Limpiar
 * and Predeterminiar work on a cloned one. Every change notification marks the plugin active and
 * re-evaluates all command states.
 */
using Dapper;
using DocumentFormat.OpenXml.Drawing;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.BussinessObjects.Inventario;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Excel;
using EvvaRex.Modelos.Shared.Plugins;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using ExcelRow = EvvaRex.Modelos.Shared.Excel.ExcelRow;

namespace EvvaRex.Administrativo.BO.Plugins
{
    /// <summary>
    /// EstadoValidar, Progreso and SetProperty come from the base view model; the per-row states of
    /// ItemsParaReclasificar are merged into EstadoValidar through JoinSimple.
    /// </summary>
    public class ReclasificarItemsPluginVM : Modelos.Transaccional.EvvaRexViewModelBase
    {
        /// <summary>
        /// Chosen through PreviewFilterMode to decide which preview rows
        /// FiltrarItemParaReclasificar lets through; All skips the state checks entirely.
        /// </summary>
        public enum PreviewFilterModes
        {
            All = 0,
            Errors = 1,
            Warnings = 2,
            Ok = 3
        }

        /// <summary>
        /// One checkbox in the list of fields to update. MemberName is what
        /// GetCamposActualizarSeleccionados hands to the preview and apply calls, and DisplayName
        /// is only the label.
        /// </summary>
        public sealed class CampoActualizarOption : INotifyPropertyChanged
        {
            private bool _IsSelected;

            public string MemberName { get; }
            public string DisplayName { get; }

            public bool IsSelected
            {
                get => _IsSelected;
                // Raises PropertyChanged only on an actual change, so assigning the same value
                // again does not notify the view.
                set
                {
                    if (_IsSelected == value) return;
                    _IsSelected = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelected)));
                }
            }

            /// <summary>
            /// Writes the backing field directly, so the initial selection raises no event.
            /// </summary>
            public CampoActualizarOption(string memberName, string displayName, bool isSelected)
            {
                MemberName = memberName;
                DisplayName = displayName;
                _IsSelected = isSelected;
            }

            public event PropertyChangedEventHandler PropertyChanged;
        }
        /// <summary>
        /// Serves both as the MemberName of the tax option and as the Excel header read into
        /// Impuesto, and the export query also aliases its tax column as Impuesto, so all three
        /// must stay equal.
        /// </summary>
        private const string CampoSeleccionImpuesto = "Impuesto";
        /// <summary>
        /// These two flags gate ExecuteImportarExcel. Preview sets _PreviewGenerated to true and
        /// _PreviewOk to the result's IsValid, while ValidarArchivo and Refresh reset both to
        /// false, so loading a new sheet forces a fresh preview.
        /// </summary>
        private bool _PreviewGenerated;
        private bool _PreviewOk;

        List<ExcelRow> ExcelSheetValues { get; set; } = new List<ExcelRow>();

        private PreviewFilterModes _PreviewFilterMode = PreviewFilterModes.All;

        /// <summary>
        /// Shared connection context for lookups and queries; the methods that write open clones of
        /// it through Cx.CloneOrDefault instead.
        /// </summary>
        private DapperContext Context { get; set; } = Cx.Default();

        /// <summary>
        /// Order matters here. The commands must exist before the handler is attached, because the
        /// handler calls RefreshCommands. CamposActualizar is set before attaching, so its
        /// notification does not reach the handler. Setting Start afterwards is what triggers the
        /// first Refresh.
        /// </summary>
        public ReclasificarItemsPluginVM()
        {
            DelegateCommands();
            InitCamposActualizar();
            PropertyChanged += ReclasificarItemsPluginVM_PropertyChanged;
            Start = true;
            InitBusquesdas();
        }

        private void InitBusquesdas()
        {
            // The callbacks passed here run when the user picks an inventory warehouse or a sales
            // price list, and load the full entity into Bodega or ListaDePreciosBase.
            BusqBodega = SearchFuncs.GetSearchBodegaParms(Context,null,OnSelectedBodegaChanged,TipoBodega.Inventario);

            BusqListaPrecios = SearchFuncs.GetSearchListaPreciosParms(Context, TiposListaPrecios.VENTAS, null, OnListaPreciosChanged);

        }
  
     

        /// <summary>
        /// Loads the chosen price list by the search key converted to int. A null result leaves the
        /// current ListaDePreciosBase unchanged, and the callback always reports true.
        /// </summary>
        private async Task<bool> OnListaPreciosChanged(SearchResults arg1, object arg2)
        {
            if (arg1 != null)
            {
                ListaDePreciosBase = await ItemFuncs.GetListaPreciosByIdAsync(Convert.ToInt32(arg1.Key), Context);
            }

            return true;
        }

        /// <summary>
        /// Same pattern as the price-list callback: the key is converted to int and the warehouse
        /// is loaded into Bodega, and a null result keeps the previous value.
        /// </summary>
        private async Task<bool> OnSelectedBodegaChanged(SearchResults arg1, object arg2)
        {
            if (arg1 != null)
            {
                Bodega = await InvFuncs.GetBodegaByIdAsync(Convert.ToInt32(arg1.Key), Context);
            }
            return true;
        }
        /// <summary>
        /// Runs for every property change of this view model, including those raised by Refresh
        /// itself. It marks the plugin active, runs Refresh only when Start changed, and re-queries
        /// every command, so buttons follow ArchivoCargado, ClaseSeleccionada and the other inputs.
        /// </summary>
        private async void ReclasificarItemsPluginVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PluginActivo = true;
            if (e.PropertyName == nameof(Start))
            {
                await Refresh();
            }
            RefreshCommands();
        }
        /// <summary>
        /// The constructor sets this once; the resulting change notification is what makes the
        /// handler run Refresh.
        /// </summary>
        public bool Start
        {
            get => _Start;
            set => SetProperty(ref _Start, value);
        }
        private bool _Start;
        /// <summary>
        /// Set to true by every property change. Every CanExecute method requires it.
        /// </summary>
        public bool PluginActivo
        {
            get { return _PluginActivo; }
            set
            {
                SetProperty(ref _PluginActivo, value);
            }
        }
        private bool _PluginActivo;
        public string Path
        {
            get { return _Path; }
            set
            {
                SetProperty(ref _Path, value);
            }
        }
        private string _Path;
        public Merlin_ConceptosFacturacion_Clases ClaseSeleccionada
        {
            get { return _ClaseSeleccionada; }
            set
            {
                SetProperty(ref _ClaseSeleccionada, value);
            }
        }
        private Merlin_ConceptosFacturacion_Clases _ClaseSeleccionada;
        /// <summary>
        /// Replacing the collection rebuilds the filtered view, so bindings to
        /// ItemsParaReclasificarView follow the new set of rows.
        /// </summary>
        public AsyncObservableCollection<ReclasificarItemsPlugin> ItemsParaReclasificar
        {
            get { return _ItemsParaReclasificar; }
            set
            {
                if (SetProperty(ref _ItemsParaReclasificar, value))
                {
                    RebuildItemsParaReclasificarView();
                }
            }
        }
        private AsyncObservableCollection<ReclasificarItemsPlugin> _ItemsParaReclasificar;

        /// <summary>
        /// Changing the mode re-runs the existing filter on the current view without rebuilding it.
        /// </summary>
        public PreviewFilterModes PreviewFilterMode
        {
            get => _PreviewFilterMode;
            set
            {
                if (SetProperty(ref _PreviewFilterMode, value))
                {
                    ItemsParaReclasificarView?.Refresh();
                }
            }
        }
        public ICollectionView ItemsParaReclasificarView
        {
            get => _ItemsParaReclasificarView;
            private set => SetProperty(ref _ItemsParaReclasificarView, value);
        }
        private ICollectionView _ItemsParaReclasificarView;

        /// <summary>
        /// GetDefaultView returns the collection's shared default view, so the filter set here
        /// applies to every binding that uses that view. A null collection clears the view.
        /// </summary>
        private void RebuildItemsParaReclasificarView()
        {
            if (ItemsParaReclasificar == null)
            {
                ItemsParaReclasificarView = null;
                return;
            }

            var view = CollectionViewSource.GetDefaultView(ItemsParaReclasificar);
            view.Filter = o => FiltrarItemParaReclasificar(o as ReclasificarItemsPlugin);
            ItemsParaReclasificarView = view;
            ItemsParaReclasificarView.Refresh();
        }

        /// <summary>
        /// Null rows are hidden. Worked cases: a row with an error and a warning shows only under
        /// Errors. A row with only a warning shows under Warnings and also under Ok, because Ok
        /// excludes errors and info messages but not warnings. A row whose EstadoValidar is null
        /// counts as having no messages and shows under Ok.
        /// </summary>
        private bool FiltrarItemParaReclasificar(ReclasificarItemsPlugin row)
        {
            if(row==null) return false;
            if (PreviewFilterMode == PreviewFilterModes.All) return true;

            var estado = row.EstadoValidar;
            var hasError = estado != null && estado.TieneInconsistencias;
            var hasWarn = estado != null && estado.TieneAdvertencias;
            var hasInfo = estado != null && estado.TieneInfo;

            switch (PreviewFilterMode)
            {
                case PreviewFilterModes.Errors:
                    return hasError;
                case PreviewFilterModes.Warnings:
                    return !hasError && hasWarn;
                case PreviewFilterModes.Ok:
                    // “Ok” = sin inconsistencias
                    return !hasError && !hasInfo;
                default:
                    return true;
            }
        }

        public Merlin_ListasPrecios ListaDePreciosBase
        {
            get { return _ListaDePreciosBase; }
            set
            {
                SetProperty(ref _ListaDePreciosBase, value);
            }
        }
        private Merlin_ListasPrecios _ListaDePreciosBase;
        public Merlin_INV_Bodegas Bodega
        {
            get { return _Bodega; }
            set
            {
                SetProperty(ref _Bodega, value);
            }
        }
        private Merlin_INV_Bodegas _Bodega;
        /// <summary>
        /// Reloaded by Refresh. ValidarArchivo matches the sheet's class names against
        /// StrDescripcion here, and Predeterminiar looks up the selected class by id in it.
        /// </summary>
        public AsyncObservableCollection<Merlin_ConceptosFacturacion_Clases> Clases
        {
            get { return _Clases; }
            set
            {
                SetProperty(ref _Clases, value);
            }
        }
        private AsyncObservableCollection<Merlin_ConceptosFacturacion_Clases> _Clases;
        /// <summary>
        /// Lineas and Grupos are loaded by Refresh and filtered in memory by Predeterminiar.
        /// </summary>
        public List<Merlin_ConceptosFacturacion_Lineas> Lineas { get; set; }
        public List<Merlin_ConceptosFacturacion_Grupos> Grupos { get; set; }
        public bool ArchivoCargado
        {
            get { return _ArchivoCargado; }
            set
            {
                SetProperty(ref _ArchivoCargado, value);
            }
        }
        private bool _ArchivoCargado;
        /// <summary>
        /// Filled by ValidarArchivo with the cached item of each row that passed validation.
        /// </summary>
        public List<Merlin_ConceptosFacturacion> Items { get; set; }
        public IEasySearchParms BusqListaPrecios
        {
            get
            {
                return _BusqListaPrecios;
            }
            set
            {
                SetProperty(ref _BusqListaPrecios, value);
            }
        }
        private IEasySearchParms _BusqListaPrecios;


        public IEasySearchParms BusqBodega
        {
            get
            {
                return _BusqBodega;
            }
            set
            {
                SetProperty(ref _BusqBodega, value);
            }
        }
        private IEasySearchParms _BusqBodega;
        public ObservableCollection<CampoActualizarOption> CamposActualizar
        {
            get { return _CamposActualizar; }
            set { SetProperty(ref _CamposActualizar, value); }
        }
        private ObservableCollection<CampoActualizarOption> _CamposActualizar;

        /// <summary>
        /// Builds fourteen options, all preselected except taxes. The single NumIdgrupoProducto
        /// member stands for the class, line and group change together.
        /// </summary>
        private void InitCamposActualizar()
        {
            const string groupName = "Clase / Linea / Grupo";
            CamposActualizar = new ObservableCollection<CampoActualizarOption>
            {
                new CampoActualizarOption(nameof(Merlin_ConceptosFacturacion.NumIdgrupoProducto), groupName, isSelected: true),
                new CampoActualizarOption(nameof(Merlin_ConceptosFacturacion.StrDescripcionConcepto), "Descripción", isSelected: true),
                new CampoActualizarOption(nameof(Merlin_ConceptosFacturacion.StrCodBarras), "Cód. Barras", isSelected: true),
                new CampoActualizarOption(nameof(Merlin_ConceptosFacturacion.StrReferencia), "Referencia", isSelected: true),
                new CampoActualizarOption(nameof(Merlin_ConceptosFacturacion.StrItemCodigo), "Codigo Item", isSelected: true),
                new CampoActualizarOption(nameof(Merlin_ConceptosFacturacion.BitControlInventario), "Controla Inventario", isSelected: true),
                new CampoActualizarOption(CampoSeleccionImpuesto, "Impuestos", isSelected: false),
                new CampoActualizarOption(nameof(Merlin_ConceptosFacturacion.StrCuentaDestino), "Cuenta de ventas ", isSelected: true),
                new CampoActualizarOption(nameof(Merlin_ConceptosFacturacion.StrCuentaDestinoDevoluciones), "Cuenta dev ventas", isSelected: true),
                new CampoActualizarOption(nameof(Merlin_ConceptosFacturacion.StrCuentaDestinoCompras), "Cuenta Compras / Gastos", isSelected: true),
                new CampoActualizarOption(nameof(Merlin_ConceptosFacturacion.StrCuentaDestinoComprasDevoluciones), "Cuenta dev Compras", isSelected: true),
                new CampoActualizarOption(nameof(Merlin_ConceptosFacturacion.StrCuentaDestinoGastos), "Cuenta Costo Inv.", isSelected: true),
                new CampoActualizarOption(nameof(Merlin_ConceptosFacturacion.StrCuentaDestinoInventario), "Cuenta Inventario", isSelected: true),
                new CampoActualizarOption(nameof(Merlin_ConceptosFacturacion.StrCuentaContableDiferido), "Cuenta Diferido", isSelected: true)
            };
        }

        /// <summary>
        /// Returns the MemberName of each checked option without duplicates; a null list gives an
        /// empty list. With the defaults this yields 13 names, every option except Impuesto.
        /// </summary>
        private List<string> GetCamposActualizarSeleccionados()
        {
            return (CamposActualizar ?? new ObservableCollection<CampoActualizarOption>())
                .Where(x => x.IsSelected)
                .Select(x => x.MemberName)
                .Distinct()
                .ToList();
        }
        /// <summary>
        /// Each command pairs an Execute method with a CanExecute predicate below. RefreshCommands
        /// must list the same commands so that their enabled state is re-queried.
        /// </summary>
        private void DelegateCommands()
        {
            RefreshCommand = new DelegateCommandBase(ExecuteRefresh, CanExecuteRefresh);
            PreviewCommand = new DelegateCommandBase(ExecutePreview, CanExecutePreview);
            ImportarExcelCommand = new DelegateCommandBase(ExecuteImportarExcel, CanExecuteImportarExcel);
            CargarExcelCommand = new DelegateCommandBase(ExecuteCargarExcel, CanExecuteCargarExcel);
            ExportarCommand = new DelegateCommandBase(ExecuteExportar, CanExecuteExportar);
            LimpiarCommand = new DelegateCommandBase(ExecuteLimpiar, CanExecuteLimpiar);
            PredeterminadoCommand = new DelegateCommandBase(ExecutePredeterminado, CanExecutePredeterminado);
        }

        private void RefreshCommands()
        {
            RefreshCommand.RaiseCanExecuteChanged();
            PreviewCommand.RaiseCanExecuteChanged();
            ImportarExcelCommand.RaiseCanExecuteChanged();
            CargarExcelCommand.RaiseCanExecuteChanged();
            ExportarCommand.RaiseCanExecuteChanged();
            LimpiarCommand.RaiseCanExecuteChanged();
            PredeterminadoCommand.RaiseCanExecuteChanged();
        }
        /// <summary>
        /// Ejecuta refresco de parámetros
        /// </summary>
        public DelegateCommandBase RefreshCommand { get; set; }
        public bool CanExecuteRefresh(object p)
        {
            return PluginActivo;
        }
        public async void ExecuteRefresh(object p)
        {
            await Refresh();
        }
        /// <summary>
        /// Ejecuta la actualización de items
        /// </summary>
        public DelegateCommandBase ImportarExcelCommand { get; set; }
        /// <summary>
        /// Requires a loaded sheet and no inconsistencies in the screen-wide EstadoValidar, which
        /// includes the row errors merged by ValidarArchivo and Preview.
        /// </summary>
        public bool CanExecuteImportarExcel(object p)
        {
            return PluginActivo && (ArchivoCargado && !EstadoValidar.TieneInconsistencias);
        }
        /// <summary>
        /// Two-step flow: the first run only previews, and a later run applies the changes after
        /// confirmation. _PreviewGenerated stays true until ValidarArchivo or Refresh clears it.
        /// </summary>
        public async void ExecuteImportarExcel(object p)
        {
            // 1) Si todavía no se hizo la previsualización, hacerla y no ejecutar.
            if (!_PreviewGenerated)
            {
                await Preview();
                return;
            }

            // 2) Si la previsualización tiene errores, informar y no ejecutar.
            if (!_PreviewOk)
            {
                EstadoValidar.AddInconsistencia("", "Debe corregir las inconsistencias de la previsualización antes de procesar.");
                return;
            }

            // 3) Confirmar ejecución final. Si el usuario cancela, no ejecutar.
            var confirm = MessageBox.Show(
                "Se aplicarán los cambios previsualizados. ¿Desea continuar?",
                "Confirmar",
                MessageBoxButton.YesNo,
                MessageBoxImage.Question);

            if (confirm != MessageBoxResult.Yes) return;

            // 4) Ejecutar la reclasificación (usa el preview ya calculado).
            await Reclasificar();
        }
        /// <summary>
        /// Ejecuta la previsualización de la reclasificación
        /// </summary>
        public DelegateCommandBase PreviewCommand { get; set; }
        /// <summary>
        /// Disabled while Progreso reports busy, so a preview cannot start during another long
        /// operation.
        /// </summary>
        public bool CanExecutePreview(object p)
        {
            return PluginActivo && (ArchivoCargado && !Progreso.Ocupado);
        }
        public async void ExecutePreview(object p)
        {
            await Preview();
        }
        /// <summary>
        /// Ejecuta el cargue del excel
        /// </summary>
        public DelegateCommandBase CargarExcelCommand { get; set; }
        public bool CanExecuteCargarExcel(object p)
        {
            return PluginActivo;
        }
        public async void ExecuteCargarExcel(object p)
        {
            await CargarPlanilla();
        }

        /// <summary>
        /// Reads the sheet by header name rather than by position. The first used row holds the
        /// headers, and each later row up to the last used row becomes one ReclasificarItemsPlugin.
        /// The header names match the column aliases produced by GetScriptConsulta, so a file
        /// written by Exportar can be read back. Any exception while reading is recorded as a
        /// general read error and leaves ArchivoCargado unchanged.
        /// </summary>
        public async Task CargarPlanilla()
        {
            try
            {
                // If the dialog yields no existing file, nothing is loaded and the current rows
                // stay as they are.
                Path = ExcelExtensions.GetExcelFile();
                if (File.Exists(Path))
                {
                    // The collection is replaced before rows are added, so the filtered view is
                    // rebuilt once for the new set.
                    ItemsParaReclasificar = new AsyncObservableCollection<ReclasificarItemsPlugin>();
                    ExcelPackage package = null;
                    var excel = ExcelExtensions.ReadSheet(Path, null, out package);
                    var headers = excel.Getheaders();

                    // Example: if the used range starts at row 1, row 1 is the header row and data
                    // is read from row 2 through Dimension.End.Row.
                    var start = excel.Dimension.Start.Row;
                    var dataStart = start + 1;

                    for (int i = dataStart; i <= excel.Dimension.End.Row; i++)
                    {
                        var item = new ReclasificarItemsPlugin()
                        {
                            Clase = excel.GetValue<string>(headers, i, "Clase"),
                            Linea = excel.GetValue<string>(headers, i, "Linea"),
                            Grupo = excel.GetValue<string>(headers, i, "Grupo"),
                            NumIdConcepto = excel.GetValue<decimal>(headers, i, "NumIdConcepto"),
                            StrDescripcionConcepto = excel.GetValue<string>(headers, i, "StrDescripcionConcepto"),
                            StrCodBarras = excel.GetValue<string>(headers, i, "StrCodBarras"),
                            StrReferencia = excel.GetValue<string>(headers, i, "StrReferencia"),
                            StrItemCodigo = excel.GetValue<string>(headers, i, "StrItemCodigo"),
                            BitControlInventario = excel.GetValue<bool>(headers, i, "BitControlInventario"),
                            NumCantidad = excel.GetValue<decimal>(headers, i, "NumCantidad"),
                            StrCodigoUM = excel.GetValue<string>(headers, i, "StrCodigoUM"),
                            CostoPromedio = excel.GetValue<decimal>(headers, i, "CostoPromedio"),
                            UltimoCosto = excel.GetValue<decimal>(headers, i, "UltimoCosto"),
                            IntIdLista = excel.GetValue<int>(headers, i, "IntIdLista"),
                            NumValorFacturacion = excel.GetValue<decimal>(headers, i, "NumValorFacturacion"),
                            Impuesto = excel.GetValue<string>(headers, i, CampoSeleccionImpuesto),

                            CuentaVentas = excel.GetValue<string>(headers, i, "CuentaVentas"),
                            CuentaDevVentas = excel.GetValue<string>(headers, i, "CuentaDevVentas"),
                            CuentasComprasGastos = excel.GetValue<string>(headers, i, "CuentasComprasGastos"),
                            CuentaDevComprasGastos = excel.GetValue<string>(headers, i, "CuentaDevComprasGastos"),
                            CuentaCostoInventario = excel.GetValue<string>(headers, i, "CuentaCostoInventario"),
                            CuentaInventario = excel.GetValue<string>(headers, i, "CuentaInventario"),
                            CuentaDiferido = excel.GetValue<string>(headers, i, "CuentaDiferido"),
                        };

                        ItemsParaReclasificar.Add(item);
                    }

                    // Validation runs before ArchivoCargado is set, so the Preview and
                    // ImportarExcel commands enable only once every row has its state.
                    await ValidarArchivo();
                    ArchivoCargado = true;
                }
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia("", Errores.GENERAL_NoSePudoLeerArchivoDeExcel, ex);
            }
        }

        /// <summary>
        /// Alternative loader that maps columns by fixed letters A through V instead of by header.
        /// It reports progress per row, copies the read state into EstadoValidar, and does not read
        /// an Impuesto column.
        /// </summary>
        public async Task CargarPlanilla_OLD()
        {
            try
            {
                Path = ExcelExtensions.GetExcelFile();
                if (File.Exists(Path))
                {
                    var excelContent = await ExcelFuncs.ReadSheet(Path, null, Progreso, false);
                    EstadoValidar.JoinSimple(excelContent.EstadoValidar);
                    ItemsParaReclasificar = new AsyncObservableCollection<ReclasificarItemsPlugin>();
                    Progreso.IniciarProgreso(excelContent.Rows.Count, 1, "");
                    foreach (var row in excelContent.Rows)
                    {
                        var item = new ReclasificarItemsPlugin()
                        {
                            Clase = ExcelFuncs.GetValue<string>(row.A),
                            Linea = ExcelFuncs.GetValue<string>(row.B),
                            Grupo = ExcelFuncs.GetValue<string>(row.C),
                            NumIdConcepto = ExcelFuncs.GetValue<decimal>(row.D),
                            StrDescripcionConcepto = ExcelFuncs.GetValue<string>(row.E),
                            StrCodBarras = ExcelFuncs.GetValue<string>(row.F),
                            StrReferencia = ExcelFuncs.GetValue<string>(row.G),
                            StrItemCodigo = ExcelFuncs.GetValue<string>(row.H),
                            BitControlInventario = ExcelFuncs.GetValue<bool>(row.I),
                            NumCantidad = ExcelFuncs.GetValue<decimal>(row.J),
                            StrCodigoUM = ExcelFuncs.GetValue<string>(row.K),
                            CostoPromedio = ExcelFuncs.GetValue<decimal>(row.L),
                            UltimoCosto = ExcelFuncs.GetValue<decimal>(row.M),
                            IntIdLista = ExcelFuncs.GetValue<int>(row.N),
                            NumValorFacturacion = ExcelFuncs.GetValue<decimal>(row.O),
                            CuentaVentas = ExcelFuncs.GetValue<string>(row.P),
                            CuentaDevVentas = ExcelFuncs.GetValue<string>(row.Q),
                            CuentaDevComprasGastos = ExcelFuncs.GetValue<string>(row.R),
                            CuentasComprasGastos = ExcelFuncs.GetValue<string>(row.S),
                            CuentaCostoInventario = ExcelFuncs.GetValue<string>(row.T),
                            CuentaInventario = ExcelFuncs.GetValue<string>(row.U),
                            CuentaDiferido = ExcelFuncs.GetValue<string>(row.V),
                        };

                        ItemsParaReclasificar.Add(item);
                        Progreso.ActualizarProgreso();
                    }

                    await ValidarArchivo();
                    ArchivoCargado = true;
                }
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia("", Errores.GENERAL_NoSePudoLeerArchivoDeExcel, ex);
            }
        }
        /// <summary>
        /// Ejecuta la exportación de los items a excel
        /// </summary>
        public DelegateCommandBase ExportarCommand { get; set; }
        /// <summary>
        /// Exporting needs a class and a price list, because the query for inventory-controlled
        /// classes filters by the list id.
        /// </summary>
        public bool CanExecuteExportar(object p)
        {
            return PluginActivo && ClaseSeleccionada != null && ListaDePreciosBase != null;
        }
        public async void ExecuteExportar(object p)
        {
            await GenerarArchivoExcel();
        }
        /// <summary>
        /// Asks for a save path on every export, and writes only when that file does not exist
        /// yet.
        /// </summary>
        public async Task GenerarArchivoExcel()
        {
            // The save dialog's path is also kept in Path, the property the loader uses.
            Path = ExcelExtensions.SaveExcelFile();
            if (Path != null && !File.Exists(Path))
            {

                var cx = Context.Cx;
                var sql = GetScriptConsulta();
                // A missing price list or warehouse becomes 0. The warehouse id only matters when
                // GetScriptConsulta adds the warehouse filter.
                var parms = new
                {
                    NumIdClaseProducto = ClaseSeleccionada.NumIdClaseProducto,
                    IntIdlista = ListaDePreciosBase?.IntIdLista ?? 0,
                    IntIdBodega = Bodega?.IntIdBodega ?? 0
                };
                // The exported rows also replace ItemsParaReclasificar, so the grid shows what is
                // written to the file.
                ItemsParaReclasificar =
                    new AsyncObservableCollection<ReclasificarItemsPlugin>(
                        (await cx.QueryAsync<ReclasificarItemsPlugin>(sql, parms)).ToList());


                FileGenerator fileGen = new FileGenerator();
                // Rows go to a sheet named Items in the chosen file, with progress reported
                // through Progreso.
                var excelDoc = FileHelper.CreateExcelSheetPath("Items", Path);
                await fileGen.EntityToExcel(ItemsParaReclasificar.ToList(), excelDoc, progreso: Progreso);
            }
        }

        /// <summary>
        /// Resets the screen. It clears messages; reloads classes, lines and groups; empties the
        /// rows and Items; and clears the warehouse, price list, loaded flag and preview flags.
        /// ClaseSeleccionada is left as it is. The property assignments re-enter the change
        /// handler, which only refreshes commands because Start does not change.
        /// </summary>
        private async Task Refresh()
        {
            Progreso.IniciarProgreso(10, 5, "");
            EstadoValidar.Clean();

            Clases = new AsyncObservableCollection<Merlin_ConceptosFacturacion_Clases>(await Context.Select<Merlin_ConceptosFacturacion_Clases>().ToListAsync());
            Lineas = new List<Merlin_ConceptosFacturacion_Lineas>(await Context.Select<Merlin_ConceptosFacturacion_Lineas>().ToListAsync());
            Grupos = new List<Merlin_ConceptosFacturacion_Grupos>(await Context.Select<Merlin_ConceptosFacturacion_Grupos>().ToListAsync());
            ItemsParaReclasificar = new AsyncObservableCollection<ReclasificarItemsPlugin>();
            Items = new List<Merlin_ConceptosFacturacion>();
            Progreso.FinalizarProgreso();
            ArchivoCargado = false;
            Bodega = null;
            ListaDePreciosBase = null;
            _PreviewGenerated = false;
            _PreviewOk = false;
        }

        private string GetScriptConsulta()
        {
            // Max(DatFechaCosto) forces the GROUP BY over every other selected column. The OUTER
            // APPLY picks, per item, the lowest NumIdConcepto_Impuesto among linked concepts
            // flagged BitEsImpuesto with IntIdTipoImpuesto 1, and gives null when none exists.
            var sql = @"
SELECT C.StrDescripcion AS Clase, L.StrDescripcion AS Linea, G.StrDescripcion AS Grupo, I.NumIdConcepto, I.StrCodBarras, 
   I.StrReferencia, I.StrItemCodigo, I.StrDescripcionConcepto, I.BitControlInventario, MI.NumCantidad, Merlin_UnidadesDeMedida.StrCodigoUM, 
   MI.NumCostoPromedioUnitario AS CostoPromedio, CS.NumCostoUltimo AS UltimoCosto, Max(CS.DatFechaCosto) AS FechaUltimoCosto, LPA.IntIdLista, 
   LP.NumValorFacturacion, I.StrCuentaDestino as CuentaVentas , I.StrCuentaDestinoDevoluciones as CuentaDevVentas , 
   I.StrCuentaDestinoCompras as CuentasComprasGastos , I.StrCuentaDestinoComprasDevoluciones as CuentaDevComprasGastos, 
   I.StrCuentaDestinoGastos as CuentaCostoInventario , I.StrCuentaDestinoInventario as CuentaInventario , I.StrCuentaContableDiferido as CuentaDiferido,
   cast(tax.NumIdConcepto_Impuesto as varchar(50)) as Impuesto
   FROM  Merlin_ConceptosFacturacion_Lineas AS L INNER JOIN 
       Merlin_ConceptosFacturacion_Clases AS C ON L.NumIdClaseProducto = C.NumIdClaseProducto INNER JOIN 
       Merlin_ConceptosFacturacion_Grupos AS G ON L.NumIdLineaProducto = G.NumIdLineaProducto RIGHT OUTER JOIN 
       Merlin_UnidadesDeMedida INNER JOIN Merlin_ConceptosFacturacion AS I ON Merlin_UnidadesDeMedida.IntIdUM = I.IntIdUM 
       OUTER APPLY (
           SELECT TOP 1 imp.NumIdConcepto_Impuesto
               FROM Merlin_Impuestos_x_Concepto imp
                    INNER JOIN Merlin_ConceptosFacturacion cfimp ON cfimp.NumIdConcepto = imp.NumIdConcepto_Impuesto
               WHERE imp.NumIdConcepto = I.NumIdConcepto
                 AND cfimp.BitEsImpuesto = 1
                 AND cfimp.IntIdTipoImpuesto = 1
               ORDER BY imp.NumIdConcepto_Impuesto
       ) tax
       LEFT OUTER JOIN Merlin_ListaPreciosdetalle AS LP INNER JOIN 
       merlin_ListaPreciosDetalle_Activa AS LPA ON LP.NumIdPrecio = LPA.NumIdPrecio ON I.NumIdConcepto = LPA.NumIdConcepto LEFT OUTER JOIN 
       Merlin_ConceptosFacturacion_Costos AS CS ON I.NumIdConcepto = CS.NumIdConcepto ON G.NumIdGrupoProducto = I.NumIdgrupoProducto LEFT OUTER JOIN 
       Merlin_INV_MaestroInventarios AS MI ON I.NumIdConcepto = MI.NumIdConcepto 
   WHERE  (C.NumIdClaseProducto = @NumIdClaseProducto)  and   (LPA.IntIdLista = @IntIdlista) ***Bodega***
   GROUP BY C.StrDescripcion, L.StrDescripcion, G.StrDescripcion, I.NumIdConcepto, I.StrCodBarras, I.StrReferencia, I.StrItemCodigo, 
       I.StrDescripcionConcepto, I.BitControlInventario, MI.NumCantidad, Merlin_UnidadesDeMedida.StrCodigoUM, MI.NumCostoPromedioUnitario, 
       CS.NumCostoUltimo, LPA.IntIdLista, LP.NumValorFacturacion , I.StrCuentaDestino , I.StrCuentaDestinoDevoluciones , 
       I.StrCuentaDestinoCompras , I.StrCuentaDestinoComprasDevoluciones , I.StrCuentaDestinoGastos , I.StrCuentaDestinoInventario , 
       I.StrCuentaContableDiferido, tax.NumIdConcepto_Impuesto
   ORDER BY I.NumIdConcepto DESC, Clase, Linea, Grupo, I.StrDescripcionConcepto 
";

            var sql2 = @"SELECT C.StrDescripcion AS Clase, L.StrDescripcion AS Linea, G.StrDescripcion AS Grupo, I.NumIdConcepto, I.StrCodBarras, I.StrReferencia, I.StrItemCodigo, 
   I.StrDescripcionConcepto, I.BitControlInventario, 0 AS NumCantidad, '' AS StrCodigoUM, 0 AS CostoPromedio, 0 AS UltimoCosto, 
   GETDATE() AS FechaUltimoCosto, 0 AS IntIdLista, 0 AS NumValorFacturacion, I.StrCuentaDestino AS CuentaVentas, 
   I.StrCuentaDestinoDevoluciones AS CuentaDevVentas, I.StrCuentaDestinoCompras AS CuentasComprasGastos, 
   I.StrCuentaDestinoComprasDevoluciones AS CuentaDevComprasGastos, I.StrCuentaDestinoGastos AS CuentaCostoInventario, I.StrCuentaDestinoInventario as CuentaInventario, 
   I.StrCuentaContableDiferido as CuentaDiferido, '' as Impuesto 
   FROM Merlin_ConceptosFacturacion_Lineas AS L INNER JOIN 
       Merlin_ConceptosFacturacion_Clases AS C ON L.NumIdClaseProducto = C.NumIdClaseProducto INNER JOIN 
       Merlin_ConceptosFacturacion_Grupos AS G ON L.NumIdLineaProducto = G.NumIdLineaProducto RIGHT OUTER JOIN 
       Merlin_ConceptosFacturacion AS I ON I.NumIdgrupoProducto = G.NumIdGrupoProducto 
   WHERE(C.NumIdClaseProducto = @NumIdClaseProducto) 
";


            // Examples: a class that controls inventory, with a Bodega whose id is 7, gets sql
            // with "and MI.IntIdBodega = @IntIdBodega" bound to 7. The same class without a
            // warehouse gets sql with the marker removed. A class that does not control inventory
            // gets sql2 whatever Bodega holds.
            var result = ClaseSeleccionada.BitControlInventario==true ?
                (
                Bodega!=null ? sql.Replace("***Bodega***", "and MI.IntIdBodega = @IntIdBodega"): 
                sql.Replace("***Bodega***",string.Empty)):

                sql2;

            return result;
        }

        /// <summary>
        /// Checks every row against existing items. An id of 0 is an error without any lookup;
        /// otherwise the item is fetched through Cache, and a missing item is an error. Only rows
        /// without inconsistencies add their item to Items. Each row's state is merged into
        /// EstadoValidar. Then each distinct Clase text in the sheet must exactly equal the
        /// StrDescripcion of a loaded class, or an error naming that class is added.
        /// </summary>
        private async Task ValidarArchivo()
        {
            Items = new List<Merlin_ConceptosFacturacion>();

            Progreso.IniciarProgreso(ItemsParaReclasificar.Count(), 0, "");
            foreach (var itemR in ItemsParaReclasificar)
            {
                if (itemR.NumIdConcepto == 0)
                    itemR.EstadoValidar.AddInconsistencia("", $"({itemR.NumIdConcepto}{itemR.StrDescripcionConcepto})-{Errores.ITEMS_NoExiste}");
                else
                {
                    var item = await BussinessObjects.CacheInfo.Cache.GetAsync<Merlin_ConceptosFacturacion>(itemR.NumIdConcepto, Context);
                    itemR.EstadoValidar.AddInconsistencia(item == null, "", $"({itemR.NumIdConcepto}{itemR.StrDescripcionConcepto})-{Errores.ITEMS_NoExiste}");

                    if (!itemR.EstadoValidar.TieneInconsistencias && item != null)
                        Items.Add(item);
                }
                Progreso.ActualizarProgreso();
                EstadoValidar.JoinSimple(itemR.EstadoValidar);
            }

            // A blank Clase is checked like any other value, so it needs a matching class
            // description to pass.
            var clasesDiferentes = ItemsParaReclasificar.Select(s => s.Clase).Distinct().ToList();

            foreach (var clase in clasesDiferentes)
            {
                if (Clases.Where(x => x.StrDescripcion == clase).Count() == 0)
                    EstadoValidar.AddInconsistencia("", Errores.ITEMS_ReclasificarItemsClaseNoExiste + " (" + clase + ")");
            }

            // Any new validation invalidates an earlier preview.
            _PreviewGenerated = false;
            _PreviewOk = false;
            ItemsParaReclasificarView?.Refresh();
        }

        /// <summary>
        /// Clears previous messages, sends the rows and the selected fields to
        /// ItemFuncs.PreviewReclasificarItemsAsync, merges the returned state, and records its
        /// IsValid as _PreviewOk.
        /// </summary>
        private async Task Preview()
        {
            EstadoValidar.Clean();

            _PreviewGenerated = true;
            _PreviewOk = false;

            var camposActualizar = GetCamposActualizarSeleccionados();
            var preview = await ItemFuncs.PreviewReclasificarItemsAsync(
                ItemsParaReclasificar?.ToList(),
                camposActualizar,
                Progreso,
                Context);

            EstadoValidar.JoinSimple(preview);

            _PreviewOk = preview.IsValid;

            // The view is refreshed after the call so the filter modes reflect any row states the
            // preview updated.
            ItemsParaReclasificarView?.Refresh();

            if (_PreviewOk)
            {
                EstadoValidar.AddInconsistencia("", "Previsualización completada. Puede proceder a procesar.", TipoInconsistencia.Information);
            }
        }
        /// <summary>
        /// Applies the changes on a cloned context that is disposed when the block ends. The
        /// codification parameters are read first and passed along. An empty field selection stops
        /// with a message before ApplyReclasificarItemsAsync is called.
        /// </summary>
        public async Task Reclasificar()
        {
            using (var dpCx = Cx.CloneOrDefault(Context))
            {
                var codPrm = await ItemFuncs.GetParametrosCodificacion(dpCx);
                var camposActualizar = GetCamposActualizarSeleccionados();
                if (camposActualizar == null || camposActualizar.Count == 0)
                {
                    EstadoValidar.AddInconsistencia("", "Debe seleccionar al menos un campo para actualizar.");
                    return;
                }

                var estado = await ItemFuncs.ApplyReclasificarItemsAsync(
                    ItemsParaReclasificar?.ToList(),
                    camposActualizar,
                    codPrm,
                    Progreso,
                    dpCx);

                EstadoValidar.JoinSimple(estado);
            }
        }


        /// <summary>
        /// Elimina los grupos y lineas sin items
        /// </summary>
        public DelegateCommandBase LimpiarCommand { get; set; }
        public bool CanExecuteLimpiar(object p)
        {
            return PluginActivo;
        }
        public async void ExecuteLimpiar(object p)
        {
            await Limpiar();
        }
        /// <summary>
        /// Removes empty groups and then empty lines, in two separate transactions on one cloned
        /// connection. Each phase commits or rolls back on its own, so a failure while deleting
        /// groups is recorded and the line phase still runs. The empty lines are queried only after
        /// the group phase has finished.
        /// </summary>
        public async Task Limpiar()
        {
            var gruposVacios = await ItemFuncs.GetGruposVacios(Context);

            using (var dpCx = Cx.CloneOrDefault(Context))
            {
                // Opened explicitly because BeginTransaction requires an open connection.
                dpCx.Cx.Open();
                using (var transaction = dpCx.Cx.BeginTransaction())
                {
                    try
                    {

                        Progreso.IniciarProgreso(gruposVacios.Count(), 0, "Eliminando grupos sin items");
                        foreach (var grupo in gruposVacios)
                        {
                            Progreso.ActualizarProgreso(caption: grupo.StrDescripcion);
                            EstadoValidar.JoinSimple(await ItemFuncs.DeleteGrupo(grupo, dpCx.Cx, transaction));
                        }
                        Progreso.FinalizarProgreso();
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        EstadoValidar.AddInconsistencia("", "", ex);
                        transaction.Rollback();
                    }
                }
                using (var transaction = dpCx.Cx.BeginTransaction())
                {
                    var lineasVacias = await ItemFuncs.GetLineasVacias(Context);
                    try
                    {
                        Progreso.IniciarProgreso(lineasVacias.Count(), 0, "Eliminar Lineas sin grupos");

                        foreach (var linea in lineasVacias)
                        {
                            Progreso.ActualizarProgreso(caption: linea.StrDescripcion);
                            EstadoValidar.JoinSimple(await ItemFuncs.DeleteLinea(linea, dpCx.Cx, transaction));
                        }
                        Progreso.FinalizarProgreso();
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        EstadoValidar.AddInconsistencia("", "", ex);
                        transaction.Rollback();
                    }
                }
            }
        }
        /// <summary>
        /// Predetermina impuestos y cuentas contables de la clase seleccionada
        /// </summary>
        public DelegateCommandBase PredeterminadoCommand { get; set; }
        /// <summary>
        /// Also disabled while Progreso is busy.
        /// </summary>
        public bool CanExecutePredeterminado(object p)
        {
            return PluginActivo && ClaseSeleccionada != null && !Progreso.Ocupado;
        }
        public async void ExecutePredeterminado(object p)
        {
            await Predeterminiar();
        }
        /// <summary>
        /// Reloads everything through Refresh, then finds the previously selected class again by id
        /// among the reloaded classes. It collects that class's lines and the groups under those
        /// lines, then sets default taxes per line and default accounting info per group. Both
        /// phases run inside one transaction block that has a single Commit after both, or a
        /// Rollback with the error recorded.
        /// </summary>
        public async Task Predeterminiar()
        {
            // Kept before Refresh so the selection can afterwards point at the reloaded instance
            // with the same NumIdClaseProducto.
            var tmpClase = ClaseSeleccionada;
            await Refresh();
            ClaseSeleccionada = Clases.Where(x => x.NumIdClaseProducto == tmpClase.NumIdClaseProducto).FirstOrDefault();
            var lineas = Lineas.Where(x => x.NumIdClaseProducto == ClaseSeleccionada.NumIdClaseProducto).ToList();
            var grupos = Grupos.Where(x => lineas.Select(s => s.NumIdLineaProducto).Contains(x.NumIdLineaProducto)).ToList();

            using (var dpCx = Cx.CloneOrDefault(Context))
            {
                dpCx.Cx.Open();
                using (var transaction = dpCx.Cx.BeginTransaction())
                {
                    try
                    {
                        Progreso.IniciarProgreso(lineas.Count, 0, "Predeterminar impuestos linea");
                        foreach (var linea in lineas)
                        {
                            Progreso.ActualizarProgreso(caption: linea.StrDescripcion);
                            await ItemFuncs.PredeterminarImpuestosLinea(linea, dpCx);
                        }

                        // Progress is restarted for the second phase using the group count.
                        Progreso.IniciarProgreso(grupos.Count, 0, "Predeterminar info contable");
                        foreach (var grupo in grupos)
                        {
                            Progreso.ActualizarProgreso(caption: grupo.StrDescripcion);
                            await ItemFuncs.PredeterminarCuentasContablesGrupo(grupo, dpCx);
                        }
                        Progreso.FinalizarProgreso();
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        EstadoValidar.AddInconsistencia("", "", ex);
                        transaction.Rollback();
                    }
                }
            }
        }
    }
}
