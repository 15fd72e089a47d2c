/*
 * Hosts one or more WinForms report viewers inside a maximized WPF window. Depending on the
 * constructor, the window receives a document id, a '~'-separated history id string, a ready
 * Reports manager or a list of viewers. The manager and viewer-list constructors show the window
 * at once. Id-based loads run in the Loaded handler, which builds the collection and shows the
 * window. Viewers are not placed until the first size change calls ShowReports;
 * ReportesActualizados then switches later size changes to only resizing them, and closing
 * releases each viewer's sandbox app domain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;

using Microsoft.Reporting.WinForms;
using ReportParameters = EvvaRex.BussinessObjects.ReportsBO.ReportParameters;
using EvvaRex.ReportsBO;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Transaccional;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;


namespace EvvaRex.ReportsViewer
{

  /// <summary>
  /// Interaction logic for MainWindow.xaml
  /// </summary>
  public partial class MainWindow : Window
  {
    /// <summary>
    /// False until ShowReports starts adding viewers; Window_SizeChanged reads it to choose between
    /// building the viewers and resizing the existing ones.
    /// </summary>
    public bool ReportesActualizados { get; set; }
    public ReportViewer MasterViewer { get; set; }
    public List<ReportsCollectionItem> ListaParametrosReportes { get; set; }
    public WindowsFormsHost LastHostFocused { get; set; }
    public Reports ReportManager
    {
      get { return (Reports)GetValue(ReportManagerProperty); }
      set { SetValue(ReportManagerProperty, value); }
    }
    /// <summary>
    /// Registered with no metadata, so ReportManager is null until one of the constructors or load
    /// methods assigns it.
    /// </summary>
    public static readonly DependencyProperty ReportManagerProperty =
        DependencyProperty.Register("ReportManager", typeof(Reports), typeof(MainWindow));
    private void SetOwner()
    {
    }
    public string DocumentId { get; set; }
    public string HistoryIDs { get; set; }
    public bool UsarFormatoAlterno { get; set; }

    public MainWindow(string documentId, string usarFormatoAlternoStr)
    {
      DocumentId = documentId;
      UsarFormatoAlterno = false;
      // Comparison ignores case and surrounding spaces, so " True " enables the alternate format
      // and any other text leaves it false; a null argument throws at ToLower.
      if (usarFormatoAlternoStr.ToLower().Trim() == "true") UsarFormatoAlterno = true;
      SetOwner();
      InitializeComponent();
    }
    public MainWindow(string documentId, bool usarFormatoAlterno)
    {
      DocumentId = documentId;
      UsarFormatoAlterno = usarFormatoAlterno;
      SetOwner();
      InitializeComponent();
    }
    /// <summary>
    /// Builds a one-item collection from the asynchronously produced document report, then shows
    /// the window maximized, as PrintReportsList does for the other constructors.
    /// </summary>
    async Task PrintDocumentById(string DocumentId, bool UsarFormatoAlterno)
    {

      ReportParameters parms = new ReportParameters(1, "Documento", 1, false, Imagenes.IMG_FacturaInvoice, true);
      ReportManager = new Reports(Credentials.Db);
      ReportManager.ReportsCollection.Add(new ReportsCollectionItem(await ReportFuncs.PrintDocumentoByIdAsync(DocumentId, new ReportInfo(true), Cx.CloneOrDefault(null)), string.Empty, parms, null, null));
      ListaParametrosReportes = ReportManager.ReportsCollection;
      // Cleared so the next size change builds the viewers for the new collection.
      ReportesActualizados = false;
      Activate();
      WindowState = System.Windows.WindowState.Maximized;
      ShowActivated = true;
      Show();
    }
    async Task PrintHistoryFileByFileId(string histFilesCollection)
    {
      ReportParameters parms = new ReportParameters(1, "Folio", 1, false, Imagenes.IMG_History, true);
      ReportManager = new Reports(Credentials.Db);
      List<ReportsCollectionItem> listaParametrosReportes = new List<ReportsCollectionItem>();
      // Each segment becomes its own report, awaited in order; "A~B" yields two viewers, and an
      // empty segment still makes a call with an empty id.
      string[] Historias = histFilesCollection.Split('~');
      foreach (string histFileId in Historias)
      {
        ReportManager.ReportsCollection.Add(new ReportsCollectionItem(await ReportFuncs.PrintHistoryFileByFileId(histFileId, null, Cx.CloneOrDefault(null)), string.Empty, parms, null, null));
      }
      ListaParametrosReportes = ReportManager.ReportsCollection;
      ReportesActualizados = false;
      Activate();
      WindowState = System.Windows.WindowState.Maximized;
      ShowActivated = true;
      Show();
    }
    /// <summary>
    /// The two extra strings only select this overload; DocumentId stays null, so the Loaded
    /// handler takes only the history branch.
    /// </summary>
    public MainWindow(string histFilesCollection, string nn1, string nn2)
    {
      SetOwner();
      InitializeComponent();
      HistoryIDs = histFilesCollection;
    }
    public MainWindow(Reports repotMgr)
    {
      SetOwner();
      ReportManager = repotMgr;
      InitializeComponent();
      // The manager is already set here, so PrintReportsList keeps it and only shows the window.
      PrintReportsList(repotMgr.ReportsCollection);

    }
    /// <summary>
    /// Every wrapped viewer shares one parameter object with a copy count of 1.
    /// </summary>
    public MainWindow(List<ReportViewer> reports)
    {
      ReportParameters parms = new ReportParameters(1, "Documento", 1, false, Imagenes.IMG_FacturaInvoice, true);
      ReportManager = new Reports(Credentials.Db);
      foreach (ReportViewer r in reports)
      {
        ReportManager.ReportsCollection.Add(new ReportsCollectionItem(r, string.Empty, parms, null, null));
      }

      SetOwner();
      InitializeComponent();
      PrintReportsList(ReportManager.ReportsCollection);

    }

    private void PrintReportsList(List<ReportsCollectionItem> listaParametrosReportes)
    {
      ListaParametrosReportes = listaParametrosReportes;
      ReportesActualizados = false;
      if (ReportManager == null)
        ReportManager = new Reports(Credentials.Db);

      // Applies to the manager's own viewer, not to the viewers in the collection.
      ReportManager.reportViewer.ShowParameterPrompts = true;
      Activate();
      WindowState = System.Windows.WindowState.Maximized;
      ShowActivated = true;
      Show();
    }


    private void Window_Activated(object sender, EventArgs e)
    {
    }

    private void Window_Closing(object sender, CancelEventArgs e)
    {
      if (ListaParametrosReportes != null)
      {
        foreach (ReportsCollectionItem r in ListaParametrosReportes)
        {
          // Runs for every collection item; MasterViewer is released separately because it is not
          // part of that list.
          r.Viewer.LocalReport.ReleaseSandboxAppDomain();
        }
      }
      if (MasterViewer != null) MasterViewer.LocalReport.ReleaseSandboxAppDomain();
      ReportManager?.DisposeOldReports();

    }

    private async void Window_SizeChanged(object sender, SizeChangedEventArgs e)
    {

      if (ReportesActualizados)
      {
        // The outer task only hands work back to the dispatcher, so all resizing of the Miniaturas
        // children happens on the UI thread.
        await Task.Factory.StartNew(() => {
          Application.Current.Dispatcher.Invoke(() => {
            double AnchoReporte = CalcularAnchoReporte();
            foreach (ContentPresenter r in Miniaturas.Children)
            {
              r.Width = AnchoReporte;
            }

          });
        });
      }
      else
      {
        await ShowReports();

      }
    }
    /// <summary>
    /// Returns how many viewers were added, or 0 when they were already shown or no collection
    /// exists yet.
    /// </summary>
    private async Task<int> ShowReports()
    {
      int index = 0;
      if (!ReportesActualizados)
      {
        if (ListaParametrosReportes != null)
        {
          // Set before the first await so a size change arriving while viewers are being added
          // resizes them instead of adding a duplicate set.
          ReportesActualizados = true;

          // Computed once, so every viewer added in this pass gets the same width.
          double AnchoReporte = CalcularAnchoReporte();
          await Task.Factory.StartNew(() => {

            foreach (ReportsCollectionItem r in ListaParametrosReportes)
            {
              Application.Current.Dispatcher.Invoke(() =>
           {
             var Impresora = new PrinterSettings();

             Impresora.Copies = (short)r.Parameteres.NumeroCopias;

             ContentPresenter contentPre = new ContentPresenter();
             contentPre.Width = AnchoReporte;
             WindowsFormsHost host = new WindowsFormsHost();
             host.Child = r.Viewer;

             contentPre.Content = host;
             Miniaturas.Children.Add(contentPre);
             // The presenter, host and viewer share one tag; index increments after the viewer's
             // tag is set, giving 0, 1, 2 in collection order.
             contentPre.Tag = index;
             host.Tag = index;
             r.Viewer.Tag = index++;
             r.Viewer.ShowToolBar = true;
             r.Viewer.RefreshReport();
           });
            }

          });




        }




      }

      return index;
    }
    /// <summary>
    /// Divides the window width by the report count bucket: with a width of 1200, one report gets
    /// 1200, two get 600 each, and three or more get about 521.7; an empty list also falls to the
    /// default branch, while a null list keeps the full width.
    /// </summary>
    private double CalcularAnchoReporte()
    {
      double AnchoReporte = this.ActualWidth;
      if (ListaParametrosReportes != null)
      {
        switch (ListaParametrosReportes.Count())
        {
          case 1:
            AnchoReporte = this.ActualWidth;
            break;
          case 2:
            AnchoReporte = (this.ActualWidth / 2);
            break;
          default:
            AnchoReporte = (this.ActualWidth / 2.3);
            break;
        }
      }
      return AnchoReporte;
    }

    /// <summary>
    /// Both branches run if both ids are set; a failure is recorded as an inconsistency on the
    /// manager instead of propagating out of this async void handler.
    /// </summary>
    private async void ThisRptViewer_Loaded(object sender, RoutedEventArgs e)
    {
      if (DocumentId != null)
      {
        try
        {
          await PrintDocumentById(DocumentId, UsarFormatoAlterno);
        }
        catch (Exception ex)
        {
          // The failure may occur before the manager is created, so one is made just to record the
          // error.
          if (ReportManager == null)
            ReportManager = new Reports(Credentials.Db);
          ReportManager.EstadoValidar.AddInconsistencia("", "Error imprimiendo " + DocumentId + " ", ex, TipoInconsistencia.Error, GrupoInconsistencias.Aplicacion);
        }
      }
      if (HistoryIDs != null)
      {
        try
        {
          await PrintHistoryFileByFileId(HistoryIDs);
        }
        catch (Exception ex)
        {
          if (ReportManager == null)
            ReportManager = new Reports(Credentials.Db);
          ReportManager.EstadoValidar.AddInconsistencia("", "Error imprimiendo " + HistoryIDs + " ", ex, TipoInconsistencia.Error, GrupoInconsistencias.Aplicacion);
        }
      }
    }
  }
}
