/*
 * Creates, fills, confirms and annuls billing documents through one Entity Framework context. The
 * header is built either as a temporary dummie document or with a real document type, and detail
 * lines of several kinds can be added: movements, delivery-note novelties, order lines,
 * retentions, other accounting movements, and lines copied from a delivery note. Many methods work
 * on the shared Doc property, so a header must be created by NewDocumentAsync or assigned before
 * lines are added, since they read its module, currency, exchange rate and price list. Each line
 * is written with SaveChanges, then its taxes are computed through ImpuestosHelper, and in
 * interactive mode Totales and retentions are refreshed. Problems are mostly gathered into
 * EstadoProceso objects, while some paths throw EvvaRexException. The constructor makes sure a
 * dummie document type exists, and its id, kept in a company parameter, is how temporary documents
 * are recognised and removed per contract and module.
 */
using AutoMapper;
using Dapper;
using DapperExtensions;
using MigraDocCore.DocumentObjectModel.Tables;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.ImpuestosBO;
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.DataRepository.DocumentsLogger;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Attributes;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Validation;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;

namespace EvvaRex.BussinessObjects
{
    [IsSecured(nameof(DocumentsBO), SecurityModules.System, "Gestor de Documentos*Administrar los diferentes tipos de documentos")]
    public partial class DocumentsBO : EvvaRexBase
    {
        /// <summary>
        /// Context used by every instance method; entities are tracked and saved through it, and
        /// the Dapper connections for the type selector and the change log are built from its
        /// connection string.
        /// </summary>
        public EvvaRexEntities Db { get; set; }

        public DocumentsBO(EvvaRexEntities dbContext, ModoDelDocumento Modo)
        {
            Db = dbContext;
            // Starts with an empty totals object so the Totalizar calls made by the item methods
            // have a target before any line exists.
            Totales = new TotalesDocumento();
            ModoAgregarItems = Modo;
            // Runs a database check on every construction and throws EvvaRexException when no
            // dummie document type can be found or created, so an instance never exists without
            // one.
            DummiePresente();
            // The handler below resets IdDocumentoAnular, so the property reads back as null after
            // a notified non-null assignment.
            PropertyChanged += DocumentsBO_PropertyChanged;
        }

        private string _IdDocumentoAnular;
        public string IdDocumentoAnular
        {
            get { return _IdDocumentoAnular; }
            set { SetProperty(ref _IdDocumentoAnular, value); }
        }

        /// <summary>
        /// Clears IdDocumentoAnular whenever a change notification reports it non-null; the null
        /// check makes a notification for the cleared value do nothing, so the reset does not
        /// repeat itself.
        /// </summary>
        private void DocumentsBO_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IdDocumentoAnular))
            {
                if (IdDocumentoAnular != null)
                {
                    IdDocumentoAnular = null;
                }
            }
        }

        /// <summary>
        /// Checks the cached dummie type id in the caller's context first; only when that id is not
        /// found does it look the type up by the DUMM prefix or create it, record its id in the
        /// flex parameter table and refresh the cached id.
        /// </summary>
        public void DummiePresente()
        {
            bool Dummie = false;
            int DummieDocId = ParametrosEmpresa.OtrosParametros.DummieDocId;
            if (Db.Merlin_TiposDocumentos.Where(x => x.IntIdDocumento == DummieDocId).Count() > 0)
                Dummie = true;
            else
            {
                // A cloned context lets the type insert and the parameter update commit on their
                // own, without saving whatever is pending in Db.
                using (var dbOppened = Modelos.Transaccional.Credentials.CloneDb(Db))
                {
                    Merlin_TiposDocumentos dummieDoc = null;
                    dummieDoc = dbOppened.Merlin_TiposDocumentos.Where(x => x.StrPrefijoDocumento == "DUMM").FirstOrDefault();
                    if (dummieDoc == null)
                    {
                        // The new type starts both counters at 0, has no voucher and no
                        // resolution, and is kept out of the interface.
                        dummieDoc = new Merlin_TiposDocumentos()
                        {
                            IntIdEmpresa = (int)ParametrosEmpresa.ParametroEmpresa(nameof(Merlin_TiposDocumentos.IntIdEmpresa)),
                            StrPrefijoDocumento = "DUMM",
                            StrNombreDocumento = "Dummie",
                            StrPiePagina = "Documento temporal, se usa para transacciones que aun no se confirman",
                            NumConsecutivoInicial = 0,
                            NumConsecutivoActual = 0,
                            IntIdComprobante = null,
                            BitaplicaParaInterfase = false,
                            StrUsuarioCrea = Modelos.Transaccional.Credentials.usuario,
                            DatFechaCrea = FechasHelper.SrvDate(),
                            BitTmpIncluirEnInterfase = false,
                            BitRequiereResolucion = false,
                        };
                        dbOppened.Entry(dummieDoc).State = System.Data.Entity.EntityState.Added;
                        dbOppened.SaveChanges();
                    }
                    // The parameter row named after StrDummieDoc is the one that RemoveDummies,
                    // NewDocId, DocEsDummie and DeleteDummiesByTerc read back through
                    // ParametroEmpresaToInt, so it must hold the found or created id.
                    string updateParameter = $@"update Merlin_parametrosEmpresa_Flex set NumValue = {dummieDoc.IntIdDocumento} where StrNombreParametro = '{nameof(ParametrosEmpresa.OtrosParametros.StrDummieDoc)}'";
                    int affectedRows = dbOppened.Database.ExecuteSqlCommand(updateParameter);

                    // Re-reads the type in the clone before caching its id; if it is still
                    // missing, Dummie stays false and the method throws below.
                    if (dbOppened.Merlin_TiposDocumentos.Where(x => x.IntIdDocumento == dummieDoc.IntIdDocumento).Count() > 0)
                    {
                        Dummie = true;
                        ParametrosEmpresa.OtrosParametros.DummieDocId = dummieDoc.IntIdDocumento;
                    }
                }
            }

            if (Dummie == false)
                throw new EvvaRexException(Errores.DOCUMENTO_DummieNoDefinido);
        }

        private Merlin_MovimientoDocumentosFacturacion_Enc _Doc;
        public Merlin_MovimientoDocumentosFacturacion_Enc Doc
        {
            get { return _Doc; }
            set { SetProperty(ref _Doc, value); }
        }
        /// <summary>
        /// Validation results of the header built by NewDocumentAsync; it is recreated for each new
        /// header, and callers read it after a null return to learn why.
        /// </summary>
        private EstadoProceso _InconsistenciasDocumento;
        public EstadoProceso InconsistenciasDocumento
        {
            get
            {
                var tempInc = _InconsistenciasDocumento;
                return tempInc;
            }
            set
            {
                _InconsistenciasDocumento = value;
            }
        }
        /// <summary>
        /// Chooses how NewDocumentAsync numbers the header: si and Enproceso draw a dummie id, no
        /// draws an id of a real document type, and local only records an inconsistency.
        /// </summary>
        public DummieDoc DestinoDelDocumento { get; set; }
        public Modules Module { get; set; }
        /// <summary>
        /// Interactivo makes the item methods load warehouse entities and refresh totals, and makes
        /// AddItemMovimientos recompute retentions; in Programatico mode ConfirmarDocumento
        /// computes retentions instead when the document asks for it.
        /// </summary>
        public ModoDelDocumento ModoAgregarItems { get; set; }
        private TotalesDocumento _Totales;
        public TotalesDocumento Totales
        {
            get { return _Totales; }
            set { SetProperty(ref _Totales, value); }
        }
        private DateTime? _FechaDocumento;
        public DateTime? FechaDocumento
        {
            get
            {
                // The first read caches the header's date, or the local current time when there is
                // no header yet; later reads return the cached value even after Doc changes.
                if (_FechaDocumento == null)
                {
                    if (Doc != null)
                        _FechaDocumento = Doc.DatFechaDocumento;
                    else
                        _FechaDocumento = DateTime.Now;
                }
                return _FechaDocumento;
            }
            set
            {
                SetProperty(ref _FechaDocumento, value);
                // With a header loaded, a new date also moves the header's date, recomputes its
                // cycle from Merlin_Ciclos and refreshes its exchange rate, merging rate problems
                // into Doc.EstadoValidar; assigning null while Doc is set makes value.Value throw
                // InvalidOperationException.
                if (Doc != null)
                {
                    Doc.DatFechaDocumento = value;
                    Doc.NumIdCiclo = IdCliclo(value.Value);
                    Doc.EstadoValidar.Join(MonedasHelper.UpdateTrmDoc(Doc));
                }
            }
        }
        /// <summary>
        /// When true, both RemoveDummies variants return at once and leave the contract's earlier
        /// temporary documents in place.
        /// </summary>
        private bool _ForzarConservarDummies;
        public bool ForzarConservarDummies
        {
            get { return _ForzarConservarDummies; }
            set { SetProperty(ref _ForzarConservarDummies, value); }
        }


        #region Funciones y Procedimientos

        /// <summary>
        /// Annuls every dummie header of the given module and contract through
        /// AnularDocumentoDummie, which runs the annul script directly; the .Value on the dummie
        /// parameter throws when that parameter is not set.
        /// </summary>
        public void RemoveDummies(Modules DocType, Merlin_Contratos tercero)
        {
            if (ForzarConservarDummies)
                return;
            int IdDocDummie = ParametrosEmpresa.ParametroEmpresaToInt(nameof(ParametrosEmpresa.OtrosParametros.StrDummieDoc)).Value;
            var InformacionDummies = Db.Merlin_MovimientoDocumentosFacturacion_Enc.Where(x => (x.IntIdModulo == (int)DocType && x.IntIdDocumento == IdDocDummie && x.NumIdContrato == tercero.NumIdContrato));
            if (InformacionDummies.Count() > 0)
            {
                // The matching headers are read into a list once, before any annul command runs
                // against the same table.
                var document = InformacionDummies.ToList();
                foreach (var doc in document)
                {
                    AnularDocumentoDummie(doc.StrIdDocumento);
                }
            }
        }

        /// <summary>
        /// Selects the same headers as RemoveDummies but annuls each through
        /// AnularDocument.AnularDocumentoAsync, passing empty strings for the last two arguments;
        /// the states that call returns are not kept.
        /// </summary>
        public async Task RemoveDummiesAsync(Modules DocType, Merlin_Contratos tercero)
        {
            if (ForzarConservarDummies)
                return;
            int IdDocDummie = ParametrosEmpresa.ParametroEmpresaToInt(nameof(ParametrosEmpresa.OtrosParametros.StrDummieDoc)).Value;
            var InformacionDummies = Db.Merlin_MovimientoDocumentosFacturacion_Enc.Where(x => (x.IntIdModulo == (int)DocType && x.IntIdDocumento == IdDocDummie && x.NumIdContrato == tercero.NumIdContrato));
            if (await InformacionDummies.CountAsync() > 0)
            {
                var Dummies = await InformacionDummies.ToListAsync();
                AnularDocument anular = new AnularDocument();
                foreach (var Dummie in Dummies)
                {
                    await anular.AnularDocumentoAsync(Dummie.StrIdDocumento, string.Empty, string.Empty);
                }
            }
        }

        /// <summary>
        /// Loads the auxiliary order header (delivery, event and rental dates) of a saved document
        /// when it has one; the order lines create it when they need it.
        /// </summary>
        public void EncabezadoAuxiliarPedido(Merlin_MovimientoDocumentosFacturacion_Enc doc)
        {
            // Queries only for a saved header, one with an id, whose order header is not loaded
            // yet, so repeated calls do not query again; when no row exists the property stays
            // null.
            if (doc?.StrIdDocumento != null && doc.Merlin_MovimientoDocumentos_Pedidos_Enc == null)
                doc.Merlin_MovimientoDocumentos_Pedidos_Enc = Db.Merlin_MovimientoDocumentos_Pedidos_Enc.FirstOrDefault(x => x.StrIdDocumento == doc.StrIdDocumento);
        }

        /// <summary>
        /// When true, NewDocumentAsync throws before creating anything.
        /// </summary>
        public bool DenyNewDocument { get; set; }

        /// <summary>
        /// Builds and inserts a new header in module DocType for the contract whose id is Tercero.
        /// It returns null, with the reasons in InconsistenciasDocumento, when the module is
        /// missing, the module has no document type and no Talonario is given, or any field cannot
        /// be filled. It throws when DenyNewDocument is set or the final save fails.
        /// </summary>
        [SecurityOptions(nameof(DocumentsBO), "Nuevo*Crea un nuevo documento", nameof(NewDocumentAsync), true)]
        public async Task<Merlin_MovimientoDocumentosFacturacion_Enc> NewDocumentAsync(Modules DocType, decimal Tercero, DummieDoc EsDummie, string observacionesDocumento, Merlin_TiposDocumentos Talonario = null, string strUsuarioAtiende = null, int? idUbicacion = null, decimal? idTercerVendedor = null, int? idConcTrans = null)
        {
            System.Threading.Thread.Sleep(400);
            // The contract is read before the DenyNewDocument check and before this contract's
            // dummies in the same module are annulled, so each new document replaces that
            // contract's earlier temporary ones.
            var contrato = Db.Merlin_Contratos.FirstOrDefault(x => x.NumIdContrato == Tercero);

            if (DenyNewDocument) throw new EvvaRexException(Errores.DOCUMENTO_NoSePudoCrearDenyNewDocument);

            this.RemoveDummies(DocType, contrato);

            DestinoDelDocumento = EsDummie;
            Module = DocType;
            Merlin_Contratos terceroPorNameAquery = contrato;
            int modulo = (int)DocType;
            // A fresh header replaces Doc with only the vendor set, and InconsistenciasDocumento
            // starts over for it.
            Doc = new Merlin_MovimientoDocumentosFacturacion_Enc { NumIdTerceroVendedor = idTercerVendedor };
            InconsistenciasDocumento = new EstadoProceso(Doc);
            var Modulos = Db.Merlin_Modulos.Where(m => m.IntIdModulo == modulo);
            var modulo_ = Modulos.FirstOrDefault();
            if (modulo_ == null)
            {
                _InconsistenciasDocumento.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos, Errores.FILTRODOCUMENTOS_Modulo, TipoInconsistencia.Error);
                return null;
            }

            // Only the first per-module parameter row is looked at here; a Talonario argument is
            // accepted in place of a missing row.
            Merlin_ParametrosEmpresa_x_Modulo IdTipoDocAsociado = modulo_.Merlin_ParametrosEmpresa_x_Modulo.FirstOrDefault();
            if (IdTipoDocAsociado == null && Talonario == null)
            {
                _InconsistenciasDocumento.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos, string.Format(Errores.DocsModuloSInAsignarIdDoc, modulo_.StrDescripcion), TipoInconsistencia.Error);
                return null;
            }

            Documento IdDoc = null;
            // The header is attached as Added before its fields are filled; if any inconsistency
            // is recorded it is detached further down so nothing is inserted.
            Db.SetEntityState(Doc, System.Data.Entity.EntityState.Added);

            switch (this.DestinoDelDocumento)
            {
                // No id is drawn for local, so IdDoc stays null; with the inconsistency already
                // recorded the method ends by returning null.
                case DummieDoc.local:
                    _InconsistenciasDocumento.AddInconsistencia(Errores.DOCUMENTO_NoSePudoCrear, Errores.DOCUMENTO_TipoDocumentoLocalNoImplementado);
                    break;
                case DummieDoc.Enproceso: // the SOA services' open order is a dummie too
                case DummieDoc.si:
                    // Both dummie destinations draw the next id of the dummie document type taken
                    // from the company parameters.
                    IdDoc = this.NewDocId();
                    break;
                case DummieDoc.no:
                    // The selector picks the document type for the module and this station's site.
                    // It is called even when a Talonario is given, but its result is used only
                    // without one, and then a null result makes .Value throw.
                    int? idTipoDocumento = await EngineFuncs.DocumentTypeSelectorAsync(DocType, ParametrosEmpresa.ParametrosEstacion.IdSede, DapperContextFromEfFactory.Invoke(this.Db.Database.Connection.ConnectionString));
                    if (Talonario == null)
                        IdDoc = this.NewDocId(idTipoDocumento.Value);
                    else
                        IdDoc = this.NewDocId(Talonario.IntIdDocumento);
                    break;
            }

            try
            {
                // Loads the type of the drawn id; types flagged as requiring a resolution get the
                // billing resolution registered for that type.
                Doc.Merlin_TiposDocumentos = Db.Merlin_TiposDocumentos.Where(x => x.IntIdDocumento == IdDoc.IntIdDocumento).FirstOrDefault();
                if (Doc.Merlin_TiposDocumentos.BitRequiereResolucion)
                    Doc.IntIdResolucion = DocumentsRepository.GetResolucionFacturacionByIdTipoDoc(IdDoc.IntIdDocumento);
                // The server date is used only when the FechaDocumento getter yields null.
                var fecha = this.FechaDocumento ?? FechasHelper.SrvDate();
                Doc.OriginadoPorMerlin = false;
                Doc.Merlin_Contratos = terceroPorNameAquery;
                Doc.IntIdEmpresa = terceroPorNameAquery.IntIdempresa;
                // The cycle lookup throws when no Merlin_Ciclos row spans the date, and the catch
                // below turns that into an inconsistency.
                Doc.NumIdCiclo = IdCliclo(fecha);
                Doc.NumIdContrato = terceroPorNameAquery.NumIdContrato;
                Doc.IntIdDocumento = IdDoc.IntIdDocumento;
                Doc.NumDocumentonumero = IdDoc.NumDocumento;
                Doc.StrIdDocumento = IdDoc.StrIdDocumento;
                Doc.IntIdModulo = modulo;
                Doc.Merlin_Modulos = Db.Merlin_Modulos.Where(m => m.IntIdModulo == modulo).First();
                Doc.DatFechaDocumento = fecha;
                // The due date is the document date plus the contract's payment term; for example,
                // a 30-day term puts it 30 days after the document date.
                Doc.DatFechaVencimiento = fecha.Add(TimeSpan.FromDays((double)terceroPorNameAquery.IntPlazoPagodias));
                Doc.DatFechaGenera = fecha;
                Doc.IntIdMesa = idUbicacion;
                // Modules that affect receivables or payables get CompatibilidadCartera 2; other
                // modules leave it at its default.
                if (Doc.Merlin_Modulos.BitAfectaCuentasPorPagar || Doc.Merlin_Modulos.BitAfectaCuentasxCobrar)
                    Doc.CompatibilidadCartera = 2;
                // Purchase and purchase-remission modules use the contract's purchase price list
                // and fall back to the system list when it is null or 0; other modules take the
                // sales list with no fallback, which the required-list check below can catch.
                if (Doc.Merlin_Modulos.BitAplicaCompras | Doc.Merlin_Modulos.BitRemisionesCompras)
                {
                    Doc.IntIdListaPrecios = terceroPorNameAquery.IntIdListaPreciosCompras;
                    if (Doc.IntIdListaPrecios == null || Doc.IntIdListaPrecios == 0)
                        Doc.IntIdListaPrecios = Db.Merlin_ListasPrecios.Where(x => x.BitListaSistema == true).FirstOrDefault().IntIdLista;
                }
                else
                    Doc.IntIdListaPrecios = terceroPorNameAquery.IntIdListaPrecios;


                if (Doc.Merlin_Modulos.DocMgr_ListaPreciosRequerida && (Doc.IntIdListaPrecios == 0 || Doc.IntIdListaPrecios == null))
                    _InconsistenciasDocumento.AddInconsistencia(Doc.Merlin_Contratos.StrNombreUsuario, Errores.DOCUMENTO_LaListaDePreciosRequerida);

                // A vendor passed as an argument wins over the contract's default vendor, and its
                // contract entity is loaded; a module that requires a vendor records an
                // inconsistency when the result is null or 0.
                if (Doc.Merlin_Modulos.DocMgr_RequiereVendedor)
                {
                    var idVendedor = idTercerVendedor ?? terceroPorNameAquery.NumIdTerceroVendedor;
                    if (idVendedor != null)
                    {
                        Doc.NumIdTerceroVendedor = idVendedor;
                        Doc.Merlin_Contratos_Vendedor = Db.Merlin_Contratos.Where(x => x.NumIdContrato == (decimal?)idVendedor).FirstOrDefault();
                    }
                    if (Doc.NumIdTerceroVendedor == null || Doc.NumIdTerceroVendedor == 0)
                        _InconsistenciasDocumento.AddInconsistencia(Doc.Merlin_Contratos.StrNombreUsuario, Errores.DOCUMENTO_RequiereVendedor);
                }
                Doc.IntIdmoneda = terceroPorNameAquery.IntIdMoneda;
                Doc.Merlin_MonedaTransaccion = terceroPorNameAquery.Merlin_Monedas;
                Doc.StrDocReferenciaCompras = null;
                // Both currencies are set before Trm runs, because Trm refreshes the rate from Doc
                // through MonedasHelper.UpdateTrmDoc and then returns Doc.NumValorTrm.
                Doc.IntIdMonedaLocal = (int)ParametrosEmpresa.ParametroEmpresa(nameof(ParametrosEmpresa.OtrosParametros.IntIdMoneda));

                Doc.Merlin_MonedaLocal = Db.Merlin_Monedas.Where(m => m.IntIdMoneda == Doc.IntIdMonedaLocal).First();
                Doc.NumValorTrm = Trm(Doc.IntIdmoneda, Doc.IntIdMonedaLocal);
                Doc.StrEstacionDeTrabajo = ParametrosEmpresa.EstacionDeTrabajo;
                Doc.IntIdVehiculo = null;
                Doc.IntIdMes = null;
                Doc.StrUsuarioAtiende = strUsuarioAtiende;
                Doc.IntIdListaDescuentos = null;
                Doc.StrUsuarioGenera = Modelos.Transaccional.Credentials.usuario;
                Doc.StrObservacionDocumento = observacionesDocumento;

                Doc.IntIdConceptoTransaccional = idConcTrans;
                // Without an explicit concept, the default for the module's concept type and the
                // contract is used, and it is also stored on this instance.
                if (Doc.IntIdConceptoTransaccional == null)
                {
                    var Defaultconcepto = ConceptosTransaccionalesBO.GetDefault(modulo_.DocMgr_TipoConceptoTransaccional, Doc.Merlin_Contratos);

                    if (Defaultconcepto != null)
                    {
                        // Here the header has no concept entity loaded yet, so the property setter
                        // replaces the value with the module's default again before storing it.
                        this.IntIdConceptoTransaccional = Defaultconcepto.IntIdConceptoTransaccional;
                        Doc.IntIdConceptoTransaccional = Defaultconcepto.IntIdConceptoTransaccional;
                    }
                }

                // The concept entity is loaded only in interactive mode, and only when a concept
                // id is set.
                if ((this.ModoAgregarItems == ModoDelDocumento.Interactivo) && Doc.IntIdConceptoTransaccional != null)
                    Doc.Merlin_ConceptosTransaccionales = await Db.Merlin_ConceptosTransaccionales.Where(x => x.IntIdConceptoTransaccional == Doc.IntIdConceptoTransaccional).FirstOrDefaultAsync();

            }
            catch (Exception ex)
            {
                // Any failure while filling fields is recorded as an error, and the document with
                // the drawn id is annulled through AnularDocument; the inconsistency then makes
                // the method return null.
                this.InconsistenciasDocumento.AddInconsistencia(string.Empty, new EvvaRexException(string.Empty, ex).Message, TipoInconsistencia.Error);
                AnularDocument anular = new AnularDocument();
                await anular.AnularDocumentoAsync(Doc.StrIdDocumento, string.Empty, string.Empty);
            }
            if (_InconsistenciasDocumento.TieneInconsistencias)
            {
                // Detaching drops the pending insert, so a header with inconsistencies is never
                // saved by this context.
                Db.Entry(Doc).State = System.Data.Entity.EntityState.Detached;
                return null;
            }
            try
            {
                // The state is set back to Added before saving; after the insert, the auxiliary
                // order header is loaded when a row for the id exists.
                Db.Entry(Doc).State = System.Data.Entity.EntityState.Added;
                await Db.SaveChangesAsync();
                this.EncabezadoAuxiliarPedido(Doc);
                return Doc;
            }
            catch (Exception exRule)
            {
                // A failed insert is wrapped with the could-not-create message and thrown, unlike
                // the earlier checks, which return null.
                throw new EvvaRexException(Errores.DOCUMENTO_NoSePudoCrear, exRule);
            }
        }

        private int? _IntIdConceptoTransaccional = null;
        /// <summary>
        /// The setter requires Doc with its module and contract loaded. When the value is null, or
        /// the header has no concept entity loaded, the value is replaced by the module's default
        /// concept for the contract, so an explicit id is kept only once
        /// Doc.Merlin_ConceptosTransaccionales is set.
        /// </summary>
        public int? IntIdConceptoTransaccional
        {
            get
            {
                return _IntIdConceptoTransaccional;
            }

            set
            {
                if (value == null || Doc.Merlin_ConceptosTransaccionales == null)
                {
                    value = ConceptosTransaccionalesBO.GetDefault(Doc.Merlin_Modulos.DocMgr_TipoConceptoTransaccional, Doc.Merlin_Contratos).IntIdConceptoTransaccional;
                }
                SetProperty(ref _IntIdConceptoTransaccional, value);
            }
        }

        /// <summary>
        /// Saves one order line, as an insert when NumIdTransaccion is 0 and as an update
        /// otherwise, then logs it, recalculates its taxes and, when Doc is set, the order totals.
        /// On the valid path the returned state carries the line as ObjetoAnalizado.
        /// </summary>
        public async Task<EstadoProceso> AddItemPedidos(Merlin_Movimientos_Pedidos Registro, IEvvaRex_vw_Documento_AddItemArgs Documento)
        {
            bool saved = false;
            EstadoProceso EstadoTotalizarRegistro = new EstadoProceso(Registro);
            // The item comes from the line's loaded concept, or from the repository by concept id
            // when that concept is not loaded.
            var args = new AddItemArgs(Documento)
            {
                Item = Registro.Merlin_ConceptosFacturacion ?? await ItemsRepository.GetItemByIdAsync(Registro.NumIdConcepto),
                Documento = Documento
            };
            // A null typed price is stored as 0 on the line itself before being copied into the
            // args, so validation and the saved row see the same value.
            if (Registro.NumValorFacturacionDigitado == null)
                Registro.NumValorFacturacionDigitado = 0;
            args.PrecioDigitado = Registro.NumValorFacturacionDigitado.Value;
            args.ValorDescuento = Registro.NumValorDescuentoComercial;
            args.Cantidad = Registro.NumCantidad;
            EstadoTotalizarRegistro.Join(args.ValidarArgumentos());
            // For an existing line that passed validation the old order taxes are deleted first,
            // so recomputing does not add them twice.
            if (Registro.NumIdTransaccion != 0 && !EstadoTotalizarRegistro.TieneInconsistencias && args.IsValid)
                EstadoTotalizarRegistro.JoinSimple(await DocumentsRepository.DeleteImpuestosPedidoByIdTransaccion(Registro.NumIdTransaccion));
            // When validation or the tax delete reported problems, the generic validate-first
            // entry is added and the method falls through to return the state without saving the
            // line.
            if (EstadoTotalizarRegistro.TieneInconsistencias)
            {
                EstadoTotalizarRegistro.AddInconsistencia(Errores.DOCUMENTO_ItemArgsValideloAntes, Errores.DOCUMENTO_ItemArgsSinValidar);
            }
            else if (!args.IsValid)
            {

                // Arguments flagged invalid return at once with the validate-first entry.
                EstadoTotalizarRegistro.AddInconsistencia(Errores.DOCUMENTO_ItemArgsValideloAntes, Errores.DOCUMENTO_ItemArgsSinValidar);

                return EstadoTotalizarRegistro;
            }
            else
            {
                try
                {
                    // Contract, concept type, module and third party are copied from the document
                    // arguments, so the line matches its header even when the caller set other
                    // values.
                    Registro.NumIdContrato = Documento.NumIdContrato;
                    Registro.IntIdConceptoTransaccional = Documento.IntIdConceptoTransaccional;
                    Registro.IntIdTiempo = args.Item.IntIdTiempo;
                    Registro.IntIdModulo = Documento.IntIdModulo;
                    Registro.NumIdTercero = Documento.NumIdContrato;
                    Registro.NumIdConcepto = args.Item.NumIdConcepto;
                    Registro.NumCantidad = args.Cantidad;
                    Registro.IntIdLista = args.Documento.IntIdListaPrecios.Value;
                    Registro.StrIdDocumento = args.Documento.StrIdDocumento;
                    Registro.IntIdUM = (int)args.Item.IntIdUM;
                    Registro.NumIdTerceroVendedor = Registro.NumIdTerceroVendedor ?? Documento.NumIdTerceroVendedor;
                    // Packaging falls back to the company's standard packaging concept; package
                    // counts of 0 become 1 (NumCantidadEmpaques 0 is stored as 1) and a null
                    // rejected quantity becomes 0.
                    Registro.NumIdConceptoEmpaque = (decimal)(Registro.NumIdConceptoEmpaque ?? (decimal)ParametrosEmpresa.ParametroEmpresa("NumIdConceptoEmpaqueStandar"));
                    Registro.IntIdBodega = Registro.IntIdBodega ?? args.IdBodega;
                    Registro.NumCantidadEmpaques = Registro.NumCantidadEmpaques == 0 ? 1 : Registro.NumCantidadEmpaques;
                    Registro.NumCantidadPorEmpaque = Registro.NumCantidadPorEmpaque == 0 ? 1 : Registro.NumCantidadPorEmpaque;
                    Registro.NumCantidadRechazada = (Registro.NumCantidadRechazada ?? 0);
                    // Runs after the warehouse id has been defaulted from args, so in interactive
                    // mode the entity matches the id being saved.
                    this.CargarBodega(args, Registro);
                    Registro.IntIdMovimientoInv = Registro.IntIdMovimientoInv ?? args.IdMovimientoInventario;
                    Registro.NumPorcentajeDescuento = args.PorcentajeDescuento;
                    Registro.StrObservacionConcepto = args.Item.StrDescripcionConcepto;
                    // The price id is the list's current price for the concept, looked up in the
                    // line's price list.
                    Registro.NumIdprecio = Precios.PrecioActual(args.Item.NumIdConcepto, Registro.IntIdLista).NumIdPrecio;

                    Registro.RegistroConfirmado = true;

                    LogEvents logEvent = LogEvents.Create;
                    if (Registro.NumIdTransaccion == 0)
                        Db.SetEntityState(Registro, System.Data.Entity.EntityState.Added);
                    else
                    {
                        logEvent = LogEvents.Modify;
                        Db.SetEntityState(Registro, System.Data.Entity.EntityState.Modified);
                    }
                    // The log is read on a separate Dapper connection; its ObjetoAnalizado is cast
                    // to int and used as the line's version, and the detail is logged before the
                    // save.
                    var logCx = DapperContextFromEfFactory.Invoke(this.Db.Database.Connection.ConnectionString);
                    var estadoLog = await EngineFuncs.GetLogRecord(Registro.StrIdDocumento, logCx, false);
                    Registro.Version = (int)estadoLog.ObjetoAnalizado;
                    await EngineFuncs.AddDetailToLog(Registro.StrIdDocumento, Registro.Version, Registro, logEvent, logCx);

                    Db.SaveChanges();
                    saved = true;
                    // The production id is built from the key the save assigned; transaction 1587
                    // gives P-1587.
                    Registro.IdProduccion = $"P-{Registro.NumIdTransaccion.ToString().Trim()}";
                }
                catch (Exception ex)
                {
                    // A failure before the save is an error that stops the tax step; a failure
                    // after it, in building IdProduccion, is only a warning.
                    if (!saved)
                        EstadoTotalizarRegistro.AddInconsistencia(Labels.DOCUMENTO_TotalizarRegistro, string.Empty, ex);
                    else
                        EstadoTotalizarRegistro.AddInconsistencia(Labels.DOCUMENTO_TotalizarRegistro, string.Empty, ex, TipoInconsistencia.Advertencia);
                }
                if (!EstadoTotalizarRegistro.TieneInconsistencias)
                {
                    try
                    {
                        // Taxes are computed with automatic saving, and their state is merged
                        // without failing the line when the helper itself throws, which is only a
                        // warning.
                        var impHelper = new ImpuestosHelper(Db, true, ImpuestosModoGuardar.AutoSave);
                        EstadoTotalizarRegistro.JoinSimple(await impHelper.Calcular(Registro, new ImpuestoArgs(false, Documento.IntIdmoneda)));
                    }
                    catch (Exception ex)
                    {
                        var Exception = new EvvaRexException(Errores.DOCUMENTO_NoSePudoTotalizarRegistro, ex);
                        EstadoTotalizarRegistro.AddInconsistencia(Labels.DOCUMENTO_TotalizarRegistro, Exception.Message, TipoInconsistencia.Advertencia);
                    }

                    // Totals are taken from the loaded order header's lines, so
                    // Doc.Merlin_MovimientoDocumentos_Pedidos_Enc must be loaded, as
                    // EncabezadoAuxiliarPedido does.
                    if (Doc != null)
                        Totales.Totalizar<Merlin_Movimientos_Pedidos>(Doc.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos, OrigenDelMovimiento.Pedidos);
                }
                EstadoTotalizarRegistro.ObjetoAnalizado = Registro;
            }
            return EstadoTotalizarRegistro;
        }

        /// <summary>
        /// Adds a delivery-note novelty line built from args to the header in args.Documento, then
        /// computes its taxes, copies purchase costs and, in interactive mode, refreshes totals. It
        /// reads Doc.Merlin_Modulos and Doc.Merlin_Movimientos, so Doc must also be set.
        /// </summary>
        public async Task<EstadoProceso> AddItemRemision(AddItemArgs args)
        {
            EstadoProceso EstadoAddItemRemision = new EstadoProceso(args);
            // The caller's IsValid flag is checked before revalidating, so arguments that were
            // never validated are rejected without running the validation.
            if (!args.IsValid)
                EstadoAddItemRemision.AddInconsistencia(Errores.DOCUMENTO_ItemArgsValideloAntes, Errores.DOCUMENTO_ItemArgsSinValidar);
            else
            {
                EstadoAddItemRemision.Join(args.ValidarArgumentos());
                Merlin_Movimientos_Novedades EsteItem = new Merlin_Movimientos_Novedades();
                if (!EstadoAddItemRemision.TieneInconsistencias)
                {
                    // Transaction id 0 marks a new row; the value the save assigns is what the tax
                    // calculation below works with.
                    EsteItem.NumIdTransaccion = 0;
                    EsteItem.IntIdEmpresa = (int)ParametrosEmpresa.ParametroEmpresa(nameof(Merlin_Movimientos_Pedidos.IntIdEmpresa));
                    EsteItem.NumIdContrato = args.Documento.NumIdContrato;
                    EsteItem.IntIdDocumento = args.Documento.IntIdDocumento;
                    EsteItem.NumDocumentonumero = args.Documento.NumDocumentonumero;
                    EsteItem.IntIdModulo = args.Documento.IntIdModulo;
                    EsteItem.NumIdConcepto = args.Item.NumIdConcepto;
                    EsteItem.NumCantidad = args.Cantidad;
                    EsteItem.IntIdLista = (int)args.Documento.IntIdListaPrecios;
                    EsteItem.NumCuotas = 0;
                    EsteItem.IntVencimientos = 0;
                    // Credit maps to C and any other value to D, through TipoCrDbEnumToString.
                    EsteItem.StrIdCr_Db = TipoCrDbEnumToString(args.DbCr);
                    // A manual observation from args wins; otherwise an automatic text is built
                    // from the document, the item and the observation type.
                    TipoObservacionConcepto(Doc, args.Item, args.TipoObservacionAutomaticaItem, EsteItem, args.ObservacionItem);
                    EsteItem.IntTipoRegistro = 0;
                    EsteItem.StrIdDocumentoCruceOriginal = null;
                    EsteItem.NumIdServicio = args.IdServicio;
                    EsteItem.StrIdDocumento = args.Documento.StrIdDocumento;
                    // The crossing document is the line's own document.
                    EsteItem.StrIdDocumentoCruce = args.Documento.StrIdDocumento;
                    EsteItem.IntIdUM = args.Item.IntIdUM;
                    EsteItem.IntIdCentroDeCostos = args.CentroDeCostos;
                    EsteItem.IntIdVehiculo = args.IdVehiculo;
                    EsteItem.NumIdTerceroVendedor = args.Documento.NumIdTerceroVendedor;
                    EsteItem.IntIdBodega = args.IdBodega;
                    EsteItem.StrUsuarioGenera = Modelos.Transaccional.Credentials.usuario;
                    EsteItem.DatFechaGenera = DateTime.Now;
                    this.CargarBodega(args, EsteItem);
                    EsteItem.IntIdMovimientoInv = args.IdMovimientoInventario;
                    EsteItem.NumPorcentajeDescuento = args.PorcentajeDescuento;
                    EsteItem.IntIdConceptoTransaccional = args.Documento.IntIdConceptoTransaccional;
                    EsteItem.NumIdprecio = Precios.PrecioActual(args.Item.NumIdConcepto, EsteItem.IntIdLista).NumIdPrecio;
                    Db.SetEntityState(EsteItem, System.Data.Entity.EntityState.Added);
                    try
                    {
                        // A failed save is recorded, but the tax step below still runs.
                        Db.SaveChanges();
                    }
                    catch (Exception exG)
                    {
                        EstadoAddItemRemision.AddInconsistencia(Errores.REMISIONES_NoSePudoGuardarElDetalle, new EvvaRexException(Errores.REMISIONES_NoSePudoGuardarElDetalle, exG).Message);
                    }
                    try
                    {
                        var impHelper = new ImpuestosHelper(Db, true, ImpuestosModoGuardar.AutoSave);
                        EstadoAddItemRemision.JoinSimple(await impHelper.Calcular(EsteItem, new ImpuestoArgs(false, args.Documento.IntIdmoneda)));
                    }
                    catch (Exception exT)
                    {
                        EstadoAddItemRemision.AddInconsistencia(Errores.IMPUESTOS_NoSePudoGuardarImpuestosAsociados, new EvvaRexException(Errores.IMPUESTOS_NoSePudoActualizarElDetalle, exT).Message);
                    }
                    if (Doc.Merlin_Modulos.BitRemisionesCompras)
                    {
                        // In purchase-remission modules, the unit and total cost are copied from
                        // the billed values after the tax step and saved in a second update.
                        EsteItem.NumCostoUnitaro = EsteItem.NumValorFacturacion;
                        EsteItem.NumCostoTotal = EsteItem.NumValor;

                        try
                        {
                            Db.SetEntityState(EsteItem, System.Data.Entity.EntityState.Modified);
                            Db.SaveChanges();
                        }
                        catch (Exception exA)
                        {
                            EstadoAddItemRemision.AddInconsistencia(Errores.REMISIONES_NoSePudoGuardarElDetalle, new EvvaRexException(Errores.REMISIONES_NoSePudoGuardarElDetalle, exA).Message);
                        }
                    }
                    if (this.ModoAgregarItems == ModoDelDocumento.Interactivo)
                        Totales.Totalizar<Merlin_Movimientos>(Doc.Merlin_Movimientos, OrigenDelMovimiento.ComprasVentas);
                }
                EstadoAddItemRemision.ObjetoAnalizado = EsteItem;
            }
            return EstadoAddItemRemision;
        }

        /// <summary>
        /// Loads the warehouse entity from the id already on the line, only in interactive mode;
        /// First throws when no warehouse has that id.
        /// </summary>
        private void CargarBodega<T>(AddItemArgs args, T EsteItem) where T : IDetalleMovimiento
        {
            if (this.ModoAgregarItems == ModoDelDocumento.Interactivo)
            {
                // The warehouse is loaded from the id already set on the item.
                if (EsteItem.IntIdBodega != null)
                {
                    var IdBodega = EsteItem.IntIdBodega.Value;
                    EsteItem.Merlin_INV_Bodegas = Db.Merlin_INV_Bodegas.Where(b => b.IntIdBodega == IdBodega).First();
                }
            }
        }

        /// <summary>
        /// Uses a non-empty manual observation as given; otherwise it asks ItemsAux for the
        /// automatic text of the chosen observation type.
        /// </summary>
        public static void TipoObservacionConcepto<T>(Merlin_MovimientoDocumentosFacturacion_Enc Documento, Merlin_ConceptosFacturacion Item, TipoObservacionAutomaticaItem TipoObservacion, T Detalle, string ObservacionManual = "") where T : IDetalleMovimiento
        {
            if (!string.IsNullOrEmpty(ObservacionManual))
                Detalle.StrObservacionConcepto = ObservacionManual.ToString();
            else
                Detalle.StrObservacionConcepto = ItemsAux.ObservacionAutomatica(Documento, Item, TipoObservacion);
        }

        /// <summary>
        /// Especifica un Movimiento y lo inserta en el documento
        /// </summary>
        /// <returns>Si el Item fue agregado satisfactoriamente devuelve el ultimo objeto del detalle del documento.</returns>    
        public async Task<EstadoProceso> AddItemMovimientos(AddItemArgs args, bool CalcularImpuestos = true)
        {
            // The line takes contract, type, number, module, id and price list from Doc, while the
            // tax currency comes from args.Documento; a line that fails validation is still
            // returned as ObjetoAnalizado, unsaved.
            Merlin_Movimientos NuevoItem = new Merlin_Movimientos();
            EstadoProceso EstadoAgregarItem = new EstadoProceso(NuevoItem);
            // The caller's IsValid flag is checked before revalidating.
            if (!args.IsValid)
                EstadoAgregarItem.AddInconsistencia(Errores.DOCUMENTO_ItemArgsSinValidar, Errores.DOCUMENTO_ItemArgsValideloAntes);
            else
            {
                EstadoAgregarItem.Join(args.ValidarArgumentos());
                if (!EstadoAgregarItem.TieneInconsistencias)
                {
                    NuevoItem.NumIdTransaccion = 0;
                    NuevoItem.IntIdEmpresa = (int)ParametrosEmpresa.ParametroEmpresa(nameof(Merlin_Movimientos.IntIdEmpresa));
                    NuevoItem.NumIdContrato = Doc.NumIdContrato;
                    NuevoItem.IntIdDocumento = Doc.IntIdDocumento;
                    NuevoItem.NumDocumentonumero = Doc.NumDocumentonumero;
                    NuevoItem.IntIdModulo = Doc.IntIdModulo;
                    NuevoItem.IntIdBodega = args.IdBodega;
                    this.CargarBodega(args, NuevoItem);
                    NuevoItem.NumValorFacturacionDigitado = args.PrecioDigitado;
                    NuevoItem.NumIdConcepto = args.Item.NumIdConcepto;
                    NuevoItem.NumCantidad = args.Cantidad;
                    NuevoItem.IntIdLista = (int)Doc.IntIdListaPrecios;
                    NuevoItem.NumCuotas = (short)args.Cuotas;
                    NuevoItem.IntVencimientos = 0;
                    NuevoItem.StrIdCr_Db = TipoCrDbEnumToString(args.DbCr);
                    TipoObservacionConcepto(Doc, args.Item, args.TipoObservacionAutomaticaItem, NuevoItem, args.ObservacionItem);
                    // The register type enum is stored as its integer value.
                    NuevoItem.IntTipoRegistro = Convert.ToInt32(args.TipoDeRegistro);
                    NuevoItem.StrIdDocumentoCruceOriginal = args.IdDocumentoCruceOriginal;
                    NuevoItem.NumIdServicio = args.IdServicio;
                    NuevoItem.NumIdProyectoCliente = args.IdproyectoCliente;
                    NuevoItem.StrIdDocumento = Doc.StrIdDocumento;
                    NuevoItem.StrIdDocumentoCruce = args.IdDocumentoCruce;
                    NuevoItem.NumIdtransaccionreferencia = args.IdTransaccionReferencia;
                    NuevoItem.IntIdUM = args.Item.IntIdUM;
                    NuevoItem.IntIdUM_Opc = args.Item.IntIdUM_Opc;
                    NuevoItem.NumValorDescuentoComercial = args.ValorDescuento;
                    NuevoItem.NumPorcentajeDescuento = args.PorcentajeDescuento;
                    NuevoItem.IntIdConceptoTransaccional = args.ConceptoTransaccional;
                    NuevoItem.IntIdCentroDeCostos = args.CentroDeCostos;
                    NuevoItem.IntIdMovimientoInv = args.IdMovimientoInventario;
                    NuevoItem.IntIdBodega = args.IdBodega;
                    NuevoItem.IntIdBodegaPara = args.IdBodegaDestino;
                    NuevoItem.StrUsuarioGenera = Modelos.Transaccional.Credentials.usuario;
                    NuevoItem.DatFechaGenera = DateTime.Now;
                    NuevoItem.StrListaCiclos = args.ListaCiclos;
                    // The price id is the current price of the concept in the header's price list.
                    NuevoItem.NumIdprecio = Precios.PrecioActual(NuevoItem.NumIdConcepto, NuevoItem.IntIdLista).NumIdPrecio;
                    NuevoItem.RegistroConfirmado = args.RegistroConfirmado;
                    // While AjusteAlPeso runs, the line carries no value in the transaction
                    // currency, and the adjustment amount goes directly into NumValorMonedaTrans.
                    if (ProcesandoAjusteAlPeso)
                    {
                        NuevoItem.NumValor = 0;
                        NuevoItem.NumValorMonedaTrans = args.ValorTotalMonedaLocal;
                    }
                    else
                    {
                        // Without tax calculation, the caller's total becomes NumValor, and a zero
                        // total is rejected unless PermitirValorTotalCero is set; with tax
                        // calculation, NumValor is not set here.
                        if (!CalcularImpuestos)
                        {
                            if ((args.ValorTotal == 0) && !(args.PermitirValorTotalCero))
                                EstadoAgregarItem.AddInconsistencia(Doc.StrIdDocumento, string.Format(Errores.DOCUMENTO_ValorTotalNoEspecificado, NuevoItem.StrObservacionConcepto, Doc.Merlin_Modulos.StrDescripcion));
                            else
                                NuevoItem.NumValor = args.ValorTotal;
                        }
                        // Without a given local amount, the local value is NumValor times the
                        // header's exchange rate rounded by the local currency rule; for example,
                        // 50 at a rate of 4000 gives 200000.
                        if (args.ValorTotalMonedaLocal == 0)
                            NuevoItem.NumValorMonedaTrans = CalculosDocumento.RedondearMonedaLocal((decimal)NuevoItem.NumValor * Doc.NumValorTrm);
                        else
                            NuevoItem.NumValorMonedaTrans = args.ValorTotalMonedaLocal;
                    }
                    if (!EstadoAgregarItem.TieneInconsistencias)
                    {
                        Db.SetEntityState(NuevoItem, System.Data.Entity.EntityState.Added);
                        try
                        {
                            // A failed insert is recorded, but the tax and cost steps below still
                            // run.
                            Db.SaveChanges();
                        }
                        catch (Exception ex)
                        {
                            EstadoAgregarItem.AddInconsistencia(Errores.DOCUMENTO_NoSePudoAgregarElDetalle, new EvvaRexException(string.Empty, ex).Message);
                        }
                        try
                        {
                            if (CalcularImpuestos)
                            {
                                var impHelper = new ImpuestosHelper(Db, true, ImpuestosModoGuardar.AutoSave);
                                EstadoAgregarItem.JoinSimple(await impHelper.Calcular(NuevoItem, new ImpuestoArgs(false, args.Documento.IntIdmoneda)));
                            }
                        }
                        catch (Exception exS)
                        {
                            EstadoAgregarItem.AddInconsistencia(Errores.IMPUESTOS_NoSePudoGuardarImpuestosAsociados, new EvvaRexException(Errores.IMPUESTOS_NoSePudoActualizarElDetalle, exS).Message);
                        }
                        // In purchase modules, the unit and total cost are copied from the billed
                        // values after the tax step and saved in a second update.
                        if (Doc.Merlin_Modulos.BitAplicaCompras)
                        {
                            NuevoItem.NumCostoUnitaro = NuevoItem.NumValorFacturacion;
                            NuevoItem.NumCostoTotal = NuevoItem.NumValor;

                            try
                            {
                                Db.SetEntityState(NuevoItem, System.Data.Entity.EntityState.Modified);
                                Db.SaveChanges();
                            }
                            catch (Exception NE)
                            {
                                EstadoAgregarItem.AddInconsistencia(Errores.REMISIONES_NoSePudoGuardarElDetalle, new EvvaRexException(Errores.REMISIONES_NoSePudoGuardarElDetalle, NE).Message);
                            }
                        }
                        // Interactive mode refreshes totals from the header's lines and then
                        // recomputes retentions, passing this instance to RetencionesBO.
                        if (this.ModoAgregarItems == ModoDelDocumento.Interactivo)
                        {
                            Totales.Totalizar<Merlin_Movimientos>(Doc.Merlin_Movimientos, OrigenDelMovimiento.ComprasVentas);

                            RetencionesBO Retenciones = new RetencionesBO(Db);
                            Retenciones.CalcularRetenciones(this);
                        }
                    }
                }
            }
            EstadoAgregarItem.ObjetoAnalizado = NuevoItem;
            return EstadoAgregarItem;
        }

        /// <summary>
        /// Adds or updates the fixed-value retention line for a retention concept and saves it. It
        /// checks that the concept is a retention, that it has a fixed value, and that a nature can
        /// be derived from the header's module.
        /// </summary>
        public EstadoProceso AgregarRetencion(Merlin_ConceptosFacturacion Retencion, decimal Cantidad)
        {
            // A line with the same retention concept is updated in place rather than duplicated.
            var movimientos = Doc.Merlin_Movimientos.Where(x => x.NumIdConcepto == Retencion.NumIdConcepto).FirstOrDefault();

            Merlin_Movimientos NuevoItem = null;

            if (movimientos != null)
                NuevoItem = movimientos;
            else
                NuevoItem = new Merlin_Movimientos();

            EstadoProceso e = new EstadoProceso(NuevoItem);
            // Concepts not flagged as retentions, or with the flag null, are rejected without
            // touching the document lines.
            if (!(Retencion.BitEsretencion ?? false))
                e.AddInconsistencia(nameof(AgregarRetencion), string.Format(Errores.DOCUMENTO_ErrorItemNoEsDelTipoRetencion, Retencion.StrDescripcionConcepto), default(TipoInconsistencia), GrupoInconsistencias.ProcesarRetenciones);
            else
            {
                if ((Retencion.ValorFijoRetencion ?? 0) == 0)
                    e.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos, string.Format(Errores.RETENCIONES_ReteValorFijoNoDefinido, Retencion.StrDescripcionConcepto.Trim()), default(TipoInconsistencia), GrupoInconsistencias.ProcesarRetenciones);
                else if (RetencionesBO.NaturalezaRetencion(Doc.Merlin_Modulos) == null)
                    e.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos, string.Format(Errores.RETENCIONES_NoSepudoDetermianrNaturaleza, Retencion.StrDescripcionConcepto, Doc.Merlin_Modulos.StrDescripcion), default(TipoInconsistencia), GrupoInconsistencias.ProcesarRetenciones);
                else
                {
                    if (movimientos != null)
                    {
                        NuevoItem.NumCantidad = Cantidad;
                        // The value is the quantity times the fixed value; 3 units at 1500 give
                        // 4500, and the unit value stays at 1500.
                        NuevoItem.NumValor = Cantidad * (decimal)Retencion.ValorFijoRetencion;
                        NuevoItem.NumValorFacturacion = (decimal)Retencion.ValorFijoRetencion;
                        Db.SetEntityState(NuevoItem, System.Data.Entity.EntityState.Modified);
                    }
                    else
                    {
                        NuevoItem.Merlin_ConceptosFacturacion = Retencion;
                        NuevoItem.NumCantidad = Cantidad;
                        NuevoItem.NumValorFacturacion = (decimal)Retencion.ValorFijoRetencion;
                        NuevoItem.NumIdConcepto = Retencion.NumIdConcepto;
                        // New retention lines use the system price list and the first price detail
                        // of the concept.
                        NuevoItem.IntIdLista = (int)Precios.IdListaPreciosSistema();
                        NuevoItem.NumCuotas = 0;
                        NuevoItem.IntVencimientos = 0;
                        NuevoItem.StrIdCr_Db = RetencionesBO.NaturalezaRetencion(Doc.Merlin_Modulos);
                        NuevoItem.StrObservacionConcepto = Retencion.StrDescripcionConcepto;
                        NuevoItem.IntTipoRegistro = 0;
                        NuevoItem.IntIdUM = null;
                        // The credit or debit nature comes from the header's module through
                        // RetencionesBO.NaturalezaRetencion.
                        NuevoItem.NumValor = Cantidad * (decimal)Retencion.ValorFijoRetencion;
                        NuevoItem.StrListaCiclos = string.Empty;
                        NuevoItem.StrUsuarioGenera = Modelos.Transaccional.Credentials.usuario;
                        NuevoItem.DatFechaGenera = Modelos.Transaccional.Credentials.FechaServidor;
                        NuevoItem.StrIdDocumento = Doc.StrIdDocumento;
                        NuevoItem.StrIdDocumentoCruce = Doc.StrIdDocumento;
                        NuevoItem.NumIdprecio = Retencion.Merlin_ListaPreciosdetalle.FirstOrDefault().NumIdPrecio;
                        NuevoItem.GrupoEmpaque = -1;
                        NuevoItem.RegistroConfirmado = true;
                        // The new line is added to the header's collection as well as tracked for
                        // insertion.
                        Doc.Merlin_Movimientos.Add(NuevoItem);
                        e.ObjetoAnalizado = NuevoItem;
                        Db.SetEntityState(NuevoItem, System.Data.Entity.EntityState.Added);
                    }
                    try
                    {
                        Db.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        e.AddInconsistencia(string.Format(Errores.DOCUMENTO_ErrorAgregandoRetencion, NuevoItem.StrObservacionConcepto), string.Empty, ex, default(TipoInconsistencia), GrupoInconsistencias.ProcesarRetenciones);
                    }
                }
            }
            // Earlier retention inconsistencies on the header are cleared before this state is
            // merged, so only the latest retention result remains.
            Doc.EstadoValidar.Clean(GrupoInconsistencias.ProcesarRetenciones);
            Doc.EstadoValidar.Join(e);
            return e;
        }

        /// <summary>
        /// Adds or updates a rate-based retention line: NumCantidad holds the base and
        /// NumValorFacturacion holds the rate, and the value is rounded to the transaction currency
        /// of the header's module.
        /// </summary>
        public EstadoProceso AgregarRetencion(Merlin_ConceptosFacturacion Retencion, decimal BaseRetencion, decimal Tasa)
        {
            var movimientos = Doc.Merlin_Movimientos.Where(x => x.NumIdConcepto == Retencion.NumIdConcepto).FirstOrDefault();
            Merlin_Movimientos NuevoItem = null;

            if (movimientos != null)
                NuevoItem = movimientos;
            else
                NuevoItem = new Merlin_Movimientos();

            EstadoProceso e = new EstadoProceso(NuevoItem);

            if (!(Retencion.BitEsretencion ?? false))
                e.AddInconsistencia(nameof(AgregarRetencion), string.Format(Errores.DOCUMENTO_ErrorItemNoEsDelTipoRetencion, Retencion.StrDescripcionConcepto));
            else
            {
                if (movimientos != null)
                {
                    NuevoItem.NumCantidad = BaseRetencion;
                    // For example, a base of 1000000 at a rate of 2.5 gives 25000 before currency
                    // rounding.
                    NuevoItem.NumValor = CalculosDocumento.RedondearAMoneda(BaseRetencion * (Tasa / 100), Doc.Merlin_Modulos, Doc.Merlin_MonedaTransaccion.IntIdMoneda);
                    NuevoItem.NumValorFacturacion = Tasa;
                    Db.SetEntityState(NuevoItem, System.Data.Entity.EntityState.Modified);
                }
                else
                {
                    NuevoItem.Merlin_ConceptosFacturacion = Retencion;
                    NuevoItem.NumCantidad = BaseRetencion;
                    NuevoItem.NumValorFacturacion = Tasa;
                    NuevoItem.NumIdConcepto = Retencion.NumIdConcepto;
                    // New lines take the price list of the concept's current price.
                    NuevoItem.IntIdLista = (int)Precios.PrecioActual(Retencion.NumIdConcepto, Db).IntIdlista;
                    NuevoItem.NumCuotas = 0;
                    NuevoItem.IntVencimientos = 0;
                    NuevoItem.StrIdCr_Db = RetencionesBO.NaturalezaRetencion(Doc.Merlin_Modulos);
                    NuevoItem.StrObservacionConcepto = Retencion.StrDescripcionConcepto;
                    NuevoItem.IntTipoRegistro = 0;
                    NuevoItem.IntIdUM = null;
                    NuevoItem.NumValor = CalculosDocumento.RedondearAMoneda(BaseRetencion * (Tasa / 100), Doc.Merlin_Modulos, Doc.Merlin_MonedaTransaccion.IntIdMoneda);
                    NuevoItem.StrListaCiclos = string.Empty;
                    NuevoItem.StrUsuarioGenera = Modelos.Transaccional.Credentials.usuario;
                    NuevoItem.DatFechaGenera = Modelos.Transaccional.Credentials.FechaServidor;
                    NuevoItem.StrIdDocumento = Doc.StrIdDocumento;
                    NuevoItem.StrIdDocumentoCruce = Doc.StrIdDocumento;
                    NuevoItem.NumIdprecio = Retencion.Merlin_ListaPreciosdetalle.FirstOrDefault().NumIdPrecio;
                    NuevoItem.GrupoEmpaque = -1;
                    NuevoItem.RegistroConfirmado = true;

                    // The new line is tracked for insertion but, unlike in the fixed-value
                    // overload, it is not added to Doc.Merlin_Movimientos.
                    e.ObjetoAnalizado = NuevoItem;

                    Db.SetEntityState(NuevoItem, System.Data.Entity.EntityState.Added);
                }
                try
                {
                    Db.SaveChanges();
                }
                catch (Exception ex)
                {
                    e.AddInconsistencia(string.Format(Errores.DOCUMENTO_ErrorAgregandoRetencion, NuevoItem.StrObservacionConcepto), string.Empty, ex, default(TipoInconsistencia), GrupoInconsistencias.ProcesarRetenciones);
                }
            }
            // Earlier retention inconsistencies on the header are cleared before this state is
            // merged.
            Doc.EstadoValidar.Clean(GrupoInconsistencias.ProcesarRetenciones);
            Doc.EstadoValidar.Join(e);
            return e;
        }

        /// <summary>
        /// Inserts or updates an other-accounting-movement line on the header, matched by the
        /// header's id and the concept, and saves it.
        /// </summary>
        public EstadoProceso AgregarOtrosMovimientosContables(Merlin_Movimientos_Otros mov)
        {
            EstadoProceso EstadoOM = new EstadoProceso(mov);
            // The caller's object is copied field by field; only the copy is ever attached to the
            // context.
            Merlin_Movimientos_Otros nuevoMov = new Merlin_Movimientos_Otros();

            nuevoMov.StrIdDocumento = mov.StrIdDocumento;
            nuevoMov.NumIdConcepto = mov.NumIdConcepto;
            nuevoMov.NumValorBase = mov.NumValorBase;
            nuevoMov.NumTasa = mov.NumTasa;
            nuevoMov.NumValor = mov.NumValor;
            nuevoMov.StrObservacionConcepto = mov.StrObservacionConcepto;
            nuevoMov.StrIdCr_Db = mov.StrIdCr_Db;

            // A missing credit or debit nature is recorded, but the line is still saved.
            if (mov.StrIdCr_Db == null)
                EstadoOM.AddInconsistencia(Labels.GENERAL_Documentos, Errores.DOCUMENTO_NaturalezaCrDb);

            if (Doc.Merlin_Movimientos_Otros == null)
                Doc.Merlin_Movimientos_Otros = new System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_Otros>();

            {
                // An existing line for the header and concept only gets its value, rate and base
                // updated; its observation and nature stay as they were.
                var nMovimiento = Doc.Merlin_Movimientos_Otros.Where(x => x.StrIdDocumento == Doc.StrIdDocumento &&
                                                                        x.NumIdConcepto == mov.NumIdConcepto).FirstOrDefault();
                if (nMovimiento == null)
                {
                    Doc.Merlin_Movimientos_Otros.Add(nuevoMov);
                    Db.Entry(nuevoMov).State = System.Data.Entity.EntityState.Added;
                }
                else
                {
                    nMovimiento.NumValor = nuevoMov.NumValor;
                    nMovimiento.NumTasa = nuevoMov.NumTasa;
                    nMovimiento.NumValorBase = nuevoMov.NumValorBase;
                    Db.Entry(nMovimiento).State = System.Data.Entity.EntityState.Modified;
                }
            }

            try
            {
                Db.SaveChanges();
            }
            catch (Exception ex)
            {
                EstadoOM.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos, string.Empty, ex, default(TipoInconsistencia), GrupoInconsistencias.OtrosMovimientos);
            }
            // Unlike the retention methods, no group is cleaned first, so states from earlier
            // calls stay in Doc.EstadoValidar.
            Doc.EstadoValidar.Join(EstadoOM);
            return EstadoOM;
        }

        /// <summary>
        /// Copies every novelty line of a delivery note into the current header as a confirmed
        /// movement, with its taxes, keeping a reference to the source transaction.
        /// </summary>
        public EstadoProceso AgregarItemDesdeRemision(Merlin_MovimientoDocumentosFacturacion_Enc Remision, TipoObservacionAutomaticaItem TipoObservacion)
        {
            EstadoProceso EstadoAddItem = new EstadoProceso(Doc);
            if (Doc == null)
                EstadoAddItem.AddInconsistencia(Errores.DOCUMENTO_NoSePudoAgregarRemision, Errores.DOCUMENTO_NoSeHaCreado);
            else
            {
                // Each line is saved on its own, so a failure leaves the earlier lines inserted.
                foreach (var detalle in Remision.Merlin_Movimientos_Novedades)
                {
                    Merlin_Movimientos EsteDetalle = new Merlin_Movimientos();
                    EsteDetalle.NumIdTransaccion = 0;
                    EsteDetalle.IntIdEmpresa = Doc.IntIdEmpresa;
                    EsteDetalle.NumIdContrato = detalle.NumIdContrato;
                    EsteDetalle.IntIdDocumento = Doc.IntIdDocumento;
                    EsteDetalle.NumDocumentonumero = Doc.NumDocumentonumero;
                    EsteDetalle.StrIdDocumento = Doc.StrIdDocumento;
                    EsteDetalle.StrIdDocumentoCruce = Doc.StrIdDocumento;

                    // The source transaction and its document are kept as the reference of the new
                    // line.
                    EsteDetalle.NumIdtransaccionreferencia = detalle.NumIdTransaccion;
                    EsteDetalle.StrIdDocumentoreferencia = detalle.StrIdDocumento;

                    EsteDetalle.IntIdLista = detalle.IntIdLista;
                    EsteDetalle.NumIdprecio = detalle.NumIdprecio;
                    EsteDetalle.NumValorFacturacion = detalle.NumValorFacturacion;
                    // The expected billing value starts equal to the delivered billing value.
                    EsteDetalle.NumValorFacturacionEsperado = detalle.NumValorFacturacion;

                    EsteDetalle.IntIdConceptoTransaccional = Doc.IntIdConceptoTransaccional;
                    EsteDetalle.IntIdModulo = Doc.IntIdModulo;
                    EsteDetalle.NumIdConcepto = detalle.NumIdConcepto;
                    EsteDetalle.NumCantidad = detalle.NumCantidad;
                    EsteDetalle.NumValor = detalle.NumValor;
                    // The nature comes from the header's module, not from the source line.
                    EsteDetalle.StrIdCr_Db = Doc.Merlin_Modulos.StrIdCrDb_Detalle;
                    EsteDetalle.StrObservacionConcepto = detalle.StrObservacionConcepto;
                    EsteDetalle.NumIdProyectoCliente = detalle.NumIdProyectoCliente;
                    EsteDetalle.IntIdUM = detalle.IntIdUM;
                    EsteDetalle.NumValorDescuentoComercial = detalle.NumValorDescuentoComercial;

                    // The local value is not rounded here; 100 at a rate of 4000 gives 400000.
                    EsteDetalle.NumValorMonedaTrans = detalle.NumValor * Doc.NumValorTrm;

                    EsteDetalle.IntIdCentroDeCostos = detalle.IntIdCentroDeCostos;
                    EsteDetalle.NumIdTerceroVendedor = detalle.NumIdTerceroVendedor;
                    EsteDetalle.NumPorcentajeDescuento = detalle.NumPorcentajeDescuento;
                    EsteDetalle.NumCostoUnitaro = detalle.NumCostoUnitaro;
                    EsteDetalle.NumCostoTotal = detalle.NumCostoTotal;
                    EsteDetalle.ValorTotalImpuestos = detalle.ValorTotalImpuestos;
                    EsteDetalle.StrUsuarioGenera = Modelos.Transaccional.Credentials.usuario;
                    EsteDetalle.DatFechaGenera = DateTime.Now;
                    EsteDetalle.StrListaCiclos = string.Empty;

                    EsteDetalle.RegistroConfirmado = true;

                    Db.SetEntityState(EsteDetalle, System.Data.Entity.EntityState.Added);
                    try
                    {
                        Db.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        // The first failed insert is recorded and stops the loop, so the remaining
                        // lines are not copied.
                        EstadoAddItem.AddInconsistencia(Errores.DOCUMENTO_NoSePudoAgregarRemision, new EvvaRexException(Errores.REMISIONES_NoSePudoGuardarElDetalle, ex).Message);
                        break;
                    }

                    // The source taxes are copied only after the line's save has given it a
                    // transaction id, which each tax row needs; each tax row is saved at once.
                    if (detalle.Merlin_Movimientos_Novedades_Impuestos.Count > 0)
                    {
                        var impuestosList = new System.Collections.Generic.List<Merlin_Movimientos_Impuestos>();
                        foreach (var imp in detalle.Merlin_Movimientos_Novedades_Impuestos)
                        {
                            Merlin_Movimientos_Impuestos impuesto = new Merlin_Movimientos_Impuestos();
                            impuesto.StrIdDocumento = Doc.StrIdDocumento;
                            impuesto.NumIdTransaccion = EsteDetalle.NumIdTransaccion;
                            impuesto.NumIdConcepto = imp.NumIdConcepto;
                            impuesto.NumValor = imp.NumValor;
                            impuesto.NumValorImpuesto = imp.NumValorImpuesto;
                            impuesto.NumTasa = imp.NumTasa;
                            Db.SetEntityState(impuesto, System.Data.Entity.EntityState.Added);
                            Db.SaveChanges();
                            impuestosList.Add(impuesto);

                        }
                        EsteDetalle.Merlin_Movimientos_Impuestos = new System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_Impuestos>(impuestosList);
                    }
                    // The line is added to the header's collection so that the totals below
                    // include it.
                    Doc.Merlin_Movimientos.Add(EsteDetalle);
                }
                if (this.ModoAgregarItems == ModoDelDocumento.Interactivo)
                    Totales.Totalizar<Merlin_Movimientos>(Doc.Merlin_Movimientos, OrigenDelMovimiento.ComprasVentas);
            }
            return EstadoAddItem;
        }

        /// <summary>
        /// Draws a new document id for a module, using the given document type or, without one, the
        /// type the selector picks for the module and this station's site; it throws when neither
        /// yields a type.
        /// </summary>
        public async Task<Documento> NewDocIdByModuleAsync(int IntIdModulo, int? IdTipoDocumento = null)
        {
            int? IntIdDocumento;
            if (IdTipoDocumento != null)
                IntIdDocumento = IdTipoDocumento;
            else
                IntIdDocumento = await EngineFuncs.DocumentTypeSelectorAsync((Modules)IntIdModulo, ParametrosEmpresa.ParametrosEstacion.IdSede, DapperContextFromEfFactory.Invoke(this.Db.Database.Connection.ConnectionString));
            if (IntIdDocumento != null)
            {
                try
                {
                    return NewDocId((int)IntIdDocumento);
                }
                catch (Exception exE)
                {
                    // Failures while drawing the id are wrapped and rethrown.
                    throw new EvvaRexException(string.Empty, exE);
                }
            }
            else
            {
                throw new EvvaRexException(string.Format(Errores.DocsModuloSInAsignarIdDoc, IntIdModulo));
            }
        }

        /// <summary>
        /// Passes 0 as the document number when drawing a new id; DocEsDummie and
        /// DocIdByDocumentTypeAsync pass an existing number instead.
        /// </summary>
        public Documento NewDocId(int IntIdDocumento)
        {
            return DocumentsRepository.GetNewDocId(IntIdDocumento, 0);
        }

        /// <summary>
        /// Draws the next id of the dummie document type named by the StrDummieDoc company
        /// parameter.
        /// </summary>
        public Documento NewDocId()
        {
            return DocumentsRepository.GetNewDocId((int)ParametrosEmpresa.ParametroEmpresaToInt(nameof(ParametrosEmpresa.OtrosParametros.StrDummieDoc)), 0);
        }

        /// <summary>
        /// Builds the id of a given number for the type the selector picks; casting a null selector
        /// result to int throws InvalidOperationException.
        /// </summary>
        public async Task<Documento> DocIdByDocumentTypeAsync(Modules TipoDoc, decimal NumDocumento)
        {
            int? idTipoDocumento;
            idTipoDocumento = await EngineFuncs.DocumentTypeSelectorAsync(TipoDoc, ParametrosEmpresa.ParametrosEstacion.IdSede, DapperContextFromEfFactory.Invoke(this.Db.Database.Connection.ConnectionString));
            int IntIdDocumento = (int)idTipoDocumento;
            return DocumentsRepository.GetNewDocId(IntIdDocumento, NumDocumento);
        }

        /// <summary>
        /// Builds the id the dummie document type would give to the document's number and compares
        /// it with the document's id; a null argument falls back to Doc, and no document gives
        /// false.
        /// </summary>
        public bool DocEsDummie(IEvvaRex_vw_Documento_ConfirmarArgs doc = null)
        {
            if (doc == null)
                doc = Doc;
            Documento IdDoc = null;
            if (doc != null)
                IdDoc = DocumentsRepository.GetNewDocId((int)ParametrosEmpresa.ParametroEmpresaToInt(nameof(ParametrosEmpresa.OtrosParametros.StrDummieDoc)), (decimal)doc.NumDocumentonumero);
            if (IdDoc == null || doc == null) return false;
            return IdDoc.StrIdDocumento == doc.StrIdDocumento;
        }

        /// <summary>
        /// Opens its own context, and its own DocumentsBO with the dummie check the constructor
        /// runs, to find the header by id; an unknown id gives false because the new instance has
        /// no Doc.
        /// </summary>
        public static bool VerificarIdEsDummie(string IdDocumento)
        {
            using (var Db = EvvaRex.Modelos.Transaccional.Credentials.Db)
            {
                DocumentsBO d = new DocumentsBO(Db, ModoDelDocumento.Programatico);
                var doc = Db.Merlin_MovimientoDocumentosFacturacion_Enc.Where(x => x.StrIdDocumento == IdDocumento).FirstOrDefault();
                return d.DocEsDummie(doc);
            }
        }

        /// <summary>
        /// Devuelve el IdDoc corto
        /// </summary>
        public static string IdDocReducido(Merlin_MovimientoDocumentosFacturacion_Enc Doc, int Largo = 9)
        {
            string prefijoDocumento = Doc.Merlin_TiposDocumentos.StrPrefijoDocumento.Trim();
            // A prefix of Largo characters or more gives an empty mask.
            int espaciosRellenar = Math.Max(0, Largo - prefijoDocumento.Length);
            string ceros = new string('0', espaciosRellenar);
            // Pads the number with the zero mask; prefix FV with the default length 9 gives a
            // 7-zero mask, so number 123 becomes FV0000123.
            return $"{prefijoDocumento}{Doc.NumDocumentonumero.ToString(ceros)}";
        }

        /// <summary>
        /// Refreshes the header's exchange rate from Doc and returns it.
        /// </summary>
        public decimal Trm(int Moneda1, int Moneda2)
        {
            if (Doc != null)
                Doc.EstadoValidar.Join(MonedasHelper.UpdateTrmDoc(Doc));
            return Doc.NumValorTrm;
        }

        public decimal IdCliclo(DateTime fecha)
        {
            // Finds the accounting cycle whose date range contains the date, on a Dapper
            // connection made from Db; First throws when no cycle spans the date.
            using (var cn = Modelos.Transaccional.Credentials.DapperCxFromEfFactory(Db))
            {
                string sql = "select NumClaveCiclo " +
                    "   from Merlin_Ciclos with (nolock) " +
                    "   where @fecha between DatFechaDesde and DatFechaHasta";
                var idCiclo = cn.Query<decimal>(sql, new { fecha }).First();
                return idCiclo;

            }
        }

        /// <summary>
        /// Annuls all dummie headers of a contract in every module, unlike RemoveDummies, which is
        /// limited to one module, and merges each annulment's state into the result.
        /// </summary>
        public static async Task<EstadoProceso> DeleteDummiesByTerc(decimal idTercero)
        {
            EstadoProceso estado = new EstadoProceso(idTercero);
            using (var Db = Modelos.Transaccional.Credentials.DbNoDetectChanges)
            {
                int IdDummie = ParametrosEmpresa.ParametroEmpresaToInt(nameof(ParametrosEmpresa.OtrosParametros.StrDummieDoc)).Value;
                var Dummies = await Db.Merlin_MovimientoDocumentosFacturacion_Enc.Where
                    (x => x.NumIdContrato == idTercero && x.IntIdDocumento == IdDummie).ToListAsync();
                // Ids are listed first, and each one is annulled through its own AnularDocument.
                foreach (var IdDocumento in Dummies.Select(s => s.StrIdDocumento).ToList())
                {
                    AnularDocument anular = new AnularDocument();
                    estado.Join(await anular.AnularDocumentoAsync(IdDocumento, string.Empty, string.Empty));
                }
            }
            return estado;
        }

        /// <summary>
        /// Annuls any document through AnularDocument and returns its state unchanged.
        /// </summary>
        public async Task<EstadoProceso> AnularDocumento(string DocId)
        {
            AnularDocument anulador = new AnularDocument();
            EstadoProceso estado = await anulador.AnularDocumentoAsync(DocId, string.Empty, string.Empty);
            return estado;
        }

        /// <summary>
        /// Runs the annul script directly, only for ids that VerificarIdEsDummie recognises as
        /// dummies, and returns the affected row count, or 0 when the id is not a dummie.
        /// </summary>
        public static int AnularDocumentoDummie(string DocId)
        {
            DocumentsBO d = new DocumentsBO(EvvaRex.Modelos.Transaccional.Credentials.Db, ModoDelDocumento.Programatico);
            int rowsAffected = 0;
            if (DocumentsBO.VerificarIdEsDummie(DocId))
            {
                // Single quotes in the id are doubled before it is formatted into the script.
                string sqlAnular = string.Format(Scripts.DOCUMENTO_AnularDocumento, DocId?.Replace("'", "''"));
                rowsAffected = d.Db.Database.ExecuteSqlCommand(sqlAnular);

                if (rowsAffected >= 0)
                {
                    if (d.Doc != null)
                    {
                        if (d.Doc.StrIdDocumento == DocId)
                            d.Doc = null;
                    }
                }
            }
            return rowsAffected;
        }

        /// <summary>
        /// Confirms a document, the given one or else Doc: it picks the target type, computes
        /// retentions in programmatic mode, validates, and confirms. On success it reloads Doc as
        /// the generated document, and all issues end up in both the document's state and this
        /// instance's state.
        /// </summary>
        public async Task<EstadoProceso> ConfirmarDocumento(IEvvaRex_vw_Documento_ConfirmarArgs doc = null, int? IdTipoDocumento = null)
        {
            EstadoProceso estado = new EstadoProceso(doc);

            if (doc == null)
                doc = Doc;
            if (doc == null)
            {
                estado.AddInconsistencia(Labels.DOCUMENTO_GestorDocumentos, Errores.DOCUMENTO_NoSePudoConfirmarNoExiste, default(TipoInconsistencia), GrupoInconsistencias.ConfirmarDocumento);
                return estado;
            }
            // Clears earlier confirmation issues from the document's state so that a retry starts
            // clean.
            doc.EstadoValidar.Clean(GrupoInconsistencias.ConfirmarDocumento);

            // Without an explicit type, the document type assigned to the module is used.
            if (IdTipoDocumento == null)
            {
                if (doc.IntIdDocumentoModulo == null)
                    estado.AddInconsistencia(nameof(DocumentsBO), string.Format(Errores.DOCUMENTO_ModuloSinDocumentoAsignado, doc.StrDescripcion), default(TipoInconsistencia), GrupoInconsistencias.ConfirmarDocumento);
                else
                    IdTipoDocumento = (int)doc.IntIdDocumentoModulo;
            }
            // With neither source a second entry is added, so a document lacking a type reports
            // two confirmation inconsistencies.
            if (IdTipoDocumento == null)
                estado.AddInconsistencia(doc.StrDescripcion, string.Format(Errores.DOCUMENTO_ModuloSinDocumentoAsignado, doc.StrDescripcion), default(TipoInconsistencia), GrupoInconsistencias.ConfirmarDocumento);
            if (!estado.TieneInconsistencias)
            {
                try
                {
                    // Programmatic mode computes retentions here only when the document asks for
                    // it; interactive mode computes them as lines are added.
                    if (this.ModoAgregarItems == ModoDelDocumento.Programatico)
                        if (doc.BitDocMgr_CalcRetenciones)
                        {
                            RetencionesBO Retenciones = new RetencionesBO(Db);
                            Retenciones.CalcularRetenciones(this);
                        }
                    // Validar must run before PuedeConfirmar is read, and Confirmar runs only when
                    // validation allows it.
                    ConfirmarDocumento confirmarDocumento = new ConfirmarDocumento(doc.StrIdDocumento, (int)IdTipoDocumento, Db);
                    await confirmarDocumento.Validar();
                    // When validation does not allow confirming, a confirm inconsistency is
                    // recorded.
                    if (confirmarDocumento.PuedeConfirmar == PuedeConfirmarDocumentoStatus.PuedeConfirmar)
                    {
                        string idDocumento = await confirmarDocumento.Confirmar();
                        var NewDoc = confirmarDocumento.InfoDocGenerado;
                        estado.ObjetoAnalizadoAdjunto = NewDoc;
                        // Doc is replaced by the generated document, reloaded by its new id, and
                        // the generated document's info is attached to the state.
                        Doc = Db.Merlin_MovimientoDocumentosFacturacion_Enc.Where(d => d.StrIdDocumento == NewDoc.StrIdDocumento).FirstOrDefault();
                    }
                    else
                        estado.AddInconsistencia(doc.StrDescripcion, Errores.DOCUMENTO_NoSePudoConfirmar, default(TipoInconsistencia), GrupoInconsistencias.ConfirmarDocumento);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia(doc.StrDescripcion, Errores.DOCUMENTO_NoSePudoConfirmar, ex, default(TipoInconsistencia), GrupoInconsistencias.ConfirmarDocumento);
                }
            }
            // The state is merged into the document's own state, and that is merged into this
            // instance's state.
            doc.EstadoValidar.Join(estado);
            this.EstadoValidar.Join(doc.EstadoValidar);
            return estado;
        }

        private string TipoCrDbEnumToString(TipoCreditoDebito tipo)
        {
            // Credito gives C; every other value gives D.
            if (tipo == TipoCreditoDebito.Credito)
                return "C";
            else
                return "D";
        }

        /// <summary>
        /// Asigna la referencia al documento simulo una transaccion actualiza el campo directamente
        /// </summary>
        public void AsignarDocReferencia(string DocReferencia)
        {
            Doc.StrDocReferenciaCompras = DocReferencia;
            // The property is flagged as modified even when the context did not detect the change,
            // so the save updates that column.
            Db.Entry(Doc).Property("StrDocReferenciaCompras").IsModified = true;
            Db.SaveChanges();
        }

        /// <summary>
        /// Adds a rounding adjustment line for a positive amount in local currency, using the item
        /// set in the company parameters, with no tax calculation. A zero or negative amount
        /// returns an empty state.
        /// </summary>
        public async Task<EstadoProceso> AjusteAlPeso(decimal ValorAjuste, TipoCreditoDebito IdCrDb)
        {
            // The flag makes AddItemMovimientos store the amount only in local currency, and it is
            // cleared at the end on every path, because exceptions are caught inside.
            ProcesandoAjusteAlPeso = true;
            EstadoProceso estado = new EstadoProceso(ValorAjuste);
            if (ValorAjuste > 0)
            {
                try
                {
                    // The parameter is read twice, first as a null check and then cast to decimal;
                    // a null at either step records the same error.
                    var itemAjustePeso = ParametrosEmpresa.ParametroEmpresa(nameof(ParametrosEmpresa.OtrosParametros.IdItemAjusteAlPeso));
                    if (itemAjustePeso == null)
                    {
                        estado.AddInconsistencia(Labels.DOCUMENTO_AjusteAlPeso, Errores.CONTABILIDAD_ItemAjusteAlPesoNoAsignado, TipoInconsistencia.Error);
                    }
                    else
                    {
                        var IdItemAjustePeso = (decimal?)ParametrosEmpresa.ParametroEmpresa(nameof(ParametrosEmpresa.OtrosParametros.IdItemAjusteAlPeso));
                        if (IdItemAjustePeso == null)
                        {
                            estado.AddInconsistencia(Labels.DOCUMENTO_AjusteAlPeso, Errores.CONTABILIDAD_ItemAjusteAlPesoNoAsignado, TipoInconsistencia.Error);
                        }
                        else
                        {
                            // The adjustment is one unit with no price, discount or warehouse, and
                            // its whole amount is in ValorTotalMonedaLocal.
                            AddItemArgs argsGrabar = new AddItemArgs(Doc)
                            {
                                Item = Db.Merlin_ConceptosFacturacion.AsNoTracking().First(x => x.NumIdConcepto == (decimal)IdItemAjustePeso),
                                IdBodega = null,
                                PrecioDigitado = 0,
                                Cantidad = 1,
                                Cuotas = 0,
                                DbCr = IdCrDb,
                                ObservacionItem = string.Empty,
                                TipoDeRegistro = TipoDeRegistro.Estandar,
                                IdServicio = null,
                                IdproyectoCliente = null,
                                ValorDescuento = 0,
                                PorcentajeDescuento = 0,
                                ValorTotal = 0,
                                ValorTotalMonedaLocal = ValorAjuste,
                                RegistroConfirmado = true
                            };
                            // The item is read without tracking, so clearing its unit here only
                            // affects this line and is not saved to the item.
                            argsGrabar.Item.IntIdUM = null;

                            // Validation failures are added as a single inconsistency built from
                            // the validation state's text.
                            EstadoProceso ArgsEstado = argsGrabar.ValidarArgumentos();
                            if (!ArgsEstado.TieneInconsistencias)
                            {
                                // CalcularImpuestos false keeps taxes off the adjustment line;
                                // during the adjustment, the zero-total check in
                                // AddItemMovimientos is skipped.
                                estado.Join(await AddItemMovimientos(argsGrabar, false));
                            }
                            else
                                estado.AddInconsistencia(Labels.DOCUMENTO_AjusteAlPeso, ArgsEstado.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    var Exception = new EvvaRexException(Errores.CONTABILIDAD_ItemAjusteAlPesoNoDefinido, ex);
                    estado.AddInconsistencia(Labels.DOCUMENTO_AjusteAlPeso, Exception.Message, TipoInconsistencia.Error);
                }
            }
            ProcesandoAjusteAlPeso = false;
            return estado;
        }

        public decimal ValorAjusteAlPeso
        {
            get
            {
                return _ValorAjusteAlPeso;
            }

            set
            {
                SetProperty(ref _ValorAjusteAlPeso, value);
            }
        }

        /// <summary>
        /// Set only while AjusteAlPeso runs, and read by AddItemMovimientos.
        /// </summary>
        public bool ProcesandoAjusteAlPeso { get; set; }
        private decimal _ValorAjusteAlPeso;

        /// <summary>
        /// Returns the document type assigned to a module through its company parameter rows, and
        /// throws when there are no rows or the matching row has no type id.
        /// </summary>
        public static Merlin_TiposDocumentos TipoDocAsignadoModulo(Merlin_Modulos Modulo)
        {
            if (Modulo.Merlin_ParametrosEmpresa_x_Modulo.Count() == 0)
                throw new EvvaRexException(string.Format(Errores.DOCUMENTO_ModuloSinDocumentoAsignado, Modulo.StrDescripcion));

            // Only the first row whose module id equals the module's own is used.
            var IdTipoDocAsociado = Modulo.Merlin_ParametrosEmpresa_x_Modulo.Where(x => x.IntIdModulo == Modulo.IntIdModulo).FirstOrDefault();
            if (IdTipoDocAsociado.IntIdDocumento == null)
                throw new EvvaRexException(string.Format(Errores.DOCUMENTO_ModuloSinDocumentoAsignado, Modulo.StrDescripcion));

            return IdTipoDocAsociado.Merlin_TiposDocumentos;
        }
        #endregion Funciones y Procedimientos
    }
}
