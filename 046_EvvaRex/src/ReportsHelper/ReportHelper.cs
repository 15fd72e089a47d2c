/*
 * Queues rendered generic company reports and opens the report viewer window. Async wrappers run
 * the same work on the WPF UI thread.
 */
using Microsoft.Reporting.WinForms;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Transaccional;
using ReportParameters = EvvaRex.BussinessObjects.ReportsBO.ReportParameters;
using EvvaRex.ReportsBO;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;

namespace EvvaRex.ReportsHelper
{
  public class ReportHelper : BaseModel
  {
    private List<ReportViewer> Reportes { get; set; }
    private Reports ReportManager { get; set; }
    private EvvaRexEntities db { get; set; }

    public ReportHelper()
    {
      // Reads the shared database context at construction, so it must be set before a ReportHelper
      // is created.
      db = EvvaRex.Modelos.Transaccional.Credentials.Db;
      ReportManager = new Reports( db );
      Reportes = new List<ReportViewer>();
    }

    public void PrintGenericReport( ReportesEmpresa reportType, Merlin_Contratos tercero, ParametrosHelper param, ImprimirAhora imprimirAhora )
    {
      bool showPrint = false;
      var reportsManager = new ReportParameters();
      ReportParameter[] parms = new ReportParameter[] { };
      // A null or empty parameter list becomes an empty array rather than null.
      if( param.Parametros != null && param.Parametros.Count != 0 )
        parms = param.Parametros.ToArray();
      Reportes.Add( ReportManager.PrintGenericReport( reportType, tercero, parms, showPrint, reportsManager ) );
      // Only Si opens the window now. No and Antes leave the viewer queued for a later
      // PrintReports call.
      if( imprimirAhora == ImprimirAhora.Si )
        this.PrintReports();
    }

    public async Task<bool> PrintGenericReportAsync( ReportesEmpresa reportType, Merlin_Contratos tercero, ParametrosHelper param, ImprimirAhora imprimirAhora )
    {
      // The work is marshalled with Dispatcher.Invoke, so true is returned once it finishes. An
      // exception inside propagates through the await instead of producing false.
      await Task.Factory.StartNew( () =>
      {
        Application.Current.Dispatcher.Invoke( () =>
        {
          this.PrintGenericReport( reportType, tercero, param, imprimirAhora );
        } );
      } );
      return true;
    }

    public void PrintReports()
    {
      var mainWindow = new EvvaRex.ReportsViewer.MainWindow( ReportManager );
      // The queued list is replaced with an empty one after the window is built, so later calls
      // start a fresh batch.
      Reportes = new List<ReportViewer>();
    }
    public async Task<bool> PrintReportsAsync()
    {
      await Task.Factory.StartNew( () =>
      {
        Application.Current.Dispatcher.Invoke( () =>
        {
          this.PrintReports();
        } );
      } );
      return true;
    }
  }
}
