/*
 * Turns one billing document into accounting entries, as an abstract base whose subclasses supply
 * the per-category posting steps. ContabilizarDocumento resets nothing itself; it expects
 * CargarVariablesContables to have run first, then sorts the document's movements into categories
 * and hands each list to an abstract step. Each step returns an EstadoProceso that is joined into
 * EstadoContabilizar. Individual entries go through AsentarRegistroContable to a single-currency
 * or multi-currency behavior chosen per document. After a debit/credit balance check,
 * GuardarRegistroContable marks the document as posted and saves it, unless running in preview
 * mode.
 */
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Attributes;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Runtime.CompilerServices;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Common.Extensions;
using Dapper;
using EvvaRex.BussinessObjects;



namespace EvvaRex.ContabilidadBO
{
    /// <summary>
    /// Template for document posting: the non-abstract methods fix the order and validation, and
    /// subclasses fill in how each category (items, taxes, withholdings, advances, cash,
    /// receivables, deferrals) is posted.
    /// </summary>
    [IsSecuredAttribute("Contabilizar", SecurityModules.Documentos, "Contabilizar* Asienta los registros contables de un documento")]
    public abstract class Contabilizador : EvvaRexBase, IContabilizar
    {

        #region Propiedades

        /// <summary>
        /// Backing field for AsentarRegistro; it is assigned only inside ContabilizarDocumento, so
        /// any posting done before that call has no behavior to delegate to.
        /// </summary>
        private IAsentarRegistroBehavior _AsentarRegistro;

        /// <summary>
        /// Este es mi contexto de entities
        /// </summary>
        public EvvaRexEntities db { get; set; }
        /// <summary>
        /// Este es el documento que estoy contabilizando
        /// </summary>
        public Merlin_MovimientoDocumentosFacturacion_Enc DocumentoLocal { get; set; }
        /// <summary>
        /// Este es el estado resultante luego de analizar el documento
        /// </summary>
        public EstadoProceso EstadoContabilizar { get; set; }
        /// <summary>
        /// Loaded from the company parameter in CargarVariablesContables; this class does not read
        /// it, so it is there for subclasses.
        /// </summary>
        public bool InventarioPermanente { get; set; }
        /// <summary>
        /// Loaded from the company parameter in CargarVariablesContables and not read by this
        /// class.
        /// </summary>
        public bool IgnorarReglaClasificarCostoGasto { get; set; }
        /// <summary>
        /// Days between the document date and its due date, set in ContabilizarDocumento before any
        /// posting step runs.
        /// </summary>
        public int PlazoCartera { get; set; }
        /// <summary>
        /// Replaced with a new, empty instance on every CargarVariablesContables call.
        /// </summary>
        public RubrosContabilizados SubTotalesTipo { get; set; }

        /// <summary>
        /// Set to the trimmed document number in ContabilizarDocumento before the posting steps
        /// run.
        /// </summary>
        public string IdComprobante { get; set; }
        /// <summary>
        /// ID del lote de contabilización en el que deben quedar contabilizados estos documentos.
        /// </summary>
        public decimal IdLote { get { return 2; } set { } }
        /// <summary>
        /// Contabilizar en 'previsualizacion'?
        /// </summary>
        public bool PreviewMode { get; set; }

        /// <summary>
        /// Starts empty on each CargarVariablesContables call; when the totals do not balance, the
        /// first entry belonging to this document receives the imbalance error.
        /// </summary>
        public List<IMovimientoContable> DetalleContabilizar { get; set; }

        /// <summary>
        /// Lote en el que se guardaran los movimientos contables
        /// </summary>
        public Merlin_LotesContabilizados LoteContable { get; set; }

        /// <summary>
        /// Informacion para actualizar los saldos de inventario
        /// </summary>
        public ResumenTipoMovimientoInventario ResumenInventario { get; set; }
        #endregion

        #region Campos
        /// <summary>
        /// The balance check compares these two totals after all steps have run; they are reset to
        /// zero in CargarVariablesContables, and nothing in this class adds to them.
        /// </summary>
        public Decimal TotalValorDebito { get; set; }
        public Decimal TotalValorCredito { get; set; }
        #endregion

        /// <summary>
        /// The posting strategy that AsentarRegistroContable delegates to; ContabilizarDocumento
        /// replaces it for each document based on the transaction currency.
        /// </summary>
        public IAsentarRegistroBehavior AsentarRegistro
        {
            get { return _AsentarRegistro; }
            set { _AsentarRegistro = value; }
        }

        #region Constructores

        /// <summary>
        /// Inicializa una instancia del objeto <see cref="Contabilizador"/>
        /// </summary>
        public Contabilizador()
        {
            // Passes null, so the initial EstadoProceso is created with no analyzed object;
            // ContabilizarDocumento fills that in later.
            CargarVariablesContables(null);
        }

        /// <summary>
        /// Inicializa una instancia del objeto <see cref="Contabilizador"/>
        /// </summary>
        /// <param name="Doc">Documento que se asentara.</param>
        /// <param name="previewmode">Define si la operacion se hara de manera 'Previa' sin guardar cambios, este campo es para que el usuario pueda ver un preview de la contabilizacion.</param>
        public Contabilizador(Merlin_MovimientoDocumentosFacturacion_Enc Doc,bool previewmode, EvvaRexEntities dbContext,Merlin_LotesContabilizados Lote)
        {
            // Context, preview flag and lot are set before anything else because the posting run
            // below depends on them already being in place.
            db = dbContext;
            PreviewMode = previewmode;
            LoteContable = Lote; 

            // State must be reset before posting; otherwise totals, details and inconsistencies
            // from an earlier document would carry over into this one.
            CargarVariablesContables(Doc); //Hacer esto antes de contabilizar el documento.

            // The whole posting runs inside the constructor, so the abstract steps execute on the
            // derived object before its own constructor body has run; overrides must not rely on
            // fields set in that body.
            ContabilizarDocumento(Doc);

        }

        /// <summary>
        /// Establece el valor inicial de las variables que se usaran durante la contabilizacion.
        /// </summary>
        /// <param name="Doc">Documento que se contabilizara.</param>
        public void CargarVariablesContables(Merlin_MovimientoDocumentosFacturacion_Enc Doc)
        {
            // Resets every piece of per-document state so that one instance can be reused for
            // another document.
            SubTotalesTipo = new RubrosContabilizados();
            // Doc may be null, as it is from the parameterless constructor.
            EstadoContabilizar = new EstadoProceso(Doc);
            InventarioPermanente = ParametrosEmpresa.ParametroEmpresa<Boolean>("BitInventarioPermanente");
            IgnorarReglaClasificarCostoGasto = ParametrosEmpresa.ParametroEmpresa<Boolean>("IgnorarReglaClasificarCostoGasto");
            DetalleContabilizar = new List<IMovimientoContable>();
            ResumenInventario = new ResumenTipoMovimientoInventario();
            TotalValorDebito = 0;
            TotalValorCredito = 0;
        }

        #endregion

        #region Contabilizar Documento
        /// <summary>
        /// Metodo principal! Aqui inicia toda la cadena para contabilizar un documento.
        /// </summary>
        /// <param name="Documento">Documento.</param>
        public virtual EstadoProceso ContabilizarDocumento(Merlin_MovimientoDocumentosFacturacion_Enc Documento)
        {

            //actualizar la informacion del estado del documento que se anallizo.
            EstadoContabilizar.ObjetoAnalizado = Documento;
            // Documents already posted return the current status unchanged, with no inconsistency
            // added and nothing saved.
            DocumentoLocal = Documento;

            if (DocumentoLocal.Contabilizado)
            {
                return EstadoContabilizar;
            }
            

            // Only movements whose document id matches the header are taken; every category list
            // below is filtered from this one list.
            var detalle =  DocumentoLocal.Merlin_Movimientos.Where(d => d.StrIdDocumento == DocumentoLocal.StrIdDocumento).Cast<IMovimientoContable>().ToList();

            //obtener en dias el plazo de la cartera a pagar.
            DateTime Pago = (DocumentoLocal.DatFechaVencimiento.HasValue ? DocumentoLocal.DatFechaVencimiento.Value : DocumentoLocal.DatFechaDocumento.Value);
            // A document due 30 days after its document date gives 30; with no due date the due
            // date falls back to the document date, giving 0.
            PlazoCartera = ( Pago - DocumentoLocal.DatFechaDocumento.Value).Days;

            IdComprobante = DocumentoLocal.NumDocumentonumero.ToString().Trim();

            

            if (DocumentoLocal.Contabilizado)
            {
                EstadoContabilizar.AddInconsistencia(DocumentoLocal.StrIdDocumento, EvvaRex.Recursos.Lenguaje.Errores.CONTABILIDAD_DocumentoYaContabilizado);
            }
            else
            {
                // A transaction currency that differs from the company's currency parameter
                // selects the multi-currency strategy; a matching one selects the single-currency
                // strategy.
                if (DocumentoLocal.Merlin_MonedaTransaccion.IntIdMoneda != ParametrosEmpresa.ParametroEmpresa <int >( "IntIdMoneda"))
                {
                     AsentarRegistro = new AsentarRegistroContableMultiMoneda(this);
                }
                else
                {
                     AsentarRegistro = new AsentarRegistroContableMonoMoneda(this);
                }

                // CONTABILIZAR LA DOCUMENTO
                //aqui inicia todo el proceso, cada rubro del documento se analizara y contabilizara

                if (DocumentoLocal.BitEstadoAnulado)
                {
                    // A cancelled document skips every category step and gets only the single
                    // placeholder entry built by ContabilizarAnulado.
                    EstadoContabilizar.Join(ContabilizarAnulado(DocumentoLocal));
                }
                else
                {
                    // Deductions flagged as advances go here, while deductions without that flag
                    // go to ContabilizarDeducciones.
                    EstadoContabilizar.Join(ContabilizarDeduccionesComoAnticipos(detalle.Where(x => x.Merlin_ConceptosFacturacion.BitOtrosItms_Anticipos & x.Merlin_ConceptosFacturacion.IntTipoEspecialItem == (int)TiposEspecialItemFacturacion.Deducciones).ToList()));
                    EstadoContabilizar.Join(ContabilizarAnticipos(detalle.Where(x => x.Merlin_ConceptosFacturacion.BitOtrosItms_Anticipos & x.Merlin_ConceptosFacturacion.IntTipoEspecialItem == (int)TiposEspecialItemFacturacion.Anticipos).ToList()));
                    // Items exclude advance-flagged concepts, withholdings and deferred rows
                    // (IntTipoRegistro not zero).
                    EstadoContabilizar.Join(ContabilizarItems(detalle.Where(x => !x.Merlin_ConceptosFacturacion.BitOtrosItms_Anticipos & x.Merlin_ConceptosFacturacion.BitEsretencion == false & x.Merlin_ConceptosFacturacion.IntTipoEspecialItem == (int)TiposEspecialItemFacturacion.ItemFacturacion & x.IntTipoRegistro == 0 ).ToList()));
                    EstadoContabilizar.Join(ContabilizarDeducciones(detalle.Where(x => !x.Merlin_ConceptosFacturacion.BitOtrosItms_Anticipos & x.Merlin_ConceptosFacturacion.IntTipoEspecialItem == (int)TiposEspecialItemFacturacion.Deducciones).ToList()));
                    EstadoContabilizar.Join(ContabilizarRetenciones(detalle.Where(x => x.Merlin_ConceptosFacturacion.BitEsretencion == true ).ToList()));
                    // This filter omits the advance flag and the IntTipoRegistro test, so every
                    // row sent to ContabilizarItems is also sent here, as well as advance-flagged
                    // and deferred item rows.
                    EstadoContabilizar.Join(ContabilizarImpuestos(detalle.Where(x => x.Merlin_ConceptosFacturacion.BitEsretencion == false & x.Merlin_ConceptosFacturacion.IntTipoEspecialItem == (int)TiposEspecialItemFacturacion.ItemFacturacion).ToList()));
                    EstadoContabilizar.Join(ContabilizarDiferidos(detalle.Where(x =>  x.IntTipoRegistro != 0 ).ToList()));
                    // Cash and bank movements come from a separate collection on the document and
                    // are not limited by the document-id filter used for detalle.
                    EstadoContabilizar.Join(ContabilizarCajaBancos(Documento.Merlin_Movimientos_Caja.Cast<IMovimientoContable>().ToList()));

                    // Only documents that have production materials call ContabilizarMateriales,
                    // which then always records a warning for them.
                    if (DocumentoLocal.Merlin_Movimientos_Produccion.Count() > 0)
                        EstadoContabilizar.Join(ContabilizarMateriales(DocumentoLocal.Merlin_Movimientos_Produccion.ToList())); //materiales de produccion!

                    // Receivables receive the full detail list, not a filtered subset.
                    EstadoContabilizar.Join(ContabilizarCartera(detalle.ToList()));
                }


                //si los debitos y creditos no estan igualados
                if (TotalValorDebito != TotalValorCredito)
                {
                    // The imbalance error is recorded twice: once on the overall status and once
                    // on the first detail entry of this document.
                    EstadoContabilizar.AddInconsistencia("", string.Format(EvvaRex.Recursos.Lenguaje.Errores.CONTABILIDAD_DocumentoDescuadrado
                        , DocumentoLocal.StrIdDocumento, TotalValorDebito, TotalValorCredito), TipoInconsistencia.Error);

                    DetalleContabilizar.Where(x => x.StrIdDocumento == DocumentoLocal.StrIdDocumento).First().InconsistenciasContables.AddInconsistencia("", string.Format(EvvaRex.Recursos.Lenguaje.Errores.CONTABILIDAD_DocumentoDescuadrado
                        , DocumentoLocal.StrIdDocumento, TotalValorDebito, TotalValorCredito), TipoInconsistencia.Error);
                }                                                       

                // Outside preview mode any inconsistency stops the run with an exception before
                // anything is saved; the status text travels in the inner exception.
                if (EstadoContabilizar.TieneInconsistencias && !PreviewMode)
                {
                    EvvaRexException In = new EvvaRexException(EstadoContabilizar.ToString());
                    throw new EvvaRexException("", In);
                }

                //si todo sale bien los datos se guardan en los registros
                GuardarRegistroContable();                
                                                                               
            }

            return EstadoContabilizar;
        }

        /// <summary>
        /// Posts a cancelled document as one debit total entry with every value at zero, which
        /// records the cancellation without moving any balances.
        /// </summary>
        public virtual EstadoProceso ContabilizarAnulado(Merlin_MovimientoDocumentosFacturacion_Enc Doc)
        {
            var Estado = new EstadoProceso(Doc);
            var Mov = new Merlin_Movimientos();

            // The account comes from the document's transactional concept; otherwise it comes from
            // the first concept in the database that has an account; if that query fails, the
            // account is left empty.
            if (DocumentoLocal.Merlin_ConceptosTransaccionales != null)
                Mov.StrCuenta = DocumentoLocal.Merlin_ConceptosTransaccionales.StrCuentaContable;
            else
            {
                //me traigo cualquier concepto financiero que tenga cuenta contable (se utiliza ultimo recurso)
                try
                {
                    Mov.StrCuenta = db.Merlin_ConceptosTransaccionales.Where(x => !string.IsNullOrEmpty(x.StrCuentaContable)).First().StrCuentaContable;
                }
                catch (Exception)
                {
                    Mov.StrCuenta = string.Empty;
                }
            }

            Mov.StrIdDocumento = DocumentoLocal.StrIdDocumento;
            Mov.StrIdDocumentoCruce = DocumentoLocal.StrIdDocumento;
            Mov.StrTipoDetalleTotal = "T";
            Mov.IntIdEmpresa = DocumentoLocal.IntIdEmpresa;
            Mov.NumIdContrato = DocumentoLocal.NumIdContrato;
            Mov.StrNit = DocumentoLocal.Merlin_Contratos.StrNitUsuario;
            Mov.StrIdCrDb = "D";
            Mov.NumValorContable = 0;
            Mov.NumValorBase = 0;
            Mov.IntPlazo = 0;
            Mov.StrIdDocContableCruce = IdDocCruceContable(DocumentoLocal);
            Mov.NumPorcentajeImpuesto = 0;
            // The person who cancelled the document is taken as the last modifier, or the creator
            // when the document was never modified.
            var Anuladopor = (DocumentoLocal.StrUsuarioModifica != null ? DocumentoLocal.StrUsuarioModifica : DocumentoLocal.StrUsuarioGenera);
            // The date shown is the modification date when there is one, otherwise the document
            // date.
            Mov.StrDetalle = string.Format(EvvaRex.Recursos.Lenguaje.Labels.CONTABILIDAD_Anulado, Anuladopor.Trim(), (DocumentoLocal.DatFechaModifica.HasValue?DocumentoLocal.DatFechaModifica:DocumentoLocal.DatFechaDocumento));
            Mov.IntIdModulo = DocumentoLocal.IntIdModulo;

            Mov.IntIdCentroDeCostos = null;
            
            // No receivables value is passed, so the strategy receives a null ValorCartera.
            AsentarRegistroContable(Mov, Estado, null, MovimientosContablesEspeciales.NoAplica);


            return Estado;
        }

        /// <summary>
        /// Este metodo registra las inconsistencias que puedan presentarse
        /// </summary>
        /// <param name="Materiales"></param>
        /// <returns></returns>
        public virtual EstadoProceso ContabilizarMateriales(List< Merlin_Movimientos_Produccion> Materiales)
        {
            var Estado = new EstadoProceso(Materiales);

            // Any non-empty list produces a warning rather than an error, naming the document's
            // module.
            if (Materiales.Count != 0)
            {
                Estado.AddInconsistencia(DocumentoLocal.StrIdDocumento, string.Format(EvvaRex.Recursos.Lenguaje.Errores.CONTABILIDAD_MaterialesSoloProduccion, DocumentoLocal.Merlin_Modulos.StrDescripcion, EvvaRex.Recursos.Lenguaje.Errores.PregunteASoporte), TipoInconsistencia.Advertencia);
              
            }

            return Estado;
        }
       
        /// <summary>
        /// Obtiene el ID del Documento que se usa como cruce en los documentos contables.
        /// </summary>
        public string IdDocCruceContable(Merlin_MovimientoDocumentosFacturacion_Enc Doc)
        {
            // Delegates to DocumentsBO with the activity-accounting reduced-id type;
            // ContabilizarAnulado uses this value as the cross-reference document.
            return DocumentsBO.IdDocReducido(Doc, (int)TiposDocumentosReducidos.ContActividad);
        }

        /// <summary>
        /// Este metodo registra las inconsistencias que puedan presentarse
        /// </summary>
        /// <param name="Proc"></param>
        /// <returns></returns>
        public static Merlin_LotesContabilizados_Detalle RegistrarOtrasInconsistencias(Merlin_MovimientoDocumentosFacturacion_Enc Doc, EstadoProceso Proc)
        {
            // Builds a zero-value credit total row for a lot detail and attaches the given process
            // status, so inconsistencies can be stored for a document without any real entry.
            var Estado = new EstadoProceso(Doc);
            var reg = new Merlin_LotesContabilizados_Detalle();

            reg.NumIdLote = 0;
            reg.StrCuenta = "";
            reg.StrIdDocumento = Doc.StrIdDocumento;
            reg.IntIdComprobante = 0;
            reg.StrTipoDetalleTotal = "T";
            reg.StrIdDocumentoCruce = Doc.StrIdDocumento;
            reg.IntIdEmpresa = Doc.IntIdEmpresa;
            reg.NumIdContrato = Doc.NumIdContrato;
            reg.StrNit = Doc.Merlin_Contratos.StrNitUsuario;
            reg.StrIdCrDb = "C";
            reg.NumValor = 0;
            reg.NumValorBase = 0;
            reg.IntPlazo = 0;
            // Both contable ids use the document's purchase reference.
            reg.StrIdDocContable = Doc.StrDocReferenciaCompras;
            reg.StrIdDocContableCruce = Doc.StrDocReferenciaCompras;
            // The row's detail text is the text of the whole status, and the status object itself
            // is kept in InconsistenciasContables.
            reg.StrDetalle = Proc.ToString();
            reg.NumPorcentajeImpuesto = 0;
            reg.IntIdModulo = Doc.IntIdModulo;
            reg.IntIdCentroDeCostos = 0;
            reg.InconsistenciasContables = Proc;
                        
            return reg;
        }

        #endregion

        #region Metodos de Contabilizacion
        /// <summary>
        /// Each abstract step receives a list already filtered by ContabilizarDocumento, which may
        /// be empty, and returns a status that is joined into EstadoContabilizar.
        /// </summary>
        public abstract EstadoProceso ContabilizarDeduccionesComoAnticipos(List< IMovimientoContable >  Anticipos);
        public abstract EstadoProceso ContabilizarAnticipos(List<IMovimientoContable> Anticipos);
        public abstract EstadoProceso ContabilizarItems(List<IMovimientoContable> Items);
        public abstract EstadoProceso ContabilizarDeducciones(List<IMovimientoContable> Deducciones);
        public abstract EstadoProceso ContabilizarRetenciones(List<IMovimientoContable> Retenciones);
        public abstract EstadoProceso ContabilizarImpuestos(List<IMovimientoContable> Impuestos);
        public abstract EstadoProceso ContabilizarCartera(List<IMovimientoContable> TodoElmovimiento);
        public abstract EstadoProceso ContabilizarCajaBancos(List<IMovimientoContable> CajaBancos);
        public abstract EstadoProceso ContabilizarDiferidos(List<IMovimientoContable> Diferidos);


        /// <summary>
        ///  Este metodo inserta registros en el mov contable del documento(Documento o etapa de produccion)
        /// </summary>
        public virtual EstadoProceso AsentarRegistroContable(IMovimientoContable Registro, EstadoProceso Inconsistencias, decimal? ValorCartera=null, MovimientosContablesEspeciales TipoMovEspecial = MovimientosContablesEspeciales.NoAplica, [CallerMemberName] string LlamadoDesde = "")
        {   
            // Delegates to the strategy chosen in ContabilizarDocumento; CallerMemberName fills
            // LlamadoDesde with the name of the calling method, for example ContabilizarAnulado.
            return this.AsentarRegistro.AsentarRegistroContable(Registro, Inconsistencias, ValorCartera, TipoMovEspecial, LlamadoDesde);
        }

        #endregion

        #region Metodos Manejo Inconsistencias
        /// <summary>
        /// Esto guardara los registros del proceso.
        /// </summary>
        public EstadoProceso GuardarRegistroContable()
        {
            // Preview mode returns null without saving, and the document is not marked as posted.
            if (this.PreviewMode)
                return null;

            // Checks again for inconsistencies because this method is public and may be called
            // without going through ContabilizarDocumento.
            if (this.EstadoContabilizar.TieneInconsistencias)
            {
                throw new EvvaRexException(this.EstadoContabilizar.ToString());
            }

            try
            {
                // Marking the document as posted and saving it in one SaveChanges call is what
                // makes later calls to ContabilizarDocumento return early.
                DocumentoLocal.Contabilizado = true;                
                                
                this.db.Entry(DocumentoLocal).State = EntityState.Modified;
                this.db.SaveChanges();
                            
                
            }
            catch (Exception Ex)
            {
                // A save failure is recorded on the status and rethrown with the original
                // exception as its inner exception, so the caller sees both the document id and
                // the cause.
                var In = new EvvaRexException( string.Format(EvvaRex.Recursos.Lenguaje.Errores.CONTABILIDAD_NoSePudoGuardarRegistroContable, DocumentoLocal.StrIdDocumento),Ex);
                EstadoContabilizar.AddInconsistencia(DocumentoLocal.StrIdDocumento, In.Message, TipoInconsistencia.Error);
                throw In;
            }
            
            return EstadoContabilizar;
        }
        #endregion
    }
}
