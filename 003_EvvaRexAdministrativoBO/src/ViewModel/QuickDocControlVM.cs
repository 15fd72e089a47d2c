/*
 * Runs a quick-document panel that is driven by messenger messages keyed by CallerGuid. Setting
 * CallerGuid registers the token. MostrarQuick shows the panel, builds the document if needed and
 * adds the items the message carries; AgregarItemQuick only adds items; QuickDocumentoPPS attaches
 * a related PPS document id; ResetQuick cancels. GenerarDocumento creates an
 * InteractiveDocumentsBO whose header and detail behaviors are loaded by name from the module
 * defaults and, when MostrarCaja is set, a CajaConnector that follows the document total.
 * Confirming saves the document and sends DocumentoConfirmado back to the caller, and hiding the
 * panel sends CerrarQuick.
 */
using EvvaRex.Administrativo.BO.Connectors;
using EvvaRex.BussinessObjects;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using Parametros = EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel;
using System.Windows.Input;
using DelegateCommand = EvvaRex.Modelos.Base.DelegateCommand;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class QuickDocControlVM : EvvaRexViewModelBase
    {
        #region Propiedades

        #region Variables
        /// <summary>
        /// Pending PPS document id. ActualizarDocumentoPPS copies it onto the document once one
        /// exists and then clears it, so a value received before the document is built is applied
        /// when GenerarDocumento runs.
        /// </summary>
        private string _DocumentoPPSRelacionado;
        /// <summary>
        /// Set once GenerarDocumento has built a document; confirming or cancelling clears it, so
        /// the next MostrarQuick builds a new one.
        /// </summary>
        private bool _DocumentoGenerado;
        private bool _MostrarCaja;
        /// <summary>
        /// Token used both to register for messages and to address the replies (CerrarQuick,
        /// DocumentoConfirmado) to the caller.
        /// </summary>
        private string _CallerGuid;
        private decimal _IdTercero;
        private decimal _IdVendedor;
        private InteractiveDocumentsBO _Documento;
        private decimal _IdItem;
        private bool _IsVisible;
        private Modules _Module;
        private CajaConnector _ConectorCaja;
        #endregion 

        #region Getters y setters
        public string DocumentoPPSRelacionado { get => _DocumentoPPSRelacionado; set => SetProperty(ref _DocumentoPPSRelacionado, value); }

        public bool DocumentoGenerado { get => _DocumentoGenerado; set => SetProperty(ref _DocumentoGenerado, value); }

        public bool MostrarCaja { get => _MostrarCaja; set => SetProperty(ref _MostrarCaja, value); }

        public string CallerGuid { get => _CallerGuid; set => SetProperty(ref _CallerGuid, value); }
        
        public decimal IdTercero { get => _IdTercero; set => SetProperty(ref _IdTercero, value); }

        public decimal IdVendedor { get => _IdVendedor; set => SetProperty(ref _IdVendedor, value); }

        public InteractiveDocumentsBO Documento { get => _Documento; set => SetProperty(ref _Documento, value); }

        public decimal IdItem { get => _IdItem; set => SetProperty(ref _IdItem, value); }

        /// <summary>
        /// QuickDocControlVM_PropertyChanged watches this property and sends CerrarQuick to
        /// CallerGuid whenever a change notification reports it as false.
        /// </summary>
        public bool IsVisible { get => _IsVisible; set => SetPropertyNocheckChange(ref _IsVisible, value); }

        public Modules Module { get => _Module; set => SetProperty(ref _Module, value); }

        /// <summary>
        /// Conector de caja
        /// </summary>
        public CajaConnector ConectorCaja { get => _ConectorCaja; set => SetProperty(ref _ConectorCaja, value); }
        #endregion

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public QuickDocControlVM()
        {
            DelegateCommands();
            this.PropertyChanged += QuickDocControlVM_PropertyChanged;
        }

        #region Eventos
        private void QuickDocControlVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Registration follows CallerGuid, so the caller must set its token before this panel
            // can receive messages sent to it.
            if (e.PropertyName == nameof(CallerGuid))
            {
                RegisterByToken(CallerGuid);
            }
            if (e.PropertyName == nameof(IsVisible))
            {
                // Hiding the panel through Salir, Confirmar or Cancelar tells the caller by means
                // of CerrarQuick.
                if (!IsVisible)
                    MessengerInstance.Send(new GenericMessage(MsgEventTypes.CerrarQuick, "", "", null), CallerGuid);
            }
        }

        /// <summary>
        /// Escucha el llamado para mostrar el quick
        /// </summary>
        public async override void Listened(GenericMessage msg)
        {
            // Ocupado wraps the whole handling of a message, but nested methods also set and clear
            // it, so it can drop to false before the switch ends.
            Ocupado = true;
            switch (msg.MessageType)
            {
                case MsgEventTypes.MostrarQuick:
                    // IsVisible is set before GenerarDocumento because that method builds a
                    // document only while the panel is visible.
                    IsVisible = true;
                    await GenerarDocumento();
                    #region Agrega items
                    await ProcesarItemsMensaje(msg);
                    #endregion
                    break;
                case MsgEventTypes.QuickDocumentoPPS:
                    DocumentoPPSRelacionado = msg.Message;
                    ActualizarDocumentoPPS();
                    break;
                case MsgEventTypes.AgregarItemQuick:
                    await ProcesarItemsMensaje(msg);
                    break;
                case MsgEventTypes.ResetQuick:
                    // ResetQuick takes the same path as the cancel command and voids any created
                    // document.
                    ExecuteCancelar(new object());
                    break;
            }
            Ocupado = false;
        }

        #endregion

        /// <summary>
        /// Iniciador de delegados
        /// </summary>
        private void DelegateCommands()
        {
            ConfirmarCommand = new DelegateCommand(ExecuteConfirmar, CanExecuteConfirmar, Key.Escape);
            CancelarCommand = new DelegateCommand(ExecuteCancelar, CanExecuteCancelar, Key.Escape);
            SalirCommand = new DelegateCommand(ExecuteSalir, CanExecuteSalir, Key.Escape);
        }

        /// <summary>
        /// Indica que deben refrescarse los delegados
        /// </summary>
        private void RefreshCommands()
        {
            ConfirmarCommand.RaiseCanExecuteChanged();
            SalirCommand.RaiseCanExecuteChanged();
        }

        #region Confimar
        public DelegateCommand ConfirmarCommand { get; set; }

        public bool CanExecuteConfirmar(object p)
        {
            // Confirming needs a document with no inconsistencies in either the document or the
            // cash connector state. It also needs at least one line for the current movement
            // origin, with none of the lines inconsistent. Example: two inventory lines with one
            // inconsistent gives valor 1, so the command stays disabled; zero lines also gives
            // valor 1.
            if (Documento is null) return false;
            if (Documento.DocManager.Doc is null) return false;
            else
            {
                EstadoProceso e = new EstadoProceso();
                e.Join(Documento.DocManager.Doc.EstadoValidar);
                if (ConectorCaja is not null) e.Join(ConectorCaja.EstadoValidar);
                int valor = 0;
                // Only Inventario, NovedadNomina and Pedido are counted. For any other origin
                // valor stays 0, and the joined states alone decide.
                switch (Documento.Config.OrigenMov)
                {
                    case OrigenDelMovimiento.Inventario:
                        if (Documento.DocManager.Doc.Merlin_Movimientos.Count() == 0) valor++;
                        valor += Documento.DocManager.Doc.Merlin_Movimientos.Where(x => x.EstadoValidar.TieneInconsistencias).Count();
                        break;
                    case OrigenDelMovimiento.NovedadNomina:
                        if (Documento.DocManager.Doc.Merlin_Movimientos_Novedades.Count() == 0) valor++;
                        valor += Documento.DocManager.Doc.Merlin_Movimientos_Novedades.Where(x => x.EstadoValidar.TieneInconsistencias).Count();
                        break;
                    case OrigenDelMovimiento.Pedido:
                        if (Documento.DocManager.Doc.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos.Count() == 0) valor++;
                        valor += Documento.DocManager.Doc.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos.Where(x => x.EstadoValidar.TieneInconsistencias).Count();
                        break;
                }

                if (e.TieneInconsistencias || valor > 0) return false;
                else
                {
                    return true;
                }
            }
        }

        public async void ExecuteConfirmar(object p)
        {
            Ocupado = true;
            // The document is saved first, so its id can be handed to the cash connector before
            // that connector cleans up its context.
            var idDocumento = await Documento.SaveDocument(true);
            if (ConectorCaja is not null)
            {
                ConectorCaja.IdDocumento = idDocumento;
                ConectorCaja.CleanUpContext();
            }
            // On inconsistencies the panel stays open and the document's validation state is shown
            // through EstadoValidar. Otherwise the caller receives the new id, the panel closes
            // and DocumentoGenerado is reset.
            if (Documento.Estado is not null && Documento.Estado.TieneInconsistencias)
            {
                EstadoValidar.Join(Documento.DocManager.Doc.EstadoValidar);
                RefreshCommands();
            }
            else
            {
                MessengerInstance.Send(new GenericMessage(MsgEventTypes.DocumentoConfirmado, "", idDocumento), CallerGuid);
                IsVisible = false;
                DocumentoGenerado = false;
            }
            Ocupado = false;
        }

        #endregion

        #region Cancelar
        public DelegateCommand CancelarCommand { get; set; }

        public bool CanExecuteCancelar(object p)
        {
            return true;
        }

        public async void ExecuteCancelar(object p)
        {
            Ocupado = true;
            // Earlier messages are cleared, so only the outcome of this cancel decides whether the
            // panel closes.
            EstadoValidar.Clean();
            if (Documento is null) IsVisible = false;
            else
            {
                if (Documento.DocManager.Doc is not null)
                {
                    AnularDocument anulador = new AnularDocument();
                    // An existing document is voided with the budget-annulled label as the reason.
                    // If voiding reports inconsistencies, the panel stays visible and keeps the
                    // document.
                    EstadoValidar.Join(await anulador.AnularDocumentoAsync(Documento.DocManager.Doc.StrIdDocumento,
                        Parametros.Labels.PRESUPUESTOS_PresupuestoAnuladoCitas, string.Empty));
                }

                if (!EstadoValidar.TieneInconsistencias)
                {
                    IsVisible = false;
                    DocumentoGenerado = false;
                    if (ConectorCaja is not null) ConectorCaja.CleanUpContext();
                }
            }
            RefreshCommands();
            Ocupado = false;
        }

        #endregion

        #region Salir
        public DelegateCommand SalirCommand { get; set; }

        public bool CanExecuteSalir(object p)
        {
            return true;
        }

        public void ExecuteSalir(object p)
        {
            IsVisible = false;
        }
        #endregion

        #region Métodos
        public async Task GenerarDocumento()
        {
            // A new document is built only when DocumentoGenerado is false or Documento is null.
            // It also needs a non-zero IdTercero, a non-default Module and a visible panel.
            // Otherwise the method only refreshes the commands.
            if (!DocumentoGenerado || Documento is null)
            {
                if (IdTercero != 0 && Module != Modules.Default && IsVisible)
                {
                    Ocupado = true;
                    DocumentoGenerado = true;
                    InteractiveDocumentsBOConfig config = new(Module);
                    // The movement origin is fixed to Inventario, which decides which lines
                    // CanExecuteConfirmar counts.
                    config.ForzarConservarDummies = false;
                    config.OrigenMov = OrigenDelMovimiento.Inventario;
                    var naturalezaCaja = await LoadBehaviors(config);
                    Documento = new InteractiveDocumentsBO(Credentials.Db, config);
                    await Documento.CreateDocument(IdTercero);
                    // A non-zero IdVendedor sets the seller on the header, and any pending PPS id
                    // is applied right after.
                    if (IdVendedor != 0) Documento.DocManager.Doc.NumIdTerceroVendedor = IdVendedor;
                    ActualizarDocumentoPPS();
                    Documento.DocumentDetailChanged += Documento_DocumentDetailChanged;
                    Documento.DocumentHeaderChanged += Documento_DocumentHeaderChanged;
                    CargarDatosCaja(naturalezaCaja);
                    // A positive IdItem seeds the document with one line for that concept, with
                    // quantity 1.
                    if (IdItem > 0)
                    {
                        var det = Documento.AddNewDetail();
                        det.NumIdConcepto = IdItem;
                        det.NumCantidad = 1;
                    }
                    IsVisible = true;
                    Ocupado = false;
                    RefreshCommands();
                }
            }
            RefreshCommands();
        }

        /// <summary>
        /// Carga los datos de la caja
        /// </summary>
        private void CargarDatosCaja(string naturalezaCaja)
        {
            if (MostrarCaja)
            {
                ConectorCaja = new CajaConnector();
                // INPC propagation is locked while the connector's fields are filled from the
                // document header and ValorEsperado is set to -1. After unlocking, ValorEsperado
                // receives the document total, so the final assignment differs from the
                // placeholder and is made with propagation enabled.
                ConectorCaja.LockINPC_Propagation();
                ConectorCaja.IdDocumento = Documento.DocManager.Doc.StrIdDocumento;
                ConectorCaja.IdMoneda = Documento.DocManager.Doc.Merlin_MonedaLocal.IntIdMoneda;
                ConectorCaja.Trm = Documento.DocManager.Doc.NumValorTrm;
                ConectorCaja.NaturalezaDelMovimiento = naturalezaCaja;
                ConectorCaja.IdTercero = Documento.DocManager.Doc.NumIdContrato;
                ConectorCaja.ValorEsperado = -1;
                ConectorCaja.UnLockINPC_Propagation();
                ConectorCaja.ValorEsperado = Documento.DocManager.Totales.ValorTotal;
            }
        }

        /// <summary>
        /// Carga el comportamiento predeterminado
        /// </summary>
        /// <param name="config"></param>
        private async Task<string> LoadBehaviors(
            InteractiveDocumentsBOConfig config)
        {
            using (var context = Credentials.Db)
            {
                string naturalezaCaja = "C";
                var behavior = await ModulosRepository.GetDefaultBehaviorByModuleAsync(Module, context);

                string assemblyName = "EvvaRex.BussinessObjects";
                Assembly assembly = Assembly.Load(assemblyName);
                // Behavior types are found by name in EvvaRex.BussinessObjects and built with the
                // Module argument; an unknown name leaves myType null and creating it fails.
                Type myType = assembly.GetType(assemblyName + "." + behavior.DefaultHeaderBehavior);
                var header = Activator.CreateInstance(myType, Module);
                myType = assembly.GetType(assemblyName + "." + behavior.DefaultDetailBehavior);
                var detail = Activator.CreateInstance(myType, Module);
                config.HeaderBehavior = (BussinessObjects.DocsInterfaces.IValidarEncabezadoBehavior)header;
                config.DetailBehavior = (BussinessObjects.DocsInterfaces.IValidarDetalleBehavior)detail;
                // The returned cash nature comes from the same default-behavior record and is
                // passed on to CargarDatosCaja.
                naturalezaCaja = behavior.NaturalezaCaja;
                return naturalezaCaja;
            }
        }

        private void Documento_DocumentHeaderChanged(object sender, DocumentHeaderChangedEventArgs e)
        {
            RefreshCommands();
        }

        private void Documento_DocumentDetailChanged(object sender, DocumentDetailChangedEventArgs e)
        {
            RefreshCommands();
            // While the cash box is shown, every detail change copies the document total into the
            // connector's expected value.
            if (MostrarCaja) ConectorCaja.ValorEsperado = Documento.DocManager.Totales.ValorTotal;
        }

        /// <summary>
        /// Actualiza el documento PPS
        /// </summary>
        private void ActualizarDocumentoPPS()
        {
            if (Documento is not null && Documento.DocManager.Doc is not null && DocumentoPPSRelacionado is not null)
            {
                Documento.DocManager.Doc.DocumentoPPSRelacionado = DocumentoPPSRelacionado;
                // The value is cleared after use, so a later document does not inherit this PPS id
                // unless a new QuickDocumentoPPS message arrives.
                DocumentoPPSRelacionado = null;
            }
        }
        
        /// <summary>
        /// Evento para agregar items
        /// </summary>
        /// <param name="lIDet"></param>
        private async Task AddItems(List<IDetalleMovimiento> lIDet)
        {
            Ocupado = true;
            // Lines are added inside a Task.Factory task. Each message line becomes a new detail
            // carrying its concept and budget document, and a quantity that is not positive
            // becomes 1. The typed billing value and the seller are copied only when present and
            // positive.
            await Task.Factory.StartNew(() =>
            {
                foreach (var iDet in lIDet)
                {
                    var docDetalle = Documento.AddNewDetail();
                    docDetalle.NumIdConcepto = iDet.NumIdConcepto;
                    if (iDet.NumCantidad > 0)
                        docDetalle.NumCantidad = iDet.NumCantidad;
                    else
                        docDetalle.NumCantidad = 1;
                    docDetalle.StrIdDocumentoPresupuesto = iDet.StrIdDocumentoPresupuesto;
                    if (iDet.NumValorFacturacionDigitado is not null && iDet.NumValorFacturacionDigitado > 0)
                        docDetalle.NumValorFacturacionDigitado = iDet.NumValorFacturacionDigitado;

                    if (iDet.NumIdTerceroVendedor is not null && iDet.NumIdTerceroVendedor > 0)
                    {
                        docDetalle.NumIdTerceroVendedor = iDet.NumIdTerceroVendedor;
                    }
                }
            });
            Ocupado = false;
        }

        /// <summary>
        /// Evento para agregar items
        /// </summary>
        /// <param name="msg"></param>
        private async Task ProcesarItemsMensaje(GenericMessage msg)
        {
            var Value = msg.Value;
            // The message value may be a single detail or a list of details; any other value adds
            // nothing.
            if (Value is IDetalleMovimiento iDet) await AddItems(new List<IDetalleMovimiento>() { iDet });
            else
            {
                Value = msg.Value;
                if (Value is List<IDetalleMovimiento> lIDet) await AddItems(lIDet);
            }
        }

        #endregion
    }
}
