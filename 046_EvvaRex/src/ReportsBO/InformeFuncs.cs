/*
 * Looks up a company report's file id in the cached document-report configuration. It renders one
 * or more ReportViewer instances through ReportFuncs.PrintReport and passes the list to Print,
 * which builds a MainWindow on the WPF UI thread. The ReportInfo overload renders a single report
 * with the caller's parameters. The string-array overload expects the start and end dates in
 * parms[0] and parms[1] and picks a builder by report value. The detailed builder adds one extra
 * viewer for each value returned by a stored procedure.
 */
using Microsoft.Reporting.WinForms;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.ReportsViewer;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace EvvaRex.ReportsBO
{
  public static class InformeFuncs
  {
    public static async Task PrintByReportId( ReportesEmpresa report, ReportInfo info, DapperContext context )
    {
      // The enum value, cast to int, is the cache key, and the stored file id is trimmed before it
      // is used as the report id.
      var reportConfig = await Cache.Get<Merlin_ParametrosEmpresa_Documentos_Informes>( ( int )report, context, false );
      var reportId = reportConfig.StrIdArchivo.Trim();
      List<ReportViewer> reportes = new List<ReportViewer>
      {
        await ReportFuncs.PrintReport( reportId, info, context )
      };
      await Print( reportes );
    }

    public static async Task PrintByReportId( ReportesEmpresa report, string[] parms, DapperContext context )
    {
      var reportConfig = await Cache.Get<Merlin_ParametrosEmpresa_Documentos_Informes>( ( int )report, context, false );
      var reportId = reportConfig.StrIdArchivo.Trim();
      List<ReportViewer> viewers = new List<ReportViewer>();
      // Only the two daily voucher reports are handled here. Any other value leaves viewers empty,
      // so no window is opened.
      switch( report )
      {
        case ReportesEmpresa.ComprobanteInformeDiarioConsolidado:
          viewers = await PrintComprobanteInformeDiarioConsolidado( parms[0], parms[1], reportId, context );
          break;
        case ReportesEmpresa.ComprobanteInformeDiarioDetallado:
          viewers = await PrintComprobanteInformeDiarioDetallado( parms[0], parms[1], reportId, context );
          break;
      }
      if( viewers.Count > 0 )
        await Print( viewers );
    }

    private static async Task<List<ReportViewer>> PrintComprobanteInformeDiarioConsolidado( string startDate, string endDate, string reportId, DapperContext context )
    {
      List<ReportViewer> reportes = new List<ReportViewer>();
      var info = new ReportInfo( true );
      info.AddParameter( ReportParmsAllowed.paramFecha1, startDate );
      info.AddParameter( ReportParmsAllowed.paramFecha2, endDate );
      reportes.Add( await ReportFuncs.PrintReport( reportId, info, context ) );

      return reportes;
    }
    private static async Task<List<ReportViewer>> PrintComprobanteInformeDiarioDetallado( string startDate, string endDate, string reportId, DapperContext context )
    {
      List<ReportViewer> reportes = new List<ReportViewer>();
      var info = new ReportInfo( true );
      info.AddParameter( ReportParmsAllowed.paramFecha1, startDate );
      info.AddParameter( ReportParmsAllowed.paramFecha2, endDate );
      // The first viewer is rendered with a null third parameter. The loop below then renders the
      // same report again once per station, with that parameter set to the station.
      info.AddParameter( ReportParmsAllowed.paramFecha3, null );
      reportes.Add( await ReportFuncs.PrintReport( reportId, info, context ) );
      // The station query runs on a clone of the context, which is disposed after the loop, while
      // rendering keeps using the passed context.
      using( var dpCx = Cx.CloneOrDefault( context ) )
      {
        string cmdLinea = "exec [dbo].[EvvaRex_SSRS_sp_ComprobanteInformeDiario] 400, @FechaInicial, @FechaFinal ,0 ";
        List<string> estaciones = ( await dpCx.QueryAsync<string>( cmdLinea, new { FechaInicial = startDate, FechaFinal = endDate } ) ).ToList();
        // Each returned row adds one viewer, so two stations give three viewers in total.
        foreach( var estacion in estaciones )
        {
          var infoEstacion = new ReportInfo( true );
          infoEstacion.AddParameter( ReportParmsAllowed.paramFecha1, startDate );
          infoEstacion.AddParameter( ReportParmsAllowed.paramFecha2, endDate );
          infoEstacion.AddParameter( ReportParmsAllowed.paramFecha3, estacion );
          reportes.Add( await ReportFuncs.PrintReport( reportId, infoEstacion, context ) );
        }
      }
      return reportes;
    }

    public static async Task Print( List<ReportViewer> reports )
    {
      // StartNew runs on a pool thread, so the window is created through the application
      // dispatcher, which runs the lambda synchronously on the UI thread. The awaited task
      // completes after the constructor returns.
      await Task.Factory.StartNew( () =>
      {
        Application.Current.Dispatcher.Invoke( () =>
        {
          var mainWindow = new MainWindow( reports );
        } );
      } );
    }
  }
}
