/*
 * Reads the first worksheet of a chosen .xlsx file into rows, lets the user match the selected
 * import configuration's properties to the sheet's columns, checks every row and then hands the
 * data to the configuration's upload. The work runs in a fixed order: a configuration is chosen,
 * then a file is read, then columns are matched (by hand or from a saved mapping), then the data
 * is verified, then it is uploaded. The first sheet row becomes ColumnsList, and each later row
 * becomes an ExcelRow in Valores, typed by the number format of its cell style. EstadoValidar,
 * ArchivoValidado, ArchivoImportado and Importando are shared by all steps and decide which
 * commands are enabled. Every property change on this object or on a matched import property runs
 * one handler, which re-checks the state and refreshes the commands.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Newtonsoft.Json;
using EvvaRex.Administrativo.BO.Connectors;
using EvvaRex.Administrativo.BO.Import;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Archivos;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Excel;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvvaRex.Administrativo.BO
{
    /// <summary>
    /// EstadoValidar, Ocupado, Progreso and SetProperty are inherited from EvvaRexBase, because the
    /// class is not partial and does not declare them.
    /// </summary>
    public class Importar : EvvaRexBase
    {

        #region constructor
        /// <summary>
        /// Opens no workbook. Document stays null until ReadSheet opens the file chosen in the
        /// dialog.
        /// </summary>
        public Importar()
        {
            Init();
        }

        /// <summary>
        /// The PropertyChanged handler is subscribed last, so the SetProperty calls made here do
        /// not run it during construction. DelegateCommands must come first, because that handler
        /// calls RefreshCommands, which dereferences every command.
        /// </summary>
        void Init()
        {
            Context = Cx.Default();
            DelegateCommands();
            ConnectorArchivo = new ArchivoConnector();
            // A new Importar offers only the ImportConfigTercero configuration.
            AllowedConfigs = new ObservableCollection<IImportConfig>
            {
                new ImportConfigTercero(),
            };
            Ocupado = false;
            this.PropertyChanged += Importar_PropertyChanged;
        }

        /// <summary>
        /// The workbook at ruta is opened for read-write before Init runs. ImportarConfig is
        /// assigned after the handler is subscribed, so the handler reacts at once: it loads the
        /// configuration's properties if needed and then shows the file dialog.
        /// </summary>
        public Importar(string ruta, string SheetName, IImportConfig importConfig)
        {
            Document = SpreadsheetDocument.Open(ruta, true);
            Init();
            ImportarConfig = importConfig;
        }
        #endregion

        #region propiedades

        /// <summary>
        /// The handler runs for changes on this object and on every import property subscribed
        /// below, and it ignores the sender. A change of ImportarConfig also loads and subscribes
        /// the properties and prompts for a file. Any change re-evaluates the two messages at the
        /// end.
        /// </summary>
        private async void Importar_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The ControlesRefrescar group is cleared first, so the checks below are recomputed on
            // every change, and their messages disappear as soon as the condition no longer holds.
            EstadoValidar.Clean(GrupoInconsistencias.ControlesRefrescar);
            if (e.PropertyName == nameof(ImportarConfig) && ImportarConfig != null)
            {
                // A null PropertiesList means the configuration has not built its properties yet.
                // AddProperties fills them, and any problem it records is merged into this
                // object's messages.
                if (ImportarConfig.PropertiesList == null)
                {
                    await ImportarConfig.AddProperties();
                    EstadoValidar.Join(ImportarConfig.EstadoValidar);
                }
                if (ImportarConfig.PropertiesList != null)
                {
                    foreach (IImportProperty prop in ImportarConfig.PropertiesList)
                    {
                        // Matching or clearing a column on a property raises its PropertyChanged,
                        // which comes back here, so the messages and the command states follow
                        // every change of a match.
                        prop.PropertyChanged += Importar_PropertyChanged;
                    }
                    // The picker is called directly, not through the command, so choosing a
                    // configuration always opens the file dialog.
                    ExecuteBuscarArchivo(new object());
                }
            }


            // The message appears only when a file has been read and the property list exists with
            // no matched column. With a null list the null-conditional chain yields null, and null
            // == 0 is false, so no message is added.
            if (ImportarConfig?.PropertiesList?.Where(x => x.ExcelColumn != null)?.Count() == 0 && Valores != null)
            {
                EstadoValidar.Clean(GrupoInconsistencias.ColumnasSinAsignar);
                EstadoValidar.AddInconsistencia(Labels.GENERAL_Importar, Errores.IMPORTAR_ColumnasExcelSinAsignar, TipoInconsistencia.Error, GrupoInconsistencias.ControlesRefrescar);
            }
            // Valores is null before any file is read. It is empty when the sheet has only its
            // header row, because ReadSheet skips the first row.
            if (Valores == null || Valores.Count() == 0) EstadoValidar.AddInconsistencia(Labels.GENERAL_Importar, Errores.IMPORTAR_ArchivoSinSeleccionarOVacio, TipoInconsistencia.Error, GrupoInconsistencias.ControlesRefrescar);
            RefreshCommands();
        }
        /// <summary>
        /// Set from Cx.Default() in Init. BusqArchivos needs it when first built, and
        /// OnSelectedArchivoChanged clones it for each lookup.
        /// </summary>
        public DapperContext Context { get; set; }

        /// <summary>
        /// Set to true when an upload starts. CanExecuteUpLoad refuses while it is true, which
        /// prevents a second upload from starting.
        /// </summary>
        public bool Importando
        {
            get => _Importando;
            set => SetProperty(ref _Importando, value);
        }
        private bool _Importando;

        /// <summary>
        /// Set to true once ExecuteVerificar has finished, even when rows have problems. In that
        /// case CanExecuteUpLoad still refuses because EstadoValidar has inconsistencies. A clean
        /// read of a new file resets it to false.
        /// </summary>
        public bool ArchivoValidado
        {
            get => _ArchivoValidado;
            set => SetProperty(ref _ArchivoValidado, value);
        }
        private bool _ArchivoValidado;

        /// <summary>
        /// Set to true after a successful upload. Once true, the file, verify and upload commands
        /// all report that they cannot run.
        /// </summary>
        public bool ArchivoImportado
        {
            get => _ArchivoImportado;
            set => SetProperty(ref _ArchivoImportado, value);
        }
        private bool _ArchivoImportado;

        /// <summary>
        /// The path taken from the open-file dialog. ReadSheet opens this path, not the one given
        /// to the constructor.
        /// </summary>
        public string Ruta
        {
            get => _Ruta;
            set => SetProperty(ref _Ruta, value);
        }
        private string _Ruta;

        public IImportConfig ImportarConfig
        {
            get => _ImportarConfig;
            set => SetProperty(ref _ImportarConfig, value);
        }
        private IImportConfig _ImportarConfig;

        /// <summary>
        /// After ReadSheet finishes or fails, this still refers to the workbook it opened, but that
        /// workbook has been disposed.
        /// </summary>
        public SpreadsheetDocument Document
        {
            get => _Document;
            set => SetProperty(ref _Document, value);
        }
        private SpreadsheetDocument _Document;

        /// <summary>
        /// These lists hold style number format ids as strings. ReadSheet compares a cell's id text
        /// against them to choose DateTime, decimal or string for the value.
        /// </summary>
        public string[] DatesNumberFormatIds = ExcelConstants.DatesNumberFormatIds;
        public string[] NumericNumberFormatIds = ExcelConstants.NumericNumberFormatIds;
        public string[] TimeNumberFormatIds = ExcelConstants.TimeNumberFormatIds;

        /// <summary>
        /// Holds one ExcelRow per sheet row after the header. RowId counts row elements from 1,
        /// with the header as 1, so the first data row has RowId 2.
        /// </summary>
        public AsyncObservableCollection<ExcelRow> Valores
        {
            get => _Valores;
            set => SetProperty(ref _Valores, value);
        }
        private AsyncObservableCollection<ExcelRow> _Valores;

        /// <summary>
        /// Holds one entry per cell of the first row, including header cells with no value.
        /// ReadSheet uses it for header labels, and the matching code uses it as the set of
        /// available columns.
        /// </summary>
        public AsyncObservableCollection<ExcelColumnParms> ColumnsList
        {
            get => _ColumnsList;
            set => SetProperty(ref _ColumnsList, value);
        }
        private AsyncObservableCollection<ExcelColumnParms> _ColumnsList;

        public ObservableCollection<IImportConfig> ImportDisponibles
        {
            get => _ImportDisponibles;
            set => SetProperty(ref _ImportDisponibles, value);
        }
        private ObservableCollection<IImportConfig> _ImportDisponibles;

        public ObservableCollection<IImportConfig> AllowedConfigs
        {
            get => _AllowedConfigs;
            set => SetProperty(ref _AllowedConfigs, value);
        }
        private ObservableCollection<IImportConfig> _AllowedConfigs;

        /// <summary>
        /// The search is built lazily on first read. It looks up Excel file records through Context
        /// and calls OnSelectedArchivoChanged when one is selected. Context must already be set by
        /// then, which Init guarantees.
        /// </summary>
        public IEasySearchParms BusqArchivos
        {
            get
            {
                if (_BusqArchivos == null) _BusqArchivos = SearchFuncs.GetSearchArchivosParms(FileType.Excel, Context, null, OnSelectedArchivoChanged, null, null);
                return _BusqArchivos;
            }
            set => SetProperty(ref _BusqArchivos, value);
        }
        private IEasySearchParms _BusqArchivos;

        /// <summary>
        /// Holds the selected saved-mapping record (Archivo), the JSON of the current mapping
        /// (InfoArchivo) and its Mostrar flag.
        /// </summary>
        public ArchivoConnector ConnectorArchivo
        {
            get => _ConnectorArchivo;
            set => SetProperty(ref _ConnectorArchivo, value);
        }
        private ArchivoConnector _ConnectorArchivo;
        #endregion

        #region comandos
        /// <summary>
        /// Re-queries CanExecute for four commands. LimpiarEmparejamiento is left out because its
        /// CanExecute always returns true.
        /// </summary>
        public void RefreshCommands()
        {
            UpLoadCommand.RaiseCanExecuteChanged();
            VerificarCommand.RaiseCanExecuteChanged();
            GuardarEstructuraCommand.RaiseCanExecuteChanged();
            BuscarArchivoCommand.RaiseCanExecuteChanged();
        }

        public override void DelegateCommands()
        {
            base.DelegateCommands();
            UpLoadCommand = new DelegateCommandBase(ExecuteUpLoad, CanExecuteUpLoad);
            VerificarCommand = new DelegateCommandBase(ExecuteVerificar, CanExecuteVerificar);
            LimpiarEmparejamientoCommand = new DelegateCommandBase(ExecuteLimpiarEmparejamiento, CanExecuteLimpiarEmparejamiento);
            GuardarEstructuraCommand = new DelegateCommandBase(ExecuteGuardarEstructura, CanExecuteGuardarEstructura);
            BuscarArchivoCommand = new DelegateCommandBase(ExecuteBuscarArchivo, CanExecuteBuscarArchivo);
        }

        public DelegateCommandBase BuscarArchivoCommand { get; set; }

        /// <summary>
        /// Choosing a file needs a configuration and is closed once the data has been uploaded.
        /// </summary>
        public bool CanExecuteBuscarArchivo(object p)
        {
            return ImportarConfig != null && !ArchivoImportado;
        }

        /// <summary>
        /// Cancelling the dialog changes nothing except a command refresh. Choosing a file clears
        /// the old matches and messages, reads the sheet and, if the read is clean, re-applies the
        /// saved mapping. ImportarConfig.PropertiesList must be non-null here, which the handler
        /// ensures before calling this method.
        /// </summary>
        public async void ExecuteBuscarArchivo(object p)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();

            openFileDialog.Filter = "Excel files (*.xlsx)|*.xlsx";


            if (openFileDialog.ShowDialog() == true)
            {


                // Every existing match is cleared through each property's own command, because the
                // new file's columns can differ from the previous file's.
                foreach (IImportProperty prop in ImportarConfig.PropertiesList)
                {
                    prop.LimpiarEmparejamientoCommand.Execute(prop);
                }
                // Clean() without a group drops every message, so problems from the previous file
                // cannot block the new one.
                EstadoValidar.Clean();

                Ruta = openFileDialog.FileName;
                try
                {
                    // An empty sheet name makes ReadSheet read the first sheet.
                    await ReadSheet(string.Empty);
                }
                catch (UnauthorizedAccessException ex)
                {
                    // ReadSheet records exceptions from opening and reading the file itself. These
                    // handlers only see what escapes it, such as a failure in
                    // ImportarConfig.CleanUp, which runs before ReadSheet's try block.
                    EstadoValidar.AddInconsistencia("", Errores.GENERAL_UnauthorizedAccessExceptionRansomWareProtection, ex, TipoInconsistencia.Error);

                }
                catch (Exception ex)
                {
                    EstadoValidar.AddInconsistencia("", "", ex, TipoInconsistencia.Error);
                }

                // Only a read without inconsistencies goes further. A selected saved mapping is
                // re-applied to the new columns, and both flags are reset so that the new data
                // must be verified before it can be uploaded.
                if (!EstadoValidar.TieneInconsistencias)
                {
                    if (ConnectorArchivo.Archivo != null) MapearCampos();
                    ArchivoValidado = false;
                    ArchivoImportado = false;
                }
            }

            RefreshCommands();
        }


        public DelegateCommandBase UpLoadCommand { get; set; }

        /// <summary>
        /// Upload requires that verification has run and left no inconsistencies, and that nothing
        /// has been uploaded or is uploading.
        /// </summary>
        public bool CanExecuteUpLoad(object p)
        {
            return ImportarConfig != null && !EstadoValidar.TieneInconsistencias && ArchivoValidado && !ArchivoImportado && !Importando;
        }

        /// <summary>
        /// On success all messages are replaced by the finished notice. On failure the
        /// configuration's messages are merged in and the exception is added, and then the combined
        /// set is copied back into the configuration so both show the same list. Ocupado is reset
        /// on both paths.
        /// </summary>
        public async void ExecuteUpLoad(object p)
        {
            try
            {
                Ocupado = true;
                Importando = true;
              
               // Progreso is passed so the configuration can report how far the upload has got.
               await ImportarConfig.UpLoad(Progreso);
                ArchivoImportado = true;
                EstadoValidar.Clean();
                EstadoValidar.AddInconsistencia(Labels.GENERAL_Importar, Labels.IMPORT_ProcesoFinalizado, TipoInconsistencia.Informacion);
            }
            catch (Exception ex)
            {
                EstadoValidar.Join(ImportarConfig.EstadoValidar);
                EstadoValidar.AddInconsistencia(Labels.GENERAL_Importar, "", ex);

                ImportarConfig.EstadoValidar.Join(EstadoValidar);
            }
            Ocupado = false;
            RefreshCommands();
        }

        public DelegateCommandBase VerificarCommand { get; set; }

        public bool CanExecuteVerificar(object p)
        {
            // Verification needs rows, a configuration and at least one property matched to a
            // column, and is closed after upload.
            return Valores != null && ImportarConfig != null && ImportarConfig.PropertiesList.Where(x => x.ExcelColumn != null).Count() > 0 && !ArchivoImportado;
        }

        /// <summary>
        /// ArchivoValidado is reset and commands are refreshed before checking, so upload is
        /// disabled while verification runs.
        /// </summary>
        public async void ExecuteVerificar(object p)
        {
            ArchivoValidado = false;
            RefreshCommands();
            if (Valores != null)
            {
                 // Task.Run unwraps the async lambda's task, so this await finishes only when the
                 // whole check has ended and ArchivoValidado is set afterwards.
                 await Task.Run(async () =>
                {

                    Ocupado = true;
                    // The messages on this object and on the configuration are cleared and the
                    // configuration's state is reset, so repeated verification does not pile up
                    // old results.
                    EstadoValidar.Clean();
                    ImportarConfig.EstadoValidar.Clean();
                    ImportarConfig.CleanUp();

                    // Progress starts at 1 of the row count and rises once per row. With 3 rows it
                    // goes 1, 2, 3, 4.
                    Progreso.NumeroTareasAProcesar = Valores.Count();
                    Progreso.NumeroTareasProcesadas = 1;
                    Progreso.Descripcion = Labels.IMPORT_ValidandoArchivo;
                    foreach (ExcelRow fila in Valores)
                    {
                        // Each row's structural findings are stored on the row's own EstadoValidar
                        // and then merged here.
                        await ImportarConfig.ValidateRowStruct(fila);
                        EstadoValidar.Join(fila.EstadoValidar);
                        Progreso.NumeroTareasProcesadas++;
                    }
                    // After the per-row pass, ValidateBulkData checks all rows together, and its
                    // result is merged into the same message set.
                    EstadoValidar.Join( await ImportarConfig.ValidateBulkData(Valores.ToList(),Progreso));
                    // Any inconsistency triggers the summary. The first count includes only rows
                    // whose own EstadoValidar has inconsistencies: 2 faulty rows out of 10 gives
                    // format arguments 2 and 10.
                    if (EstadoValidar.TieneInconsistencias) EstadoValidar.AddInconsistencia(Labels.GENERAL_Importar, string.Format(Errores.IMPORTAR_RegistrosConInconsistencias, Valores.Where(x => x.EstadoValidar.TieneInconsistencias).Count(), Valores.Count()), TipoInconsistencia.Error);
                    Ocupado = false;
                });
                 // This is set on every completed run. Whether upload is allowed still depends on
                 // EstadoValidar being free of inconsistencies.
                 ArchivoValidado = true;
            }

            RefreshCommands();
        }

        public DelegateCommandBase LimpiarEmparejamientoCommand { get; set; }

        public bool CanExecuteLimpiarEmparejamiento(object p)
        {
            return true;
        }

        /// <summary>
        /// Only an IImportProperty argument is acted on, and anything else is ignored. Its column
        /// name and header label are set to null.
        /// </summary>
        public void ExecuteLimpiarEmparejamiento(object p)
        {
            if (p != null)
            {
                if (p is IImportProperty)
                {
                    IImportProperty property = (IImportProperty)p;
                    property.ExcelColumn = null;
                    property.ExcelHeaderLabel = null;
                }
            }
        }

        public DelegateCommandBase GuardarEstructuraCommand { get; set; }

        /// <summary>
        /// The comparison of a null int? with 0 is false, so saving is disabled when there is no
        /// configuration, no property list or no matched column.
        /// </summary>
        public bool CanExecuteGuardarEstructura(object p)
        {
            return (ImportarConfig?.PropertiesList?.Where(x => x.ExcelColumn != null)?.Count() >0);
        }

        public void ExecuteGuardarEstructura(object p)
        {
            GuardarEstructura();
        }

        #endregion

        #region metodos
        /// <summary>
        /// Opens Ruta read-only, reads the header row into ColumnsList, raises ColumnsToMapChanged,
        /// and then reads every later row into Valores on a worker task. Any failure inside the try
        /// is recorded as an inconsistency and not rethrown. A name given in SheetName that matches
        /// no sheet makes First throw, which is also recorded.
        /// </summary>
        public async Task ReadSheet(string SheetName)
        {
            Ocupado = true;
            ImportarConfig.CleanUp();
            // Fresh collections are created before the try, so a failed read leaves Valores empty,
            // and the property handler then reports that no file is selected.
            Valores = new AsyncObservableCollection<ExcelRow>();
            ColumnsList = new AsyncObservableCollection<ExcelColumnParms>();
            try
            {
                Document = SpreadsheetDocument.Open(Ruta, false);
                if (Document != null)
                {


                    //Create a reference to our workbook
                    var myworkbook = Document.WorkbookPart.Workbook;

                    //Get all of our worksheets as an iEnumerable
                    var Sheets = myworkbook.Descendants<Sheet>();

                    //Get the shared strings table, this handles the common strings and references between sheets
                    SharedStringTable sharedstrings = Document.WorkbookPart.SharedStringTablePart.SharedStringTable;


                    string SheetReferenceId;
                    // With no name, the first Sheet element in the workbook is used, which is the
                    // first tab.
                    if (string.IsNullOrEmpty(SheetName)) SheetReferenceId = Sheets.First().Id;
                    else SheetReferenceId = Sheets.First(s => s.Name == SheetName).Id;

                    // The sheet's Id is a relationship id, and GetPartById resolves it to the
                    // worksheet part holding the cells.
                    var Datos = (WorksheetPart)Document.WorkbookPart.GetPartById(SheetReferenceId);
                    // This is a lazy query. It is enumerated by each First(), by Count() and by
                    // the loop below, and it covers only row elements present in the XML.
                    var Filas = Datos.Worksheet.Descendants<Row>();



                    // A header cell of shared-string type holds an index into the shared strings.
                    // A value of 3, for example, gives the text of the fourth item. Cells without
                    // a value are skipped here.
                    IEnumerable<string> CellTitles = Filas.First().Descendants<Cell>()
                       .Where(cell => cell.CellValue != null)
                           .Select(cell => cell.DataType != null && cell.DataType.HasValue && cell.DataType == CellValues.SharedString ? sharedstrings.ChildElements[int.Parse(cell.CellValue.InnerText)].InnerText : cell.CellValue.InnerText);
                    // All header cells are included, even empty ones, so a column without a header
                    // still gets an entry.
                    ColumnsList = new AsyncObservableCollection<ExcelColumnParms>(Filas.First().Descendants<Cell>().Select(s => new ExcelColumnParms(s, sharedstrings)).ToList());

                    // Realiza el mapeo de campos.
                    OnColumnsToMapChanged(new ColumnsToMapChangedEventArgs(ColumnsList));

                    // The loop runs on a worker task. The await holds ReadSheet until every row
                    // has been added, so the disposal and subscriptions below see the complete
                    // data.
                    await Task.Factory.StartNew(() =>
                    {
                        var ss = Document.WorkbookPart.SharedStringTablePart.SharedStringTable;
                        // Takes the CellFormat list of the first CellFormats element in the
                        // stylesheet. A cell's s attribute indexes into this list.
                        var cellFormats = Document.WorkbookPart.WorkbookStylesPart.Stylesheet.Descendants<CellFormats>().ToList().Cast<CellFormats>().ToList()[0].Descendants<CellFormat>().ToList().Cast<CellFormat>().ToList();
                        var cellcount = CellTitles.Count();

                        // i counts row elements. The first is the header, which the i > 1 check
                        // skips.
                        int i = 1;
                        Progreso.NumeroTareasAProcesar = Filas.Count();
                        Progreso.NumeroTareasProcesadas = i;
                        foreach (Row row in Filas)
                        {

                            if (i > 1)
                            {


                                List<Cell> cells = row.Descendants<Cell>().ToList();
                                ExcelRow excelRow = new ExcelRow() { RowId = i };
                                foreach (Cell c in cells)
                                {
                                    string celref = c.CellReference;
                                    // Digits and '-' are stripped from the cell reference, so
                                    // "AB12" gives "AB". That name is then compared with
                                    // ColumnName in ColumnsList to find the header label.
                                    string colName = new string(celref.Where(cha => cha != '-' && (cha < '0' || cha > '9')).ToArray());
                                    string NumberFormat = string.Empty;

                                    try
                                    {
                                        // If any step of this lookup throws, the empty catch
                                        // leaves NumberFormat empty, and the cell is read through
                                        // the string branch.
                                        var formatId = Convert.ToInt16(c.GetAttribute("s", "").Value);
                                        var style = cellFormats[formatId];
                                        NumberFormat = style.NumberFormatId.InnerText;
                                        // For format id "0" the cell's DataType text is compared
                                        // below instead of the id.
                                        if (NumberFormat == "0") NumberFormat = (string)c.DataType;

                                    }
                                    catch { }

                                    // A date cell with no value adds nothing to the row. Otherwise
                                    // its serial is parsed with the invariant culture and
                                    // converted by FromOADate, so 1.5 becomes midday of the day
                                    // after the OLE Automation base date. The text form uses the
                                    // current culture.
                                    if (DatesNumberFormatIds.Contains(NumberFormat))
                                    {
                                        if (c.CellValue!=null)
                                        {
                                            DateTime fecha = DateTime.FromOADate(Convert.ToDouble(c.CellValue.InnerText, CultureInfo.InvariantCulture));
                                            string textValue = fecha.ToString();

                                            excelRow.SetValue(colName, textValue, fecha, typeof(DateTime), ColumnsList.FirstOrDefault(x => x.ColumnName == colName)?.ColumnLabel);
                                        }
                                    }
                                    else
                                    {
                                        // The type defaults to string and becomes decimal or
                                        // DateTime when the format id is in those lists. The value
                                        // passed is the text from GetCellValue in every case; only
                                        // the declared type changes.
                                        Type objValueType = typeof(string);
                                        if (NumericNumberFormatIds.Contains(NumberFormat)) objValueType = typeof(decimal);
                                        if (TimeNumberFormatIds.Contains(NumberFormat)) objValueType = typeof(DateTime);
                                        var cellValue = GetCellValue(c, ss);
                                        excelRow.SetValue(colName, cellValue, cellValue, objValueType, ColumnsList.FirstOrDefault(x => x.ColumnName == colName)?.ColumnLabel);
                                    }
                                }

                                // Every row after the header is added, including rows whose cells
                                // produced no value.
                                Valores.Add(excelRow);
                            }
                            i++;
                            Progreso.NumeroTareasProcesadas = i;
                        }
                    });


                    // The workbook is released once reading ends. Document still refers to the
                    // disposed object.
                    Document.Dispose();
                    // Column changes refresh the commands. Subscriptions are made only after a
                    // successful read.
                    foreach (ExcelColumnParms col in ColumnsList)
                    {
                        col.PropertyChanged += Col_PropertyChanged;
                    }
                }

            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia(Labels.GENERAL_Importar, "", ex);
                // Rows added before the failure stay in Valores.
                if (Document != null) Document.Dispose();
            }
            Ocupado = false;
        }

        private void Col_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RefreshCommands();
        }

        /// <summary>
        /// The matching is applied twice: to the configuration's own property with the same
        /// ColumnName and to the passed prop, which may be a separate instance. The column is
        /// linked back to prop. If no property has that name, real is null and the assignment
        /// throws.
        /// </summary>
        public void EmparejarColumna2Excel(IImportProperty prop, ExcelColumnParms colParms)
        {
            var real = ImportarConfig.PropertiesList.Where(x => x.ColumnName == prop.ColumnName).FirstOrDefault();
            real.ExcelColumn = colParms.ColumnName;
            real.ExcelHeaderLabel = colParms.ColumnLabel;


            real.ColParms = colParms;
            prop.ExcelColumn = colParms.ColumnName;
            prop.ExcelHeaderLabel = colParms.ColumnLabel;

            prop.ColParms = colParms;
            colParms.IImportProp = prop;
        }

        /// <summary>
        /// Nothing is written to the database here. An empty record is created when none is
        /// selected, the property list is serialized to JSON in InfoArchivo, and Mostrar is set.
        /// The command and ColParms are excluded, and reference loops are ignored, because ColParms
        /// points back to the property through IImportProp.
        /// </summary>
        public void GuardarEstructura()
        {
            if (ConnectorArchivo.Archivo == null) ConnectorArchivo.Archivo = new Merlin_Archivos();
            ConnectorArchivo.InfoArchivo = JsonConvert.SerializeObject(ImportarConfig.PropertiesList, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                ContractResolver = new JSonContractResolver { IgnoreProperties = new string[] { nameof(IImportProperty.LimpiarEmparejamientoCommand), nameof(IImportProperty.ColParms) } }
            });
            ConnectorArchivo.Mostrar = true;
        }




        /// <summary>
        /// The result starts as the cell's inner text. A shared-string cell is replaced by the
        /// table item at that index, so "2" gives the third item. A boolean cell becomes "FALSE"
        /// for "0" and "TRUE" for any other text. Other types are returned as they are. A null cell
        /// or a null table leaves the raw text.
        /// </summary>
        public static string GetCellValue(Cell cell, SharedStringTable stringTable)
        {
            string value = null;

            if (cell is Cell c)
            {
                value = c.InnerText;

                if (c.DataType != null)
                {
                    switch (c.DataType.Value)
                    {
                        case var tipo when tipo == CellValues.SharedString:

                            // For shared strings, look up the value in the
                            // shared strings table.
                            if (stringTable != null)
                            {
                                value = stringTable.ElementAt(int.Parse(value)).InnerText;
                            }
                            break;

                        // For Boolean values, Excel uses 0 to represent FALSE,
                        // and 1 to represent TRUE.
                        case var tipo when tipo == CellValues.Boolean:
                            switch (value)
                            {
                                case "0":
                                    value = "FALSE";
                                    break;
                                default:
                                    value = "TRUE";
                                    break;
                            }
                            break;
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Opens the file read-only on each call and disposes it before returning. It returns null
        /// when the address matches no cell.
        /// </summary>
        public static string GetCellValue(string fileName,
string sheetName, string addressName)
        {
            string value = null;

            // Open the spreadsheet document for read-only access.
            using (var document = SpreadsheetDocument.Open(fileName, false))
            {
                // Retrieve a reference to the workbook part.
                var wbPart = document.WorkbookPart;

                // Find the sheet with the supplied name, and then use that 
                // Sheet object to retrieve a reference to the first worksheet.
                var theSheet = wbPart.Workbook.Descendants<Sheet>().
                  Where(s => s.Name == sheetName).FirstOrDefault();

                // Throw an exception if there is no sheet.
                if (theSheet == null)
                {
                    throw new ArgumentException("sheetName");
                }

                // Retrieve a reference to the worksheet part.
                var wsPart =
                    (WorksheetPart)wbPart.GetPartById(theSheet.Id);

                // Use its Worksheet property to get a reference to the cell 
                // whose address matches the address you supplied.
                var theCell = wsPart.Worksheet.Descendants<Cell>().
                  Where(c => c.CellReference == addressName).FirstOrDefault();

                // If the cell does not exist, return null.
                if (theCell != null)
                {
                    value = theCell.InnerText;

                    // If the cell represents an integer number, you're done. 
                    // For dates, this code returns the serialized value that 
                    // represents the date. The code handles strings and 
                    // Booleans individually. For shared strings, the code 
                    // looks up the corresponding value in the shared string 
                    // table. For Booleans, the code converts the value into 
                    // the words TRUE or FALSE.
                    if (theCell.DataType != null)
                    {
                        switch (theCell.DataType.Value)
                        {
                            case var tipo when tipo == CellValues.SharedString:

                                // For shared strings, look up the value in the
                                // shared strings table.
                                var stringTable =
                                    wbPart.GetPartsOfType<SharedStringTablePart>()
                                    .FirstOrDefault();

                                // If the shared string table is missing, something 
                                // is wrong. Just return the index that you found 
                                // in the cell. Otherwise, look up the correct text 
                                // in the table.
                                if (stringTable != null)
                                {
                                    value =
                                        stringTable.SharedStringTable
                                        .ElementAt(int.Parse(value)).InnerText;
                                }
                                break;

                            // For Boolean values, Excel uses 0 to represent FALSE,
                            // and 1 to represent TRUE.
                            case var tipo when tipo == CellValues.Boolean:
                                switch (value)
                                {
                                    case "0":
                                        value = "FALSE";
                                        break;
                                    default:
                                        value = "TRUE";
                                        break;
                                }
                                break;
                        }
                    }
                }
            }
            return value;
        }
        #endregion

        /// <summary>
        /// Appends the built-in spreadsheet number formats, as id and format code pairs, to the
        /// caller's list.
        /// </summary>
        private static void InitializeStandardFormats(List<NumberingFormat> formats)
        {
            formats.Add(new NumberingFormat() { NumberFormatId = 1, FormatCode = "0" });
            formats.Add(new NumberingFormat() { NumberFormatId = 2, FormatCode = "0.00" });
            formats.Add(new NumberingFormat() { NumberFormatId = 3, FormatCode = "#,##0" });
            formats.Add(new NumberingFormat() { NumberFormatId = 4, FormatCode = "#,##0.00" });
            formats.Add(new NumberingFormat() { NumberFormatId = 9, FormatCode = "0%" });
            formats.Add(new NumberingFormat() { NumberFormatId = 10, FormatCode = "0.00%" });
            formats.Add(new NumberingFormat() { NumberFormatId = 11, FormatCode = "0.00E+00" });
            formats.Add(new NumberingFormat() { NumberFormatId = 12, FormatCode = "# ?/?" });
            formats.Add(new NumberingFormat() { NumberFormatId = 13, FormatCode = "# ??/??" });
            formats.Add(new NumberingFormat() { NumberFormatId = 14, FormatCode = "d/M/yyyy" });
            formats.Add(new NumberingFormat() { NumberFormatId = 15, FormatCode = "d-MMM-yy" });
            formats.Add(new NumberingFormat() { NumberFormatId = 16, FormatCode = "d-MMM" });
            formats.Add(new NumberingFormat() { NumberFormatId = 17, FormatCode = "MMM-yy" });
            formats.Add(new NumberingFormat() { NumberFormatId = 18, FormatCode = "h:mm tt" });
            formats.Add(new NumberingFormat() { NumberFormatId = 19, FormatCode = "h:mm:ss tt" });
            formats.Add(new NumberingFormat() { NumberFormatId = 20, FormatCode = "H:mm" });
            formats.Add(new NumberingFormat() { NumberFormatId = 21, FormatCode = "H:mm:ss" });
            formats.Add(new NumberingFormat() { NumberFormatId = 22, FormatCode = "m/d/yyyy H:mm" });
            formats.Add(new NumberingFormat() { NumberFormatId = 37, FormatCode = "#,##0 ;(#,##0)" });
            formats.Add(new NumberingFormat() { NumberFormatId = 38, FormatCode = "#,##0 ;[Red](#,##0)" });
            formats.Add(new NumberingFormat() { NumberFormatId = 39, FormatCode = "#,##0.00;(#,##0.00)" });
            formats.Add(new NumberingFormat() { NumberFormatId = 40, FormatCode = "#,##0.00;[Red](#,##0.00)" });
            formats.Add(new NumberingFormat() { NumberFormatId = 45, FormatCode = "mm:ss" });
            formats.Add(new NumberingFormat() { NumberFormatId = 46, FormatCode = "[h]:mm:ss" });
            formats.Add(new NumberingFormat() { NumberFormatId = 47, FormatCode = "mmss.0" });
            formats.Add(new NumberingFormat() { NumberFormatId = 48, FormatCode = "##0.0E+0" });
            formats.Add(new NumberingFormat() { NumberFormatId = 49, FormatCode = "@" });
        }

        /// <summary>
        /// Called by the file search when a record is chosen. The key is trimmed and the record is
        /// loaded through a cloned context, which is disposed afterwards. The saved mapping is
        /// applied when a configuration is set, and the connector is hidden. The method returns
        /// true in every case and does nothing when arg1 is null.
        /// </summary>
        async Task<bool> OnSelectedArchivoChanged(SearchResults arg1, object arg2)
        {
            if (arg1 != null)
            {
                using (var dpCx = Cx.Clone(Context))
                {
                    string idArchivo = ((string)arg1.Key).Trim();
                    var archivo = await dpCx.Files.Select<Merlin_Archivos>().Where(x => x.IntIdArchivo == idArchivo).FirstOrDefaultAsync();
                    ConnectorArchivo.Archivo = archivo;
                    if (ImportarConfig != null) MapearCampos();
                    ConnectorArchivo.Mostrar = false;
                }

            }
            return true;
        }


        /// <summary>
        /// Loads the stored JSON of the selected record through SqlBinaryHandler and deserializes
        /// it with the configuration. Each saved match is then re-linked only when its column
        /// exists in the current ColumnsList and its property exists in PropertiesList, so saved
        /// matches for absent columns are skipped. A failure on one entry is recorded as
        /// information, and the loop continues with the next entry.
        /// </summary>
        private void MapearCampos()
        {

            SqlBinaryHandler handler = new SqlBinaryHandler();

            string serializedData = handler.GetString(ConnectorArchivo.Archivo.IntIdArchivo);
            var deserialized = ImportarConfig.Deserialize(serializedData);

            foreach (IImportProperty DeserializedProp in deserialized.Where(x => x.ExcelColumn != null).ToList())
            {
                try
                {
                    var excelColumn = ColumnsList.Where(x => x.ColumnName == DeserializedProp.ExcelColumn).FirstOrDefault();
                    if (excelColumn != null)
                    {
                        var actualProp = ImportarConfig.PropertiesList.Where(x => x.ColumnName == DeserializedProp.ColumnName).FirstOrDefault();
                        if (actualProp != null)
                        {
                            actualProp.ColParms = excelColumn;
                            actualProp.ExcelColumn = DeserializedProp.ExcelColumn;
                            actualProp.ExcelHeaderLabel = DeserializedProp.ExcelHeaderLabel;
                            excelColumn.IImportProp = actualProp;
                        }
                    }
                }
                catch (Exception ex)
                {
                    EstadoValidar.AddInconsistencia(Labels.GENERAL_Importar, Errores.IMPORTAR_ValorParaLaPropiedadNoEsValido, ex, TipoInconsistencia.Informacion);
                }
            }
            // Assigning null first means the final assignment always changes the value, even when
            // the first group was already selected.
            ImportarConfig.SelectedGroup = null;
            ImportarConfig.SelectedGroup = ImportarConfig.Groups.FirstOrDefault();
            // The freshly applied mapping is marked as not verified, and this message stays on the
            // configuration until verification clears it.
            ImportarConfig.EstadoValidar.AddInconsistencia(Labels.GENERAL_Importar, Errores.IMPORTAR_ArchivoSinValidar, TipoInconsistencia.Error);
        }

        public delegate void ColumnsToMapChangedHandler(object sender, ColumnsToMapChangedEventArgs e);
        /// <summary>
        /// Raised by ReadSheet once per read, with the header columns, before any data row is
        /// loaded.
        /// </summary>
        public event ColumnsToMapChangedHandler ColumnsToMapChanged;
        protected virtual void OnColumnsToMapChanged(ColumnsToMapChangedEventArgs e) => ColumnsToMapChanged?.Invoke(this, e);
    }
}
