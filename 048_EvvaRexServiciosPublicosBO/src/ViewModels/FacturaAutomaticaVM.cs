/*
 * View model for a screen that runs automated billing for one cycle and then produces and prints
 * its invoices. Entering a cycle key loads the cycle; an unbilled cycle goes through Preproceso
 * and then Confirmar, both run by a FacturacionAutomaticaHelper that Preproceso creates. A billed
 * cycle lists its sectors and address groups, selects their invoices, and either renders report
 * pages to PDF or sends already spooled PDFs to a printer. The PropertyChanged handler reloads
 * data as selections change, and ValidarRequisitos rebuilds EstadoValidar, the visible panels and
 * the commands' enabled state after nearly every change.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.Common;
using EvvaRex.Common.API;
using EvvaRex.Common.API.AppClient;
using EvvaRex.Common.Enums;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.SearchHelper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.ReportsBO;
using EvvaRex.ReportsViewer;
using EvvaRex.ServiciosPublicosBO.Helpers;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Printing;
using System.Threading.Tasks;
using System.Windows.Input;
using ModoSeleccionEnum = EvvaRex.Common.Enums.ModoSeleccionDocumentos;

namespace EvvaRex.ServiciosPublicosBO.ViewModels
{
	/// <summary>
	/// Holds all state for one billing session. EstadoValidar and Progreso are shared by every
	/// operation, so one operation's inconsistencies and busy flag affect whether the others can
	/// run.
	/// </summary>
	public class FacturaAutomaticaVM : EvvaRexBase
	{
		bool _EsperandoProcesoRemoto;
		/// <summary>
		/// Created fresh by each Preproceso run; Confirmar and the preprocess summary depend on it,
		/// so it stays null until the first preprocess.
		/// </summary>
		FacturacionAutomaticaHelper _HelperFact;
		/// <summary>
		/// Set once the address normalization has finished, so later calls to NormalizarDirecciones
		/// skip the work.
		/// </summary>
		bool _DireccionesNormalizadas;
		bool _Alertar;
		EstadoProceso _ReporteInconsistencias;
		bool _PrintCruceAnticipos;
		bool _MostrarPanelArchivosPDF;
		bool _MostrarPanelPreproceso;
		bool _MostrarPanelFacturasSector;
		AsyncObservableCollection<PDFInfo> _NombresArchivosPDF;
		/// <summary>
		/// Loaded from the company parameter OrdenDeImpresion in the constructor and again in
		/// Cancelar.
		/// </summary>
		bool _OrdenImpresion;
		PrintServer _ServidorImpresion;
		decimal _CantidadFacturas;
		PrintQueue _ImpresoraActiva;
		AsyncObservableCollection<PrintQueue> _Impresoras;
		AsyncObservableCollection<string> _PaperSizes;
		string _PapelSeleccionado;
		NormalizarDirecciones _NormalizadorDir;
		AsyncObservableCollection<EnumDetail<ModoGeneracionDocumentos>> _ModosGeneracionDocs;
		EnumDetail<ModoGeneracionDocumentos> _ModoGeneracionDocsActivo;
		AsyncObservableCollection<EnumDetail<ModoSeleccionDocumentos>> _ModoSeleccionDocumentos;
		EnumDetail<ModoSeleccionDocumentos> _ModoSeleccion;
		AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen> _FacturasSectorActivo;
		AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores> _Sectores;
		AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion> _GruposDireccion;
		AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion> _GruposDireccionSeleccionados;
		Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores _SectorActivo;
		AsyncObservableCollection<ResumenPreprocesoClass> _ResumenPreproceso;
		int _PreprocesoResultado;
		int _ResultadoConfirmar;
		Merlin_Ciclos _CicloSeleccionado;
		decimal _ClaveCiclo;
		int _IdTipoDocumento;
		int _AccionConfirmar;
		string _PiePagina;
		int _IdConceptoTransaccional;
		BusquedaConceptosTrans _BusqConcTrans;
		bool _ReImprimirUltimaFactura;
		/// <summary>
		/// Batch size passed to the spool printer in the Impresion mode; defaults to 10 in the
		/// constructor.
		/// </summary>
		int _TamLote;

		/// <summary>
		/// Initial values are assigned before the PropertyChanged subscription, so they start no
		/// reloads. DelegateCommands must run before any later property set, because each raised
		/// change ends in ValidarRequisitos, which calls RefreshCommands on the command objects.
		/// </summary>
		public FacturaAutomaticaVM()
		{
			BusqConcTrans = new BusquedaConceptosTrans(Credentials.Db);
			BusqConcTrans.SelectedItemChanged += BusqConcTrans_SelectedItemChanged;

			this.EstadoValidar = new EstadoProceso(this);

			NormalizadorDir = new NormalizarDirecciones();

			ServidorImpresion = new PrintServer();
			Impresoras = new AsyncObservableCollection<PrintQueue>(Reports.GetPrintQueues(ServidorImpresion));
			// The parameter value is cast straight to bool, so it must be stored as a boolean.
			OrdenImpresion = (bool)ParametrosEmpresa.ParametroEmpresa("OrdenDeImpresion");

			PiePagina = string.Empty;
			ModoSeleccionDocumentos = new AsyncObservableCollection<EnumDetail<ModoSeleccionDocumentos>>(EnumHelper.GetEnumDescriptionsFromResx<ModoSeleccionDocumentos>());
			ModosGeneracionDocs = new AsyncObservableCollection<EnumDetail<ModoGeneracionDocumentos>>(EnumHelper.GetEnumDescriptionsFromResx<ModoGeneracionDocumentos>());

			this.PropertyChanged += FacturaAutomatica_PropertyChanged;

			DelegateCommands();

			Context = Credentials.Db;
			Progreso = new ProgresoTarea();
			// Raised after the subscription, so this assignment already runs one ValidarRequisitos
			// pass.
			TamLote = 10;

			RegisterByToken(MyGuid);
			// Falls back to an empty state only if EstadoValidar is null at this point.
			EstadoValidar = EstadoValidar ?? new EstadoProceso();
		}
		/// <summary>
		/// Dispatches each property change to the reload it needs. Every change, including those
		/// raised by the reloads themselves, ends in ValidarRequisitos. Because the handler is
		/// async void, the code that set the property does not wait for these reloads.
		/// </summary>
		private async void FacturaAutomatica_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// The generation mode and the two overdue reprint options all change which groups and
			// sectors apply, so each reloads them.
			if (e.PropertyName == nameof(ModoGeneracionDocsActivo) || e.PropertyName == nameof(IncluirFacturasMororosSuspendidos) || e.PropertyName == nameof(IdCicloReimprimirVencidosDesde))
				await ConsultarSectores();

			if (e.PropertyName == nameof(ClaveCiclo))
				await ConsultarCiclo();

			if (e.PropertyName == nameof(SectorActivo))
				await ConsultarFacturasSector();

			if (e.PropertyName == nameof(GruposDireccionSeleccionados))
				await ConsultarFacturasGrupoDirecciones();

			if (e.PropertyName == nameof(ModoSeleccion))
				SeleccionarDocumentos();

			// PaperSizes is refreshed only for a real printer; clearing the selection keeps the
			// previous paper list.
			if (e.PropertyName == nameof(ImpresoraActiva))
			{
				if (ImpresoraActiva != null)
					PaperSizes = new AsyncObservableCollection<string>(Reports.GetPapersFromPrinter(ImpresoraActiva.Name));
			}

			ValidarRequisitos();
		}
		/// <summary>
		/// Reacts to messages about remote processes. A start clears the current inconsistencies; a
		/// failure adds the one carried in the message.
		/// </summary>
		public override void Listened(GenericMessage msg)
		{
			if ((MsgEventTypes)msg.MessageType == MsgEventTypes.FACT_PROCESOREMOTO_INICIADO)
			{
				this.EstadoValidar.Clean();
				// Setting false before true makes the value change even when it was already true.
				this.EsperandoProcesoRemoto = false;
				this.EsperandoProcesoRemoto = true;
			}
			if ((MsgEventTypes)msg.MessageType == MsgEventTypes.FACT_PROCESOREMOTO_FALLADO || (MsgEventTypes)msg.MessageType == MsgEventTypes.FACTCARTERA_PROCESO_FALLADO)
			{
				// The failure payload is a JSON string of an InfoEstado, which is appended to the
				// current inconsistencies.
				var i = Newtonsoft.Json.JsonConvert.DeserializeObject<InfoEstado>((string)msg.Value);
				this.EstadoValidar.ListaInconsistencias.Add(i);
			}
		}
		public bool EsperandoProcesoRemoto { get { return _EsperandoProcesoRemoto; } set { SetProperty(ref _EsperandoProcesoRemoto, value); } }
		/// <summary>
		/// Lower bound cycle for reprinting overdue invoices; ValidarRequisitos requires it to be
		/// above zero and below ClaveCiclo when IncluirFacturasMororosSuspendidos is on.
		/// </summary>
		public decimal IdCicloReimprimirVencidosDesde { get { return _IdCicloReimprimirVencidosDesde; } set { SetProperty(ref _IdCicloReimprimirVencidosDesde, value); } }
		public bool IncluirFacturasMororosSuspendidos { get { return _IncluirFacturasMororosSuspendidos; } set { SetProperty(ref _IncluirFacturasMororosSuspendidos, value); } }
		decimal _IdCicloReimprimirVencidosDesde;
		bool _IncluirFacturasMororosSuspendidos;
		public FacturacionAutomaticaHelper HelperFact { get { return _HelperFact; } set { SetProperty(ref _HelperFact, value); } }
		public bool DireccionesNormalizadas { get { return _DireccionesNormalizadas; } set { SetProperty(ref _DireccionesNormalizadas, value); } }
		public bool Alertar
		{
			get
			{
				return _Alertar;
			}
			set
			{
				SetProperty(ref _Alertar, value);
			}
		}
		public EstadoProceso ReporteInconsistencias { get { return _ReporteInconsistencias; } set { SetProperty(ref _ReporteInconsistencias, value); } }
		public bool PrintCruceAnticipos
		{
			get
			{
				return _PrintCruceAnticipos;
			}
			set
			{
				SetProperty(ref _PrintCruceAnticipos, value);
			}
		}
		public bool MostrarPanelArchivosPDF
		{
			get
			{
				return _MostrarPanelArchivosPDF;
			}
			set
			{
				SetProperty(ref _MostrarPanelArchivosPDF, value);
			}
		}
		public bool MostrarPanelPreproceso
		{
			get
			{
				return _MostrarPanelPreproceso;
			}
			set
			{
				SetProperty(ref _MostrarPanelPreproceso, value);
			}
		}
		public bool MostrarPanelFacturasSector
		{
			get
			{
				return _MostrarPanelFacturasSector;
			}
			set
			{
				SetProperty(ref _MostrarPanelFacturasSector, value);
			}
		}
		public AsyncObservableCollection<PDFInfo> NombresArchivosPDF
		{
			get { return _NombresArchivosPDF; }
			set
			{
				SetProperty(ref _NombresArchivosPDF, value);
			}
		}
		public bool OrdenImpresion
		{
			get { return _OrdenImpresion; }
			set
			{
				SetProperty(ref _OrdenImpresion, value);
			}
		}
		public PrintServer ServidorImpresion
		{
			get
			{
				return _ServidorImpresion;
			}
			set
			{
				SetProperty(ref _ServidorImpresion, value);
			}
		}
		public decimal CantidadFacturas { get { return _CantidadFacturas; } set { SetProperty(ref _CantidadFacturas, value); } }
		public PrintQueue ImpresoraActiva
		{
			get
			{
				return _ImpresoraActiva;
			}
			set
			{
				SetProperty(ref _ImpresoraActiva, value);
			}
		}
		public AsyncObservableCollection<PrintQueue> Impresoras
		{
			get
			{
				return _Impresoras;
			}
			set
			{
				SetProperty(ref _Impresoras, value);
			}
		}
		public AsyncObservableCollection<string> PaperSizes
		{
			get
			{
				return _PaperSizes;
			}
			set
			{
				SetProperty(ref _PaperSizes, value);
			}
		}
		public string PapelSeleccionado
		{
			get { return _PapelSeleccionado; }
			set { SetProperty(ref _PapelSeleccionado, value); }
		}
		public NormalizarDirecciones NormalizadorDir
		{
			get { return _NormalizadorDir; }
			set { SetProperty(ref _NormalizadorDir, value); }
		}
		public AsyncObservableCollection<EnumDetail<ModoGeneracionDocumentos>> ModosGeneracionDocs
		{
			get { return _ModosGeneracionDocs; }
			set
			{
				SetProperty(ref _ModosGeneracionDocs, value);
			}
		}
		public EnumDetail<ModoGeneracionDocumentos> ModoGeneracionDocsActivo
		{
			get { return _ModoGeneracionDocsActivo; }
			set
			{
				SetProperty(ref _ModoGeneracionDocsActivo, value);
			}
		}
		public AsyncObservableCollection<EnumDetail<ModoSeleccionDocumentos>> ModoSeleccionDocumentos
		{
			get { return _ModoSeleccionDocumentos; }
			set
			{
				SetProperty(ref _ModoSeleccionDocumentos, value);
			}
		}
		public EnumDetail<ModoSeleccionDocumentos> ModoSeleccion
		{
			get { return _ModoSeleccion; }
			set
			{
				SetProperty(ref _ModoSeleccion, value);
			}
		}
		public AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen> FacturasSectorActivo
		{
			get
			{
				return _FacturasSectorActivo;
			}
			set
			{
				SetProperty(ref _FacturasSectorActivo, value);
			}
		}
		public AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores> Sectores
		{
			get
			{
				return _Sectores;
			}
			set
			{
				SetProperty(ref _Sectores, value);
			}
		}
		public AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion> GruposDireccion
		{
			get
			{
				return _GruposDireccion;
			}
			set
			{
				SetProperty(ref _GruposDireccion, value);
			}
		}
		public AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion> GruposDireccionSeleccionados
		{
			get
			{
				return _GruposDireccionSeleccionados;
			}
			set
			{
				SetProperty(ref _GruposDireccionSeleccionados, value);
			}
		}
		public Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores SectorActivo
		{
			get
			{
				return _SectorActivo;
			}
			set
			{
				SetProperty(ref _SectorActivo, value);
			}
		}
		public AsyncObservableCollection<ResumenPreprocesoClass> ResumenPreproceso
		{
			get
			{
				return _ResumenPreproceso;
			}
			set
			{
				SetProperty(ref _ResumenPreproceso, value);
			}
		}
		/// <summary>
		/// Context obtained from Credentials.Db; its connection string feeds the write-through of
		/// cycle edits.
		/// </summary>
		public EvvaRexEntities Context { get; set; }
		public int PreprocesoResultado
		{
			get
			{
				return _PreprocesoResultado;
			}
			set
			{
				SetProperty(ref _PreprocesoResultado, value);
			}
		}
		public int ResultadoConfirmar
		{
			get
			{
				return _ResultadoConfirmar;
			}
			set
			{
				SetProperty(ref _ResultadoConfirmar, value);
			}
		}
		public Merlin_Ciclos CicloSeleccionado
		{
			get
			{
				return _CicloSeleccionado;
			}
			set
			{
				SetProperty(ref _CicloSeleccionado, value);
			}
		}
		public decimal ClaveCiclo
		{
			get
			{
				return _ClaveCiclo;
			}
			set
			{
				SetProperty(ref _ClaveCiclo, value);
			}
		}
		public int IdTipoDocumento
		{
			get
			{
				return _IdTipoDocumento;
			}
			set
			{
				SetProperty(ref _IdTipoDocumento, value);
			}
		}
		public int AccionConfirmar
		{
			get
			{
				return _AccionConfirmar;
			}
			set
			{
				SetProperty(ref _AccionConfirmar, value);
			}
		}
		public string PiePagina
		{
			get { return _PiePagina; }
			set { SetProperty(ref _PiePagina, value); }
		}
		public int IdConceptoTransaccional
		{
			get { return _IdConceptoTransaccional; }
			set { SetProperty(ref _IdConceptoTransaccional, value); }
		}
		public BusquedaConceptosTrans BusqConcTrans
		{
			get { return _BusqConcTrans; }
			set { SetProperty(ref _BusqConcTrans, value); }
		}
		/// <summary>
		/// A null selection is ignored, so clearing the search keeps the previous
		/// IdConceptoTransaccional.
		/// </summary>
		void BusqConcTrans_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
		{
			if (e.SelectedItem != null)
			{
				IdConceptoTransaccional = ((Merlin_ConceptosTransaccionales)e.SelectedItem).IntIdConceptoTransaccional;
				ValidarRequisitos();
			}
		}
		public bool ReImprimirUltimaFactura
		{
			get
			{
				return _ReImprimirUltimaFactura;
			}
			set
			{
				SetProperty(ref _ReImprimirUltimaFactura, value);
			}
		}
		public int TamLote
		{
			get
			{
				return _TamLote;
			}
			set
			{
				SetProperty(ref _TamLote, value);
			}
		}
		/// <summary>
		/// Builds the seven commands, each paired with its CanExecute check.
		/// </summary>
		public override void DelegateCommands()
		{
			CancelarCommand = new DelegateCommand(ExecuteCancelar, CanExecuteCancelar, Key.Escape);
			ConfirmarCommand = new DelegateCommand(ExecuteConfirmar, CanExecuteConfirmar, Key.Escape);
			PreprocesoCommand = new DelegateCommand(ExecutePreproceso, CanExecutePreproceso, Key.Escape);
			ImprimirCommand = new DelegateCommand(ExecuteImprimir, CanExecuteImprimir, Key.Escape);
			NormalizarDireccionesCommand = new DelegateCommand(ExecuteNormalizarDirecciones, CanExecuteNormalizarDirecciones, Key.Escape);
			SeleccionarGruposCommand = new DelegateCommand(ExecuteSeleccionarGrupos, CanExecuteSeleccionarGrupos, Key.Escape);
			EnviarDocumentosDianCommand = new DelegateCommand(ExecuteEnviarDocumentosDian, CanExecuteEnviarDocumentosDian, Key.Escape);
		}

		/// <summary>
		/// Makes bound controls re-query CanExecute after state changes.
		/// NormalizarDireccionesCommand is not included; it toggles its own busy state.
		/// </summary>
		public void RefreshCommands()
		{
			ConfirmarCommand.RaiseCanExecuteChanged();
			CancelarCommand.RaiseCanExecuteChanged();
			PreprocesoCommand.RaiseCanExecuteChanged();
			ImprimirCommand.RaiseCanExecuteChanged();
			SeleccionarGruposCommand.RaiseCanExecuteChanged();
			EnviarDocumentosDianCommand.RaiseCanExecuteChanged();
		}

		public DelegateCommand PreprocesoCommand { get; set; }
		/// <summary>
		/// Preprocessing needs a loaded cycle that is not yet billed and no pending
		/// inconsistencies.
		/// </summary>
		public bool CanExecutePreproceso(object p)
		{
			if (CicloSeleccionado != null)
				return !CicloSeleccionado.BitEstadoFacturado && !EstadoValidar.TieneInconsistencias;
			return false;
		}
		/// <summary>
		/// AutoHandleBussy is turned off so Progreso stays busy across both the preprocess and the
		/// summary load, then restored. The preprocess state is merged in only afterwards, and
		/// RefreshCommands lets Confirmar enable now that the helper reports the preprocess as
		/// done.
		/// </summary>
		public async void ExecutePreproceso(object p)
		{
			ValidarRequisitos();
			if (!this.EstadoValidar.TieneInconsistencias)
			{
				Progreso.AutoHandleBussy = false;
				Progreso.Ocupado = true;
				var estado = await Preproceso();
				await ConsultarResumenPreproceso();
				Progreso.Ocupado = false;
				this.EstadoValidar.JoinSimple(estado);
				Progreso.AutoHandleBussy = true;
				Progreso.FinalizarProgreso();
				RefreshCommands();
			}
		}

		public DelegateCommand CancelarCommand { get; set; }
		public bool CanExecuteCancelar(object p)
		{
			return true;
		}
		public void ExecuteCancelar(object p)
		{
			Cancelar();
		}

		public DelegateCommand ConfirmarCommand { get; set; }
		/// <summary>
		/// Confirming needs a helper, which exists only after Preproceso, and a completed
		/// preprocess on an unbilled cycle without inconsistencies.
		/// </summary>
		public bool CanExecuteConfirmar(object p)
		{
			if (CicloSeleccionado != null)
			{
				if (HelperFact == null)
					return false;
				return !CicloSeleccionado.BitEstadoFacturado && !EstadoValidar.TieneInconsistencias && HelperFact.PreprocesoEjecutado;
			}
			return false;
		}
		/// <summary>
		/// Any exception from Confirmar is recorded as a blocking inconsistency in the Imprimir
		/// group; ValidarRequisitos keeps that group, so the error survives later revalidations.
		/// </summary>
		public async void ExecuteConfirmar(object p)
		{
			Progreso.Ocupado = true;
			try
			{
                await Confirmar();
                Progreso.Ocupado = false;
			}
			catch(Exception ex)
            {
                this.EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico, "", ex, TipoInconsistencia.Bloqueante, GrupoInconsistencias.Imprimir);
            }
            Progreso.Ocupado = false;
		}

		public DelegateCommand ImprimirCommand { get; set; }
		/// <summary>
		/// Printing and sending share the same gate: billed cycle, no inconsistencies, printer
		/// chosen.
		/// </summary>
		public bool CanExecuteImprimir(object p)
		{
			return CicloCanBePrinted();
		}
		public async void ExecuteImprimir(object p)
		{
			Progreso.Ocupado = true;
			await PrintDocuments();
			Progreso.Ocupado = false;
		}

		public DelegateCommand EnviarDocumentosDianCommand { get; set; }
		public bool CanExecuteEnviarDocumentosDian(object p)
		{
			return CicloCanBePrinted();
		}
		/// <summary>
		/// Sends the selected cycle's documents through the remote service. It first raises the
		/// same start event type that Listened handles. The response is a zipped Base64 JSON
		/// EvvaRexSoaResult whose Result, when it is a string, is parsed as a bool. Failures become
		/// inconsistencies.
		/// </summary>
		public async void ExecuteEnviarDocumentosDian(object p)
		{
			bool localResultObject = false;
			using (var svcClient = await ServicesFactory.GetAPIService())
			{
				var svc = new FactE(svcClient);
				try
				{
					MessengerHelper.SendEvent(MsgEventTypes.FACT_PROCESOREMOTO_INICIADO, this.MyGuid, Cx.CloneOrDefault(null));

					// The cycle key is passed as a double because that is the service parameter
					// type.
					var respuesta = await svc.EnviarDocumentosCicloESPSyncAsync(UserCredentials.Serialized, (double)CicloSeleccionado.NumClaveCiclo, MyGuid);
					var result = Newtonsoft.Json.JsonConvert.DeserializeObject<EvvaRexSoaResult>(Zipper.UnzipBase64String(respuesta));

					var x = result.Result;
					var resultS = x as string;
					if (resultS != null)
						localResultObject = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(resultS);
				}
				catch (Exception ex)
				{
					this.EstadoValidar.AddInconsistencia("", "ObjectName.ObjectProcces()", ex);
				}
			}
		}


		public DelegateCommand NormalizarDireccionesCommand { get; set; }
		public bool CanExecuteNormalizarDirecciones(object p)
		{
			return true;
		}
		public async void ExecuteNormalizarDirecciones(object p)
		{
			await NormalizarDirecciones();
		}

		/// <summary>
		/// Runs the normalization at most once per view model; the flag is set only after the call
		/// completes, so a call that did not finish is attempted again next time. Cancelar does not
		/// reset the flag.
		/// </summary>
		private async Task NormalizarDirecciones()
		{
			if (!DireccionesNormalizadas)
			{
				NormalizarDireccionesCommand.Bussy();
				await NormalizadorDir.NormalizarTodosAsync(Cx.CloneOrDefault(null));
				DireccionesNormalizadas = true;
				NormalizarDireccionesCommand.NotBussy();
			}
		}

		public DelegateCommand SeleccionarGruposCommand { get; set; }
		public bool CanExecuteSeleccionarGrupos(object p)
		{
			return true;
		}
		public void ExecuteSeleccionarGrupos(object p)
		{
			var selectedGrupos = new List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion>();
		}
		private void SeleccionarDocumentos()
		{
			if (FacturasSectorActivo != null)
			{
				// Iterates over a copy so the collection is not enumerated while items change.
				foreach (var o in FacturasSectorActivo.ToList())
				{
					o.IsSelected = false;
				}
				IQueryable<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen> q = FacturasSectorActivo?.AsQueryable();
				switch (ModoSeleccion.IdEnum)
				{
					case ModoSeleccionEnum.Impresos:
						q = q.Where(x => x.BitEstadoImpreso == true);
						break;
					case ModoSeleccionEnum.NoImpresos:
						q = q.Where(x => x.BitEstadoImpreso == false);
						break;
					case ModoSeleccionEnum.Todos:
						break;
				}
				foreach (var documento in q.ToList<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>())
				{
					documento.IsSelected = true;
				}
			}
		}

		/// <summary>
		/// Revalidates first; if anything is pending it returns EstadoValidar itself without
		/// touching the helper. Otherwise it looks up the module's document type and builds a new
		/// helper from the cycle's dates, which replaces any earlier preprocess.
		/// </summary>
		public async Task<EstadoProceso> Preproceso()
		{
			ValidarRequisitos();
			if (!this.EstadoValidar.TieneInconsistencias)
			{
				IdTipoDocumento = (await DocumentsRepository.GetTipoDocByModuleAsync(Modules.MT_SERVICIOS_PUBLICOS)).IntIdDocumento;
				// The two payment-limit dates are read with .Value; ValidarRequisitos reports a
				// missing one as an inconsistency, so this point is reached only when both are
				// set.
				HelperFact = new FacturacionAutomaticaHelper(Progreso, CicloSeleccionado.NumClaveCiclo,
					IdTipoDocumento, IdConceptoTransaccional, PiePagina,
					CicloSeleccionado.DatFechaFacturacion, CicloSeleccionado.DatFechaLimitePago.Value,
					CicloSeleccionado.DatFechaLimitePagoRecargo.Value);
				var estado = await HelperFact.Preproceso();
				Progreso.FinalizarProgreso();
				return estado;
			}
			return EstadoValidar;
		}

		/// <summary>
		/// Clears the state, adds an inconsistency if no preprocess ran, revalidates, then checks
		/// for pending suspensions or terminations. Only with no inconsistencies does it confirm
		/// through the helper, switch to PDF generation, and reload sectors and the invoices of the
		/// selected groups.
		/// </summary>
		public async Task<int> Confirmar()
		{
			this.EstadoValidar.Clean();
			if (!HelperFact.PreprocesoEjecutado)
                this.EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion, Errores.SERVICIOSPUBLICOS_ReprocesoNecesarioParaConfirmar);
			ValidarRequisitos();

			await VerificarEventos();
			ResultadoConfirmar = 0;
			if (!this.EstadoValidar.TieneInconsistencias)
			{
				this.EstadoValidar.JoinSimple(await HelperFact.Confirmar());
				// Assigning the mode also raises PropertyChanged, which starts its own
				// ConsultarSectores through the handler.
				ModoGeneracionDocsActivo = ModosGeneracionDocs.Where(x => x.IdEnum == ModoGeneracionDocumentos.PDF).FirstOrDefault();
				MostrarPaneles();
				await ConsultarSectores();
				await ConsultarFacturasGrupoDirecciones();
			}
			return ResultadoConfirmar;
		}

		/// <summary>
		/// Rebuilds address groups and sectors for the cycle. In the Impresion mode groups come
		/// from the full list, with counts taken from the PDFs already spooled for each group. In
		/// other modes they come from the cycle query, which also applies the overdue reprint
		/// options.
		/// </summary>
		private async Task ConsultarSectores()
		{
            // The active sector id is kept so the same sector can be reselected after the list is
            // replaced.
            var idSector = SectorActivo?.NumIdSector;
			Progreso.Ocupado = true;
			if (ModoGeneracionDocsActivo?.IdEnum == ModoGeneracionDocumentos.Impresion)
			{
				var spool = new ESPFacturacionSPool(ClaveCiclo, PapelSeleccionado);
				GruposDireccion = new AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion>((await ESPRepository.GetGruposDireccionesAllAsync())
					.Select(s => new Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion()
					{
						NumIdCiclo = ClaveCiclo,
						CantidadDocumentos = spool.GetPDFCountByDir(s.NombreGrupo),
						Impresos = 0,
						IdGrupoDireccion = s.Id,
						NombreGrupo = s.NombreGrupo
					}).ToList());
			}
			else
			{
				GruposDireccion = new AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion>(await ESPRepository.GetGruposDireccionesCicloAsync(ClaveCiclo, IncluirFacturasMororosSuspendidos, IdCicloReimprimirVencidosDesde));
			}
			// Sum over nullable counts skips nulls and gives 0 for an empty list, so .Value does
			// not fail. For example counts 120, null and 30 give 150.
			CantidadFacturas = GruposDireccion.Sum(s => s.CantidadDocumentos).Value;
			Sectores = new AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores>(await ESPRepository.GetSectoresConfirmarAsync(ClaveCiclo, IncluirFacturasMororosSuspendidos, IdCicloReimprimirVencidosDesde));
			// Reassigning SectorActivo raises its change again; the explicit await loads the
			// sector's invoices before Progreso is cleared.
			if (idSector != null)
			{
				SectorActivo = Sectores.Where(x => x.NumIdSector == idSector.Value).FirstOrDefault();
				await ConsultarFacturasSector();
			}
            Progreso.Ocupado = false;
		}

		/// <summary>
		/// Returns the screen to its starting state: clears inconsistencies, cycle and lists, and
		/// reloads the printer queues and the print-order parameter.
		/// </summary>
		public void Cancelar()
		{
			EstadoValidar.Clean();
			ClaveCiclo = 0;
			CicloSeleccionado = null;
			ClaveCiclo = 0;
			ValidarRequisitos();
			ResumenPreproceso = new AsyncObservableCollection<ResumenPreprocesoClass>();
			FacturasSectorActivo = new AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>();
			Sectores = new AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Sectores>();
			GruposDireccion = new AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion>();
			Impresoras = new AsyncObservableCollection<PrintQueue>(Reports.GetPrintQueues(ServidorImpresion));
			OrdenImpresion = (bool)ParametrosEmpresa.ParametroEmpresa("OrdenDeImpresion");
		}

		/// <summary>
		/// Builds the preprocess summary on a worker task and sets CantidadFacturas to its number
		/// of rows. Requires HelperFact, so it only follows a Preproceso.
		/// </summary>
		private async Task ConsultarResumenPreproceso()
		{
			await Task.Factory.StartNew(() =>
			{
				ResumenPreproceso = new AsyncObservableCollection<ResumenPreprocesoClass>(HelperFact.ResumenPreproceso());
				CantidadFacturas = ResumenPreproceso.Count();
			});
		}

		/// <summary>
		/// Ids for the page being built; it is sent to the report and cleared each time its count
		/// reaches FacturasPagina.
		/// </summary>
		public List<string> IdFacturasPaginaActual { get; set; }
		public ReportsBO.Reports RptManager { get; set; }
		public EstadoProceso ErroresImprimiendo { get; set; }
		/// <summary>
		/// In the Impresion mode this sends the spooled PDFs listed in NombresArchivosPDF to the
		/// active printer in batches of TamLote. In other modes it renders the selected invoices
		/// page by page through the report, writes each page to a PDF in the spool, and gathers
		/// errors per document in ErroresImprimiendo. It returns false only when validation fails
		/// in the Impresion mode or when the report format is missing.
		/// </summary>
		private async Task<bool> PrintDocuments()
		{
			// The command handler is async void, so this starts the normalization without the
			// printing waiting for it.
			ExecuteNormalizarDirecciones(new object());
			if (ModoGeneracionDocsActivo.IdEnum == ModoGeneracionDocumentos.Impresion)
			{
				ValidarRequisitos();
				if (this.EstadoValidar.TieneInconsistencias)
					return false;
				var spool = new ESPFacturacionSPool(ClaveCiclo, PapelSeleccionado);
				spool.PrintPDFByListaConNombres(NombresArchivosPDF.ToList(), Progreso, ImpresoraActiva, PapelSeleccionado, TamLote);
				Progreso.FinalizarProgreso();
			}
			else
			{
				using (var context = Credentials.DbNoDetectChanges)
				{
					#region Render PreCargue Vista
					try
					{
						// Report setup failures are recorded instead of thrown, and the check
						// right after skips all rendering.
						this.ConfigReportManager(context);
					}
					catch (Exception ex)
					{
						this.EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion, Errores.SERVICIOSPUBLICOS_NoSePudoConfigurarElReporte, ex);
					}
					#endregion
					if (!EstadoValidar.TieneInconsistencias)
					{ 
					#region Revisar existencia reporte en SSRS
						// Looks up the report path for the module; without it nothing can be
						// rendered, so the method stops here.
						string archivoSSR = await EvvaRex.FileManager.ArchivoFuncs.RutaSSRS(Modules.MT_SERVICIOS_PUBLICOS, false, Cx.DapperContextFromEfFactory(context.Database.Connection.ConnectionString));
						if (archivoSSR == null)
						{
							EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion, Errores.GENERAL_NoHayFormatoParaImprimirONoExiste);
							return false;
						}
						#endregion
						#region Forms
						var spool = new ESPFacturacionSPool(ClaveCiclo, PapelSeleccionado);
						int FacturasPaginaMax = (int)ParametrosEmpresa.ParametroEmpresaToInt("FacturasPagina");
						bool joinRelacionados = (bool)(ParametrosEmpresa.ParametroEmpresa("JuntarRelacionados"));
						Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen ultimoIdDocImpreso = null;
						this.IdFacturasPaginaActual = new List<string>();
						var rptDocs = new List<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>();
						// Invoices are ordered by structured address (billing address when
						// UsarDireccionFacturacion is on), and within one address by related
						// contract descending, which puts those with a related contract before
						// those without one because nulls sort lowest.
						if ((bool)ParametrosEmpresa.ParametroEmpresa("UsarDireccionFacturacion"))
							rptDocs = (from x in FacturasSectorActivo where x.IsSelected orderby x.StrDireccionFacturacionEstructurada, x.IdContratoRelacionado descending select x).ToList();
						else
							rptDocs = (from x in FacturasSectorActivo where x.IsSelected orderby x.StrDireccionEstructurada, x.IdContratoRelacionado descending select x).ToList();
						var idDocs = new List<string>();
						Progreso.IniciarProgreso(rptDocs.Count(), 0);
						ErroresImprimiendo = new EstadoProceso();
						foreach (var doc in rptDocs)
						{
							try
							{
								// Decides whether to render the invoice. With PrintCruceAnticipos
								// on, any invoice not yet processed is rendered. With it off, only
								// unprocessed invoices whose VlrIncluyeAnticipos is above zero are
								// rendered; for example an unprocessed invoice with 0 in advances
								// is skipped.
								var procesarDoc = false;
								if (!doc.ProcesadoImpresion)
									procesarDoc = true;
								if (!PrintCruceAnticipos)
									if (doc.VlrIncluyeAnticipos > decimal.Zero && !doc.ProcesadoImpresion)
										procesarDoc = true;
									else
										procesarDoc = false;
								if (procesarDoc)
								{
									idDocs.Add(doc.StrIdDocumento);
									IdFacturasPaginaActual.Add(doc.StrIdDocumento);
									// Marking it processed keeps a related invoice reached later
									// in the loop from being rendered twice.
									doc.ProcesadoImpresion = true;
									// When related invoices are joined, each processed invoice
									// adds two page entries: its own id and its related id, or
									// null when it has none or the related one is not in the list.
									// With FacturasPagina at 4, a page then holds two invoices.
									if (joinRelacionados)
									{
										string idDocRelacionado = null;
										if (doc.IdContratoRelacionado != null)
										{
											var relacionado = FacturasSectorActivo.Where(x => x.NumContratoNumero == doc.IdContratoRelacionado).FirstOrDefault();
											if (relacionado != null)
											{
												idDocRelacionado = relacionado.StrIdDocumento;
												relacionado.ProcesadoImpresion = true;
												idDocs.Add(idDocRelacionado);
												// The related invoice's separately spooled PDF is
												// removed, looked up by the same formatted name and
												// group used when spooling.
												spool.RemovePDFDocument(FormatearNombreDoc(relacionado), relacionado.NombreGrupo);
											}
											relacionado = null;
										}
										this.IdFacturasPaginaActual.Add(idDocRelacionado);
										idDocRelacionado = null;
									}
									// The page is sent only when the entry count equals the
									// configured maximum exactly.
									if (FacturasPaginaMax == IdFacturasPaginaActual.Count())
									{
										#region FormatoLinks
										try
										{
											ReportInfo repParams = new ReportInfo(false);
											repParams.UsarFormatoAlterno = false;
											repParams.PrintToPdf = true;
											await ReportFuncs.PrintFacturaAutomatica(IdFacturasPaginaActual, repParams, Cx.DapperContextFromEfFactory(context.Database.Connection.ConnectionString));
											if (!repParams.EstadoValidar.TieneInconsistencias)
											{
												// The page PDF is named from the cycle key and the
												// server date and is filed under the invoice that
												// filled the page. That invoice is marked printed
												// and deselected, and the sector sharing its address
												// group counts one more printed page.
												var pdfInfo = spool.SpoolToPdfFile(string.Format("FacturaCiclo{0}_{1}", ClaveCiclo, FechasHelper.ToANSI(FechasHelper.SrvDate(), false)), doc.StrIdDocumento, FormatearNombreDoc(doc), doc.NombreGrupo, repParams.PdfObject);
												this.EstadoValidar.Join(await pdfInfo);
												doc.BitEstadoImpreso = true;
												doc.IsSelected = false;
												var consectores = Sectores.Where(x => x.IdGrupoDireccion == doc.IdGrupoDireccion).FirstOrDefault();
												if (consectores != null)
													consectores.Impresos = consectores.Impresos + 1;
											}
											else
												this.EstadoValidar.JoinSimple(repParams.EstadoValidar);
											repParams = null;
										}
										catch (Exception ex)
										{
											// A failed page is reported as a non-blocking message
											// and the loop goes on with a fresh page.
											this.EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion, string.Empty, ex, TipoInconsistencia.MensajeInconsecuente);
										}
										#endregion
										idDocs = new List<string>();
										IdFacturasPaginaActual = new List<string>();
									}
									ultimoIdDocImpreso = doc;
								}
							}
							catch (Exception ex)
							{
								// Errors of a single invoice are kept in ErroresImprimiendo and do
								// not stop the loop.
								ErroresImprimiendo.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion, string.Format("No se pudo imprimir {0}, Contrato {1}", doc.StrIdDocumento, doc.NumContratoNumero), ex);
							}
							Progreso.NumeroTareasProcesadas++;
						}
						// Sets the processed count to the total so the progress ends full.
						Progreso.NumeroTareasProcesadas = Progreso.NumeroTareasAProcesar;
						// Flushes the last, partial page. ultimoIdDocImpreso is set here, because
						// an id can only be on the page after some invoice was processed.
						if (IdFacturasPaginaActual.Count() > 0)
						{
							#region FormatoLinks
							try
							{
								ReportInfo repParams = new ReportInfo(false);
								repParams.UsarFormatoAlterno = false;
								repParams.PrintToPdf = true;
								await ReportFuncs.PrintFacturaAutomatica(IdFacturasPaginaActual, repParams, Cx.DapperContextFromEfFactory(context.Database.Connection.ConnectionString));
								if (!repParams.EstadoValidar.TieneInconsistencias)
								{
									var pdfInfo = spool.SpoolToPdfFile(string.Format("FacturaCiclo{0}_{1}", ClaveCiclo, FechasHelper.ToANSI(FechasHelper.SrvDate(), false)), ultimoIdDocImpreso.StrIdDocumento, FormatearNombreDoc(ultimoIdDocImpreso), ultimoIdDocImpreso.NombreGrupo, repParams.PdfObject);
									this.EstadoValidar.Join(await pdfInfo);
								}
								else
									this.EstadoValidar.JoinSimple(repParams.EstadoValidar);
								repParams = null;
							}
							catch (Exception ex)
							{
								this.EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion, string.Empty, ex, TipoInconsistencia.MensajeInconsecuente);
								ErroresImprimiendo.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion, string.Format("No se pudo imprimir {0}, Contrato {1}", ultimoIdDocImpreso.StrIdDocumento, ultimoIdDocImpreso.NumContratoNumero));
							}
							#endregion
							idDocs = new List<string>();
						}
						// A last spool call with no document and the final argument true; its
						// resulting state is merged into EstadoValidar.
						EstadoProceso consultaArchivos = await spool.SpoolToPdfFile(string.Format("FacturaCiclo{0}_{1}", ClaveCiclo, FechasHelper.ToANSI(FechasHelper.SrvDate(), false)), null, null, null, null, true);
						this.EstadoValidar.Join(consultaArchivos);
						#endregion
						if (ErroresImprimiendo.TieneInconsistencias)
						{
							await ConsultarFacturasGrupoDirecciones();
							ModoSeleccion = ModoSeleccionDocumentos.Where(X => X.IdEnum == ModoSeleccionEnum.Todos).FirstOrDefault();
							ModoSeleccion = ModoSeleccionDocumentos.Where(X => X.IdEnum == ModoSeleccionEnum.NoImpresos).FirstOrDefault();
							ReporteInconsistencias = new EstadoProceso();
							ReporteInconsistencias.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion, "Se presentaron algunas inconsistencias al facturar, se le recomienda volver a ejecutar el proceso para los sectores seleccionados");
							ReporteInconsistencias.Join(ErroresImprimiendo);
							Alertar = true;
						}
						else
						{
							if (ModoGeneracionDocsActivo.IdEnum == ModoGeneracionDocumentos.Ventana)
							{
								ReportsViewer.MainWindow visor = new ReportsViewer.MainWindow(RptManager);
							}
						}
						spool = null;
						ultimoIdDocImpreso = null;
						rptDocs = null;
						idDocs = null;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Configures RptManager for the chosen mode: PDF writes PDFs without showing them, Ventana
		/// only shows, VentanaPDF does both. The Impresion mode sets nothing here; PrintDocuments
		/// only calls this outside that mode.
		/// </summary>
		private void ConfigReportManager(EvvaRexEntities context)
		{
			switch (ModoGeneracionDocsActivo.IdEnum)
			{
				case ModoGeneracionDocumentos.PDF:
					RptManager = new ReportsBO.Reports(context)
					{
						DontRenderToScreen = true,
						PrintToPdf = true
					};
					break;
				case ModoGeneracionDocumentos.Ventana:
					RptManager = new ReportsBO.Reports(context)
					{
						DontRenderToScreen = false,
						PrintToPdf = false
					};
					break;
				case ModoGeneracionDocumentos.VentanaPDF:
					RptManager = new ReportsBO.Reports(context)
					{
						DontRenderToScreen = false,
						PrintToPdf = true
					};
					break;
			}
		}
		/// <summary>
		/// Builds the file name "{address} ({mark}-{contract})" from the billing or the plain
		/// structured address, following UsarDireccionFacturacion, then strips characters not
		/// allowed in file names. For example address CL 10 20 30, mark A and contract 5 give CL 10
		/// 20 30 (A-5).
		/// </summary>
		public string FormatearNombreDoc(Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen doc)
		{
			var marcaEspecial = (string)ParametrosEmpresa.ParametroEmpresa("MarcaEspecialFacturaESP");
			if ((bool)ParametrosEmpresa.ParametroEmpresa("UsarDireccionFacturacion"))
				return EvvaRex.FileManager.FileHelper.RemoveSpecialFilenameChars(String.Format("{0} ({1}-{2})", doc.StrDireccionFacturacionEstructurada, marcaEspecial.Trim(), doc.NumContratoNumero));
			else
				return EvvaRex.FileManager.FileHelper.RemoveSpecialFilenameChars(String.Format("{0} ({1}-{2})", doc.StrDireccionEstructurada, marcaEspecial.Trim(), doc.NumContratoNumero));
		}

		/// <summary>
		/// Loads the cycle for ClaveCiclo; a key of zero or less loads nothing and leaves
		/// CicloSeleccionado as it is. A found cycle gets the write-through handler and the
		/// document type's footer. A cycle that is already billed also gets address normalization
		/// and its sectors and groups loaded.
		/// </summary>
		private async Task ConsultarCiclo()
		{
			Progreso.Ocupado = true;
			if (ClaveCiclo > 0)
			{
				CicloSeleccionado = await ESPRepository.GetCicloByIDAsync(ClaveCiclo);

				if (CicloSeleccionado == null)
					EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico, Errores.SERVICIOSPUBLICOS_NoExisteCilco);
				else
				{
					// From here on every edit to the cycle object is saved to the database at
					// once.
					CicloSeleccionado.PropertyChanged += CicloSeleccionado_PropertyChanged;
					var tipoDoc = await DocumentsRepository.GetTipoDocByModuleAsync(Modules.MT_SERVICIOS_PUBLICOS);
					if (tipoDoc != null)
						PiePagina = tipoDoc.StrPiePagina;
					else
						PiePagina = string.Empty;

					if (CicloSeleccionado.BitEstadoFacturado)
					{ 
						await NormalizarDirecciones();
						await ConsultarSectores();
						await ConsultarFacturasGrupoDirecciones();
					}
				}
				ValidarRequisitos();
			}
			Progreso.Ocupado = false;
		}
		/// <summary>
		/// Saves only the changed column of the cycle through a Dapper context on the same
		/// connection string, then revalidates so date checks reflect the edit.
		/// </summary>
		private async void CicloSeleccionado_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			using (var dpCx = Cx.DapperContextFromEfFactory(Context.Database.Connection.ConnectionString))
			{
				await dpCx.UpdateAsync(CicloSeleccionado, new List<string>() { e.PropertyName });
				ValidarRequisitos();
			}
		}

		/// <summary>
		/// Rebuilds the inconsistency list, keeping the Imprimir group so confirmation and
		/// pending-event errors outlive revalidation. Then it updates panels and command states.
		/// </summary>
		public void ValidarRequisitos()
		{
			EstadoValidar.CleanAllExcept(GrupoInconsistencias.Imprimir);
			if (ImpresoraActiva == null)
				EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion, Errores.GENERAL_NoHasSeleccionadoUnaImpresora, TipoInconsistencia.MensajeInconsecuente);
			if (ClaveCiclo == 0)
				EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico, Errores.SERVICIOSPUBLICOS_FaltaCiclo);
			if (PapelSeleccionado == null)
				EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion, Errores.GENERAL_PapelParaImprimir, ModoGeneracionDocsActivo?.IdEnum == ModoGeneracionDocumentos.Impresion ? TipoInconsistencia.Bloqueante : TipoInconsistencia.MensajeInconsecuente);
			if (ModoGeneracionDocsActivo?.IdEnum == ModoGeneracionDocumentos.Impresion)
			{
				if (NombresArchivosPDF == null)
					EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion, Errores.GENERAL_NadaParaImprimir);
			}

			// For example with ClaveCiclo 12, a reprint start of 10 passes, while 12 or 0 is
			// reported.
			if (IncluirFacturasMororosSuspendidos)
				if (IdCicloReimprimirVencidosDesde == decimal.Zero || IdCicloReimprimirVencidosDesde >= ClaveCiclo) 
					EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico, Errores.SERVICIOSPUBLICOS_CicloReimprimirDebeSerMenorQueCicloActual);

			// The footer is limited to 700 characters.
			if (PiePagina?.Count() > 700)
				EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion, Errores.DOCUMENTO_ObservacionesMuyLargas);
			if (CicloSeleccionado != null)
			{
				if(!CicloSeleccionado.BitEstadoFacturado)
				{
					// These comparisons are false when either date is null, so missing dates are
					// caught only by the explicit null checks below.
					if (CicloSeleccionado.DatFechaFacturacion > CicloSeleccionado.DatFechaLimitePago)
						EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico, Errores.SERVICIOSPUBLICOS_FechaLimitePagoMenorQueFechaFactura);
					if (CicloSeleccionado.DatFechaLimitePagoRecargo < CicloSeleccionado.DatFechaLimitePago)
						EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico, Errores.SERVICIOSPUBLICOS_FechaRecargoMenorQueFechaLimitePago);
					if (CicloSeleccionado.DatFechaLimitePago == null)
						EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico, Errores.SERVICIOSPUBLICOS_FaltaFechaLimiteDePago);
					if (CicloSeleccionado.DatFechaLimitePagoRecargo == null)
						EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico, Errores.SERVICIOSPUBLICOS_FaltaFechaLimiteDePagoRecargo);
				}
				else
				{
					if (ModoGeneracionDocsActivo == null)
						EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion, Errores.SERVICIOSPUBLICOS_ModoGeneracionFacturasNoSeleccionado);
					MostrarPaneles();
					RefreshCommands();
					return;
				}
			}
			else
				EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico, Errores.SERVICIOSPUBLICOS_NoExisteCilco);
			if (IdConceptoTransaccional == 0)
				EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico, Errores.DOCUMENTO_ConceptoTransaccionalDetalleNoValido);
			if (string.IsNullOrEmpty(PiePagina?.Trim()))
				EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico, Errores.DOCUMENTO_SinObservaciones, TipoInconsistencia.MensajeInconsecuente);
			MostrarPaneles();
			RefreshCommands();
		}
		/// <summary>
		/// Shows at most one panel. Any inconsistency, no mode or no cycle hides all. Otherwise the
		/// Impresion mode shows the PDF files panel, a billed cycle shows the sector invoices
		/// panel, and an unbilled cycle shows the preprocess panel.
		/// </summary>
		void MostrarPaneles()
		{
			if (EstadoValidar.TieneInconsistencias || ModoGeneracionDocsActivo == null || CicloSeleccionado == null)
			{
				MostrarPanelArchivosPDF = false;
				MostrarPanelFacturasSector = false;
				MostrarPanelPreproceso = false;
				return;
			}
			else
			{ 
				if (ModoGeneracionDocsActivo.IdEnum == ModoGeneracionDocumentos.Impresion)
				{
					MostrarPanelArchivosPDF = true;
					MostrarPanelFacturasSector = false;
					MostrarPanelPreproceso = false;
				}
				else
				{
					if (CicloSeleccionado.BitEstadoFacturado)
					{ 
						MostrarPanelArchivosPDF = false;
						MostrarPanelFacturasSector = true;
						MostrarPanelPreproceso = false;
					}
					else
					{ 
						MostrarPanelArchivosPDF = false;
						MostrarPanelFacturasSector = false;
						MostrarPanelPreproceso = true;
					}
				}
			}
		}

		/// <summary>
		/// Each pending suspension or termination adds a blocking inconsistency in the Imprimir
		/// group, naming contract and user, which stops Confirmar.
		/// </summary>
		private async Task VerificarEventos()
		{
			List<Merlin_ServiciosEfectuados> eventos = await ESPRepository.GetSuspensionesFinalizacionesSinEfectuarAsync();
			if (eventos.Count() > 0)
			{
				foreach (var evento in eventos)
				{
					EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico, string.Format("{0}-{1}: {2}", evento.Merlin_Contratos.NumContratoNumero, evento.Merlin_Contratos.StrNombreUsuario, Errores.SERVICIOSPUBLICOS_ContratoConSuspTerminacionPendienteEfectuar), TipoInconsistencia.Bloqueante, GrupoInconsistencias.Imprimir);
				}
			}
		}
		/// <summary>
		/// Loads the active sector's invoices for the cycle and preselects those not printed.
		/// Setting ModoSeleccion already reselects through the handler when its value changes; the
		/// explicit call covers the case where it was already NoImpresos.
		/// </summary>
		async Task ConsultarFacturasSector()
		{
			if (SectorActivo == null)
			{
				this.FacturasSectorActivo = new AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>();
				return;
			}
			Progreso.Ocupado = true;
			FacturasSectorActivo = new AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>(await ESPRepository.GetConfirmacionFacturaClicloBySectorAsync(CicloSeleccionado.NumClaveCiclo, SectorActivo.NumIdSector, IncluirFacturasMororosSuspendidos, IdCicloReimprimirVencidosDesde));
			ModoSeleccion = ModoSeleccionDocumentos.Where(X => X.IdEnum == ModoSeleccionEnum.NoImpresos).FirstOrDefault();
			SeleccionarDocumentos();
			Progreso.Ocupado = false;
		}
		/// <summary>
		/// Rebuilds the data for the selected address groups. In the Impresion mode it gathers each
		/// group's spooled PDFs into NombresArchivosPDF and reports groups that have none. In other
		/// modes it replaces FacturasSectorActivo with the invoices of all selected groups and
		/// preselects the unprinted ones.
		/// </summary>
		async Task ConsultarFacturasGrupoDirecciones()
		{
			if (GruposDireccionSeleccionados == null)
				return;
			if (GruposDireccionSeleccionados == null || (ModoGeneracionDocsActivo == null))
			{
				GruposDireccionSeleccionados = null;
				return;
			}
			Progreso.Ocupado = true;
			Progreso.IniciarProgreso(GruposDireccionSeleccionados.Count(), 0);
			var spool = new ESPFacturacionSPool(ClaveCiclo, PapelSeleccionado);
			if (ModoGeneracionDocsActivo.IdEnum == ModoGeneracionDocumentos.Impresion)
			{
				NombresArchivosPDF = new AsyncObservableCollection<PDFInfo>();
				foreach (Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion sector in GruposDireccionSeleccionados)
				{
					List<PDFInfo> datos = spool.GetPDFList(sector.NombreGrupo);
					if (datos != null)
					{
						NombresArchivosPDF.AddRange(new AsyncObservableCollection<PDFInfo>(datos));
					}
					else
					{
						EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion, sector.NombreGrupo.Trim() + ": " + Errores.SERVICIOSPUBLICOS_NoSeHaGeneradoPDFSector);
					}
					Progreso.NumeroTareasProcesadas++;
				}
			}
			else
			{
				FacturasSectorActivo = new AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>();
				foreach (Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_GruposDireccion sector in GruposDireccionSeleccionados)
				{
					FacturasSectorActivo.AddRange(new AsyncObservableCollection<Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen>(await ESPRepository.GetConfirmacionFacturaClicloByGrupoDireccionAsync(CicloSeleccionado.NumClaveCiclo, sector.IdGrupoDireccion.Value)));
					Progreso.NumeroTareasProcesadas++;
				}
				ModoSeleccion = ModoSeleccionDocumentos.Where(X => X.IdEnum == ModoSeleccionEnum.NoImpresos).FirstOrDefault();
				SeleccionarDocumentos();
			}
			Progreso.Ocupado = false;
		}
		/// <summary>
		/// ValidarRequisitos also records a missing printer, so this printer check adds to it
		/// rather than replacing it.
		/// </summary>
		bool CicloCanBePrinted()
		{
			if (CicloSeleccionado != null)
				return CicloSeleccionado.BitEstadoFacturado && !EstadoValidar.TieneInconsistencias && ImpresoraActiva != null;
			return false;
		}
	}
}
