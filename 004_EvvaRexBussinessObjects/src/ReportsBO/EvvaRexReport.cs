/*
 * Wraps one company report definition for display. RefreshViewer loads the definition when it is
 * missing. It then works on the UI thread: it points the viewer at a generated HTML path or, when
 * validation shows no issues, renders a FastReport file to PDF bytes from the current Parametros.
 * ConsultarReporteFastReport builds the ReportInfoFR and ReportHolder and keeps them in Info and
 * FR_ReportHolder. Every outcome replaces Viewer with a new EvvaRexReportViewer, so the change is
 * raised through SetProperty, and Progreso and Ocupado bracket the whole refresh.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Mantenimiento;
using EvvaRex.Modelos.Shared.Pivot;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Printing.FastReport;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using Errors = EvvaRex.Modelos.Shared.Base.Errors;

namespace EvvaRex.BussinessObjects.ReportsBO
{
    /// <summary>
    /// Bindable report object; Parametros, when set before RefreshViewer, become the parameters
    /// passed to the FastReport output.
    /// </summary>
    public class EvvaRexReport : BaseModel, IReport, ISecurable
    {
        public EvvaRexReport(DnaElements dna, Merlin_ParametrosEmpresa_Documentos_Informes report, DapperContext context)
        {
            _dna = dna;
            Init(report, context);
        }

        #region Propiedades

        /// <summary>
        /// With a null report, Report, ReportId and Context keep their defaults; Viewer and
        /// Progreso are created in either case, so both exist right after construction.
        /// </summary>
        private void Init(Merlin_ParametrosEmpresa_Documentos_Informes report, DapperContext context)
        {
            if (report != null)
            {
                Report = report;
                // IdReporte is nullable and .Value throws when it has no value, so a report passed
                // here must carry an id.
                ReportId = (ReportesEmpresa)report.IdReporte.Value;
                Context = context;
            }

            Viewer = new EvvaRexReportViewer();
            Progreso = new ProgresoTarea();
        }

        private ReportesEmpresa ReportId { get; set; }
        private DapperContext Context { get; set; }
        public ReportHolder FR_ReportHolder { get; set; }

        private Modelos.Shared.Pivot.Pivot _PivotHandler;
        public Modelos.Shared.Pivot.Pivot PivotHandler { get => _PivotHandler; set => SetProperty<Modelos.Shared.Pivot.Pivot>(ref _PivotHandler, value, "PivotHandler"); }

        private ProgresoTarea _Progreso;
        public ProgresoTarea Progreso
        {
            get { return _Progreso; }
            set { SetProperty(ref _Progreso, value, "Progreso"); }
        }

        private bool _Trigger;
        public bool Trigger
        {
            get { return _Trigger; }
            set { SetProperty(ref _Trigger, value, "Trigger"); }
        }

        private Merlin_ParametrosEmpresa_Documentos_Informes _Report;
        public Merlin_ParametrosEmpresa_Documentos_Informes Report
        {
            get { return _Report; }
            set { SetProperty(ref _Report, value, "Report"); }
        }

        private ReportInfoFR _Info;
        public ReportInfoFR Info
        {
            get { return _Info; }
            set { SetProperty(ref _Info, value, "Info"); }
        }

        private AsyncObservableCollection<InfoParametro> _Parametros;
        public AsyncObservableCollection<InfoParametro> Parametros
        {
            get { return _Parametros; }
            set { SetProperty(ref _Parametros, value, "Parametros"); }
        }

        public string HtmlPath { get; set; }

        public string HtmlRaw { get; set; }

        private readonly DnaElements _dna;

        private EvvaRexReportViewer _Viewer;
        public EvvaRexReportViewer Viewer
        {
            get { return _Viewer; }
            set { SetProperty(ref _Viewer, value, "Viewer"); }
        }

        /// <summary>
        /// Hook taking this report and a context; this class only stores it.
        /// </summary>
        public Func<EvvaRexReport, DapperContext, Task> SendToExcel { get; set; }

        /// <summary>
        /// Steps run in order: progress starts, the definition is ensured, Ocupado is raised, the
        /// viewer is rebuilt on the main thread, then progress ends and Ocupado drops. Exceptions
        /// inside the main-thread work are caught and recorded in EstadoValidar, leaving an empty
        /// viewer.
        /// </summary>
        public async Task RefreshViewer(PrintSettings printSettings)
        {
            // Yields once so the caller regains control before any work starts.
            await Task.Delay(1);
            Progreso.IniciarProgreso(10, 5);

            // Fetched only when Report is null, using the ReportId and Context kept by Init.
            Report = Report ?? await ReportFuncs.GetReporteEmpresaById(ReportId, Context);
            Ocupado = true;

            await PlatformObjects.UIPlatform.InvokeOnMainThreadAsync(async () =>
            {
                try
                {

                    // The test ignores case and surrounding spaces, so " html_autogenerado " also
                    // takes the HTML route; HtmlPath must already be set for the viewer to show
                    // anything.
                    if (Report.StrIdArchivo.Trim().ToUpper() == "HTML_AUTOGENERADO")
                    {
                        Viewer = new EvvaRexReportViewer()
                        {
                            HtmlPath = HtmlPath
                        };
                    }
                    else if (!EstadoValidar.TieneInconsistencias)
                    {
                        // Case-sensitive substring test: an id containing ReportesFR is rendered
                        // through FastReport, and any other id is treated as an SSRS report that
                        // is no longer supported and is only reported.
                        if (Report.StrIdArchivo.Contains("ReportesFR"))
                        {
                            await ConsultarReporteFastReport(printSettings);
                        }

                        else
                        {
                            // Without a UI platform the message goes to the Serilog logger instead
                            // of a dialog.
                            if (PlatformObjects.UIPlatform != null)
                            {
                                PlatformObjects.UIPlatform.ShowMessageBox("Ya no se admiten reportes SSRS " + Errors.PregunteASoporte.Descripcion);
                            }
                                else
                            {
                                Serilog.Log.Logger.Error("Ya no se admiten reportes SSRS " + Errors.PregunteASoporte.Descripcion);
                            }
                        }

                        EstadoValidar.JoinSimple(Info, GrupoInconsistencias.Reporte);

                        // The PDF bytes stored on Info become the viewer content.
                        Viewer = new EvvaRexReportViewer()
                        {
                            PdfResult = Info.PdfObject
                        };
                    }
                    else Viewer = new EvvaRexReportViewer();
                }
                catch (Exception ex)
                {
                    // Any failure leaves a blank viewer and records the exception as an
                    // inconsistency.
                    Viewer = new EvvaRexReportViewer();
                    EstadoValidar.AddInconsistencia("", "", ex);
                }
            });

            Progreso.FinalizarProgreso();
            Ocupado = false;
        }

        /// <summary>
        /// Each parameter is keyed by NombreInterno as text. Date parameters are read as DateTime
        /// through GetParmInfoValue, and all others through GetValue. A null Parametros yields a
        /// report with no parameters.
        /// </summary>
        private async Task ConsultarReporteFastReport(PrintSettings printSettings)
        {
            Merlin_ParametrosEmpresa_Documentos_Informes rpt = Report;

            ReportHolder rptHolder = new ReportHolder(rpt.StrDescripcion, Modelos.Shared.Printing.FastReport.PrintProccessMode.Queue);

            Info = new ReportInfoFR(false)
            {
                FileId = Report.StrIdArchivo,
                IsLabel = Report.EsEtiqueta,

            };

            foreach (InfoParametro parm in Parametros ?? Enumerable.Empty<InfoParametro>())
            {
                if (parm.Tipo == TipoParmetro.Fecha)
                {
                    Info.Parameters.Add(parm.NombreInterno.ToString(), parm.GetParmInfoValue<DateTime>());
                }
                else
                {
                    Info.Parameters.Add(parm.NombreInterno.ToString(), parm.GetValue(parm));
                }
            }

            // The holder is registered in queue mode before generation. The resulting bytes go
            // onto Info for RefreshViewer to hand to the viewer, and the holder is kept in
            // FR_ReportHolder.
            ReportFuncs.AddGenericReport(rptHolder, Info);
            Info.PdfObject = await ReportFuncs.GenPDFBytesAsync(rptHolder, printSettings, Context);
            FR_ReportHolder = rptHolder;
        }

        #endregion

        #region Acciones importantes ...

        /// <summary>
        /// Hooks taking this report and a context; this class only stores them.
        /// </summary>
        public Func<EvvaRexReport, DapperContext, Task> PrepareInfo { get; set; }

        public Func<EvvaRexReport, DapperContext, Task> Refresh { get; set; }

        #endregion


        #region IReport Members

        /// <summary>
        /// Fixed at construction; there is no setter.
        /// </summary>
        public DnaElements Dna
        {
            get { return _dna; }
        }
        #endregion
    }

    /// <summary>
    /// Holds one rendered result: PDF bytes for FastReport reports or a file path for generated
    /// HTML. RefreshViewer creates a fresh instance on each refresh.
    /// </summary>
    public class EvvaRexReportViewer : BaseModel
    {
        private byte[] _PdfResult;
        public byte[] PdfResult { get => _PdfResult; set => SetProperty(ref _PdfResult, value, "PdfResult"); }

        private string _HtmlPath;
        public string HtmlPath { get => _HtmlPath; set => SetProperty(ref _HtmlPath, value, "HtmlPath"); }

    }
}
