/*
 * Loads product prices from an Excel file, shows them as a preview, and then applies them or
 * exports them as a script. Loading picks a file, builds a preliminary report through ItemFuncs,
 * copies its rows into PreciosImportados and, when there are rows, runs conflict validation. After
 * that it rebuilds PreciosFiltrados and the summary line. PreciosFiltrados is a separate
 * collection built from PreciosImportados, so ActualizarVistaFiltrada must run after each change
 * to the source. Every PropertyChanged event this object raises re-checks all four commands, which
 * is how the Confirmando and VistaPrevia flags enable and disable the buttons.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using EvvaRex.BussinessObjects;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class ImportarPreciosExcelVM : BaseModel
    {
        private AsyncObservableCollection<InformeImportarPrecios> _PreciosImportados;
        private InformeImportarPrecios _PrecioSeleccionado;
        private string _RutaArchivoExcel;
        private bool _VistaPrevia;
        private bool _Confirmando;
        private ProgresoTarea _Progreso;
        private string _Titulo;
        private string _Resumen;
        private string _Indicaciones;
        private bool _OcultarInvalidos;
        private AsyncObservableCollection<InformeImportarPrecios> _PreciosFiltrados;
        private bool _SeleccionarTodos;

        /// <summary>
        /// Uses the given context for every ItemFuncs call made by the commands.
        /// </summary>
        public ImportarPreciosExcelVM(DapperContext context)
        {
            Init(context);
        }

        /// <summary>
        /// Falls back to the context returned by Cx.Default().
        /// </summary>
        public ImportarPreciosExcelVM()
        {
            Init(Cx.Default());
        }

        /// <summary>
        /// The order matters: the collections and Progreso are set before the handler is
        /// subscribed, and the commands exist before Indicaciones is set. Setting Indicaciones
        /// fires the handler, which calls RefreshCommands, and that would fail with a null
        /// reference if the commands had not been created yet.
        /// </summary>
        private void Init(DapperContext context)
        {
            Context = context;
            PreciosImportados = new AsyncObservableCollection<InformeImportarPrecios>();
            PreciosFiltrados = new AsyncObservableCollection<InformeImportarPrecios>();
            Progreso = new ProgresoTarea();
            DelegateCommands();
            PropertyChanged += ImportarPreciosExcelVM_PropertyChanged;

            // User instructions listing the required columns and the header-row rule for the file.
            Indicaciones = @"
. El archivo debe contener al menos estas columnas.
    A. CodBarras: Código de barras del producto a actualizar el precio.
    B. NuevoPrecio: Corresponde al nuevo precio del producto.
    C. IdLista: Id de la lista de precios.
    D. Item: Id del item a actualizar puede quedar en 0.    
. La primera fila debe ser la fila de encabezado";
        }

        /// <summary>
        /// Runs for every property change, so any flag change re-evaluates CanExecute. The title
        /// follows the selected row only when a row is selected, not when the selection is cleared
        /// to null.
        /// </summary>
        async private void ImportarPreciosExcelVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(PrecioSeleccionado) && PrecioSeleccionado is not null)
            {
                Titulo = $"Importación de Precios: {PrecioSeleccionado.DescripcionItem}";
            }

            RefreshCommands();
        }

        public DapperContext Context { get; set; } = null;

        public AsyncObservableCollection<InformeImportarPrecios> PreciosImportados
        {
            get => _PreciosImportados;
            set => SetProperty(ref _PreciosImportados, value);
        }

        public InformeImportarPrecios PrecioSeleccionado
        {
            get => _PrecioSeleccionado;
            set => SetProperty(ref _PrecioSeleccionado, value);
        }

        public string RutaArchivoExcel
        {
            get => _RutaArchivoExcel;
            set => SetProperty(ref _RutaArchivoExcel, value);
        }

        public bool VistaPrevia
        {
            get => _VistaPrevia;
            set => SetProperty(ref _VistaPrevia, value);
        }

        public bool Confirmando
        {
            get => _Confirmando;
            set => SetProperty(ref _Confirmando, value);
        }

        public ProgresoTarea Progreso
        {
            get => _Progreso;
            set => SetProperty(ref _Progreso, value);
        }

        public string Titulo
        {
            get => _Titulo;
            set => SetProperty(ref _Titulo, value);
        }

        public string Resumen
        {
            get => _Resumen;
            set => SetProperty(ref _Resumen, value);
        }

        public string Indicaciones
        {
            get => _Indicaciones;
            set => SetProperty(ref _Indicaciones, value);
        }

        public bool OcultarInvalidos
        {
            get => _OcultarInvalidos;
            // Rebuilds the filtered list only when the value actually changes.
            set { if (SetProperty(ref _OcultarInvalidos, value)) ActualizarVistaFiltrada(); }
        }

        public AsyncObservableCollection<InformeImportarPrecios> PreciosFiltrados
        {
            get => _PreciosFiltrados;
            set => SetProperty(ref _PreciosFiltrados, value);
        }

        public bool SeleccionarTodos
        {
            get => _SeleccionarTodos;
            // Toggling this sets Actualizar on the valid rows only, so it never selects rows that
            // have errors.
            set { if (SetProperty(ref _SeleccionarTodos, value)) AplicarSeleccionTodos(value); }
        }

        #region Comandos

        private void DelegateCommands()
        {
            CargarExcelCommand = new DelegateCommandBase(ExecuteCargarExcel, CanExecuteCargarExcel);
            ConfirmarCambiosCommand = new DelegateCommandBase(ExecuteConfirmarCambios, CanExecuteConfirmarCambios);
            ExportarResultadosCommand = new DelegateCommandBase(ExecuteExportarResultados, CanExecuteExportarResultados);
            LimpiarCommand = new DelegateCommandBase(ExecuteLimpiar, CanExecuteLimpiar);
        }

        private void RefreshCommands()
        {
            CargarExcelCommand.RaiseCanExecuteChanged();
            ConfirmarCambiosCommand.RaiseCanExecuteChanged();
            ExportarResultadosCommand.RaiseCanExecuteChanged();
            LimpiarCommand.RaiseCanExecuteChanged();
        }

        public DelegateCommandBase CargarExcelCommand { get; set; }
        /// <summary>
        /// Loading is blocked while a confirmation is in progress.
        /// </summary>
        public bool CanExecuteCargarExcel(object p) => !Confirmando;

        async public void ExecuteCargarExcel(object p)
        {
            var rutaExcel = ExcelExtensions.GetExcelFile();
            // If the dialog is cancelled or the path does not exist, nothing changes and no
            // progress is shown.
            if (!rutaExcel.IsNullOrEmptyOrWhiteSpace() && File.Exists(rutaExcel))
            {
                RutaArchivoExcel = rutaExcel;
                Progreso.IniciarProgreso("Importando.");
                try
                {
                    var precios = await BussinessObjects.Items.ItemFuncs.InformePreeliminarImportarPrecios(rutaExcel, Progreso, Context);

                    // The existing collection is refilled in place rather than replaced, so the
                    // same instance stays bound.
                    PreciosImportados.Clear();
                    foreach (var precio in precios)
                    {
                        PreciosImportados.Add(precio);
                    }

                    // Validation runs only when there are rows. ToList builds a new list of the
                    // same row objects, so anything the call records on those rows shows up in the
                    // later filter and summary.
                    if (PreciosImportados.Count > 0)
                    {
                        Progreso.ActualizarProgreso("Validar");
                        await BussinessObjects.Items.ItemFuncs.ValidarConflictosImportacionAsync(PreciosImportados.ToList(), Context);
                    }

                    // VistaPrevia is what enables confirmation. An empty file leaves it false.
                    VistaPrevia = PreciosImportados.Count > 0;
                    ActualizarVistaFiltrada();
                    ActualizarResumen();
                    Titulo = $"Importación de Precios: {Path.GetFileName(rutaExcel)}";
                }
                catch (Exception ex)
                {
                    // Failures are recorded in EstadoValidar instead of being rethrown. The
                    // finally block still closes the progress display.
                    EstadoValidar.AddInconsistencia("", @$"ImportarPreciosExcelVM.CargarExcel()", ex);
                }
                finally
                {
                    Progreso.FinalizarProgreso();
                }
            }
        }
        public DelegateCommandBase ConfirmarCambiosCommand { get; set; }
        /// <summary>
        /// Example: with three rows, where two have inconsistencies and the third is not marked
        /// Actualizar, the command stays disabled.
        /// </summary>
        public bool CanExecuteConfirmarCambios(object p)
            => VistaPrevia && !Confirmando && PreciosImportados.Any(x => x.Actualizar && !x.EstadoValidar.TieneInconsistencias);

        async public void ExecuteConfirmarCambios(object p)
        {
            // This blocks loading, confirming and clearing until the await finishes.
            Confirmando = true;
            try
            {
                // Realizamos la importación.
                await BussinessObjects.Items.ItemFuncs.ConfirmarImportacionPreciosAsync(PreciosImportados.ToList(), Progreso, Context);
                ActualizarResumen();

                // Example: with 10 rows, 7 selected and valid, and 2 with inconsistencies, the
                // message reads "7 precios actualizados, 2 errores". Errors are counted whether or
                // not the row was selected.
                var exitosos = PreciosImportados.Count(x => !x.EstadoValidar.TieneInconsistencias && x.Actualizar);
                var errores = PreciosImportados.Count(x => x.EstadoValidar.TieneInconsistencias);
                EstadoValidar.AddInconsistencia("", $"Importación finalizada: {exitosos} precios actualizados, {errores} errores", TipoInconsistencia.Informativa);
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia("", @$"ImportarPreciosExcelVM.ConfirmarCambios()", ex);
            }
            finally
            {
                // Runs even on failure. Clearing VistaPrevia keeps confirmation disabled until a
                // new file is loaded.
                Confirmando = false;
                VistaPrevia = false;
            }
        }

        public DelegateCommandBase ExportarResultadosCommand { get; set; }
        /// <summary>
        /// Export needs only that rows exist, whatever their validation or confirmation state. When
        /// the collection is null, the comparison yields false.
        /// </summary>
        public bool CanExecuteExportarResultados(object p) => PreciosImportados?.Count > 0;
        async public void ExecuteExportarResultados(object p)
        {
            try
            {
                // The whole list is exported, including unselected rows and rows with errors.
                await BussinessObjects.Items.ItemFuncs.GenerarScriptImportarPreciosAsync(PreciosImportados.ToList(), Progreso, Context);
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia("", @$"ImportarPreciosExcelVM.ExportarResultados()", ex);
            }
        }

        public DelegateCommandBase LimpiarCommand { get; set; }
        /// <summary>
        /// Clearing is allowed only when there are rows and no confirmation is running.
        /// </summary>
        public bool CanExecuteLimpiar(object p) => PreciosImportados?.Count > 0 && !Confirmando;
        public void ExecuteLimpiar(object p)
        {
            // Resets the data, title and messages. OcultarInvalidos and SeleccionarTodos keep
            // their current values.
            PreciosImportados.Clear();
            ActualizarVistaFiltrada();
            VistaPrevia = false;
            RutaArchivoExcel = null;
            Titulo = "Importación de Precios";
            Resumen = string.Empty;
            EstadoValidar.Clean();
        }

        /// <summary>
        /// Recargamos el estado de la importación.
        /// </summary>
        private void ActualizarResumen()
        {
            // An empty or null list clears the summary instead of showing zero counts.
            if (PreciosImportados == null || PreciosImportados.Count == 0)
            {
                Resumen = string.Empty;
            }
            else
            {
                var total = PreciosImportados.Count;
                var seleccionados = PreciosImportados.Count(x => x.Actualizar);
                var errores = PreciosImportados.Count(x => x.EstadoValidar.TieneInconsistencias);
                var advertencias = PreciosImportados.Count(x => x.EstadoValidar.TieneAdvertencias);
                // Unchanged rows are counted separately from selection. Example: with 5 rows, 3
                // selected, 1 with errors, 0 warnings and 2 at the same price, the summary is
                // "Total: 5 | Seleccionados: 3 | Errores: 1 | Advertencias: 0 | Sin cambios: 2".
                var sinCambios = PreciosImportados.Count(x => x.PrecioActual == x.NuevoPrecio);
                Resumen = $"Total: {total} | Seleccionados: {seleccionados} | Errores: {errores} | Advertencias: {advertencias} | Sin cambios: {sinCambios}";
            }
        }

        /// <summary>
        /// Actualizamos la vista filtrada de los resultados.
        /// </summary>
        private void ActualizarVistaFiltrada()
        {
            if (PreciosImportados == null)
            {
                // With no source list, a new empty collection is assigned instead of clearing the
                // old one.
                PreciosFiltrados = new AsyncObservableCollection<InformeImportarPrecios>();
            }
            else
            {
                // The list is rebuilt from scratch each time. Rows with inconsistencies are left
                // out only when OcultarInvalidos is set.
                PreciosFiltrados.Clear();
                var items = OcultarInvalidos
                    ? PreciosImportados.Where(x => !x.EstadoValidar.TieneInconsistencias)
                    : PreciosImportados;

                foreach (var item in items)
                {
                    PreciosFiltrados.Add(item);
                }
            }
        }

        /// <summary>
        /// Aplicamos la selección de todos los precios en estado válidos.
        /// </summary>
        private void AplicarSeleccionTodos(bool seleccionar)
        {
            // Rows with inconsistencies keep whatever Actualizar value they had. The filtered view
            // holds the same row objects, so it needs no rebuild; only the counts are refreshed.
            foreach (var precio in PreciosImportados.Where(x => !x.EstadoValidar.TieneInconsistencias))
            {
                precio.Actualizar = seleccionar;
            }

            ActualizarResumen();
        }

        #endregion
    }
}
