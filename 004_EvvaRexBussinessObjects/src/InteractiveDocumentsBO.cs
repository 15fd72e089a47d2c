/*
 * Edits a document interactively: it creates or loads a header through DocumentsBO and copies its
 * rows into whichever of three observable grids OrigenMov selects. Row edits go through a handler
 * that recomputes quantities, fills inventory defaults, validates through the configured behavior,
 * saves the row and updates withholdings and totals. Header edits are revalidated and saved the
 * same way. Flags such as LockPropertyChanged, LoadingDoc and ValidandoDetalle stop handlers from
 * reacting to the object's own writes. Saving confirms the document, processes receivables or
 * payables, sends it, and may print and clear the editor; messenger messages request loads, prints
 * and remote validation.
 */
using AutoMapper;
using DocumentFormat.OpenXml.CustomProperties;
using DocumentFormat.OpenXml.Presentation;
using MigraDocCore.DocumentObjectModel.Tables;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using EvvaRex.BussinessObjects.Cartera;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.DocsInterfaces;
using EvvaRex.BussinessObjects.Inventario;
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.BussinessObjects.ReportsBO;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Input;

namespace EvvaRex.BussinessObjects
{
    public partial class InteractiveDocumentsBO : EvvaRexBase
    {
        /// <summary>
        /// Entity Framework context used by every query, save and reload in this class. SetContext
        /// falls back to Credentials.Db when the constructor receives null.
        /// </summary>
        public EvvaRexEntities Db { get; set; }
        public LockState EstadoBloqueo { get; set; }
        /// <summary>
        /// Row saves and header saves run only when Modo is Adicionar, and CanExecuteSave returns
        /// false when Modo is Consultar.
        /// </summary>
        public ModoOperacion Modo { get; set; }
        /// <summary>
        /// Supplies the module, the origin, the header and detail behaviors, the dummy-keeping
        /// switch, and the pause that SaveEntity receives after each row save.
        /// </summary>
        public InteractiveDocumentsBOConfig Config { get; set; }
        private string _TabGuid;
        public string TabGuid { get { return _TabGuid; } set { SetProperty(ref _TabGuid, value); } }
        /// <summary>
        /// Dispatches messenger messages by type. Printing and remote row validation answer any
        /// message of their type. Loading a document and validating the header react only when the
        /// message text equals this instance's MyGuid, so several open editors do not all respond
        /// to the same request.
        /// </summary>
        public override async void Listened(GenericMessage msg)
        {
            if (msg.MessageType == MsgEventTypes.SolicitarImpresion)
            {
                // Prints, then clears the editor with AnularDocumento.Permite; see PrintAndClean.
                await PrintAndClean(msg.IdDocumento);
            }
            if (msg.MessageType == MsgEventTypes.EsperandoRespuestaDesdeRemoto)
            {
                EsperandoProcesoRemoto = true;
            }
            if (msg.MessageType == MsgEventTypes.ProcesandoRemoto)
            {
                // Creates the remote status holder on first use. The message value is a JSON
                // string for one InfoEstado entry, and entries accumulate across messages until
                // EstadoProcesoRemoto is replaced.
                EstadoProcesoRemoto = EstadoProcesoRemoto ?? new EstadoProceso();
                var i = Newtonsoft.Json.JsonConvert.DeserializeObject<InfoEstado>((string)msg.Value);
                EstadoProcesoRemoto.ListaInconsistencias.Add(i);
            }
            if (msg.MessageType == MsgEventTypes.SolicitandoCargaDocMayor && msg.Message == MyGuid)
            {
                Ocupado = true;
                // The busy flag brackets both the fetch and the load. Passing
                // AnularDocumento.Permite means the current dummy document, if any, is not
                // annulled when LoadDocument cleans up.
                var doc = await DocumentsRepository.GetByIDAsync(msg.IdDocumento, Db);
                await LoadDocument(doc, AnularDocumento.Permite);
                Ocupado = false;
            }
            if (msg.MessageType == MsgEventTypes.SolicitarValidacionEncRemota && msg.Message == MyGuid)
            {
                // The result replaces EstadoValidar wholesale rather than being joined to it.
                var res = await ValidarEncabezadoBehavior.Validar(DocManager.Doc, Db);
                EstadoValidar = res;
            }
            if (msg.MessageType == MsgEventTypes.SolicitarValidacionDetRemota)
            {
                // Only a value implementing IDetalleMovimiento is validated; any other payload is
                // ignored. The arguments match those built in
                // InteractiveDocumentsBODetail_PropertyChanged, so remote and local validation see
                // the same warehouse and movement defaults.
                object msgvalue = msg.Value;
                var Idet = msgvalue as IDetalleMovimiento;
                if (Idet != null)
                {
                    var args = new ArgumentosValidarDetalle(
                                DocManager.Doc,
                                Idet,
                                Db,                                
                                TipoMovimientoInvPredeterminado,
                                BodegaPredeterminada,
                                ValidarDetalleBehavior);
                    Idet.EstadoValidar = await ValidarDetalleBehavior.Validar(args);
                }
            }
        }
        /// <summary>
        /// Sends a request through the messenger for a document to be loaded, but only while no
        /// document is open. The request carries MyGuid so the answer can be matched to this
        /// instance.
        /// </summary>
        public void LoadDummies()
        {
            if (DocManager.Doc == null)
                MessengerInstance.Send(new GenericMessage(MsgEventTypes.SolicitarCargaDocMayor, MyGuid), MsgEventTypes.SolicitarCargaDocMayor, DifundirAOtrasSessiones.No, null);
        }
        /// <summary>
        /// Builds an editor for a new document. DelegateCommands must run before Init, because Init
        /// reaches VerificarEstado and RefreshCommands, which raise CanExecuteChanged on
        /// SaveCommand and CancelarCommand. SetContext must run before DocumentsBO is built,
        /// because DocumentsBO receives Db.
        /// </summary>
        public InteractiveDocumentsBO(EvvaRexEntities dbContext, InteractiveDocumentsBOConfig config, DateTime? FechaDocumento = null)
        {
            Config = config;
            DelegateCommands();
            // When no date is passed, the date from FechasHelper.SrvDate is used as the document
            // date.
            if (!FechaDocumento.HasValue) FechaDocumento = FechasHelper.SrvDate();
            SetContext(dbContext);
            // DenyNewDocument starts as true; CreateDocument lifts it only around its own
            // NewDocumentAsync call.
            DocManager = new DocumentsBO(Db, ModoDelDocumento.Interactivo) { FechaDocumento = FechaDocumento, ForzarConservarDummies = config.ForzarConservarDummies, DenyNewDocument = true };
            OrigenMov = config.OrigenMov;
            // Assigning DocType runs its setter, which also calls
            // DocumentsRepository.DeterminarOrigen.
            DocType = Config.Module;
            Init();
        }
        private void SetContext(EvvaRexEntities dbContext)
        {
            // Uses the given context, or Credentials.Db when the given context is null.
            if (dbContext == null) Db = Credentials.Db;
            else Db = dbContext;
        }
        /// <summary>
        /// Builds an editor around an existing header, taking the module from the header's
        /// IntIdModulo. After Init it sends SolicitandoCargaDocMayor with MyGuid and the document
        /// id. Listened answers that message type by fetching and loading the document, so the load
        /// completes asynchronously rather than inside this constructor.
        /// </summary>
        public InteractiveDocumentsBO(EvvaRexEntities dbContext, InteractiveDocumentsBOConfig config, Merlin_MovimientoDocumentosFacturacion_Enc doc)
        {
            Config = config;
            DelegateCommands();
            SetContext(dbContext);
            DocManager = new DocumentsBO(Db, ModoDelDocumento.Interactivo)
            { ForzarConservarDummies = config.ForzarConservarDummies };
            OrigenMov = config.OrigenMov;
            DocType = (Modules)doc.IntIdModulo;
            DocManager.DenyNewDocument = true;
            Init();
            MessengerInstance.Send(new GenericMessage(MsgEventTypes.SolicitandoCargaDocMayor, MyGuid, doc.StrIdDocumento, null), MsgEventTypes.SolicitandoCargaDocMayor, DifundirAOtrasSessiones.No, null);
        }
        /// <summary>
        /// The grids are cleared and filled before the behaviors are assigned. VerificarEstado,
        /// reached from PrepararInteractivo, calls RefreshCommands, which skips the header
        /// behavior's commands while that behavior is still null.
        /// </summary>
        private void Init()
        {
            PrepararInteractivo();
            AsignarBehaviors(Config.HeaderBehavior, Config.DetailBehavior);
            // With this set, SaveDocument prints and clears the editor after a successful send,
            // unless the flag is changed later.
            PrintOnSave = true;
        }
        /// <summary>
        /// Copies the GUI flag sets and the allowed item types from the behaviors, and gives the
        /// header behavior a back reference to this object. Subscribing to PropertyChanged here
        /// ties Tercero changes to document creation; this runs once per constructor through Init.
        /// </summary>
        private void AsignarBehaviors(IValidarEncabezadoBehavior VldEnc, IValidarDetalleBehavior VldDet)
        {
            ValidarDetalleBehavior = VldDet;
            ValidarEncabezadoBehavior = VldEnc;
            // The cast requires the behavior's TipoItemPermitidos to hold a TipoDeItem array; any
            // other runtime type throws InvalidCastException.
            TiposDeItemsPermitidos = (TipoDeItem[])VldDet.TipoItemPermitidos;
            EncGuiFlags = VldEnc.EncGuiFlags;
            TotGuiFlags = VldEnc.TotGuiFlags;
            DetGuiFlags = VldDet.DetGuiFlags;
            ValidarEncabezadoBehavior.DocManager = this;
            PropertyChanged += InteractiveDocumentsBO_PropertyChanged;
        }

        /// <summary>
        /// Choosing a Tercero outside a document load starts a new document for that contract. It
        /// then loads the same contract as the ship-to and, when the contract names a seller, loads
        /// that seller into the header. LoadingDoc is true while LoadDocument assigns the Tercero,
        /// so loading does not start a second document. Errors are reported silently.
        /// </summary>
        private async void InteractiveDocumentsBO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (LockPropertyChanged) return;
            try
            {
                if (e.PropertyName == nameof(Tercero) && !LoadingDoc)
                {
                    // CreateDocument(decimal) ignores a contract id of 0 and also returns at once
                    // while another creation is running.
                    await CreateDocument(Tercero.NumIdContrato);
                    DocManager.Doc.Merlin_ContratosShipTo = await TercerosRepository.GetByIdAsync(Tercero.NumIdContrato, Db);
                    if (Tercero.NumIdTerceroVendedor.HasValue)
                    {
                        DocManager.Doc.Merlin_Contratos_Vendedor = await TercerosRepository.GetByIdAsync(
                            Tercero.NumIdTerceroVendedor.Value, Db);
                    }
                }
            }
            catch (Exception ex)
            {
                ReportarInconsistencia(ex, TipoInconsistencia.Silencio);
            }
        }
        private CollectionView _DetalleInteractivoForGrouping;
        public CollectionView DetalleInteractivoForGrouping
        { get { return _DetalleInteractivoForGrouping; } set { SetProperty(ref _DetalleInteractivoForGrouping, value); } }
        /// <summary>
        /// These events let the screen react to changes. Detail changes carry the new totals and
        /// the row; header changes carry the old and new header and the changed property name;
        /// state changes carry IsValid; protection changes carry IsProtected; deletions carry the
        /// removed row.
        /// </summary>
        public event DocumentDetailChangedHandler DocumentDetailChanged;
        protected virtual void OnDocumentDetailChanged(DocumentDetailChangedEventArgs e)
        {
            DocumentDetailChanged?.Invoke(this, e);
        }
        public event DocumentHeaderChangedHandler DocumentHeaderChanged;
        protected virtual void OnDocumentHeaderChanged(DocumentHeaderChangedEventArgs e)
        {
            DocumentHeaderChanged?.Invoke(this, e);
        }
        public event DocumentStateChangedHandler DocumentStateChanged;
        protected virtual void OnDocumentStateChanged(DocumentStateChangedEventArgs e)
        {
            DocumentStateChanged?.Invoke(this, e);
        }
        public event DocumentProtectionChangedHandler DocumentProtectionChanged;
        protected virtual void OnDocumentProtectionChanged(DocumentProtectionChangedEventArgs e)
        {
            DocumentProtectionChanged?.Invoke(this, e);
        }
        public event ItemDeletedHandler ItemDeleted;
        protected virtual void OnItemDeleted(ItemDeletedEventArgs e)
        {
            ItemDeleted?.Invoke(this, e);
        }

        /// <summary>
        /// Read by SaveDocument after a successful send; Init sets it to true.
        /// </summary>
        public bool PrintOnSave { get; set; }
        /// <summary>
        /// Recomputes IsValid. With no document it is false. Otherwise the header must be valid and
        /// no row in any of the three grids may be invalid. For example, a valid header with rows
        /// marked valid, invalid and valid gives one invalid record, so IsValid is false. Command
        /// availability is then refreshed and DocumentStateChanged is raised.
        /// </summary>
        public void VerificarEstado()
        {
            if (DocManager.Doc == null)
                IsValid = false;
            else
            {
                // Merges the header's inconsistencies into the editor's own state before the rows
                // are counted.
                EstadoValidar.Join(DocManager.Doc.EstadoValidar);
                #region No Valido Vuelve a kas comprobaciones
                decimal inValidRecords;
                inValidRecords = default(decimal);
                // All three grids are counted even when the current origin does not use them; null
                // grids are skipped.
                if (DetalleInteractivo != null)
                    inValidRecords += DetalleInteractivo.Where(x => !x.IsValid).Count();

                if (DetalleInteractivoPedidos != null)
                    inValidRecords += DetalleInteractivoPedidos.Where(x => !x.IsValid).Count();

                if (DetalleInteractivoRemisiones != null)
                    inValidRecords += DetalleInteractivoRemisiones.Where(x => !x.IsValid).Count();
                #endregion
                IsValid = DocManager.Doc.IsValid && inValidRecords == 0;
            }
            RefreshCommands();
            OnDocumentStateChanged(new DocumentStateChangedEventArgs(IsValid));
        }

        private IValidarDetalleBehavior _ValidarDetalleBehavior;
        
        public IValidarDetalleBehavior ValidarDetalleBehavior { get { return _ValidarDetalleBehavior; } set { SetProperty(ref _ValidarDetalleBehavior, value); } }

        private IValidarEncabezadoBehavior _ValidarEncabezadoBehavior;
        
        public IValidarEncabezadoBehavior ValidarEncabezadoBehavior { get { return _ValidarEncabezadoBehavior; } set { SetProperty(ref _ValidarEncabezadoBehavior, value); } }

        private Merlin_ListasPrecios _ListaDePrecios;
        
        /// <summary>
        /// Price list header, loaded from the document's IntIdListaPrecios when a document is
        /// created or loaded, and again when that header field changes.
        /// </summary>
        public Merlin_ListasPrecios ListaDePrecios { get { return _ListaDePrecios; } set { SetProperty(ref _ListaDePrecios, value); } }

        private Merlin_INV_Bodegas _BodegaPredeterminada;
        
        /// <summary>
        /// Default warehouse given to inventory-controlled rows that have none yet. For a new
        /// document it comes from ValidarInventario.AsignarBodega; for a loaded document it comes
        /// from the first row.
        /// </summary>
        public Merlin_INV_Bodegas BodegaPredeterminada { get { return _BodegaPredeterminada; } set { SetProperty(ref _BodegaPredeterminada, value); } }

        private Merlin_INV_TipoMovimiento _TipoMovimientoInvPredeterminado;
        
        /// <summary>
        /// Default inventory movement type. It comes from the module when a document is created and
        /// from the first row when a document is loaded.
        /// </summary>
        public Merlin_INV_TipoMovimiento TipoMovimientoInvPredeterminado { get { return _TipoMovimientoInvPredeterminado; } set { SetProperty(ref _TipoMovimientoInvPredeterminado, value); } }

        private Merlin_MovimientoDocumentosFacturacion_Enc _EncabezadoInteractivo;
        
        /// <summary>
        /// Holds the same object as DocManager.Doc after creation or loading, exposed for binding.
        /// </summary>
        public Merlin_MovimientoDocumentosFacturacion_Enc EncabezadoInteractivo { get { return _EncabezadoInteractivo; } set { SetProperty(ref _EncabezadoInteractivo, value); } }

        private Merlin_MovimientoDocumentos_Pedidos_Enc _EncabezadoInteractivoAuxPedido;
        
        /// <summary>
        /// Order header attached to the document, set only when the document has one. Its property
        /// changes also go through Doc_PropertyChanged.
        /// </summary>
        public Merlin_MovimientoDocumentos_Pedidos_Enc EncabezadoInteractivoAuxPedido { get { return _EncabezadoInteractivoAuxPedido; } set { SetProperty(ref _EncabezadoInteractivoAuxPedido, value); } }

        private AsyncObservableCollection<Merlin_Movimientos> _DetalleInteractivo;
        
        /// <summary>
        /// Rows used when OrigenMov is Remisiones; they are the document's Merlin_Movimientos.
        /// </summary>
        public AsyncObservableCollection<Merlin_Movimientos> DetalleInteractivo { get { return _DetalleInteractivo; } set { SetProperty(ref _DetalleInteractivo, value); } }

        private AsyncObservableCollection<Merlin_Movimientos_Novedades> _DetalleInteractivoRemisiones;
        
        /// <summary>
        /// Rows used when OrigenMov is DocsVenta, taken from the document's
        /// Merlin_Movimientos_Novedades.
        /// </summary>
        public AsyncObservableCollection<Merlin_Movimientos_Novedades> DetalleInteractivoRemisiones { get { return _DetalleInteractivoRemisiones; } set { SetProperty(ref _DetalleInteractivoRemisiones, value); } }

        private AsyncObservableCollection<Merlin_Movimientos_Pedidos> _DetalleInteractivoPedidos;
        
        /// <summary>
        /// Rows used when OrigenMov is Pedidos, taken from the order header's
        /// Merlin_Movimientos_Pedidos.
        /// </summary>
        public AsyncObservableCollection<Merlin_Movimientos_Pedidos> DetalleInteractivoPedidos { get { return _DetalleInteractivoPedidos; } set { SetProperty(ref _DetalleInteractivoPedidos, value); } }
        /// <summary>
        /// True while PrepararInteractivo rebuilds the grids, so row property changes raised during
        /// the rebuild are ignored by the row handler.
        /// </summary>
        public bool PreparandoDetalle { get; set; }
        /// <summary>
        /// Rebuilds the three grids from DocManager.Doc. The collections are created once and keep
        /// their CollectionChanged subscription; later calls empty and refill them, so bindings
        /// keep the same instances. Loaded rows are marked valid and get their tax total summed
        /// from their tax rows. The method ends by setting ModoDummie to si and recomputing the
        /// state.
        /// </summary>
        private void PrepararInteractivo()
        {
            PreparandoDetalle = true;
            if (DetalleInteractivo == null)
            {
                DetalleInteractivo = new AsyncObservableCollection<Merlin_Movimientos>();
                DetalleInteractivoRemisiones = new AsyncObservableCollection<Merlin_Movimientos_Novedades>();
                DetalleInteractivoPedidos = new AsyncObservableCollection<Merlin_Movimientos_Pedidos>();
                DetalleInteractivo.CollectionChanged += DetalleInteractivo_CollectionChanged;
                DetalleInteractivoRemisiones.CollectionChanged += DetalleInteractivo_CollectionChanged;
                DetalleInteractivoPedidos.CollectionChanged += DetalleInteractivo_CollectionChanged;
            }
            // Removing at x and then stepping x back keeps removing index 0 until the grid is
            // empty. Each removal raises CollectionChanged, which unsubscribes that row's
            // PropertyChanged handler.
            for (int x = 0; x < DetalleInteractivo.Count; x++)
            {
                DetalleInteractivo.RemoveAt(x);
                x--;
            }
            for (int x = 0; x < DetalleInteractivoPedidos.Count; x++)
            {
                DetalleInteractivoPedidos.RemoveAt(x);
                x--;
            }
            for (int x = 0; x < DetalleInteractivoRemisiones.Count; x++)
            {
                DetalleInteractivoRemisiones.RemoveAt(x);
                x--;
            }
            if (DocManager.Doc != null)
            {
                if (OrigenMov == OrigenDelMovimiento.Remisiones)
                {
                    if (DocManager.Doc.Merlin_Movimientos != null)
                    {
                        foreach (var item in DocManager.Doc.Merlin_Movimientos)
                        {
                            item.IsValid = true;
                            // For example, tax rows of 19 and 4 give ValorTotalImpuestos 23.
                            // Adding the row raises CollectionChanged, which copies missing values
                            // from the previous row and subscribes the row handler.
                            item.ValorTotalImpuestos = item.Merlin_Movimientos_Impuestos.Sum(x => x.NumValorImpuesto);
                            DetalleInteractivo.Add(item);
                        }
                    }
                }
                if (OrigenMov == OrigenDelMovimiento.DocsVenta)
                {
                    if (DocManager.Doc.Merlin_Movimientos_Novedades != null)
                    {
                        foreach (var item in DocManager.Doc.Merlin_Movimientos_Novedades)
                        {
                            item.IsValid = true;
                            item.ValorTotalImpuestos = item.Merlin_Movimientos_Novedades_Impuestos.Sum(x => x.NumValorImpuesto);
                            DetalleInteractivoRemisiones.Add(item);
                        }
                    }
                }
                if (OrigenMov == OrigenDelMovimiento.Pedidos)
                {
                    if (DocManager.Doc.Merlin_MovimientoDocumentos_Pedidos_Enc != null)
                    {
                        if (DocManager.Doc.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos != null)
                        {
                            foreach (var item in DocManager.Doc.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos)
                            {
                                item.IsValid = true;
                                item.ValorTotalImpuestos = item.Merlin_Movimientos_Pedidos_Impuestos.Sum(x => x.NumValorImpuesto);
                                DetalleInteractivoPedidos.Add(item);
                            }
                        }
                    }
                }
                // Guarantees an order header for order documents, so AddNewDetail can append order
                // rows to it.
                if (OrigenMov == OrigenDelMovimiento.Pedidos && DocManager.Doc.Merlin_MovimientoDocumentos_Pedidos_Enc == null)
                    DocManager.Doc.Merlin_MovimientoDocumentos_Pedidos_Enc = new Merlin_MovimientoDocumentos_Pedidos_Enc();
            }
            ModoDummie = DummieDoc.si;
            VerificarEstado();
            PreparandoDetalle = false;
        }

        /// <summary>
        /// Creates an empty row of the type that matches OrigenMov and appends it both to the grid
        /// and to the document's own collection, so it belongs to the header's entity graph.
        /// Returns null for other origins, or when appending fails; in that case the failure is
        /// recorded in EstadoValidar.
        /// </summary>
        public IDetalleMovimiento AddNewDetail()
        {
            System.Threading.Thread.Sleep(200);
            try
            {
                switch (OrigenMov)
                {
                    case OrigenDelMovimiento.Remisiones:
                        {
                            var nuevo = new Merlin_Movimientos();
                            DetalleInteractivo.Add(nuevo);
                            DocManager.Doc.Merlin_Movimientos.Add(nuevo);
                            return nuevo;
                        }
                    case OrigenDelMovimiento.Pedidos:
                        {
                            var nuevo = new Merlin_Movimientos_Pedidos();
                            DetalleInteractivoPedidos.Add(nuevo);
                            DocManager.Doc.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos.Add(nuevo);
                            return nuevo;
                        }
                    case OrigenDelMovimiento.DocsVenta:
                        {
                            var nuevo = new Merlin_Movimientos_Novedades();
                            DetalleInteractivoRemisiones.Add(nuevo);
                            DocManager.Doc.Merlin_Movimientos_Novedades.Add(nuevo);
                            return nuevo;
                        }
                    default:
                        return null;
                }
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia(Labels.GENERAL_Documentos, Errores.DOCUMENTO_NoSePudoAgregarItem, ex, TipoInconsistencia.Validación);
            }
            return null;
        }

        /// <summary>
        /// Keeps row subscriptions in step with the grids. A new row first copies missing values
        /// from the row before it and then gets the row handler; a removed row loses the handler.
        /// Rows without IdProduccion get the first 20 characters of a new GUID string: its first
        /// three groups, a hyphen and one character of the fourth group.
        /// </summary>
        private async void DetalleInteractivo_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    if (sender == DetalleInteractivo)
                    {
                        await HeredarDelAnterior<Merlin_Movimientos>(sender, (IDetalleMovimiento)item);
                        ((Merlin_Movimientos)item).PropertyChanged += InteractiveDocumentsBODetail_PropertyChanged;
                    }
                    if (sender == DetalleInteractivoRemisiones)
                    {
                        await HeredarDelAnterior<Merlin_Movimientos_Novedades>(sender, (IDetalleMovimiento)item);
                        ((Merlin_Movimientos_Novedades)item).PropertyChanged += InteractiveDocumentsBODetail_PropertyChanged;
                    }
                    if (sender == DetalleInteractivoPedidos)
                    {
                        await HeredarDelAnterior<Merlin_Movimientos_Pedidos>(sender, (IDetalleMovimiento)item);
                        ((Merlin_Movimientos_Pedidos)item).PropertyChanged += InteractiveDocumentsBODetail_PropertyChanged;
                    }
                    if (item as IDetalleMovimiento != null)
                    {
                        if ((item as IDetalleMovimiento).IdProduccion == null)
                            (item as IDetalleMovimiento).IdProduccion = Guid.NewGuid().ToString().Substring(0, 20);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems)
                {
                    if (sender == DetalleInteractivo) ((Merlin_Movimientos)item).PropertyChanged -= InteractiveDocumentsBODetail_PropertyChanged;
                    if (sender == DetalleInteractivoRemisiones) ((Merlin_Movimientos_Novedades)item).PropertyChanged -= InteractiveDocumentsBODetail_PropertyChanged;
                    if (sender == DetalleInteractivoPedidos) ((Merlin_Movimientos_Pedidos)item).PropertyChanged -= InteractiveDocumentsBODetail_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// When item lacks them, copies the contract, reference document and cost center from the
        /// row just before it. The related contract and cost-center entities are reloaded through
        /// Db so the copies are attached to this context. Does nothing while the grid holds one row
        /// or none.
        /// </summary>
        private async Task HeredarDelAnterior<T>(object Lista, IDetalleMovimiento item)
        {
            var Collection = (AsyncObservableCollection<T>)Lista;
            if (Collection.Count() > 1)
            {
                var idx = Collection.IndexOf((T)item);
                var idxAnt = idx - 1;
                var parent = (IDetalleMovimiento)Collection.ElementAtOrDefault(idxAnt);
                var Idet = (IDetalleMovimiento)Collection.ElementAtOrDefault(idx);
                // The contract is copied only when the previous row has both the id and its loaded
                // contract entity.
                if (parent.NumIdTercero.HasValue && !Idet.NumIdTercero.HasValue && parent.Merlin_Tercero_Detalle != null)
                {
                    Idet.NumIdTercero = parent.NumIdTercero;
                    Idet.Merlin_Tercero_Detalle =
                        await Db.Merlin_Contratos.FirstOrDefaultAsync(x => x.NumIdContrato == parent.Merlin_Tercero_Detalle.NumIdContrato);
                }
                if (parent.DocumentoReferencia != null && Idet.DocumentoReferencia == null)
                    Idet.DocumentoReferencia = parent.DocumentoReferencia;

                // The cost-center id is copied even when the previous row's entity is not loaded;
                // in that case the navigation entity stays unset.
                if (parent.IntIdCentroDeCostos.HasValue && !Idet.IntIdCentroDeCostos.HasValue)
                {
                    Idet.IntIdCentroDeCostos = parent.IntIdCentroDeCostos;
                    if (parent.Merlin_ParametrosEmpresa_CentrosDeCosto != null)
                    { 
                        Idet.Merlin_ParametrosEmpresa_CentrosDeCosto = await Db.Merlin_ParametrosEmpresa_CentrosDeCosto.FirstOrDefaultAsync(
                        x => x.IntIdCentroDeCostos == parent.Merlin_ParametrosEmpresa_CentrosDeCosto.IntIdCentroDeCostos);
                    }
                }
            }
        }
        private ProduccionBO _Produccion;
        public ProduccionBO Produccion
        {
            get
            {
                // Created on first read, using the shared Db in interactive mode.
                if (_Produccion == null) _Produccion = new ProduccionBO(ModoDelDocumento.Interactivo, Db);
                return _Produccion;
            }
            set { _Produccion = value; }
        }
        #region Propiedades heredadas de la antigua interfaz
        private TipoDeItem[] _TiposDeItemsPermitidos;
        
        public TipoDeItem[] TiposDeItemsPermitidos { get { return _TiposDeItemsPermitidos; } set { SetProperty(ref _TiposDeItemsPermitidos, value); } }
        /// <summary>
        /// Re-entry guard set by the row handler; Doc_PropertyChanged also returns while it is
        /// true.
        /// </summary>
        public bool ValidandoDetalle { get; set; }
        /// <summary>
        /// When true, a clean row is saved and the document can be saved while other rows are
        /// invalid, provided the header has no inconsistencies.
        /// </summary>
        public bool AllowSaveValidDetailRecords { get; set; }
        /// <summary>
        /// Replays a NumCantidadDigitada change for the row, so it runs the full pipeline: quantity
        /// recompute, inventory defaults, validation and, when allowed, save.
        /// </summary>
        public void ForzarValidacionRegistro(IDetalleMovimiento sender)
        {
            var e = new PropertyChangedEventArgs("NumCantidadDigitada");
            InteractiveDocumentsBODetail_PropertyChanged(sender, e);
        }
        /// <summary>
        /// Central row pipeline, entered for every property change of a subscribed row.
        /// ValidandoDetalle blocks re-entry while this handler writes row properties itself, so
        /// nested changes only get the warehouse lookup and the receivables block at the end.
        /// Changes to EstadoValidar or IsValid only refresh the state. Otherwise the row is
        /// validated, saved when allowed, and followed by withholdings, totals and the
        /// DocumentDetailChanged event.
        /// </summary>
        private async void InteractiveDocumentsBODetail_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes raised during locks, grid rebuilds and document loads are ignored entirely.
            if (LockPropertyChanged || PreparandoDetalle || LoadingDoc) return;
            IDetalleMovimiento Idet = (IDetalleMovimiento)sender;
            #region No tiene documento todavia
            if (DocManager.Doc == null)
            {
                Idet.EstadoValidar.AddInconsistencia(string.Empty, Errores.DOCUMENTO_NoSeHaCreado, TipoInconsistencia.Silencio);
                return;
            }
            #endregion
            #region DetalleEspecial - Impuestos Retenciones
            // A warehouse id change reloads the warehouse entity even while another change is
            // being processed, because this step sits outside the ValidandoDetalle guard.
            if (e.PropertyName == nameof(Idet.IntIdBodega))
            {
                if (Idet.IntIdBodega.HasValue)
                    Idet.Merlin_INV_Bodegas = Db.Merlin_INV_Bodegas.FirstOrDefault(x => x.IntIdBodega == Idet.IntIdBodega);
            }
            #endregion
            if (!ValidandoDetalle)
            {
                ValidandoDetalle = true;
                #region Cambio en las cantidades
                // Missing quantities become 0, and the net quantity is the entered quantity minus
                // the rejected one; for example, 10 entered and 2 rejected give NumCantidad 8.
                // Writing these values raises PropertyChanged again, which the guard absorbs.
                if (e.PropertyName == nameof(Idet.NumCantidadDigitada) || e.PropertyName == nameof(Idet.NumCantidadRechazada))
                {
                    if (!Idet.NumCantidadRechazada.HasValue)
                        Idet.NumCantidadRechazada = 0;
                    if (!Idet.NumCantidadDigitada.HasValue)
                        Idet.NumCantidadDigitada = 0;
                    Idet.NumCantidad = (Idet.NumCantidadDigitada ?? 0) - (Idet.NumCantidadRechazada ?? 0);
                }
                #endregion
                #region Control de inventario
                // A row whose concept controls inventory, in a module that affects inventory, gets
                // the default warehouse and movement type when it has none.
                if (Idet.Merlin_ConceptosFacturacion != null)
                {
                    if (EncabezadoInteractivo.Merlin_Modulos.BitAfectaInventario && Idet.Merlin_ConceptosFacturacion.BitControlInventario)
                    {
                        if (!Idet.IntIdBodega.HasValue)
                        {
                            if (BodegaPredeterminada != null)
                            {
                                Idet.IntIdBodega = BodegaPredeterminada.IntIdBodega;
                                Idet.Merlin_INV_Bodegas = Db.Merlin_INV_Bodegas.Where(x => x.IntIdBodega == BodegaPredeterminada.IntIdBodega).First();
                            }
                        }
                        if (!Idet.IntIdMovimientoInv.HasValue)
                        {
                            if (TipoMovimientoInvPredeterminado != null)
                                Idet.IntIdMovimientoInv = TipoMovimientoInvPredeterminado.IntIdMovimientoInv;
                        }
                    }
                }
                #endregion
                // Validation writes EstadoValidar and IsValid, so these two properties only
                // trigger VerificarEstado and release the guard. Without this early return the
                // handler would validate again in response to its own writes.
                if (e.PropertyName == nameof(Idet.EstadoValidar) || e.PropertyName == nameof(Idet.IsValid))
                {
                    VerificarEstado();
                    ValidandoDetalle = false;
                    return;
                }
                // A new concept reloads the concept entity, copies its description into the
                // observation and resets quantity to 0. When no concept matches, the concept and
                // observation are cleared.
                if (e.PropertyName == nameof(Idet.NumIdConcepto))
                {
                    Idet.Merlin_ConceptosFacturacion = Db.Merlin_ConceptosFacturacion.FirstOrDefault(x => x.NumIdConcepto == Idet.NumIdConcepto);
                    Idet.StrObservacionConcepto = Idet.Merlin_ConceptosFacturacion?.StrDescripcionConcepto;
                    Idet.NumCantidad = decimal.Zero;
                }            
                #region Validar
                try
                {
                    // Uses the same arguments as the remote validation in Listened. Header
                    // inconsistencies are also added to the row, so the row shows why it cannot be
                    // saved.
                    var args = new ArgumentosValidarDetalle(DocManager.Doc, Idet, Db ,
                            TipoMovimientoInvPredeterminado, BodegaPredeterminada, ValidarDetalleBehavior);
                    Idet.EstadoValidar = await ValidarDetalleBehavior.Validar(args);
                    VerificarEstado();
                    if (DocManager.Doc.EstadoValidar.TieneInconsistencias)
                        Idet.EstadoValidar.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos,
                            Errores.DOCUMENTO_NoSePuedeGuardarDetalleInconsistenciasEnc, TipoInconsistencia.Validación);
                    #region Guardar
                    // The row is saved when it has no inconsistencies and either the whole
                    // document is valid, or saving valid rows alone is allowed and the header has
                    // none. For example, with AllowSaveValidDetailRecords on, a clean row is saved
                    // even while another row is invalid.
                    if ((!Idet.EstadoValidar.TieneInconsistencias && IsValid)
                        || (!Idet.EstadoValidar.TieneInconsistencias && AllowSaveValidDetailRecords
                        && !DocManager.Doc.EstadoValidar.TieneInconsistencias))
                    {
                        try
                        {
                            // Saves happen only in Adicionar mode on an unprotected document, and
                            // a seller id of 0 is stored as null. idActual is read before saving,
                            // so 0 marks a row that is not yet in the database; after SaveEntity
                            // and Reload the row carries its stored id.
                            if (!IsProtected && Modo == ModoOperacion.Adicionar)
                            {                       
                                if (DocManager.Doc.NumIdTerceroVendedor == 0) DocManager.Doc.NumIdTerceroVendedor = null;
                                decimal idActual = Idet.NumIdTransaccion;
                                GetChanges(Db, Idet);
                                Db.SaveEntity(Idet, Config.SleepTimeAfterSave);
                                Db.Entry(Idet).Reload();
                                // Withholdings are recalculated when the value, the entered
                                // quantity or the cost center changed, or when the row is new.
                                // RefreshInteractiveDetail then adds to the grid any withholding
                                // rows that now exist in the database.
                                if (e.PropertyName == nameof(Idet.NumValorFacturacionDigitado)
                                    || idActual == 0
                                    || e.PropertyName == nameof(Idet.NumCantidadDigitada)
                                    || e.PropertyName == nameof(Idet.IntIdCentroDeCostos))
                                {
                                    var ret = new RetencionesBO(Db);
                                    ret.CalcularRetenciones(DocManager);
                                    RefreshInteractiveDetail();
                                    ret = null;
                                }
                                this.OnDocumentDetailChanged(new DocumentDetailChangedEventArgs(DocManager.Totales, Idet));
                                // A newly saved row, outside batch mode, is validated again and
                                // RegistroConfirmado is set to the opposite of
                                // TieneInconsistencias. Only that column is marked modified before
                                // SaveChangesAsync.
                                if (idActual == 0 && !DocManager.Doc.BatchMode)
                                {
                                    Idet.EstadoValidar = await ValidarDetalleBehavior.Validar(args);
                                    Idet.RegistroConfirmado = Idet.EstadoValidar.TieneInconsistencias ? false : true;
                                    Db.Entry(Idet).Property(p => p.RegistroConfirmado).IsModified = true;
                                    await Db.SaveChangesAsync();

                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure is not recorded when the inner exception's inner exception
                            // mentions another thread running a transaction in the session. Any
                            // other failure is added silently to the row's state.
                            bool skipException = false;
                            if (ex.InnerException != null)
                            {
                                if (ex.InnerException.InnerException != null)
                                    skipException = ex.InnerException.InnerException.Message.Contains("New transaction is not allowed because there are other threads running in the session");
                            }
                            if (!skipException)
                                Idet.EstadoValidar.AddInconsistencia("", Errores.DOCUMENTO_ErrorGuardandoConfirmando, ex, TipoInconsistencia.Silencio);
                        }
                    }
                    #endregion
                    ValidandoDetalle = false;
                }
                catch (Exception ex)
                {
                    // Validation failures are recorded on the row and the guard is released, so
                    // later changes are still processed.
                    Idet.EstadoValidar.AddInconsistencia("", "", ex);
                    ValidandoDetalle = false;
                }
                #endregion
            }
            #region Carga Manual Cuentas por Cobrar y Pagar
            // Changes to the value or the optional quantity retotal the grid for the row's origin
            // and rerun the receivables script, then return without calling VerificarEstado. This
            // block runs whether or not ValidandoDetalle was already set on entry.
            if (e.PropertyName == nameof(Idet.NumValor) || e.PropertyName == nameof(Idet.NumCantidad_Opc))
            {
                Totalizar(Idet.OrigenMov);
                ProcesarCartera();
                return;
            }
            #endregion
            VerificarEstado();
        }
        private void GetChanges(EvvaRexEntities db, IDetalleMovimiento idet)
        {
            #region Get Changes
            var entradasAgregadas = db.ChangeTracker.Entries().Where(e => e.State == EntityState.Added);
            var entradasEditadas = db.ChangeTracker.Entries().Where(e => e.State == EntityState.Modified);
            var lstEntities = (decimal)entradasAgregadas.Count() + entradasEditadas.Count();
            #endregion
        }

        /// <summary>
        /// Applies only to Remisiones. When the document has rows in the database, it loads those
        /// whose concept has BitEsretencion set and adds to the grid each one whose concept is not
        /// already present, so each such concept appears once; then it retotals. Other origins do
        /// nothing, and errors go to EstadoValidar.
        /// </summary>
        private void RefreshInteractiveDetail()
        {
            if (OrigenMov == OrigenDelMovimiento.Remisiones)
            {
                try
                {
                    var existingCount = Db.Merlin_Movimientos.AsNoTracking().Where(x => x.StrIdDocumento == DocManager.Doc.StrIdDocumento).Count();
                    if (existingCount > 0)
                    {
                        var detDb = Db.Merlin_Movimientos.Where(x => x.StrIdDocumento == DocManager.Doc.StrIdDocumento && x.Merlin_ConceptosFacturacion.BitEsretencion == true).ToList();
                        if (detDb.Count() > 0)
                        {
                            foreach (var rete in detDb)
                            {
                                if (DetalleInteractivo.Where(x => x.NumIdConcepto == rete.NumIdConcepto).FirstOrDefault() == null)
                                {
                                    DetalleInteractivo.Add(rete);
                                }
                            }
                            Totalizar(OrigenMov);
                        }
                    }
                }
                catch (Exception ex)
                {
                    EstadoValidar.AddInconsistencia("", "", ex);
                }
            }
        }

        /// <summary>
        /// Runs the receivables or payables reprocessing script for the current document, formatted
        /// with the company id, the contract number and the document id. The payables script is
        /// chosen when the module affects both.
        /// </summary>
        public void ProcesarCartera()
        {
            if (DocManager.Doc.Merlin_Modulos.BitAfectaCuentasPorPagar ||
                DocManager.Doc.Merlin_Modulos.BitAfectaCuentasxCobrar)
            {
                var scm = DocManager.Doc.Merlin_Modulos.BitAfectaCuentasPorPagar ? Scripts.DOCUMENTO_ReprocesarCxP : Scripts.DOCUMENTO_ReprocesarCxC;
                scm = string.Format(scm, DocManager.Doc.IntIdEmpresa, DocManager.Doc.Merlin_Contratos.NumContratoNumero,
                    DocManager.Doc.StrIdDocumento);
                try
                {
                    Db.Database.ExecuteSqlCommand(scm);
                }
                catch (Exception ex)
                {
                    var s = ex.Message;
                }
            }
        }

        /// <summary>
        /// Reads the saved document by id through a separate untracked context and returns when the
        /// document does not exist. When the module affects payables or receivables, CarteraBO
        /// processes the document on that context, and then the
        /// DOCUMENTO_ProporcionarDeduccionesRetenciones script runs on the main Db. Called after
        /// confirming and after cancelling.
        /// </summary>
        public async Task ProcesarCartera(string IdDocumento)
        {
            using (var Db2 = Credentials.DbNoDetectChanges)
            {
                #region Null Checks
                var q2 = await (from x in Db2.Merlin_MovimientoDocumentosFacturacion_Enc.AsNoTracking() where x.StrIdDocumento == IdDocumento
                                select new { x.Merlin_Modulos, x.IntIdEmpresa, x.Merlin_Contratos.NumContratoNumero, x.StrIdDocumento }).FirstOrDefaultAsync();
                if (q2 == null) return;
                #endregion
                if (q2.Merlin_Modulos.BitAfectaCuentasPorPagar || q2.Merlin_Modulos.BitAfectaCuentasxCobrar)
                {
                    var scm = Scripts.DOCUMENTO_ProporcionarDeduccionesRetenciones;
                    scm = string.Format(scm, q2.StrIdDocumento, 1, 0);
                    try
                    {
                        var cartera = new EvvaRex.BussinessObjects.Cartera.CarteraBO(Db2);
                        await cartera.ProcesarDocumentoAsync(q2.StrIdDocumento);
                        await Db.Database.ExecuteSqlCommandAsync(scm);
                    }
                    catch (Exception ex)
                    {
                        var msg = ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes DocManager.Totales from the grid that matches the given origin; any other
        /// origin leaves the totals unchanged. The parameter hides the OrigenMov property, so
        /// callers can pass a row's own origin.
        /// </summary>
        public void Totalizar(OrigenDelMovimiento OrigenMov)
        {
            switch (OrigenMov)
            {
                case OrigenDelMovimiento.Remisiones:
                    DocManager.Totales.Totalizar(DetalleInteractivo, OrigenMov);
                    break;
                case OrigenDelMovimiento.DocsVenta:
                    DocManager.Totales.Totalizar(DetalleInteractivoRemisiones, OrigenMov);
                    break;
                case OrigenDelMovimiento.Pedidos:
                    DocManager.Totales.Totalizar(DetalleInteractivoPedidos, OrigenMov);
                    break;
            }
        }

        /// <summary>
        /// Seller passed to NewDocumentAsync when a document is created.
        /// </summary>
        public decimal? IdTerceroVendedor { get; set; }
        /// <summary>
        /// Set to false before creation and to true once the header is ready; Doc_PropertyChanged
        /// validates header changes only while it is true.
        /// </summary>
        public bool DocumentoCreado { get; set; }
        /// <summary>
        /// Guard that keeps Doc_PropertyChanged from re-entering while it validates and saves the
        /// header.
        /// </summary>
        public bool ValidandoEnzabezado { get; set; }

        private DocumentsBO _DocManager;
        /// <summary>
        /// Owns the current header (Doc), its totals and its state; Doc is null between documents.
        /// </summary>
        public DocumentsBO DocManager
        {
            get { return _DocManager; }
            set
            {
                SetProperty(ref _DocManager, value);
            }
        }

        private Modules _DocType;
        public Modules DocType
        {
            get { return _DocType; }
            set
            {
                SetProperty(ref _DocType, value);
                DocumentsRepository.DeterminarOrigen(value);
            }
        }

        private OrigenDelMovimiento _OrigenMov;
        public OrigenDelMovimiento OrigenMov { get { return _OrigenMov; } set { SetProperty(ref _OrigenMov, value); } }

        private DummieDoc _ModoDummie;
        public DummieDoc ModoDummie { get { return _ModoDummie; } set { SetProperty(ref _ModoDummie, value); } }

        private Merlin_TiposDocumentos _TalonarioUsar;
        public Merlin_TiposDocumentos TalonarioUsar { get { return _TalonarioUsar; } set { SetProperty(ref _TalonarioUsar, value); } }

        private Merlin_Contratos _Tercero;
        /// <summary>
        /// Assigning this outside a load starts a new document through
        /// InteractiveDocumentsBO_PropertyChanged.
        /// </summary>
        public Merlin_Contratos Tercero { get { return _Tercero; } set { SetPropertyNocheckChange(ref _Tercero, value); } }
        /// <summary>
        /// Loads the contract by id and assigns it to Tercero, which creates a new document unless
        /// LoadingDoc is set.
        /// </summary>
        public async Task AsignarTerceroAsync(decimal IdTercero)
        {
            Tercero = await TercerosRepository.GetByIdAsync(IdTercero, Db);
        }
        /// <summary>
        /// For the Empresa role, looks up the contract matching IntIdTipoIdentificacion 1 and
        /// NumContratoNumero 0 and creates a dummy document for it. Other roles, a missing contract
        /// and an undefined DocType do nothing.
        /// </summary>
        public async Task CreateDocument(RolDelTercero Rol)
        {
            if (Rol == RolDelTercero.Empresa)
            {
                var tercero = Db.Merlin_Contratos.FirstOrDefault(x => x.IntIdTipoIdentificacion
                == 1 && x.NumContratoNumero == 0);
                if (tercero != null)
                {
                    ModoDummie = DummieDoc.si;
                    if (DocType != Modules.Nodefinido)
                    {
                        await CreateDocument(DocType, tercero.NumIdContrato, ModoDummie, "");
                    }
                }
            }
        }
        /// <summary>
        /// Creates a dummy document for the given contract id; a contract id of 0 or an undefined
        /// DocType does nothing.
        /// </summary>
        public async Task CreateDocument(decimal tercero)
        {
            if(tercero != 0)
            {
                ModoDummie = DummieDoc.si;
                if (DocType != Modules.Nodefinido)
                {
                    await CreateDocument(DocType, tercero, ModoDummie, "");
                }
            }
        }

        /// <summary>
        /// Re-entry guard for CreateDocument; LoadDocument also sets it while loading.
        /// </summary>
        public bool CreandoDocumento { get; set; }
        
        /// <summary>
        /// Creates a new header. TipoDocParaConfirmar becomes the given Talonario reloaded from Db,
        /// or otherwise the module's default. Any open document is cleaned up first. DocManager
        /// then builds the new document, the origin is derived from the module, and the behavior
        /// and common rules validate the header, which is saved only when clean. Handlers are
        /// attached, the state is refreshed, defaults are loaded and listeners are notified.
        /// </summary>
        public async Task CreateDocument(Modules DocType, decimal tercero, DummieDoc EsDummie, string observacionesDocumento, Merlin_TiposDocumentos Talonario = null)
        {
            if (CreandoDocumento) return;
            CreandoDocumento = true;
            NumeroDocumentoGenerado = 0;
            EstadoValidar = new EstadoProceso(this);
            TipoDocParaConfirmar = null;
            #region Talonario x Modulo
            var tmpParmsModulo = Db.Merlin_ParametrosEmpresa_x_Modulo
                .Include(x => x.Merlin_TiposDocumentos)
                .Include(x => x.Merlin_Modulos)
                .Where(x => x.IntIdModulo == (int)DocType).FirstOrDefault();
            if (Talonario == null)
            {
                if (tmpParmsModulo != null)
                {
                    if (tmpParmsModulo.Merlin_TiposDocumentos != null)
                        TipoDocParaConfirmar = tmpParmsModulo.Merlin_TiposDocumentos;
                }
            }
            else TipoDocParaConfirmar = await Db.Merlin_TiposDocumentos
                    .Where(x => x.IntIdDocumento == Talonario.IntIdDocumento).FirstOrDefaultAsync();
            // This check reads the ModoDummie property, not the EsDummie parameter. Both shorter
            // overloads set ModoDummie to si first, so for them a missing document type does not
            // stop creation.
            if (TipoDocParaConfirmar == null && ModoDummie == DummieDoc.no)
            {
                EstadoValidar.AddInconsistencia(tmpParmsModulo.Merlin_Modulos.StrDescripcion,
                    Errores.DocsModuloSInAsignarIdDoc, TipoInconsistencia.Validación);
                CreandoDocumento = false;
                return;
            }
            // The old header is kept for the DocumentHeaderChanged event; CleanUp annuls it when
            // it is a dummy.
            var oldDoc = DocManager.Doc;
            if(oldDoc != null)
                await CleanUp();
            DocumentoCreado = false;
            DocManager.DenyNewDocument = false;
            await DocManager.NewDocumentAsync(DocType, tercero,
                    EsDummie, observacionesDocumento, Talonario, idTercerVendedor: IdTerceroVendedor);

            ListaDePrecios = await ItemsRepository.GetListaPreciosEncAsync(DocManager.Doc.IntIdListaPrecios, Db);
            #endregion
            DocManager.DenyNewDocument = true;

            OrigenMov = Modelos.DataRepository.DocumentsRepository.DeterminarOrigen(DocType);

            #region EstadoValidar
            EstadoValidar = await ValidarEncabezadoBehavior.Validar(DocManager.Doc, Db);
            EstadoValidar.Join(await ValidacionesComunesEnc.Validar(DocManager.Doc, Db));
            InventoryDefaultParms();
            // The header is persisted only when both validations pass; otherwise it stays in
            // memory with its inconsistencies attached.
            if (!EstadoValidar.TieneInconsistencias)
                Db.SaveEntity(DocManager.Doc);
            DocManager.Doc.EstadoValidar = EstadoValidar;
            #endregion

            EncabezadoInteractivo = DocManager.Doc;
            // From here on, header and order-header changes flow through Doc_PropertyChanged, and
            // DocumentoCreado turns true only after the subscription.
            DocManager.Doc.PropertyChanged += Doc_PropertyChanged;
            if (DocManager.Doc.Merlin_MovimientoDocumentos_Pedidos_Enc != null)
            {
                DocManager.Doc.Merlin_MovimientoDocumentos_Pedidos_Enc.PropertyChanged += Doc_PropertyChanged;
                EncabezadoInteractivoAuxPedido = DocManager.Doc.Merlin_MovimientoDocumentos_Pedidos_Enc;
            }
            DocumentoCreado = true;
            VerificarEstado();
            OnDocumentHeaderChanged(new DocumentHeaderChangedEventArgs(oldDoc, DocManager.Doc, DocumentHeaderChangedChangeType.Created, null));
            // Passing true marks a new document, so defaults come from the inventory setup and the
            // module rather than from rows.
            await CargarDatosPredeterminadosInventarios(true);
            MessengerInstance.Send(new GenericMessage(MsgEventTypes.NotificarInfoDoc, MyGuid), MsgEventTypes.NotificarInfoDoc, DifundirAOtrasSessiones.No, null);
            CreandoDocumento = false;
        }
        /// <summary>
        /// Takes the default inventory movement type from the module when the module affects
        /// inventory.
        /// </summary>
        private void InventoryDefaultParms()
        {
            if (DocManager.Doc != null)
            {
                if (DocManager.Doc.Merlin_Modulos.BitAfectaInventario)
                    TipoMovimientoInvPredeterminado = DocManager.Doc.Merlin_Modulos.Merlin_INV_TipoMovimiento;
            }
        }
        /// <summary>
        /// Revalidates and saves the header after each of its property changes. It returns at once
        /// during locks, loads or row validation. It acts only after creation, when not already
        /// validating, and for properties other than EstadoValidar and IsValid. It keeps the seller
        /// id and entity in step, reloads the price list, clears earlier inconsistencies except the
        /// Cartera group, and saves the header when valid, unprotected and in Adicionar mode.
        /// </summary>
        private async void Doc_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(!LockPropertyChanged && !LoadingDoc) || ValidandoDetalle) return;
            if (DocumentoCreado && !ValidandoEnzabezado
                && e.PropertyName != nameof(EstadoValidar) && e.PropertyName != nameof(IsValid))
            {
                try
                {
                    ValidandoEnzabezado = true;
                    if (DocManager.Doc == null)
                    {
                        ValidandoEnzabezado = false;
                        return;
                    }
                    if (DocManager.Doc.NumIdTerceroVendedor == 0) DocManager.Doc.NumIdTerceroVendedor = null;
                    if (e.PropertyName == nameof(DocManager.Doc.Merlin_Contratos_Vendedor))
                    {
                        if(DocManager.Doc.Merlin_Contratos_Vendedor != null)
                            DocManager.Doc.NumIdTerceroVendedor = DocManager.Doc.Merlin_Contratos_Vendedor.NumIdContrato;
                        else
                            DocManager.Doc.NumIdTerceroVendedor = null;
                    }
                    if (e.PropertyName == nameof(DocManager.Doc.IntIdListaPrecios) && DocManager.Doc.IntIdListaPrecios.HasValue)
                        ListaDePrecios = await ItemsRepository.GetListaPreciosEncAsync(DocManager.Doc.IntIdListaPrecios.Value, Db);
                    DocManager.Doc.EstadoValidar.CleanAllExcept(GrupoInconsistencias.Cartera);
                    // This local EstadoValidar shadows the property; its results are joined into
                    // the header's state at the end.
                    EstadoProceso EstadoValidar = await ValidarEncabezadoBehavior.Validar(DocManager.Doc, Db);
                    EstadoValidar.Join(MonedasHelper.UpdateTrmDoc(DocManager.Doc));
                    if (!EstadoValidar.TieneInconsistencias && !IsProtected && Modo == ModoOperacion.Adicionar)
                    {
                        // LockPropertyChanged is raised during the save, so property changes
                        // raised while saving are not handled again.
                        LockPropertyChanged = true;
                        Db.SaveEntity(DocManager.Doc);
                        System.Threading.Thread.Sleep(250);
                        LockPropertyChanged = false;
                    }
                    if (e.PropertyName == nameof(DocManager.Doc.IntIdConceptoTransaccional)
                    && DocManager.Doc.Merlin_ConceptosTransaccionales == null)
                    {
                        DocManager.Doc.Merlin_ConceptosTransaccionales = await Db.Merlin_ConceptosTransaccionales
                            .Where(x => x.IntIdConceptoTransaccional == DocManager.Doc.IntIdConceptoTransaccional)
                            .FirstOrDefaultAsync();
                    }
                    DocManager.Doc.EstadoValidar.Join(EstadoValidar);
                    ValidandoEnzabezado = false;
                    OnDocumentHeaderChanged(new DocumentHeaderChangedEventArgs(null, DocManager.Doc, DocumentHeaderChangedChangeType.PropertyChanged, e.PropertyName));
                }
                catch (Exception ex)
                {
                    // Uses the same thread-session filter as the row handler. Any other failure is
                    // added to the header state, which is created if missing, and both guards are
                    // released.
                    bool skipException = false;
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.InnerException != null)
                            skipException = ex.InnerException.InnerException.Message.Contains("New transaction is not allowed because there are other threads running in the session");
                    }
                    if (!skipException)
                    {
                        if(DocManager.Doc.EstadoValidar == null)
                            DocManager.Doc.EstadoValidar = new EstadoProceso(DocManager.Doc);
                        DocManager.Doc.EstadoValidar.AddInconsistencia("", new EvvaRexException("", ex).Message, TipoInconsistencia.Validación);
                    }
                    LockPropertyChanged = false;
                    ValidandoEnzabezado = false;
                }
            }
            // Runs after every header change, including the ones ignored by the guards above.
            VerificarEstado();
        }
        private TotalesFlags _TotGuiFlags;
        public TotalesFlags TotGuiFlags { get { return _TotGuiFlags; } set { SetProperty(ref _TotGuiFlags, value); } }

        private EncabezadoFlags _EncGuiFlags;
        public EncabezadoFlags EncGuiFlags { get { return _EncGuiFlags; } set { SetProperty(ref _EncGuiFlags, value); } }

        private DetalleFlags _DetGuiFlags;
        public DetalleFlags DetGuiFlags { get { return _DetGuiFlags; } set { SetProperty(ref _DetGuiFlags, value); } }

        #endregion
        /// <summary>
        /// Clears the editor with property handling locked and dummy annulment enabled.
        /// </summary>
        public async Task CleanUp()
        {
            await CleanUp(true, AnularDocumento.NoPermite);
        }
        /// <summary>
        /// Detaches tracked entities with Db.Deatach and annuls the current document when it is a
        /// dummy and anular is NoPermite. It then drops the header, empties the grids and clears
        /// EstadoValidar. With Permite the document is left as it is, as after printing or a remote
        /// load. LockPropertyChanged takes the requested value for the duration and is cleared at
        /// the end.
        /// </summary>
        public async Task CleanUp(bool lockPropertyChanged, AnularDocumento anular)
        {
            LockPropertyChanged = lockPropertyChanged;
            Db.Deatach();
            #region Vacia el talonario usar y el documento
            if (DocManager.Doc != null)
            {
                if (DocManager.DocEsDummie(DocManager.Doc) && anular == AnularDocumento.NoPermite)
                {
                    var a = new AnularDocument();
                    await a.AnularDocumentoAsync(DocManager.Doc.StrIdDocumento);
                }
            }
            DocManager.Doc = null;
            PrepararInteractivo();
            #endregion
            LockPropertyChanged = false;
            EstadoValidar.Clean();
        }
        /// <summary>
        /// Runs the same steps as CleanUp, but calls AnularDocumentoAsync with two extra empty
        /// strings.
        /// </summary>
        public async Task CleanUpAsync(bool lockPropertyChanged, AnularDocumento anular)
        {
            LockPropertyChanged = lockPropertyChanged;
            Db.Deatach();
            #region Vacia el talonario usar y el documento
            if (DocManager.Doc != null)
            {
                if (DocManager.DocEsDummie(DocManager.Doc) && anular == AnularDocumento.NoPermite)
                {
                    var anulador = new AnularDocument();
                    await anulador.AnularDocumentoAsync(DocManager.Doc.StrIdDocumento, "", "");
                }
            }
            DocManager.Doc = null;
            PrepararInteractivo();
            #endregion
            LockPropertyChanged = false;
            EstadoValidar.Clean();
        }
        #region Protection
        private bool _IsProtected;
        /// <summary>
        /// When set, saving the document, saving rows and deleting rows are blocked; this covers a
        /// document that is loading or has database inconsistencies. Each assignment is copied to
        /// the public IsProtected2 so outside readers can see it.
        /// </summary>
        protected bool IsProtected
        {
            get { return _IsProtected; }
            set { SetProperty(ref _IsProtected, value); IsProtected2 = value; }
        }
        private bool _IsProtected2;
        public bool IsProtected2
        {
            get { return _IsProtected2; }
            set { SetProperty(ref _IsProtected2, value); }
        }

        /// <summary>
        /// Marks the document as protected and raises DocumentProtectionChanged.
        /// </summary>
        protected void Protect()
        {
            IsProtected = true;
            OnDocumentProtectionChanged(new DocumentProtectionChangedEventArgs(IsProtected));
        }
        /// <summary>
        /// Lifts protection only when DocumentsRepository.CheckDocumentState finds no
        /// inconsistencies for the saved document. Otherwise those inconsistencies are merged into
        /// the editor and header states and protection stays. Save availability and the commands
        /// are refreshed afterwards.
        /// </summary>
        protected void UnProtect()
        {
            var state = Modelos.DataRepository.DocumentsRepository.CheckDocumentState(DocManager.Doc.StrIdDocumento);
            if (state.TieneInconsistencias)
            {
                EstadoValidar.Join(state);
                DocManager.Doc.EstadoValidar.Join(state);
                IsProtected = true;
            }
            else IsProtected = false;
            CanExecuteSave(new object());
            RefreshCommands();
            OnDocumentProtectionChanged(new DocumentProtectionChangedEventArgs(IsProtected));
        }
        #endregion
        /// <summary>
        /// True while LoadDocument runs; the row, header and Tercero handlers ignore changes during
        /// that time.
        /// </summary>
        public bool LoadingDoc { get; set; }
        /// <summary>
        /// Loads an existing header. It returns early when already protected, which also covers a
        /// load in progress, because Protect runs first. The previous document is unhooked and
        /// cleaned up with the caller's annulment choice. The document type comes from the module
        /// for dummies, or from the header together with its number. Handlers are attached, grids
        /// rebuilt, defaults taken from the first row, the header revalidated and totals computed
        /// before UnProtect. On failure the flags and protection are reset and the error goes to
        /// Estado.
        /// </summary>
        public async Task LoadDocument(Merlin_MovimientoDocumentosFacturacion_Enc OldDoc, AnularDocumento AnularDocumentoActual = AnularDocumento.NoPermite)
        {
            try
            {
                MessengerInstance.Send(new GenericMessage(MsgEventTypes.NotificarInfoDoc, MyGuid), MsgEventTypes.NotificarInfoDoc, DifundirAOtrasSessiones.No, null);
                if (IsProtected) return;
                LoadingDoc = true;
                CreandoDocumento = true;
                Protect();
                var oldDoc = DocManager.Doc;
                if(oldDoc != null)
                {
                    // The handler is removed before cleanup, so changes made while clearing are
                    // not validated as edits.
                    DocManager.Doc.PropertyChanged -= Doc_PropertyChanged;
                    await CleanUpAsync(true, AnularDocumentoActual);
                }
                DocManager.Doc = OldDoc;
                // The origin is derived from the document id through DocumentsRepositoryHelper and
                // replaces the origin taken from the config.
                OrigenMov = DocumentsRepositoryHelper.AsignarOrigenMov(DocManager.Doc.StrIdDocumento);
                if (DocManager.DocEsDummie())
                {
                    // For a dummy, the confirmation type comes from the module's enterprise
                    // parameters and no document number is set.
                    var module = ModulosRepository.GetEnterpriseModuleParms((Modules)DocManager.Doc.IntIdModulo);
                    TipoDocParaConfirmar = module.Merlin_TiposDocumentos;
                }
                else
                {
                    TipoDocParaConfirmar = DocManager.Doc.Merlin_TiposDocumentos;
                    NumeroDocumentoGenerado = DocManager.Doc.NumDocumentonumero;
                }
                EncabezadoInteractivo = DocManager.Doc;
                // Assigning Tercero here does not start a new document, because LoadingDoc is
                // true.
                await AsignarTerceroAsync(DocManager.Doc.NumIdContrato);
                DocManager.Doc.PropertyChanged += Doc_PropertyChanged;
                if (DocManager.Doc.Merlin_MovimientoDocumentos_Pedidos_Enc != null)
                {
                    DocManager.Doc.Merlin_MovimientoDocumentos_Pedidos_Enc.PropertyChanged += Doc_PropertyChanged;
                    EncabezadoInteractivoAuxPedido = DocManager.Doc.Merlin_MovimientoDocumentos_Pedidos_Enc;
                }
                DocumentoCreado = true;
                OnDocumentHeaderChanged(new DocumentHeaderChangedEventArgs(oldDoc, DocManager.Doc, DocumentHeaderChangedChangeType.Created, null));
                CreandoDocumento = false;
                PrepararInteractivo();
                await CargarDatosPredeterminadosInventarios(false);
                DocManager.Doc.EstadoValidar = await ValidarEncabezadoBehavior.Validar(DocManager.Doc, Db);
                VerificarEstado();
                Totalizar(OrigenMov);
                LoadingDoc = false;
                UnProtect();
                MessengerInstance.Send(new GenericMessage(MsgEventTypes.NotificarInfoDoc, MyGuid), MsgEventTypes.NotificarInfoDoc, DifundirAOtrasSessiones.No, null);
            }
            catch (Exception ex)
            {
                Estado.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos, ex.Message, ex, TipoInconsistencia.Validación);
                LoadingDoc = false;
                CreandoDocumento = false;
                IsProtected = false;
                OnDocumentProtectionChanged(new DocumentProtectionChangedEventArgs(IsProtected));
            }
        }
        /// <summary>
        /// For a loaded document, the first row of the active grid supplies the default warehouse
        /// and movement type; earlier defaults stay when that grid is empty. For a new document,
        /// the warehouse comes from ValidarInventario.AsignarBodega and the movement type comes
        /// from the module when its id is above 0, so a null id and an id of 0 both leave it
        /// unchanged. The price list is reloaded in both cases.
        /// </summary>
        private async Task CargarDatosPredeterminadosInventarios(bool DocumentoNuevo)
        {
            if (!DocumentoNuevo)
            {
                switch (OrigenMov)
                {
                    case OrigenDelMovimiento.Remisiones:
                        if (DetalleInteractivo.Count > 0)
                        {
                            BodegaPredeterminada = DetalleInteractivo.First().Merlin_INV_Bodegas;
                            TipoMovimientoInvPredeterminado = DetalleInteractivo.First().Merlin_INV_TipoMovimiento;
                        }
                        break;
                    case OrigenDelMovimiento.DocsVenta:
                        if (DetalleInteractivoRemisiones.Count > 0)
                        {
                            BodegaPredeterminada = DetalleInteractivoRemisiones.First().Merlin_INV_Bodegas;
                            TipoMovimientoInvPredeterminado = DetalleInteractivoRemisiones.First().Merlin_INV_TipoMovimiento;
                        }
                        break;
                    case OrigenDelMovimiento.Pedidos:
                        if (DetalleInteractivoPedidos.Count > 0)
                        {
                            BodegaPredeterminada = DetalleInteractivoPedidos.First().Merlin_INV_Bodegas;
                            TipoMovimientoInvPredeterminado = DetalleInteractivoPedidos.First().Merlin_INV_TipoMovimiento;
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                BodegaPredeterminada = ValidarInventario.AsignarBodega(Db);
                if (DocManager.Doc != null)
                {
                    if (DocManager.Doc.Merlin_Modulos != null)
                    {
                        var idMov = DocManager.Doc.Merlin_Modulos.IntIdMovimientoInv;
                        if (idMov.HasValue ? idMov > 0 : false)
                        {
                            TipoMovimientoInvPredeterminado = InventariosRepository.GetInvMovementCodeType(idMov.Value, Db);
                        }
                    }
                }
            }
            ListaDePrecios = await ItemsRepository.GetListaPreciosEncAsync(DocManager.Doc.IntIdListaPrecios, Db);
        }
        #region Commands
        /// <summary>
        /// Adds the delete, save and cancel commands to those of the base class, each tied to
        /// Key.Escape.
        /// </summary>
        public override void DelegateCommands()
        {
            base.DelegateCommands();
            DeleteItemCommand = new DelegateCommand(ExecuteDeleteItem, CanExecuteDeleteItem, Key.Escape);
            SaveCommand = new DelegateCommand(ExecuteSave, CanExecuteSave, Key.Escape);
            CancelarCommand = new DelegateCommand(ExecuteCancelar, CanExecuteCancelar, Key.Escape);
        }
        /// <summary>
        /// Re-evaluates the availability of save and cancel, and of every command exposed by the
        /// header behavior when one is assigned.
        /// </summary>
        public virtual void RefreshCommands()
        {
            SaveCommand.RaiseCanExecuteChanged();
            CancelarCommand.RaiseCanExecuteChanged();
            if (ValidarEncabezadoBehavior != null)
            {
                foreach (DelegateCommand item in ValidarEncabezadoBehavior.Commands)
                {
                    item.RaiseCanExecuteChanged();
                }
            }
        }
        #region DeleteItemCommand
        public ICommand DeleteItemCommand { get; set; }
        public bool CanExecuteDeleteItem(object p)
        {
            return true;
        }
        /// <summary>
        /// Removes a row, with property handling locked throughout. On a protected document the row
        /// stays, and its state is only reset to the header's Cartera inconsistencies. A tracked
        /// row is detached from Db and flagged DontHandleOnPropertyChanged before it leaves its
        /// grid, then deleted through a fresh context when it has an id. A row that is already
        /// detached is only removed from the grid. Totals are recomputed and ItemDeleted is raised.
        /// </summary>
        public void ExecuteDeleteItem(object p)
        {
            LockPropertyChanged = true;
            try
            {
                IDetalleMovimiento Idet = (IDetalleMovimiento)p;
                if (IsProtected)
                {
                    Idet.EstadoValidar.Clean();
                    Idet.EstadoValidar.Join(DocManager.Doc.EstadoValidar.Get(GrupoInconsistencias.Cartera));
                    LockPropertyChanged = false;
                    return;
                }
                var ori = Idet.OrigenMov;
                bool onSession = false;
                // onSession is true for a detached row, which skips the database delete below.
                if (Db.Entry(Idet).State == EntityState.Detached) onSession = true;
                else
                {
                    Idet.DontHandleOnPropertyChanged = true;
                    ((System.Data.Entity.Infrastructure.IObjectContextAdapter)Db).ObjectContext.Detach(Idet);
                }
                // Removing the row from its grid raises CollectionChanged, which unsubscribes the
                // row handler.
                switch (Idet.OrigenMov)
                {
                    case OrigenDelMovimiento.Remisiones:
                        DetalleInteractivo.Remove((Merlin_Movimientos)Idet);
                        break;
                    case OrigenDelMovimiento.Pedidos:
                        DetalleInteractivoPedidos.Remove((Merlin_Movimientos_Pedidos)Idet);
                        break;
                    case OrigenDelMovimiento.DocsVenta:
                        DetalleInteractivoRemisiones.Remove((Merlin_Movimientos_Novedades)Idet);
                        break;
                }
                if (!onSession)
                {
                    using (var db = Credentials.Db)
                    {
                        // An id of 0 means the row was never saved, so there is nothing to delete.
                        if (Idet.NumIdTransaccion != 0)
                        {
                            switch (ori)
                            {
                                case OrigenDelMovimiento.SinEstablecer:
                                    break;
                                case OrigenDelMovimiento.Remisiones:
                                    var det = db.Merlin_Movimientos.Find(Idet.NumIdTransaccion);
                                    db.RemoveEntity(det);
                                    break;
                                case OrigenDelMovimiento.Pedidos:
                                    var det2 = db.Merlin_Movimientos_Pedidos.Find(Idet.NumIdTransaccion);
                                    db.RemoveEntity(det2);
                                    break;
                                case OrigenDelMovimiento.DocsVenta:
                                    var det3 = db.Merlin_Movimientos_Novedades.Find(Idet.NumIdTransaccion);
                                    db.RemoveEntity(det3);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                Totalizar(Idet.OrigenMov);
                OnItemDeleted(new ItemDeletedEventArgs(Idet));
            }
            catch (Exception ex)
            {
                // On failure the error is recorded and DontHandleOnPropertyChanged is restored on
                // the row.
                EstadoValidar.AddInconsistencia("", "", ex);
                try
                {
                    IDetalleMovimiento Idet = (IDetalleMovimiento)p;
                    Idet.DontHandleOnPropertyChanged = false;
                }
                catch (Exception) { }
            }
            LockPropertyChanged = false;
        }
        public void DeleteItems()
        {
        }
        #endregion
        #region SaveCommand
        public DelegateCommand SaveCommand { get; set; }
        /// <summary>
        /// Saving is off when the document is protected or Modo is Consultar. With
        /// AllowSaveValidDetailRecords, saving needs an open document and at least one valid row in
        /// any grid; otherwise it needs an open document and IsValid. For example, two invalid rows
        /// and one valid row allow saving only in the first case.
        /// </summary>
        public virtual bool CanExecuteSave(object p)
        {
            if (IsProtected || Modo == ModoOperacion.Consultar) return false;
            bool DocExists = true;
            #region Exists? & Estado Validar
            if (DocManager == null) DocExists = false;
            else
            {
                if (DocManager.Doc == null) DocExists = false;
            }
            #endregion
            #region ValidRecordsExits
            if (AllowSaveValidDetailRecords )
            {
                decimal ValidRecordsExits;
                ValidRecordsExits = default(decimal);
                #region validRecordsExits
                if (DetalleInteractivo != null)
                    ValidRecordsExits += DetalleInteractivo.Where(x => x.IsValid).Count();

                if (DetalleInteractivoPedidos != null)
                    ValidRecordsExits += DetalleInteractivoPedidos.Where(x => x.IsValid).Count();

                if (DetalleInteractivoRemisiones != null)
                    ValidRecordsExits += DetalleInteractivoRemisiones.Where(x => x.IsValid).Count();
                #endregion
                return ValidRecordsExits > 0 && DocExists;
            }
            return IsValid && DocExists;
            #endregion
        }
        /// <summary>
        /// The busy flag brackets SaveDocument; the generated id is not used here.
        /// </summary>
        public virtual async void ExecuteSave(object p)
        {
            this.Ocupado = true;
            await SaveDocument();
            Ocupado = false;
        }

        /// <summary>
        /// Sets the confirmation document type by id and records an inconsistency when no type
        /// matches.
        /// </summary>
        public void AsignarTipoDocParaConfirmar(int IdTipoDocumento)
        {
            TipoDocParaConfirmar = this.Db.Merlin_TiposDocumentos
                    .Where(x => x.IntIdDocumento == IdTipoDocumento).FirstOrDefault();
            if (TipoDocParaConfirmar == null)
                EstadoValidar.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos,
                    Errores.DocsModuloSInAsignarIdDoc, TipoInconsistencia.Validación);
        }

        public async Task AsignarTipoDocParaConfirmarAsync(int IdTipoDocumento)
        {
            TipoDocParaConfirmar = await this.Db.Merlin_TiposDocumentos
                    .Where(x => x.IntIdDocumento == IdTipoDocumento).FirstOrDefaultAsync();
            if (TipoDocParaConfirmar == null)
                EstadoValidar.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos,
                    Errores.DocsModuloSInAsignarIdDoc, TipoInconsistencia.Validación);
        }

        /// <summary>
        /// Looks up the module's default document type id, then loads that type, recording an
        /// inconsistency when the type is missing.
        /// </summary>
        public async Task AsignarTipoDocParaConfirmarAsync(Modules IdModulo)
        {
            var IdTipoDocumento = await Db.Merlin_ParametrosEmpresa_x_Modulo.Where(x => x.IntIdModulo == (int)IdModulo)
                .Select(s => s.Merlin_TiposDocumentos.IntIdDocumento).FirstOrDefaultAsync();
            if (IdTipoDocumento != null)
            {
                TipoDocParaConfirmar = await Db.Merlin_TiposDocumentos
                    .Where(x => x.IntIdDocumento == IdTipoDocumento).FirstOrDefaultAsync();
                if (TipoDocParaConfirmar == null)
                    EstadoValidar.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos,
                        Errores.DocsModuloSInAsignarIdDoc, TipoInconsistencia.Validación);
            }
        }

        private Merlin_TiposDocumentos _TipoDocParaConfirmar;
        public Merlin_TiposDocumentos TipoDocParaConfirmar { get { return _TipoDocParaConfirmar; } set { SetProperty(ref _TipoDocParaConfirmar, value); } }
        
        private decimal _NumeroDocumentoGenerado;
        /// <summary>
        /// Number assigned at confirmation. It is 0 until then, and is taken from the header when
        /// an existing non-dummy document is loaded.
        /// </summary>
        public decimal NumeroDocumentoGenerado { get { return _NumeroDocumentoGenerado; } set { SetProperty(ref _NumeroDocumentoGenerado, value); } }

        /// <summary>
        /// Requires that neither the manager's state nor the header's state has inconsistencies.
        /// </summary>
        private bool CanSave()
        {
            return !DocManager.EstadoValidar.TieneInconsistencias
                && !DocManager.Doc.EstadoValidar.TieneInconsistencias;
        }
        /// <summary>
        /// Confirms the document with TipoDocParaConfirmar and returns its id. It returns null when
        /// saving is not possible, no type is set, confirmation reports inconsistencies, or an
        /// exception occurs. Results are merged into the editor, manager and header states. On
        /// success it processes receivables or payables when the module affects them and sends the
        /// document through EngineFuncs.SendFaceDocument. It prints and clears the editor when
        /// PrintOnSave is set and sending returns PrintAfterSend.Yes.
        /// </summary>
        public async Task<string> SaveDocument(bool ajustaImpuestos = true)
        {
            string IdDocumentoGenerado = null;
            if (!CanSave()) return IdDocumentoGenerado;
            if (TipoDocParaConfirmar == null)
                EstadoValidar.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentosInteractivo, 
                    Errores.DocsModuloSInAsignarIdDoc, TipoInconsistencia.Validación);
            else
            {
                try
                {
                    Ocupado = true;
                    var EstadoConfirmar = await DocManager.ConfirmarDocumento(null, TipoDocParaConfirmar.IntIdDocumento);
                    EstadoValidar.Join(EstadoConfirmar);
                    DocManager.EstadoValidar.Join(EstadoConfirmar);
                    if (DocManager.Doc != null)
                        DocManager.Doc.EstadoValidar.Join(EstadoConfirmar);
                    if (!EstadoConfirmar.TieneInconsistencias)
                    {
                        NumeroDocumentoGenerado = DocManager.Doc.NumDocumentonumero;
                        IdDocumentoGenerado = DocManager.Doc.StrIdDocumento;
                        if (DocManager.Doc.Merlin_Modulos.BitAfectaCuentasPorPagar ||
                            DocManager.Doc.Merlin_Modulos.BitAfectaCuentasxCobrar)
                            await ProcesarCartera(IdDocumentoGenerado);
                        // The Dapper context is built from the Entity Framework connection string,
                        // so the send uses the same database as Db.
                        PrintAfterSend canPrint = await EngineFuncs.SendFaceDocument(
                            IdDocumentoGenerado, Config.Module, MyGuid, EstadoValidar, DapperContextFromEfFactory.Invoke(Db.Database.Connection.ConnectionString));
                        if(PrintOnSave && canPrint == PrintAfterSend.Yes)
                        {
                            await PrintAndClean(IdDocumentoGenerado);
                        }
                    }
                    Ocupado = false;
                }
                catch (Exception ex)
                {
                    DocManager.Doc.EstadoValidar.AddInconsistencia("", Errores.DOCUMENTO_NoSePudoConfirmar
                        , ex, TipoInconsistencia.Silencio);
                    Estado.AddInconsistencia("", Errores.DOCUMENTO_NoSePudoConfirmar
                        , ex, TipoInconsistencia.Silencio);
                }
            }
            return IdDocumentoGenerado;
        }

        /// <summary>
        /// Prints through the header behavior's printer, then clears the editor with Permite, which
        /// skips annulment.
        /// </summary>
        private async Task PrintAndClean(string idDocumento)
        {
            await Config.HeaderBehavior.Print.PrintDocument(idDocumento, DapperContextFromEfFactory.Invoke(Db.Database.Connection.ConnectionString), true);
            await CleanUp(true, AnularDocumento.Permite);
        }
        private bool _EsperandoProcesoRemoto;
        /// <summary>
        /// Set to true by Listened while an answer from a remote process is awaited.
        /// </summary>
        public bool EsperandoProcesoRemoto
        {
            get { return _EsperandoProcesoRemoto; }
            set
            {
                SetProperty(ref _EsperandoProcesoRemoto, value);
            }
        }

        private EstadoProceso _EstadoProcesoRemoto;
        /// <summary>
        /// Collects the remote InfoEstado entries received through Listened.
        /// </summary>
        public EstadoProceso EstadoProcesoRemoto
        {
            get { return _EstadoProcesoRemoto; }
            set
            {
                SetProperty(ref _EstadoProcesoRemoto, value);
            }
        }
        #endregion

        #region Cancelar
        public DelegateCommand CancelarCommand { get; set; }
        public virtual bool CanExecuteCancelar(object p)
        {
            return true;
        }
        /// <summary>
        /// Cancels the open document. Its id is read before cleanup clears the header; the document
        /// is annulled when it is a dummy, and receivables are then reprocessed for that id. Does
        /// nothing when no document is open.
        /// </summary>
        public virtual async void ExecuteCancelar(object p)
        {
            if (DocManager.Doc != null)
            {
                Ocupado = true;
                string IdDoc = DocManager.Doc.StrIdDocumento;
                await CleanUpAsync(true, AnularDocumento.NoPermite);
                await ProcesarCartera(IdDoc);
                RefreshCommands();
                Ocupado = false;
            }
        }
        #endregion

        #region LoadInvoicesCommand
        public DelegateCommand LoadInvoicesCommand { get; set; }
        public bool CanExecuteLoadInvoices(object p)
        {
            return true;
        }
        public async void ExecuteLoadInvoices(object p)
        {
            await LoadInvoices();
        }
        /// <summary>
        /// Asks for the documents of this editor to choose one to load, as LoadDummies does.
        /// </summary>
        private Task LoadInvoices()
        {
            LoadDummies();
            return Task.CompletedTask;
        }
        #endregion
        #endregion
        #region modo virtual
        /// <summary>
        /// Returns a new list with the rows of the active grid as IDetalleMovimiento, or null when
        /// OrigenMov matches no grid.
        /// </summary>
        public List<IDetalleMovimiento> GetDetalleInteractivo()
        {
            List<IDetalleMovimiento> lstDocs = new List<IDetalleMovimiento>();
            switch (OrigenMov)
            {
                case OrigenDelMovimiento.Remisiones:
                    lstDocs = DetalleInteractivo.Cast<IDetalleMovimiento>().ToList();
                    break;
                case OrigenDelMovimiento.DocsVenta:
                    lstDocs = DetalleInteractivoRemisiones.Cast<IDetalleMovimiento>().ToList();
                    break;
                case OrigenDelMovimiento.Pedidos:
                    lstDocs = DetalleInteractivoPedidos.Cast<IDetalleMovimiento>().ToList();
                    break;
                default:
                    lstDocs = null;
                    break;
            }
            return lstDocs;
        }

        /// <summary>
        /// Creates another editor with the same Config, document date and origin, using
        /// Credentials.Db when no context is given. With crearDoc it creates a dummy document for
        /// this header's contract, keeps dummies, and copies the seller id.
        /// </summary>
        public async Task<InteractiveDocumentsBO> Clonar(EvvaRexEntities context, bool crearDoc)
        {
            if (context == null) context = Credentials.Db;
            var NuevoGestor = new InteractiveDocumentsBO(context, Config);
            NuevoGestor.DocManager.FechaDocumento = DocManager.FechaDocumento;
            NuevoGestor.OrigenMov = OrigenMov;
            if (crearDoc)
            {
                NuevoGestor.DocManager.ForzarConservarDummies = true;
                await NuevoGestor.CreateDocument(EncabezadoInteractivo.Merlin_Contratos.NumIdContrato);
                NuevoGestor.DocManager.Doc.NumIdTerceroVendedor = DocManager.Doc.NumIdTerceroVendedor;
            }
            return NuevoGestor;
        }

        /// <summary>
        /// Adds an existing row to the active grid only; AddNewDetail, by contrast, also adds the
        /// row to the document's collection. The row is marked valid and its tax total summed.
        /// Adding raises CollectionChanged, so the row copies values from the previous row and gets
        /// the row handler. Returns false when OrigenMov matches no grid.
        /// </summary>
        public bool AddDetail(IDetalleMovimiento idet)
        {
            bool added = true;
            switch (OrigenMov)
            {
                case OrigenDelMovimiento.Remisiones:
                    idet.IsValid = true;
                    idet.ValorTotalImpuestos = idet.Merlin_Movimientos_Impuestos.Sum(x => x.NumValorImpuesto);
                    DetalleInteractivo.Add(idet as Merlin_Movimientos);
                    break;
                case OrigenDelMovimiento.DocsVenta:
                    idet.IsValid = true;
                    idet.ValorTotalImpuestos = idet.Merlin_Movimientos_Novedades_Impuestos.Sum(x => x.NumValorImpuesto);
                    DetalleInteractivoRemisiones.Add(idet as Merlin_Movimientos_Novedades);
                    break;
                case OrigenDelMovimiento.Pedidos:
                    idet.IsValid = true;
                    idet.ValorTotalImpuestos =  idet.Merlin_Movimientos_Pedidos_Impuestos.Sum(x => x.NumValorImpuesto);
                    DetalleInteractivoPedidos.Add(idet as Merlin_Movimientos_Pedidos);
                    break;
                default:
                    added = false;
                    break;
            }
            return added;
        }
        private InteractiveDocumentsBO _GestorRealModoVirtual;
        public InteractiveDocumentsBO GestorRealModoVirtual
        { get { return _GestorRealModoVirtual; } set { SetProperty(ref _GestorRealModoVirtual, value); } }
        #endregion
    }
}
