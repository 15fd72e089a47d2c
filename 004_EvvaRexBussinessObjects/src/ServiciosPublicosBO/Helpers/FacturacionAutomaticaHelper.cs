/*
 * Builds the invoices of one public-services billing cycle in memory, then writes them to the
 * database in one transaction. Preproceso resets cyclic charge flags, validates the parameters and
 * loads base data with parallel queries. It then applies the rules (suspension filtering,
 * proration, financing projections, late interest, suspension events and taxes), numbers the
 * documents and builds the receivable entries, leaving all of it in the public lists. Confirmar
 * needs a prior Preproceso without inconsistencies; it inserts and updates everything and rolls
 * back on any exception. Most steps are cold Task objects that must be started before being waited
 * on.
 */
using AutoMapper;
using Dapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.ServiciosPublicosBO.ClasesAuxiliares;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using ListHelper = EvvaRex.Modelos.Shared.Helpers.ListHelper;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.ServiciosPublicosBO.Helpers
{
    /// <summary>
    /// Holds all preprocess state between Preproceso and Confirmar, so one instance serves one
    /// cycle run, and calling Preproceso again rebuilds that state. Each query step opens its own
    /// connection with Cx.Clone(Context), which lets the parallel loads run side by side. The
    /// writes in Confirmar all share the one transactional clone it passes down.
    /// </summary>
    public class FacturacionAutomaticaHelper
    {
        /// <summary>
        /// Constructor principal
        /// </summary>
        /// <param name="ciclo">Id del ciclo de facturación a procesar</param>
        /// <param name="tipoDoc">Id del tipo de documento</param>
        /// <param name="idConceptoTrans">Id del concepto transaccional para los cruces de cartera</param>
        /// <param name="piePagina">Texto para el pie de página del documento</param>
        /// <param name="fechaFactura">Fecha de emisión del documento</param>
        /// <param name="fechaVence">Fecha de vencimiento del documento</param>
        /// <param name="fechaRecargo">Fecha de vencimiento con recargo por mora</param>
        /// <param name="context">contexto de ejecución</param>
        public FacturacionAutomaticaHelper(decimal ciclo,
                                int tipoDoc,
                                int idConceptoTrans,
                                string piePagina,
                                DateTime fechaFactura,
                                DateTime fechaVence,
                                DateTime fechaRecargo,
                                DapperContext context)
        {
            // Progreso is not set here; AddSubtareaProgreso creates it on first use, so subtasks
            // still have a parent to attach to.
            EstadoValidar = new EstadoProceso();
            Ciclo = ciclo;
            // Preproceso awaits Parametros.LoadValues before validation or any query reads these
            // parameters.
            Parametros = new FacturacionParms(ciclo, tipoDoc, idConceptoTrans, piePagina, fechaFactura, fechaVence, fechaRecargo);
            // Starts the document-type cache empty; GetTipoDocumento fills it and
            // ActualizarConsecutivos writes back every entry.
            TiposDocumentosUsados = new List<Merlin_TiposDocumentos>();
            Context = context;
        }

        /// <summary>
        /// Constructor principal
        /// </summary>
        /// <param name="progresoTarea">Mediador del progreso de las sus tareas</param>
        /// <param name="ciclo">Id del ciclo de facturación a procesar</param>
        /// <param name="tipoDoc">Id del tipo de documento</param>
        /// <param name="idConceptoTrans">Id del concepto transaccional para los cruces de cartera</param>
        /// <param name="piePagina">Texto para el pie de página del documento</param>
        /// <param name="fechaFactura">Fecha de emisión del documento</param>
        /// <param name="fechaVence">Fecha de vencimiento del documento</param>
        /// <param name="fechaRecargo">Fecha de vencimiento con recargo por mora</param>
        /// <param name="context">contexto de ejecución</param>
        public FacturacionAutomaticaHelper(ProgresoTarea progresoTarea,
                                decimal ciclo,
                                int tipoDoc,
                                int idConceptoTrans,
                                string piePagina,
                                DateTime fechaFactura,
                                DateTime fechaVence,
                                DateTime fechaRecargo,
                                DapperContext context)
        {
            // Same setup as the other constructor, except that the caller's ProgresoTarea receives
            // every subtask added during preprocess and confirmation.
            Progreso = progresoTarea;
            EstadoValidar = new EstadoProceso();
            Ciclo = ciclo;
            Parametros = new FacturacionParms(ciclo, tipoDoc, idConceptoTrans, piePagina, fechaFactura, fechaVence, fechaRecargo);
            TiposDocumentosUsados = new List<Merlin_TiposDocumentos>();
            Context = context;
        }

        /// <summary>
        /// Bandera que indica que se ejecutó el preproceso
        /// </summary>
        public bool PreprocesoEjecutado { get; set; }

        /// <summary>
        /// Controla el progreso del preproceso y la confirmación del mismo
        /// </summary>
        public ProgresoTarea Progreso { get; set; }

        /// <summary>
        /// Control de estado de validación para cualquier proceso
        /// </summary>
        public EstadoProceso EstadoValidar { get; set; }

        /// <summary>
        /// Lista con información de los encabezados de la facturación
        /// </summary>
        public List<Merlin_MovimientoDocumentosFacturacion_Enc> FacturasEncabezados { get; set; }

        /// <summary>
        /// Lista con los detalles de la facturación en preproceso
        /// </summary>
        public List<Merlin_Movimientos> FacturasDetalle { get; set; }

        /// <summary>
        /// Lista con la información de impuestos de los items de facturación
        /// </summary>
        public List<Merlin_Movimientos_Impuestos> FacturasImpuestos { get; set; }

        /// <summary>
        /// Lista con información de cobros no ciclicos
        /// </summary>
        public List<InfoCbcContratoClass> InfoCbcContrato { get; set; }

        /// <summary>
        /// Id del ciclo a procesar
        /// </summary>
        public decimal Ciclo { get; set; }

        /// <summary>
        /// Contexto de ejecución del helper
        /// </summary>
        public DapperContext Context { get; set; }

        /// <summary>
        /// Parámetros de la facturación a procesar
        /// </summary>
        public FacturacionParms Parametros { get; set; }

        /// <summary>
        /// Lista con las desconexiones efectuadas en el ciclo a procesar
        /// </summary>
        public List<DesconexionesEfectuadosCicloClass> DesconexionesEfecutadosCiclo { get; set; }

        /// <summary>
        /// Lista con las reconexiones efectuadas en el ciclo a procesar
        /// </summary>
        public List<ReconexionesCicloClass> ReconexionesCiclo { get; set; }

        /// <summary>
        /// Lista con información básica de los contratos de ESP
        /// </summary>
        public List<InfoContratosClass> InfoContratos { get; set; }

        /// <summary>
        /// Lista con registros temporales de los impuestos incluidos en los precios
        /// </summary>
        public List<RegistrosImpuestosInlcuidosClass> RegistrosImpuestosInlcuidos { get; set; }

        /// <summary>
        /// Lista con información de las listas de precios involucradas en la facturación
        /// </summary>
        public List<ListaPreciosClass> ListaPrecios { get; set; }

        /// <summary>
        /// Lista con información de prorrateo
        /// </summary>
        public List<InfoProrrateoClass> InfoProrrateo { get; set; }

        /// <summary>
        /// Lista con eventos de suspensión
        /// </summary>
        public List<Merlin_ServiciosEfectuados> Eventos { get; set; }

        /// <summary>
        /// Lista con los id de los contratos que no cumplen con el valor mínimo de suspensión
        /// </summary>
        public List<decimal> ContratosNoCumplenTopeSuspension { get; set; }

        /// <summary>
        /// Lista con los tipos de documentos 
        /// </summary>
        public List<Merlin_TiposDocumentos> TiposDocumentosUsados { get; set; }

        /// <summary>
        /// Lista con las resoluciones de facturación encontradas
        /// </summary>
        public List<ResolucionesXDocumentoClass> ResolucionesActivas { get; set; }

        /// <summary>
        /// Lista con la cartera del módulo de negocio
        /// </summary>
        public List<Merlin_MovimientosCxC> CarteraMerlin { get; set; }

        /// <summary>
        /// Lista de cartera afectada en el módulo de cartera
        /// </summary>
        public List<EvvaRex_Cartera_Saldos> CarteraDotNet { get; set; }

        /// <summary>
        /// Lista con los items de cobros ciclicos que se encuentran inhabilitados
        /// </summary>
        public List<Merlin_CBC_Contrato> CobrosCiclicosInhabilitados { get; private set; }

        /// <summary>
        /// Lista de los items de cbc que no son ciclicos
        /// </summary>
        public List<Merlin_CBC_Contrato> CobrosNoCiclicos { get; private set; }

        //#################################  Implementaciones de métodos para procesos sincronos
        /// <summary>
        /// Procesa y deja en memoria los movimientos de facturación para confirmar
        /// </summary>
        /// <param name="idTercero">Filtro de datos para un tercero específico. Para todos los registros usar 0</param>
        /// <returns></returns>
        public async Task<EstadoProceso> Preproceso(decimal idTercero = 0)
        {
            // Parameter values are loaded first because validation and every query after it read
            // Parametros.
            await Parametros.LoadValues();
            // Clears the results of any earlier run: the flag, the inconsistencies, the cached
            // document types and the active resolutions. A repeated call starts from scratch, and
            // numbering from a previous run is not reused.
            PreprocesoEjecutado = false;
            EstadoValidar = new EstadoProceso();
            TiposDocumentosUsados = new List<Merlin_TiposDocumentos>();
            ResolucionesActivas = new List<ResolucionesXDocumentoClass>();
            using (var context = Cx.Clone(Context))
            {
                // Clears BitCobroNoCiclicoAplicado on contract charges whose rubro is configured
                // as cyclic. It runs on its own connection, outside any transaction, and before
                // validation, so it takes effect even when validation then finds inconsistencies.
                string command = "  update Merlin_CBC_Contrato " +
                                 "      set BitCobroNoCiclicoAplicado = 0 " +
                                 "      where NumRubro in (select NumRubro " +
                                 "                          from Merlin_Configuracion_CBC " +
                                 "                          where BitCiclico = 1 ) " +
                                 "      and BitCobroNoCiclicoAplicado = 1 ";
                // With idTercero 0 no contract filter is appended and every matching row is reset;
                // any other value restricts the update to NumIdContrato = idTercero.
                command += idTercero==0 ?  string.Empty: " and NumIdContrato = @NumIdContrato ";
                await context.ExecuteAsync(command, new { NumIdContrato = idTercero });
            }

            // Validation, loading and the rule chain run on a pool thread; those steps block with
            // Task.WaitAll, and this keeps the blocking off the awaiting caller.
            await Task.Factory.StartNew(() =>
            {
                // Merges the parameter checks into the fresh EstadoValidar. Any inconsistency
                // skips the whole load, leaving PreprocesoEjecutado false and FacturasDetalle as
                // it was.
                this.EstadoValidar.JoinSimple(this.VldPreprocesoParms());
                if (!this.EstadoValidar.TieneInconsistencias)
                {
                    // The detail and tax lists are created before the parallel loaders start,
                    // because those loaders lock on FacturasDetalle and append to it.
                    FacturasDetalle = new List<Merlin_Movimientos>();
                    FacturasImpuestos = new List<Merlin_Movimientos_Impuestos>();

                    CargarDatosBase();
                    // Rules run only after every base query has finished, since CargarDatosBase
                    // blocks until all its tasks complete.
                    AplicarReglasDeNegocio();
                    PreprocesoEjecutado = true;
                }
            });

            // The same EstadoValidar instance stays on the helper, and Confirmar reads it to
            // decide whether to write anything.
            return EstadoValidar;
        }

        /// <summary>
        /// Confirma los datos creados en memoria
        /// </summary>
        /// <returns></returns>
        public async Task<EstadoProceso> Confirmar()
        {
            // Nothing is written when the preprocess, or an earlier confirmation, left
            // inconsistencies; the state is returned unchanged.
            if (!this.EstadoValidar.TieneInconsistencias)
            {
                using (var context = Cx.Clone(Context))
                {
                    // The company id is read before the transaction starts and is used only by the
                    // printing procedure after the commit.
                    var idEmpresa = Cache.GetParm<int>("IntIdEmpresa", context);
                    using (IDbTransaction transaction = context.BeginTransaction())
                    {
                        try
                        {
                            this.Progreso.Ocupado = true;
                            // Identity insert is switched on only around GuardarDocumentos,
                            // because the detail lines carry NumIdTransaccion values already
                            // assigned by GenerarDocumentos. It is switched off before the next
                            // inserts, since SQL Server allows IDENTITY_INSERT on only one table
                            // per session.
                            await context.ExecuteAsync("SET IDENTITY_INSERT [dbo].[Merlin_Movimientos] ON");
                            await GuardarDocumentos(context);
                            await context.ExecuteAsync("SET IDENTITY_INSERT [dbo].[Merlin_Movimientos] OFF");
                            // Receivables and events are saved after the documents, in the same
                            // transaction, from the lists built during preprocess.
                            await GuardarCartera(context);
                            await GuardarEventos(context);
                            // The subtask has seven steps, one per update call that follows.
                            ProgresoTarea progreso = AddSubtareaProgreso("Otras tareas", 7);

                            ActualizarProgresoSubTarea(progreso, 0, "Actualizar consecutivos");
                            // Consecutives are written after the inserts, using the
                            // NumConsecutivoActual values advanced in memory for both invoices and
                            // suspension events.
                            await ActualizarConsecutivos(context);

                            ActualizarProgresoSubTarea(progreso, 0, "Actualizar financiaciones");
                            await ActualizarFinanciaciones(context);

                            ActualizarProgresoSubTarea(progreso, 0, "Actualizar remisiones");
                            await ActualizarRemisiones(context);

                            ActualizarProgresoSubTarea(progreso, 0, "Actualizar CBC");
                            await ActualizarDetalleCBC(context);

                            ActualizarProgresoSubTarea(progreso, 0, "Actualizar Contratos");
                            await ActualizarContratos(context);

                            ActualizarProgresoSubTarea(progreso, 0, "Actualizar info ciclo");
                            await ActualizarInfoCiclo(context);

                            ActualizarProgresoSubTarea(progreso, 0, "Actualizar resoluciones y operación DIAN ");
                            await ActualizarResoluciones(context);

                            // Tags the cycle's documents with the DIAN operation type for
                            // public-services billing. It runs inside the transaction, so a
                            // failure here also rolls back every insert above.
                            await DocEngine.Validations.EngineFuncs.AsignarTipoOperacionDianALoteESP(Ciclo, EvvaRexTags.TipOper_DIAN_FacturacionServiciosPublicos, context);

                            transaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            // Any exception in the steps above rolls back all of them together and
                            // is recorded as an inconsistency instead of being thrown to the
                            // caller.
                            transaction.Rollback();
                            this.EstadoValidar.AddInconsistencia("Facturacion Ciclo", "Confirmar", ex);
                        }
                        // The printing procedure runs only after a successful commit, on the same
                        // connection, for this company and cycle.
                        if (this.EstadoValidar.TieneInconsistencias == false)
                            await context.ExecuteAsync($"exec Merlin_sp_IOKernel_PagoCiclo_Impresion {idEmpresa},{this.Ciclo}");
                    }
                }
            }
            return EstadoValidar;
        }
        /// <summary>
        /// Returns a new EstadoProceso holding the parameter problems and adds nothing to the
        /// helper's own state. A null Parametros skips the other checks, and a zero cycle id skips
        /// the already-billed check. The document type is checked whatever the cycle result.
        /// </summary>
        private EstadoProceso VldPreprocesoParms()
        {
            EstadoProceso responses = new EstadoProceso();
            if (Parametros == null)
                responses.AddInconsistencia("Servicios públicos", Errors.SERVICIOSPUBLICOS_NoSeCargaronLosParametrosFacturar.Descripcion);
            else
            {
                if (Parametros.IdCiclo == 0)
                    responses.AddInconsistencia("Servicios públicos", Errors.SERVICIOSPUBLICOS_FaltaCiclo.Descripcion);
                else
                {
                    // Parametros.Ciclo is read only when IdCiclo is nonzero; a cycle already
                    // marked billed cannot be preprocessed again.
                    if (Parametros.Ciclo.BitEstadoFacturado)
                        responses.AddInconsistencia("Servicios públicos", Errors.SERVICIOSPUBLICOS_CicloYaFacturado.Descripcion);
                }
                if (Parametros.TipoDocumento == 0)
                    responses.AddInconsistencia("Servicios públicos", Errors.DOCUMENTO_DocumentoSinEspecificar.Descripcion);
            }
            return responses;
        }
        /// <summary>
        /// Starts all thirteen loaders at once and blocks until every one finishes. Three of them
        /// append to FacturasDetalle under a lock, and the others each assign their own property.
        /// WaitAll rethrows a loader failure as an AggregateException, which propagates out of
        /// Preproceso.
        /// </summary>
        private void CargarDatosBase()
        {

            var tareas = new Task[] { GetCobrosCiclicos(), GetCobrosReactivar(), GetContratosSuspendidos(),
                                        GetSuspensionesReconectadasEnCiclo(),GetInfoContratos(), GetInfoProrrateo(),
                                        GetInfoCbc(), GetEventosSuspension(), GetEncabezadosFacturas(),
                                        GetContratosNoCumplenConValorSuspension(), GetInfoCbcCobrosCiclicosInhabilitados(),
                                        GetInfoCobrosNoCiclicos(), GetRemisiones()
            };
            // The factory methods create the tasks cold, so each must be started here; waiting on
            // an unstarted Task would block indefinitely.
            foreach (var tarea in tareas) tarea.Start();
            Task.WaitAll(tareas);
        }
        /// <summary>
        /// Runs the suspension filter, both projection loads, late interest and event programming
        /// one after another on the calling thread. It does no proration, tax adjustment, document
        /// generation or receivable building.
        /// </summary>
        private void AplicarReglasDeNegocioTest()
        {
            QuitarSuspendidosBase();
            GetProyeccionesFinancierasBase(RecordTag.ExpectativaPago);
            GetProyeccionesFinancierasBase(RecordTag.ExpectativaPagoConInteres);
            CalculoInteresMoraBase();
            ProgramarEventosBase();
        }
        /// <summary>
        /// Runs the rules in dependency order and blocks after each stage. Suspended contracts lose
        /// their cyclic lines first, so proration only touches lines that will be billed.
        /// Projections, interest and events then run in parallel, taxes are computed once all lines
        /// exist, and documents are numbered last. Receivables and suspension marks are built only
        /// when nothing so far reported an inconsistency.
        /// </summary>
        private void AplicarReglasDeNegocio()
        {
            Task ejecutarTask = QuitarSuspendidos();
            ejecutarTask.Start();
            Task.WaitAll(ejecutarTask);

            ejecutarTask = Prorratear();
            ejecutarTask.Start();
            Task.WaitAll(ejecutarTask);
            
            // These four run together: the first three only append to FacturasDetalle under its
            // lock, and ProgramarEventos works on Eventos and the document-type cache.
            var tareas = new Task[] {
                GetProyeccionesFinancieras(RecordTag.ExpectativaPago),
                GetProyeccionesFinancieras(RecordTag.ExpectativaPagoConInteres),
                CalculoInteresMora(),
                ProgramarEventos()
            };
            foreach (var tarea in tareas) tarea.Start();
            Task.WaitAll(tareas.ToArray());
            
            // Taxes come after the parallel stage, so projection and interest lines added there
            // are taxed too. They also come after proration, so the tax is split from the prorated
            // amount.
            ejecutarTask = AjusteImpuestosIncluidos();
            ejecutarTask.Start();
            Task.WaitAll(ejecutarTask);

            // GenerarDocumentos needs the final line and tax values, because it totals them per
            // document and rounds the last line.
            ejecutarTask = GenerarDocumentos();
            ejecutarTask.Start();
            Task.WaitAll(ejecutarTask);

            if (!EstadoValidar.TieneInconsistencias)
            {
                // Suspension marks change headers and Eventos, while the receivable builder reads
                // FacturasDetalle, so the two work on different data. Both are skipped when
                // document generation or an earlier step reported a problem.
                var tasks = new Task[] { ActualizarIndicadoresSuspension(), GenerarMovimientoCartera() };
                foreach (var tarea in tasks) tarea.Start();
                Task.WaitAll(tasks.ToArray());
            }
        }
        /// <summary>
        /// Loads, per contract and cycle, the highest service id among disconnection events for
        /// every cycle, not just the current one; QuitarSuspendidosBase filters it down to the
        /// current cycle.
        /// </summary>
        private Task GetContratosSuspendidos()
        {
            return new Task(() =>
            {
                string cmd = " select NumIdContrato , NumClaveCiclo , max(NumIdServicio) as NumIdServicio " +
                             "   from Merlin_vw_IOKernel_ServiciosEfectuadosXCiclo " +
                             "   where BitDesconexion = 1 " +
                             "   group by NumIdContrato , NumClaveCiclo , BitDesconexion " +
                             "   order by NumIdContrato";
                using (var context = Cx.Clone(Context))
                {
                    // Queries with a single result register a subtask of 10 steps and report 10
                    // processed once the query returns.
                    var progreso = this.AddSubtareaProgreso("Contratos suspendidos", 10);
                    DesconexionesEfecutadosCiclo = context.Query<DesconexionesEfectuadosCicloClass>(cmd).ToList();
                    ActualizarProgresoSubTarea(progreso, 10);
                }
            });
        }
        /// <summary>
        /// Loads the cyclic charges to reactivate in this cycle and tags them Ciclicos like regular
        /// cyclic charges, so later rules treat both alike.
        /// </summary>
        private Task GetCobrosReactivar()
        {
            return new Task(() =>
            {
                // CamposBase supplies the shared column list, so every detail source maps onto
                // Merlin_Movimientos the same way; the cycle id is written into the text rather
                // than passed as a parameter.
                string cmd = "select " + Parametros.CamposBase +
                            "  from Merlin_vw_IOKernel_FacturacionAutom_PreprocesoCiclicos_Reactivar" +
                            $" where NumIdCicloReactivar = {Parametros.IdCiclo}";
                using (var context = Cx.Clone(Context))
                {
                    List<Merlin_Movimientos> mov = context.Query<Merlin_Movimientos>(cmd).ToList();
                    ProgresoTarea progreso = this.AddSubtareaProgreso("Reactivar", mov.Count);
                    this.MarcarRegistros(mov, RecordTag.Ciclicos, progreso);
                    // Appends under a lock because GetCobrosCiclicos and GetRemisiones add to the
                    // same list at the same time.
                    lock (FacturasDetalle)
                        FacturasDetalle.AddRange(mov);
                }

            });
        }
        /// <summary>
        /// Loads the regular cyclic charges. Through the Ciclicos tag, these are the lines that the
        /// suspension and proration rules later remove or resize.
        /// </summary>
        private Task GetCobrosCiclicos()
        {
            return new Task(() =>
            {
                string cmd = "select " + Parametros.CamposBase +
                              "   from Merlin_vw_IOKernel_FacturacionAutom_PreprocesoCiclicos";
                using (var context = Cx.Clone(Context))
                {
                    var mov = context.Query<Merlin_Movimientos>(cmd).ToList();
                    ProgresoTarea progreso = this.AddSubtareaProgreso("Cobros ciclicos", mov.Count);
                    this.MarcarRegistros(mov, RecordTag.Ciclicos, progreso);
                    lock (FacturasDetalle)
                        FacturasDetalle.AddRange(mov);
                }
            });
        }
        /// <summary>
        /// Appends forced cyclic charges without a lock. It is called only from
        /// QuitarSuspendidosBase after the suspended lines are removed, so these lines are never
        /// removed by it. Unlike the other loaders, it applies no RecordTag.
        /// </summary>
        private void GetCobrosForzados()
        {
            string cmd = "select " + Parametros.CamposBase +
                          "   from Merlin_vw_IOKernel_FacturacionAutom_PreprocesoCiclicos_Forzados ";
            using (var context = Cx.Clone(Context))
            {
                var mov = context.Query<Merlin_Movimientos>(cmd).ToList();
                FacturasDetalle.AddRange(mov);
            }
        }
        /// <summary>
        /// Finds contracts that were disconnected again after their latest reconnection, where
        /// those later disconnections belong to this cycle.
        /// </summary>
        private Task GetSuspensionesReconectadasEnCiclo()
        {
            return new Task(() =>
            {
                // First statement: one row per contract, holding the maximum of each column over
                // its reconnection events, stored in a temp table. Each column is aggregated on
                // its own, so the values may come from different events.
                string cmd = "select NumIdContrato, MAX(NumClaveCiclo) AS NumClaveCiclo, MAX(IntIdServicio) as IntIdServicio, MAX(DatFechaEfectuado) as DatFechaEfectuado, MAX(NumIdServicio) AS NumIdServicio " +
                                    "  into #Tbl_Tmp_UltimoEventoReconexion " +
                                    "  from Merlin_vw_IOKernel_ServiciosEfectuadosXCiclo " +
                                    "  where BitReconexion = 1 " +
                                    "  GROUP BY NumIdContrato " +
                                    "  order by NumIdContrato ASC \n\n";
                // Second statement: joins each contract's disconnections whose service id exceeds
                // the temp row's, so only later disconnections count. The temp table has one row
                // per contract, so the AVG of the B columns returns that row's values. HAVING
                // keeps contracts whose later disconnections average to the current cycle id; for
                // example, two later disconnections in cycle 7 return the contract when cycle 7 is
                // billed.
                cmd += "SELECT A.NumIdContrato, AVG(B.NumClaveCiclo) AS NumClaveCiclo_RX, AVG(B.IntIdServicio) as IntIdServicio_RX, MAX(B.DatFechaEfectuado) as DatFechaEfectuado_RX, AVG(B.NumIdServicio) AS NumIdServicio_RX," +
                            "MIN(A.NumClaveCiclo) AS NumClaveCiclo_DX, MIN(A.IntIdServicio) as IntIdServicio_DX, MIN(A.DatFechaEfectuado) as DatFechaEfectuado_DX, MIN(A.NumIdServicio) AS NumIdServicio_DX \n" +
                          "  FROM Merlin_vw_IOKernel_ServiciosEfectuadosXCiclo AS A INNER JOIN #Tbl_Tmp_UltimoEventoReconexion AS B \n" +
                          "      ON A.NumIdContrato = B.NumIdContrato \n" +
                          "  WHERE A.NumIdServicio > B.NumIdServicio AND A.BitDesconexion = 1 \n" +
                          "  GROUP BY A.NumIdContrato \n" +
                          $"  HAVING AVG(A.NumClaveCiclo) = {Parametros.IdCiclo} \n\n" +
                          "drop table #Tbl_Tmp_UltimoEventoReconexion \n";

                using (var context = Cx.Clone(Context))
                {
                    var progreso = this.AddSubtareaProgreso("Reconexiones ciclo", 10);
                    ReconexionesCiclo = context.Query<ReconexionesCicloClass>(cmd).ToList();
                    ActualizarProgresoSubTarea(progreso, 10);
                }
            });
        }
        /// <summary>
        /// Loads the state flags of client contracts. The suspension filters, the first-charge
        /// update, the event warnings and the summary all look contracts up in this list.
        /// </summary>
        private Task GetInfoContratos()
        {
            return new Task(() =>
            {
                string cmd = "Select NumIdContrato , NumContratoNumero , StrNombreUsuario , BitEstadoContrato , BitEstadoSuspendido , BitEstadoInstalacion , BitEstadoTerminado , IntTipoAsociado , BitPrimerCobroGenerado , NumIdSector " +
                              "   from Merlin_Contratos " +
                              "   where BitCliente = 1 and BitEsContrato = 1";
                using (var context = Cx.Clone(Context))
                {
                    var progreso = this.AddSubtareaProgreso("Info contratos", 10);
                    InfoContratos = context.Query<InfoContratosClass>(cmd).ToList();
                    ActualizarProgresoSubTarea(progreso, 10);
                }
            });
        }
        /// <summary>
        /// Rebuilds ListaPrecios from the price ids in FacturasDetalle at call time. Prorratear and
        /// AjusteImpuestosIncluidos both call it, so the second call also covers projection and
        /// interest lines added in between. An empty id list yields an empty list without running a
        /// query with an empty IN clause.
        /// </summary>
        private void GetListaPrecios()
        {
            List<decimal> ids = FacturasDetalle.Select(s => s.NumIdprecio).Distinct().ToList();
            if (ids.Count() > 0)
            {
                // Only price rows of module 6 or module 0 are read.
                string cmd = "select IntIdLista , NumIdConcepto , NumIdPrecio , BitImpuestosIncluidos , NumIdConcepto_Impuesto , NumTasaImpuesto , IntIdModulo , NumValorFacturacion , NumValorFacturacionAntesImpuestos , NumValorImpuestoCuandoIncluido , NumValorImpuestoCuandoNoIncluido , BitProrrateable \n" +
                            "  from Merlin_vw_ListaPreciosdetalleModulo \n" +
                            "  where (IntIdModulo = 6 or IntIdModulo = 0) and NumIdprecio in (" + ListHelper.NumberListToString(ids) + ") \n";
                using (var context = Cx.Clone(Context))
                {
                    ListaPrecios = context.Query<ListaPreciosClass>(cmd).ToList();
                }
            }
            else
                ListaPrecios = new List<ListaPreciosClass>();
        }
        /// <summary>
        /// Loads the current cycle's connection, reconnection, disconnection and termination
        /// events, with neighbouring event dates, ordered by contract and date. Nothing is loaded
        /// when proration is off, and InfoProrrateo keeps its earlier value; Prorratear reads it
        /// only when proration is on.
        /// </summary>
        private Task GetInfoProrrateo()
        {
            return new Task(() =>
            {
                if (Parametros.ProRateaFraccionDeMes)
                {
                    string cmd = "select NumIdContrato,NumIdServicio,IntIdServicio,DatFechaEfectuado,BitDesconexion,BitReconexion,BitConexion,BitEsTerminado," +
                        "DatFechaDesde, DatFechaHasta,NumPriorIdServicio,NumNextIdServicio,PriorDatFechaEfectuado,NextDatFechaEfectuado, BitDesconexion_Next, BitEsTerminado_Next \n" +
                                   "  from Merlin_vw_IOKernel_ServiciosEfectuadosXCiclo \n" +
                                 $"  where NumClaveCiclo = {Parametros.IdCiclo} \n" +
                                   "      and(BitDesconexion = 1 or  BitReconexion = 1  or BitConexion = 1 or BitEsTerminado = 1) \norder by NumIdContrato , DatFechaEfectuado \n";
                    using (var context = Cx.Clone(Context))
                    {
                        var progreso = this.AddSubtareaProgreso("Info Prorrateo", 10);
                        InfoProrrateo = context.Query<InfoProrrateoClass>(cmd).ToList();
                        ActualizarProgresoSubTarea(progreso, 10);
                    }
                }
            });
        }
        /// <summary>
        /// Loads the disabled cyclic charges due to reactivate in this cycle; ActualizarDetalleCBC
        /// re-enables these same rows on confirmation.
        /// </summary>
        private Task GetInfoCbcCobrosCiclicosInhabilitados()
        {
            return new Task(() =>
            {
                string cmd = "SELECT * \n" +
                            "  FROM Merlin_CBC_Contrato \n" +
                           $"  where BitCobroCiclicloInhabilitado = 1 and NumIdCicloReactivar = {Parametros.IdCiclo} \n"; 
                using (var context = Cx.Clone(Context))
                {
                    var progreso = this.AddSubtareaProgreso("Contratos cobros Inhabilitados", 10);
                    CobrosCiclicosInhabilitados = context.Query<Merlin_CBC_Contrato>(cmd).ToList();
                    ActualizarProgresoSubTarea(progreso, 10);
                }
            });
        }
        /// <summary>
        /// Loads every non-cyclic, non-installation charge of every contract. On confirmation, only
        /// those whose contract got an invoice header are marked applied.
        /// </summary>
        private Task GetInfoCobrosNoCiclicos()
        {
            return new Task(() =>
            {
                string cmd = "SELECT * \n" +
                            "  FROM Merlin_CBC_Contrato \n" +
                            "  where NumRubro in (select NumRubro from Merlin_Configuracion_cbc where BitCiclico = 0 and BitEsInstalacion = 0) \n";
                using (var context = Cx.Clone(Context))
                {
                    var progreso = this.AddSubtareaProgreso("Cobros no ciclícos", 10);
                    CobrosNoCiclicos =  context.Query<Merlin_CBC_Contrato>(cmd).ToList();
                    ActualizarProgresoSubTarea(progreso, 10);
                }
            });
        }
        /// <summary>
        /// Loads, per contract and concept, whether the rubro is cyclic; Prorratear resizes a line
        /// only when this flag and the price's prorate flag are both set.
        /// </summary>
        private Task GetInfoCbc()
        {
            return new Task(() =>
            {
                string cmd = "SELECT Cbc.NumIdContrato, Cbc.NumIdConcepto, Cbc.BitCobroCiclicloInhabilitado, Cfg.BitCiclico \n" +
                            "  FROM Merlin_CBC_Contrato AS Cbc INNER JOIN \n" +
                            "  Merlin_Configuracion_CBC AS Cfg ON Cbc.NumRubro = Cfg.NumRubro \n";
                using (var context = Cx.Clone(Context))
                {
                    var progreso = this.AddSubtareaProgreso("Cuadro base de cobro", 10);
                    InfoCbcContrato = context.Query<InfoCbcContratoClass>(cmd).ToList();
                    ActualizarProgresoSubTarea(progreso, 10);
                }
            });
        }
        /// <summary>
        /// Loads pending remittances (novelties with no causing document yet) as detail lines,
        /// attaches their stored taxes and appends them tagged Remision. The lambda contains no
        /// await, so its body runs to its end inside the started task.
        /// </summary>
        private Task GetRemisiones()
        {
            return new Task( async() =>
            {
                using (var dpCx = Cx.Clone(Context))
                {
                    var idEmpresa = Cache.GetParm<int>("IntIdEmpresa", dpCx);
                    // The outer select list is CamposBaseRemisiones without BitEstadoSuspendido
                    // and BitEsCiclico, because the inner query does not produce those columns.
                    // The inner query takes the period dates, cycle id and service days from
                    // Parametros and sets a fixed module 6 and TRM 1. It keeps the novelty's
                    // StrIdDocumento as StrIdDocumentoreferencia, which ActualizarRemisiones later
                    // uses to link the novelty to its invoice.
                    string cmd = "select \n" +
                                   "  " + Parametros.CamposBaseRemisiones.Replace("BitEstadoSuspendido,BitEsCiclico,", "") + " \n" +
                                   "  from ( select " +
                                   "      IntIdEmpresa, NumIdContrato, IntIdDocumento, NumDocumentonumero, replicate(' ', 25) as StrIdDocumento" +
                                   "      , StrIdDocumentoCruce , StrIdDocumentoCruceOriginal , IntIdmedioPago , NumIdprecio , NumValorFacturacion ," +
                                   "      NumIdConcepto , NumCantidad ," +
                                   "      IntIdLista , NumValor , NumCuotas , IntVencimientos , StrIdCr_Db , StrObservacionConcepto , NumIdServicio ," +
                                 $"      {6} as IntIdModulo ," +
                                   "      IntTipoRegistro , StrUsuarioGenera , DatFechaGenera , " +
                                   "       cast('" + Parametros.FechaDesde.ToANSI(false) + "' as datetime) as DatFechaDesde, " +
                                   "       cast('" + Parametros.FechaHasta.ToANSI(false) + "' as datetime) as DatFechaHasta ," +
                                 $"      {Parametros.IdCiclo} as NumClaveCiclo , {Parametros.DiasEnServicioEsperados} as IntDiasEsperadosEnServicio  , " +
                                 $"      {Parametros.DiasEnServicio} as IntDiasEnServicio, NumIdTransaccion as NumIdTransaccionDefinitiva ," +
                                   "      cast(dbo.gtercp('IntIdMoneda',      NumIdContrato) as int) as IntIdMoneda, 1 as NumValorTrm , space(128) as StrEstacionDeTrabajo , " +
                                   "       StrIdDocumento as StrIdDocumentoreferencia , IntIdUm , null as IntIdUM_Opc , null as NumCantidad_Opc ," +
                                   "      NumValor as NumValorMonedaTrans , 0 as NumCostoUnitaro , 0 as NumCostoTotal , " +
                                   "      null as IntIdBodega," +
                                   "      null as IntIdMovimientoInv, " +
                                   "      space(13) as StrLote , space(13) as StrOrdenProduccion ," +
                                   "      NumIdTransaccion , " +
                                   "      0 as NumValorDescuentoComercial " +
                                   "         from Merlin_Movimientos_Novedades \n" +
                                   "         where(StrIdDocumentoCausacion = space(len(StrIdDocumentoCausacion)) or StrIdDocumentoCausacion is null) \n" +
                                $"             and IntIdEmpresa = {idEmpresa} \n" +
                                    "  ) as t1";
                    var mov = dpCx.Query<Merlin_Movimientos>(cmd).ToList();
                    ProgresoTarea progreso = this.AddSubtareaProgreso("Info remisiones", mov.Count+1);
                    this.MarcarRegistros(mov, RecordTag.Remision, progreso);
                    // Taxes are read for all pending novelties without the company filter; a tax
                    // whose transaction is not among the loaded lines is skipped below.
                    cmd = "select * \n" +
                          "  from Merlin_Movimientos_Novedades_Impuestos \n" +
                          "  where StrIdDocumento in (select StrIdDocumento \n" +
                          "                              from Merlin_Movimientos_Novedades \n" +
                          "                              where StrIdDocumentoCausacion = space(len(StrIdDocumentoCausacion)) " +
                          "                                  or StrIdDocumentoCausacion is null ) \n";
                    var imps = dpCx.Query<Merlin_Movimientos_Impuestos>(cmd).ToList();
                    // The subtask grows by one step per tax row, on top of the mov.Count + 1 steps
                    // set above.
                    progreso.NumeroTareasAProcesar += imps.Count;
                    imps.ForEach(imp =>
                    {
                        // Matches each tax to its remittance line by the novelty's transaction id.
                        // It then clears the tax's document and transaction, so GenerarDocumentos
                        // sets the invoice's values.
                        Merlin_Movimientos tmp = mov.Where(x => x.NumIdTransaccion == imp.NumIdTransaccion).FirstOrDefault();
                        if (tmp == null)
                        {
                            ActualizarProgresoSubTarea(progreso, 0);
                            return;
                        }
                        if (tmp.Merlin_Movimientos_Impuestos == null) tmp.Merlin_Movimientos_Impuestos = new ObservableCollection<Merlin_Movimientos_Impuestos>();
                        tmp.Merlin_Movimientos_Impuestos.Add(imp);
                        imp.StrIdDocumento = null;
                        imp.NumIdTransaccion = 0;
                        ActualizarProgresoSubTarea(progreso, 0);
                    });
                    // Line transaction ids are reset only after every tax has been matched, since
                    // matching depends on them; GenerarDocumentos assigns new ones.
                    mov.ForEach(tmpMov =>
                    {
                        tmpMov.NumIdTransaccion = 0;
                    });
                    ActualizarProgresoSubTarea(progreso, 0);
                    lock (FacturasDetalle)
                        FacturasDetalle.AddRange(mov);
                }
            });
        }

        /// <summary>
        /// Tags each loaded line and reports one progress update per line. An empty list sets the
        /// subtask to one step and reports once, so the subtask never has zero steps.
        /// </summary>
        private void MarcarRegistros(List<Merlin_Movimientos> mov, RecordTag tag, ProgresoTarea progreso)
        {
            if (mov.Count == 0)
            {
                progreso.NumeroTareasAProcesar = 1;
                ActualizarProgresoSubTarea(progreso, 0);
                return;
            }
            mov.ForEach(i =>
            {
                i.RecordTag = tag;
                ActualizarProgresoSubTarea(progreso, 0);
            });
        }
        /// <summary>
        /// Builds one suspension event per contract whose overdue document count reaches its
        /// suspension threshold with a positive balance. Only active, installed, not cancelled, not
        /// suspended and not terminated contracts qualify. Database functions pick the event type
        /// and document type. The document number is 0 here and is set by ProgramarEventosBase, and
        /// the creating user is a query parameter.
        /// </summary>
        private Task GetEventosSuspension()
        {
            return new Task(() =>
            {
                string cmd = "  select  NumIdContrato , " +
                            "      0 NumIdConcepto , " +
                            "      dbo.fn_TipoEventoSuspAutomPorTercero(NumIdContrato) IntIdServicio, " +
                            "      getdate()DatFechaProgramado , " +
                            "       'Suspensión programada por que tienes' + ltrim(rtrim(str(Documentos))) + ' cuenta(s) vencida(s) '  ObservacionesProgramado,  " +
                            "      0 BitEstadoServicio ,  " +
                            "      getdate() DatFechaCrea , " +
                            "      char(25) StrIdDocumentoServicio , " +
                            "      cast(0 as numeric) as NumDocumentonumero, " +
                            "      dbo.fn_TipoDocumentoPorTipoEvento(dbo.fn_TipoEventoSuspAutomPorTercero(NumIdContrato)) IntIdDocumento , " +
                            "       @StrUsuarioCrea StrUsuarioCrea, " +
                            "      0 BitImpreso , " +
                            "      0 BitestadoFacturado , " +
                            "       0 BitAnulado , " +
                            "      0 BitBajoSolicitud " +
                            "      from Merlin_vw_IOKernel_CxC_CuentasVencidas as c  " +
                            "      where c.Documentos >= c.IntVencimientosParaSuspension  " +
                            "          and NumValorSaldoTotal > 0 " +
                            "          and ExclusivoVentas = 1 " +
                            "          and NumIdContrato in ( " +
                            "              select NumIdcontrato  " +
                            "                  from Merlin_contratos  " +
                            "                  where BitEstadoContrato = 1 and  " +
                            "                      BitEstadoInstalacion = 1 and  " +
                            "                      BitEstadoAnulado = 0 and " +
                            "                      BitEstadoSuspendido = 0 and " +
                            "                      BitEstadoTerminado = 0)  \n";
                using (var context = Cx.Clone(Context))
                {
                    var progreso = this.AddSubtareaProgreso("Eventos suspensión", 10);
                    Eventos = context.Query<Merlin_ServiciosEfectuados>(cmd, new { StrUsuarioCrea = Context.UserName }).ToList();
                    ActualizarProgresoSubTarea(progreso, 10);
                }
            });
        }
        /// <summary>
        /// The list is reset to empty first, so it is never null after loading, and it is filled
        /// only when cuts are limited by value. It holds contracts whose total overdue balance is
        /// below the amount the cycle requires for a cut, for example a balance of 40000 against a
        /// required 50000.
        /// </summary>
        private Task GetContratosNoCumplenConValorSuspension()
        {
            return new Task(() =>
            {
                ContratosNoCumplenTopeSuspension = new List<decimal>();
                if (Parametros.LimitarCortesPorValor)
                {
                    string cmd = "select NumIdContrato " +
                                "   from Merlin_vw_IOKernel_CxC_CuentasVencidas " +
                                "   group by NumIdContrato " +
                                "   having sum(NumValorSaldoTotal) < dbo.fn_ValorAPagarCicloParaCorte(NumIdContrato)";
                    using (var context = Cx.Clone(Context))
                    {
                        var progreso = this.AddSubtareaProgreso("Contratos Valor suspensión", 10);
                        ContratosNoCumplenTopeSuspension = context.Query<decimal>(cmd).ToList();
                        ActualizarProgresoSubTarea(progreso, 10);
                    }
                }
            });
        }
        /// <summary>
        /// Returns the cached document type or loads it into TiposDocumentosUsados, so every caller
        /// increments the same NumConsecutivoActual. On the first load of a type that needs a
        /// resolution, it also adds that type's non-obsolete resolutions to ResolucionesActivas, or
        /// records an inconsistency when there are none. Returns null when the id does not exist.
        /// </summary>
        private Merlin_TiposDocumentos GetTipoDocumento(int tipoDoc)
        {
            var tmpDoc = TiposDocumentosUsados.Where(x => x.IntIdDocumento == tipoDoc).FirstOrDefault();
            if (tmpDoc == null)
            {
                using (var context = Cx.Clone(Context))
                {
                    string cmd = "  select *       from Merlin_TiposDocumentos" +
                                $"      where IntIdDocumento = {tipoDoc} ";
                    tmpDoc = context.Query<Merlin_TiposDocumentos>(cmd).FirstOrDefault();
                    if (tmpDoc != null)
                    {
                        this.TiposDocumentosUsados.Add(tmpDoc);
                        if (tmpDoc.BitRequiereResolucion)
                        {
                            cmd = "select * \n" +
                                    "  from Merlin_TiposDocumentos_Resoluciones  \n" +
                                    "  where IntIdResolucion in (select IntIdResolucion  \n" +
                                    "                              from Merlin_TiposDocumentos_Resoluciones_x_Documento  \n" +
                                  $"                              where IntIdDocumento = {tipoDoc})  \n" +
                                    "  and BitObsoleta = 0 \n";
                            var res = context.Query<Merlin_TiposDocumentos_Resoluciones>(cmd).ToList();
                            if (res.Count == 0)
                                EstadoValidar.AddInconsistencia("Facturacion Ciclo", " " + tmpDoc.StrNombreDocumento.Trim() + ":   " + Errors.DOCUMENTO_NoHayResolucionFacturacionDisponible.Descripcion);
                            else
                            {
                                var tmp = new ResolucionesXDocumentoClass()
                                {
                                    TipoDocumento = tmpDoc,
                                    Resoluciones = new List<Merlin_TiposDocumentos_Resoluciones>(res)
                                };
                                this.ResolucionesActivas.Add(tmp);
                            }
                        }
                    }
                }
            }
            return tmpDoc;
        }
        /// <summary>
        /// Builds one candidate invoice header per non-terminated contract, whether or not it has
        /// lines; GenerarDocumentos later drops headers without lines. Dates are formatted as ANSI
        /// text and cast in SQL, and a database function picks each contract's document type. The
        /// observation, user and workstation are passed as parameters.
        /// </summary>
        private Task GetEncabezadosFacturas()
        {
            return new Task(() =>
            {
                using (var context = Cx.Clone(Context))
                {
                    // The generation timestamp comes from the server's clock, not the local one.
                    string hoy = SrvFuncs.NowOnServer(context).ToANSI(false);
                    string fFactura = Parametros.FechaFactura.ToANSI(false);
                    string fVence = Parametros.FechaVence.ToANSI(false);
                    string fRecargo = Parametros.FechaRecargo.ToANSI(false);
                    int monedaLocal = Cache.GetParm<int>("IntIdMoneda", context);
                    string cmd = "select IntIdEmpresa, \n" +
                                 "  NumIdContrato, \n" +
                                $"  {Parametros.IdCiclo} NumIdCiclo ,  \n" +
                                 "  dbo.fn_TipoDocumentoFactAutomPorTercero(NumIdContrato) as IntIdDocumento,  \n" +
                                 "  0 as NumDocumentoNumero , \n" +
                                 "  '' as StrIdDocumento, \n" +
                                 "  0 as NumValor_CR, \n" +
                                 "  0 as NumValor_DB, \n" +
                                 "  @StrObservacionDocumento as StrObservacionDocumento , \n" +
                                 "  0 as BitEstadoImpreso, \n" +
                                 "  0 as IntNumeroCopias, \n" +
                                 "  0 as BitEstadoAnulado, \n" +
                                 "  6 as IntIdModulo, \n" +
                                $"  cast('{fFactura}' as datetime ) as DatFechaDocumento, \n" +
                                 "  @StrUsuarioGenera as StrUsuarioGenera,  \n" +
                                $"  cast('{hoy}' as datetime ) as DatFechaGenera, \n" +
                                $"  cast('{fVence}' as datetime ) as DatFechaVencimiento, \n" +
                                $"  cast('{fRecargo}' as datetime ) as DatFechaPagoConRecargo, \n" +
                                 "  null as StrUsuarioModifica, \n" +
                                 "  null as DatFechaModifica, \n" +
                                 "  IntIdMoneda,  \n" +
                                $"  {monedaLocal} as IntIdMonedaLocal, \n" +
                                 "  IntIdListaPrecios as IntIdlista, \n" +
                                $"  {Parametros.NumValorTrm} as NumValorTrm , \n" +
                                 "  @StrEstacionDeTrabajo as StrEstacionDeTrabajo, \n" +
                                $"  {Parametros.IdConceptoTrans} as IntIdConceptoTransaccional, \n" +
                                 "  IdInmueble, \n" +
                                $"  {Parametros.IdCiclo} as IdCicloFacturaESP, \n" +
                                 "  cast(0 as bit) as MarcadoParaCorte \n" +
                                 "  from ( \n" +
                                 "          select IntIdempresa , NumIdContrato , IntIdMoneda , IntIdListaPrecios , IdInmueble \n" +
                                 "              from Merlin_Contratos \n" +
                                 "              where BitEsContrato = 1 and BitEstadoTerminado = 0 \n" +
                                 "       ) as T1 \n" +
                                 "  order by NumIdContrato";
                    var progreso = this.AddSubtareaProgreso("Encabezados Facturas", 10);
                    FacturasEncabezados = context.Query<Merlin_MovimientoDocumentosFacturacion_Enc>(cmd, new
                    {
                        StrObservacionDocumento = Parametros.Observaciones.Trim(),
                        StrUsuarioGenera = Context.UserName,
                        StrEstacionDeTrabajo = context.Credentials.MachineName
                    }).ToList();
                    ActualizarProgresoSubTarea(progreso, 10);
                }
            });
        }
        /// <summary>
        /// Removes the cyclic lines of contracts disconnected in this cycle whose two latest events
        /// up to this cycle are disconnections from different cycles. For example, [disconnection
        /// in cycle 5, disconnection in cycle 4] removes them when billing cycle 5, while
        /// [disconnection in 5, reconnection in 4] keeps them. It runs one query per contract.
        /// </summary>
        private void ContratosSuspEnPeriodoConSuspensionPrevia(List<decimal> contratosSuspCiclo)
        {
            var res = new List<decimal>();
            using (var context = Cx.Clone(Context))
            {
                foreach (decimal c in contratosSuspCiclo)
                {
                    string cmd = "select top 2 *" +
                                "    from Merlin_vw_IOKernel_ServiciosEfectuadosXCiclo " +
                                "        where NumClaveCiclo <= @NumClaveCiclo " +
                                "            and NumIdContrato = @NumIdContrato " +
                                "        order by DatFechaEfectuado desc ";
                    var desc = context.Query<DesconexionesEfectuadosCicloClass>(cmd, new { NumClaveCiclo = this.Ciclo, NumIdContrato = c }).ToList();
                    // Fewer than two events means there is no previous suspension, so the contract
                    // keeps its lines.
                    if (desc.Count == 2)
                    {
                        if (desc.First().BitDesconexion && desc.Last().BitDesconexion && desc.First().NumClaveCiclo != desc.Last().NumClaveCiclo)
                            res.Add(c);
                    }
                }


                // Iterates a copy of the matching lines, so removing from FacturasDetalle does not
                // disturb the enumeration; only Ciclicos lines are removed.
                this.FacturasDetalle.Where(x => res.Contains(x.NumIdContrato)).ToList().ForEach(mov =>
                {
                    if (mov.RecordTag == RecordTag.Ciclicos)
                        this.FacturasDetalle.Remove(mov);
                });
            }
        }
        /// <summary>
        /// Refreshes ListaPrecios, splits FacturasDetalle into pages of 500 lines and computes
        /// taxes for the pages in parallel. Each page holds different lines, so no two tasks write
        /// the same line, and all tasks only read ListaPrecios.
        /// </summary>
        private Task AjusteImpuestosIncluidos()
        {
            return new Task(() =>
            {
                var indics = new List<RecordTag>() { RecordTag.Remision, RecordTag.MovimientoFacturado };
                List<decimal> preciosSelect = FacturasDetalle.Where(x => indics.Contains(x.RecordTag)).Select(s => s.NumIdprecio).Distinct().ToList();
                var tasks = new List<Task>();
                GetListaPrecios();
                FacturasDetalle.GetPages(500).ForEach((List<Merlin_Movimientos> mov) =>
                    tasks.Add(ProcesarImpuestos(mov))
                );
                foreach (var tarea in tasks) tarea.Start();
                Task.WaitAll(tasks.ToArray());
            });
        }
        /// <summary>
        /// Each RedondearAMoneda call is waited on inside the ForEach, so the tax values are
        /// complete when this task completes.
        /// </summary>
        private Task ProcesarImpuestos(List<Merlin_Movimientos> lstMov)
        {
            return new Task(() =>
            {
                // impIncluido is shared by all lines of this page, but it is set from the current
                // price just before each use.
                var impIncluido = false;
                var monedaLocal = Cache.GetParm<int>("IntIdMoneda", Context);
                // Goes price by price and updates the page's lines with that price id. A price
                // with a zero rate creates no tax row, so its lines keep any taxes they already
                // had.
                ListaPrecios.ForEach(precio =>
                {
                    if (precio.NumTasaImpuesto > 0)
                    {
                        lstMov.Where(x => x.NumIdprecio == precio.NumIdPrecio).ToList().ForEach(mov =>
                        {
                            // Remittance lines are skipped because GetRemisiones already attached
                            // their stored taxes.
                            if (mov.RecordTag != RecordTag.Remision)
                            {
                                impIncluido = precio.BitImpuestosIncluidos;
                                if (impIncluido)
                                {
                                    // When the tax is included, the unit price is set to the
                                    // pre-tax value; the net/tax split below works from the line
                                    // amount, which may already be prorated.
                                    mov.NumValorFacturacion = precio.NumValorFacturacionAntesImpuestos;
                                }
                                Merlin_Movimientos_Impuestos impuesto = new Merlin_Movimientos_Impuestos()
                                {
                                    NumIdConcepto = mov.NumIdConcepto,
                                    NumIdConcepto_Impuesto = precio.NumIdConcepto_Impuesto,
                                    NumValor = mov.NumValor,
                                    NumTasa = precio.NumTasaImpuesto,
                                    NumValorImpuesto = 0
                                };
                                // Rates are stored as percentages, so 19 becomes 0.19.
                                var tasa = Convert.ToDecimal(precio.NumTasaImpuesto) / 100;
                                if (impIncluido)
                                {
                                    // Worked example at 19%: a gross line of 11900 becomes a net
                                    // 11900 / 1.19 = 10000 after rounding to the local currency,
                                    // and the tax is 11900 - 10000 = 1900. NumValorMonedaTrans is
                                    // recomputed from the net with the cycle TRM.
                                    var valor = mov.NumValor;
                                    decimal vlrTemp = Funcs.RedondearAMoneda(mov.NumValor / (1 + tasa), monedaLocal, Context).GetAwaiter().GetResult();
                                    decimal tmpValor = vlrTemp;
                                    mov.NumValor = tmpValor;
                                    mov.NumValorMonedaTrans = mov.NumValor * Parametros.NumValorTrm;
                                    impuesto.NumValor = tmpValor;
                                    // This is computed as gross minus net, so the tax amount is
                                    // stored as a positive number when the tax is included in the
                                    // price.
                                    impuesto.NumValorImpuesto = valor - tmpValor;
                                }
                                else
                                {
                                    // Tax added on top: a net 10000 at 19% gives 1900 after
                                    // rounding, and the line value stays 10000.
                                    impuesto.NumValorImpuesto = Funcs.RedondearAMoneda(mov.NumValor * tasa, monedaLocal, Context).GetAwaiter().GetResult();
                                }
                                // Replaces any earlier tax collection, so each taxed
                                // non-remittance line ends up with exactly one tax row.
                                mov.Merlin_Movimientos_Impuestos = new ObservableCollection<Merlin_Movimientos_Impuestos>() { impuesto };
                            }

                        });
                    }
                });
            });
        }
        /// <summary>
        /// When proration is on, shrinks each contract's cyclic prorateable charges by the days it
        /// was out of service. When it is off, it removes the cyclic lines of every currently
        /// suspended contract instead.
        /// </summary>
        private Task Prorratear()
        {
            return new Task(() =>
            {
                if (Parametros.ProRateaFraccionDeMes)
                {
                    GetListaPrecios();
                    InfoProrrateo.Select(s => s.NumIdContrato).Distinct().ToList().ForEach(idContrato =>
                    {
                        // Each contract starts at the parameter's full service days and loses the
                        // out-of-service days of each of its events in this cycle.
                        DateTime tmpFechaDesde = DateTime.Now, tmpFechaHasta = DateTime.Now;
                        decimal diasFueraDeServicio = 0, diasEnServicio = Parametros.DiasEnServicio;
                        InfoProrrateo.Where(x => x.NumIdContrato == idContrato).ToList().ForEach(info =>
                        {
                            // A missing previous or next event falls back to the period start or
                            // end, respectively.
                            tmpFechaDesde = info.PriorDatFechaEfectuado ?? info.DatFechaDesde;
                            tmpFechaHasta = info.NextDatFechaEfectuado ?? info.DatFechaHasta;
                            // A reconnection or connection counts the days from the previous
                            // event, or the period start, up to itself as out of service. A
                            // disconnection or termination with no later event counts the days
                            // from itself to the period end. One followed by another event counts
                            // 0, because that next event counts the gap itself.
                            if (info.BitReconexion || info.BitConexion)
                            {
                                diasFueraDeServicio = (decimal)tmpFechaDesde.DaysBetweenDates(info.DatFechaEfectuado);
                            }
                            else
                            {
                                diasFueraDeServicio = info.NumNextIdServicio == null ? (decimal)info.DatFechaEfectuado.DaysBetweenDates(info.DatFechaHasta) : 0;
                            }
                            diasEnServicio -= diasFueraDeServicio == 0 ? 0 : diasFueraDeServicio;
                        });
                        FacturasDetalle.Where(x => x.NumIdContrato == idContrato && x.RecordTag == RecordTag.Ciclicos).ToList().ForEach(mov =>
                        {
                            // The price is matched by list and concept, and the charge
                            // configuration by contract and concept; both must exist for every
                            // cyclic line of a contract with events.
                            var precio = ListaPrecios.Where(x => x.IntIdLista == mov.IntIdLista && x.NumIdConcepto == mov.NumIdConcepto).FirstOrDefault();
                            var cbc = InfoCbcContrato.Where(x => x.NumIdContrato == idContrato && x.NumIdConcepto == mov.NumIdConcepto).FirstOrDefault();
                            if (precio.BitProrrateable && cbc.BitCiclico) 
                            {
                                mov.IntDiasEnServicio = Convert.ToInt32(diasEnServicio);
                                // Example with 30 expected days, 30 service days and 10 out of
                                // service: diasEnServicio is 20, and a 45000 charge becomes
                                // Math.Round(45000 * 20 / 30) = 30000. Had 20 been below the grace
                                // days, the value would be 0. Math.Round here rounds to a whole
                                // number, with ties going to even.
                                if (diasEnServicio < Parametros.ProRateaFraccionDeMesDiasGracia) mov.NumValor = 0;
                                else
                                {
                                    mov.NumValor = Math.Round(mov.NumValorFacturacion * diasEnServicio / Parametros.DiasEnServicioEsperados);
                                }
                                // IsSelected marks the lines that were prorated.
                                mov.IsSelected = true;
                            }
                        });
                    });
                }
                else
                {
                    // Without proration, every suspended contract loses its cyclic lines, whatever
                    // its events in the cycle.
                    EliminarTodosLosSuspendidos();
                }
            });
        }
        /// <summary>
        /// Numbers one document per header that has lines, one document type at a time. Transaction
        /// ids continue from the current maximum in Merlin_Movimientos across all documents, and
        /// consecutives come from the cached document types. For types that need a resolution, the
        /// consecutive is checked before each document, moving to another resolution when the
        /// current one no longer admits it.
        /// </summary>
        private Task GenerarDocumentos()
        {
            return new Task(() =>
            {
                ProgresoTarea progreso = this.AddSubtareaProgreso("Generar documentos", this.FacturasEncabezados.Count);
                decimal idTransaccion = 0;
                using (var context = Cx.Clone(Context))
                {
                    // Reads the current maximum once. With a maximum of 1000, a first document of
                    // three lines gets 1001 to 1003 and the next document starts at 1004.
                    // Confirmar inserts these ids explicitly under IDENTITY_INSERT.
                    idTransaccion = context.SelectMax<Merlin_Movimientos>(s => s.NumIdTransaccion).FirstOrDefault<decimal>();
                }
                List<int> lstDoc = FacturasEncabezados.Select(s => s.IntIdDocumento).Distinct().ToList();
                foreach (var tipoDoc in lstDoc)
                {
                    // When a type needs a resolution but has none, GetTipoDocumento has already
                    // added an inconsistency, and the return below stops generation for this type
                    // and any remaining ones.
                    Merlin_TiposDocumentos tmpDoc = GetTipoDocumento(tipoDoc);
                    ResolucionesXDocumentoClass tmpRes = null;
                    Merlin_TiposDocumentos_Resoluciones tmpResolucion = null;
                    if (tmpDoc.BitRequiereResolucion)
                    {
                        tmpRes = this.ResolucionesActivas.Where(x => x.TipoDocumento.IntIdDocumento == tipoDoc).FirstOrDefault();
                        if (tmpRes == null)
                            return;
                        tmpResolucion = tmpRes.GetResolucionValida();
                        // This overload checks the resolution through Context before any document
                        // of the type is numbered.
                        if (!tmpRes.ValidarConsecutivo(tmpResolucion, Context))
                        {
                            EstadoValidar.AddInconsistencia("Facturacion Ciclo", Errors.DOCUMENTO_LaResolucionIndicadaNoEsValida.Descripcion);
                            return;
                        }
                    }
                    // Headers of this type are numbered in contract order. The loop runs over this
                    // separate list, so removing a header from FacturasEncabezados inside it does
                    // not affect the iteration.
                    var facturas = FacturasEncabezados.Where(x => x.IntIdDocumento == tipoDoc).OrderBy(o => o.NumIdContrato).ToList();
                    foreach (var doc in facturas)
                    {
                        ActualizarProgresoSubTarea(progreso, 0);
                        var movXContrato = FacturasDetalle.Where(x => x.NumIdContrato == doc.NumIdContrato).ToList();
                        if (movXContrato.Count > 0)
                        {
                            if (tmpDoc.BitRequiereResolucion)
                            {
                                // Checks that the next consecutive (current + 1) fits the
                                // resolution on the invoice date. If it does not, Obsoletizar
                                // returns another resolution, which must accept the same number.
                                // When none is left or it also fails, an inconsistency is added
                                // and generation stops.
                                if (!tmpRes.ValidarConsecutivo(tmpResolucion, tmpDoc.NumConsecutivoActual + 1, Parametros.FechaFactura))
                                {
                                    tmpResolucion = tmpRes.Obsoletizar(tmpResolucion.IntIdResolucion);
                                    if (tmpResolucion == null)
                                    {
                                        EstadoValidar.AddInconsistencia("Facturacion Ciclo", tmpDoc.StrNombreDocumento.Trim() + ": " + Errors.DOCUMENTO_NoHayResolucionFacturacionDisponible.Descripcion);
                                        return;
                                    }
                                    else
                                    {
                                        if (!tmpRes.ValidarConsecutivo(tmpResolucion, tmpDoc.NumConsecutivoActual + 1, Parametros.FechaFactura))
                                        {
                                            EstadoValidar.AddInconsistencia("Facturacion Ciclo", Errors.DOCUMENTO_LaResolucionIndicadaNoEsValida.Descripcion);
                                            return;
                                        }
                                    }
                                }
                                doc.IntIdResolucion = tmpResolucion.IntIdResolucion;
                            }
                            // The consecutive is advanced in the cached type, so the next document
                            // and ActualizarConsecutivos both see the new value.
                            tmpDoc.NumConsecutivoActual++;
                            string idDoc = Modelos.DataRepository.DocumentsRepository.DocId(doc.IntIdEmpresa, tmpDoc.StrPrefijoDocumento, tmpDoc.NumConsecutivoActual);
                            doc.StrIdDocumento = idDoc;
                            doc.NumDocumentonumero = tmpDoc.NumConsecutivoActual;
                            // The header holds the same line objects, so the fields set below
                            // appear in what GuardarDocumentos inserts.
                            doc.Merlin_Movimientos = new ObservableCollection<Merlin_Movimientos>(movXContrato);

                            decimal vlrTotal = 0;
                            Merlin_Movimientos ultimoItem = null;
                            movXContrato.ForEach(det =>
                            {
                                // Each line gets the next transaction id, the document's id as
                                // both StrIdDocumento and StrIdDocumentoCruce, and the header's
                                // transaction concept, which the receivable builder requires.
                                det.NumIdTransaccion = ++idTransaccion;
                                det.NumDocumentonumero = tmpDoc.NumConsecutivoActual;
                                det.IntIdDocumento = tmpDoc.IntIdDocumento;
                                det.StrIdDocumento = idDoc;
                                det.StrIdDocumentoCruce = idDoc;
                                det.IntIdConceptoTransaccional = doc.IntIdConceptoTransaccional;
                                det.StrListaCiclos = string.Empty;
                                det.IdProduccion = $"M-{idTransaccion}";
                                vlrTotal += det.NumValor;
                                ultimoItem = det;
                                if (det.Merlin_Movimientos_Impuestos != null && det.Merlin_Movimientos_Impuestos.Count > 0)
                                    det.Merlin_Movimientos_Impuestos.ToList().ForEach(imp =>
                                    {

                                        // Taxes are collected into FacturasImpuestos, share their
                                        // line's transaction id, and their amounts count toward
                                        // the document total.
                                        FacturasImpuestos.Add(imp);
                                        imp.StrIdDocumento = idDoc;
                                        imp.NumIdTransaccion = idTransaccion;
                                        vlrTotal += imp.NumValorImpuesto;
                                    });
                            });
                            // Rounds the document total, lines plus taxes, to a whole unit with
                            // halves away from zero, and adds the difference to the last line.
                            // Example: lines of 10000.40 plus tax of 1900.35 total 11900.75, which
                            // rounds to 11901, so 0.25 is added to the last line. The receivable
                            // entries built afterwards use the adjusted value.
                            decimal redondeo = Math.Round(vlrTotal, MidpointRounding.AwayFromZero);
                            decimal tmpVlr = redondeo - vlrTotal;
                            ultimoItem.NumValor += tmpVlr;
                        }
                        else
                            FacturasEncabezados.Remove(doc);
                    }
                }
            });
        }
        /// <summary>
        /// For each suspension event, marks the contract's invoice for cut and puts the
        /// disconnection message in front of its observation. An event whose contract has no
        /// invoice gets a warning and is dropped, so it is not saved.
        /// </summary>
        private Task ActualizarIndicadoresSuspension()
        {
            return new Task(() =>
            {
                // Iterates a copy of Eventos because events without an invoice are removed from it
                // inside the loop.
                Eventos.ToList().ForEach(evento =>
                {
                    var tmpDoc = FacturasEncabezados.Where((x) => x.NumIdContrato == evento.NumIdContrato).FirstOrDefault();
                    if (tmpDoc != null)
                    {
                        // The message, separator and previous observation are joined with spaces
                        // and cut to TamMaximoObservacionDoc characters, so any text lost is from
                        // the end of the original observation.
                        tmpDoc.StrObservacionDocumento = Parametros.MensajeDesconexion + " " + Parametros.SeparadorMensajesAutomaticos + " " + tmpDoc.StrObservacionDocumento;
                        if (tmpDoc.StrObservacionDocumento.Length > Parametros.TamMaximoObservacionDoc)
                            tmpDoc.StrObservacionDocumento = tmpDoc.StrObservacionDocumento.Substring(0, Parametros.TamMaximoObservacionDoc);
                        tmpDoc.MarcadoParaCorte = true;
                        // With CorteAlVencimiento, the surcharge date moves to the due date.
                        // Otherwise both dates become the period end plus the grace days, for
                        // example the period end plus 5 days with a grace of 5. In that case
                        // DiasGraciaAntesDeCorte must have a value, since .Value is read.
                        if (Parametros.CorteAlVencimiento)
                            tmpDoc.DatFechaPagoConRecargo = tmpDoc.DatFechaVencimiento;
                        else
                        {
                            tmpDoc.DatFechaVencimiento = Parametros.FechaHasta.AddDays(Convert.ToDouble(Parametros.DiasGraciaAntesDeCorte.Value));
                            tmpDoc.DatFechaPagoConRecargo = tmpDoc.DatFechaVencimiento;
                        }
                    }
                    else
                        {
                            // The contract number for the warning comes from InfoContratos, with a
                            // direct query when the contract is not among the client contracts in
                            // that list.
                            var contrato = InfoContratos.Where(x => x.NumIdContrato == evento.NumIdContrato).FirstOrDefault();
                            if (contrato == null)
                            {
                                string cmd = "Select NumIdContrato , NumContratoNumero , StrNombreUsuario , BitEstadoContrato , BitEstadoSuspendido , BitEstadoInstalacion , BitEstadoTerminado , IntTipoAsociado , BitPrimerCobroGenerado , NumIdSector " +
                                                "   from Merlin_Contratos " +
                                                "   where NumIdContrato = @NumIdContrato";
                                using (var context = Cx.Clone(Context))
                                {
                                    contrato = context.Query<InfoContratosClass>(cmd, new { NumIdContrato = evento.NumIdContrato }).FirstOrDefault();
                                }
                            }
                            EstadoValidar.AddInconsistencia("Facturacion Ciclo", $"{Errors.SERVICIOSPUBLICOS_EventoSuspensionSinFactura.Descripcion}. {"Numero de contrato"} = {contrato.NumContratoNumero}",TipoInconsistencia.Advertencia);
                            Eventos.Remove(evento);
                        }
                });
            });
        }
        /// <summary>
        /// Builds the receivables with one of two generators chosen by
        /// ModoCompatibilidadCarteraMerlin, starting it and blocking until it ends.
        /// </summary>
        private Task GenerarMovimientoCartera()
        {
            return new Task(() =>
            {
                Task tarea = null;
                if (Parametros.ModoCompatibilidadCarteraMerlin)
                    tarea = GenerarMovimientoCarteraMerlin();
                else
                    tarea = GenerarMovimientoCarteraDotNet();
                tarea.Start();
                Task.WaitAll(tarea);
            });
        }
        /// <summary>
        /// Creates one debit receivable entry (StrIdCr_Db "D", StrTipoCobrarPagar "C") per detail
        /// line, crossed against its own document and carrying the sum of the line's taxes. A line
        /// without a transaction concept gets an inconsistency and no entry. A failure on one line
        /// is recorded and the loop moves on.
        /// </summary>
        private Task GenerarMovimientoCarteraMerlin()
        {
            return new Task(() =>
            {
                // The list is rebuilt on every run, and GuardarCartera inserts this list.
                CarteraMerlin = new List<Merlin_MovimientosCxC>();
                FacturasDetalle.ForEach(mov =>
                {
                    try
                    {
                        if (!mov.IntIdConceptoTransaccional.HasValue)
                            EstadoValidar.AddInconsistencia("", string.Format(Errors.SERVICIOSPUBLICOS_MovimientoSinConceptoTransaccional.Descripcion, mov.StrIdDocumentoreferencia));
                        else
                        {
                            CarteraMerlin.Add(new Merlin_MovimientosCxC()
                            {
                                NumIdtransaccion = mov.NumIdTransaccion,
                                IntIdempresa = mov.IntIdEmpresa,
                                NumIdContrato = mov.NumIdContrato,
                                StrCuentaDestino = string.Empty,
                                IntIdDocumento = mov.IntIdDocumento,
                                NumDocumentonumero = mov.NumDocumentonumero,
                                StrIdDocumento = mov.StrIdDocumento,
                                DatFechaGenera = mov.DatFechaGenera,
                                NumIdConcepto = mov.NumIdConcepto,
                                StrDetalleTransaccion = mov.StrObservacionConcepto,
                                NumValorImpuestos = mov.Merlin_Movimientos_Impuestos?.Sum(i => i.NumValorImpuesto) ?? 0,
                                IntTipoRegistro = mov.IntTipoRegistro,
                                NumValor = mov.NumValor,
                                StrIdCr_Db = "D",
                                IntIdDocumentoCruce = mov.IntIdDocumento,
                                NumDocumentoNumeroCruce = mov.NumDocumentonumero,
                                StrIdDocumentoCruce = mov.StrIdDocumento,
                                IntIdModulo = mov.IntIdModulo,
                                StrUsuarioCrea = Context.UserName,
                                DatFechaCrea = mov.DatFechaGenera,
                                StrUsuarioModifica = null,
                                DatFechaModifica = null,
                                IntIdConceptoTransaccional = mov.IntIdConceptoTransaccional.Value,
                                StrTipoCobrarPagar = "C"
                            });
                        }
                    }
                    catch (Exception ex) { EstadoValidar.AddInconsistencia("", Errors.SERVICIOSPUBLICOS_ErrorGenerandoCartera.Descripcion, ex); }
                });
            });
        }
        private Task GenerarMovimientoCarteraDotNet()
        {
            return new Task(() => {
                EstadoValidar.AddInconsistencia("Facturacion Ciclo", "Método no implementado {FacturacionHelper.GenerarMovimientoCarteraDotNet()}");
            });
        }
        /// <summary>
        /// Runs in the confirmation transaction. It re-enables the cyclic charges loaded as due for
        /// reactivation in this cycle, then marks as applied the non-cyclic charges of contracts
        /// that received an invoice header. Only the listed columns are updated.
        /// </summary>
        private async Task ActualizarDetalleCBC(DapperContext context)
        {
            // One server timestamp is used for every modified row.
            var date = SrvFuncs.NowOnServer(context);
            //CobrosCiclicosInhabilitados
            var fieldsToUpdate = new Merlin_CBC_Contrato().GetMemberNames(p => new
            {
                p.BitCobroCiclicloInhabilitado,
                p.NumIdCicloReactivar,
                p.BitFechaInhabilitado,
                p.StrUsuarioInhabilita,
                p.StrUsuarioModifica,
                p.DatFechaModifica
            });
            foreach (var cbc in CobrosCiclicosInhabilitados)
            {
                cbc.BitCobroCiclicloInhabilitado = false;
                cbc.NumIdCicloReactivar = null;
                cbc.BitFechaInhabilitado = null;
                cbc.StrUsuarioInhabilita = null;
                cbc.StrUsuarioModifica = Context.UserName;
                cbc.DatFechaModifica = date;
                await context.UpdateAsync(cbc, fieldsToUpdate);
            }
            //CobrosNoCiclicos
            fieldsToUpdate = new Merlin_CBC_Contrato().GetMemberNames(p => new
            {
                p.BitCobroNoCiclicoAplicado,
                p.StrUsuarioModifica,
                p.DatFechaModifica,
                p.StrUsuarioInhabilita
            });
            foreach (var cbc in CobrosNoCiclicos)
            {
                // A contract counts as invoiced when a header remains for it, since
                // GenerarDocumentos removed the headers without lines.
                var tmpIndicador = FacturasEncabezados.Where(x => x.NumIdContrato == cbc.NumIdContrato).FirstOrDefault();
                if (tmpIndicador != null)
                {
                    cbc.BitCobroNoCiclicoAplicado = true;
                    cbc.StrUsuarioModifica = Context.UserName;
                    cbc.DatFechaModifica = date;
                    await context.UpdateAsync(cbc, fieldsToUpdate);
                }
            }
        }
        /// <summary>
        /// Inserts each header, then each of its lines, then each line's taxes, one call per row.
        /// Pages of TamPaginaConfirmar only group the loop and do not batch the inserts. Progress
        /// advances once per header.
        /// </summary>
        private async Task GuardarDocumentos(DapperContext context)
        {
            ProgresoTarea progreso = this.AddSubtareaProgreso("Guardar Documentos",
                                 this.FacturasEncabezados.Count());
            var docPages = FacturasEncabezados.GetPages((int)Parametros.TamPaginaConfirmar);
            foreach (var page in docPages)
            {
                foreach (var doc in page)
                {
                    await context.InsertAsync(doc, false);
                    foreach (var mov in doc.Merlin_Movimientos)
                    {
                        await context.InsertAsync(mov, true);
                        if (mov.Merlin_Movimientos_Impuestos != null)
                        {
                            foreach (var imp in mov.Merlin_Movimientos_Impuestos)
                            {
                                await context.InsertAsync(imp, true);
                            }
                        }
                    }
                    ActualizarProgresoSubTarea(progreso);
                }
            }
        }
        /// <summary>
        /// Inserts each entry of CarteraMerlin as built in preprocess, with one progress step per
        /// entry.
        /// </summary>
        private async Task GuardarCartera(DapperContext context)
        {
            var carteraPages = CarteraMerlin.GetPages((int)Parametros.TamPaginaConfirmar);
            ProgresoTarea progreso = this.AddSubtareaProgreso("Afectando cartera", CarteraMerlin.Count);
            foreach (var page in carteraPages)
            {
                foreach (var registro in page)
                {
                    await context.InsertAsync(registro, true);
                    this.ActualizarProgresoSubTarea(progreso);
                }
            }
        }
        /// <summary>
        /// Inserts the events left after value filtering and after the removal of events without an
        /// invoice, already numbered by ProgramarEventosBase.
        /// </summary>
        private async Task GuardarEventos(DapperContext context)
        {
            ProgresoTarea progreso = this.AddSubtareaProgreso("Programando eventos", Eventos.Count);
            var eventosPages = Eventos.GetPages((int)Parametros.TamPaginaConfirmar);
            foreach (var page in eventosPages)
            {
                foreach (var evento in page)
                {
                    await context.InsertAsync(evento, false);
                    this.ActualizarProgresoSubTarea(progreso);
                }
            }
        }
        /// <summary>
        /// Writes back only NumConsecutivoActual for every cached type, covering the numbers used
        /// by both invoices and suspension events.
        /// </summary>
        private async Task ActualizarConsecutivos(DapperContext context)
        {
            foreach (var tipoDoc in TiposDocumentosUsados)
            {
                await context.UpdateAsync(tipoDoc, tipoDoc.GetMemberNames(p => p.NumConsecutivoActual));
            }
        }
        /// <summary>
        /// Sets BitPrimerCobroGenerado on contracts that had no first charge yet and now have an
        /// invoice header. The rows are read through a separate connection clone, outside the
        /// transaction, and updated through the transactional context.
        /// </summary>
        private async Task ActualizarContratos(DapperContext context)
        {
            var contratosToUpdate = new List<Merlin_Contratos>();
            var idsContratos = InfoContratos.Where(x => !x.BitPrimerCobroGenerado).Select(s => s.NumIdContrato).ToList();
            var idsContratosToUpdate = FacturasEncabezados.Where(x => idsContratos.Contains(x.NumIdContrato)).Select(s => s.NumIdContrato).ToList();
            using (var dpCx = Cx.Clone(Context))
            {
                // An empty id list skips both the query and the updates.
                if (idsContratosToUpdate.Count > 0)
                {
                    string cmd = "select * from Merlin_Contratos where NumIdContrato in (" + ListHelper.NumberListToString(idsContratosToUpdate) + ")";
                    contratosToUpdate = dpCx.Query<Merlin_Contratos>(cmd).ToList();
                    if (contratosToUpdate.Count > 0)
                    {
                        foreach (var contrato in contratosToUpdate)
                        {
                            contrato.BitPrimerCobroGenerado = true;
                            await context.UpdateAsync(contrato, contrato.GetMemberNames(p => p.BitPrimerCobroGenerado));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Marks the cycle billed and stores the billing time, the parameter document type, the
        /// lowest and highest document numbers, the users and the payment deadlines. Only the
        /// listed columns are written.
        /// </summary>
        private async Task ActualizarInfoCiclo(DapperContext context)
        {
            Parametros.Ciclo.BitEstadoFacturado = true;
            Parametros.Ciclo.DatFechaFacturado = await SrvFuncs.NowOnServerAsync(context);
            Parametros.Ciclo.IntIdDocumento = Parametros.TipoDocumento;
            // Min and Max are taken over all headers, whatever their document type.
            Parametros.Ciclo.NumDocumentoNumeroInicial = FacturasEncabezados.Select(s => s.NumDocumentonumero).Min();
            Parametros.Ciclo.NumDocumentoNumeroFinal = FacturasEncabezados.Select(s => s.NumDocumentonumero).Max();
            Parametros.Ciclo.TipUsuarioModifica = Context.UserName;
            Parametros.Ciclo.DatFechaModifica = await SrvFuncs.NowOnServerAsync(context);
            Parametros.Ciclo.StrUsuarioGenera = Context.UserName;
            Parametros.Ciclo.DatFechaLimitePago = Parametros.FechaVence;
            Parametros.Ciclo.DatFechaLimitePagoRecargo = Parametros.FechaRecargo;
            await context.UpdateAsync(Parametros.Ciclo, Parametros.Ciclo.GetMemberNames(p => new
            {
                p.BitEstadoFacturado,
                p.DatFechaFacturado,
                p.IntIdDocumento,
                p.NumDocumentoNumeroInicial,
                p.NumDocumentoNumeroFinal,
                p.TipUsuarioModifica,
                p.DatFechaModifica,
                p.DatFechaLimitePago,
                p.DatFechaLimitePagoRecargo,
                p.StrUsuarioGenera
            }));
        }
        /// <summary>
        /// Links each billed remittance back to its novelty by setting StrIdDocumentoCausacion to
        /// the invoice id. The novelty is found through StrIdDocumentoreferencia, the novelty id
        /// loaded in GetRemisiones. One batch of statements is sent per page, with single quotes in
        /// the ids doubled, and a linked novelty no longer matches the pending filter of
        /// GetRemisiones.
        /// </summary>
        private async Task ActualizarRemisiones(DapperContext context)
        {
            var paginas = FacturasDetalle.Where(x => x.RecordTag == RecordTag.Remision).ToList().GetPages(Parametros.TamPaginaConfirmar);
            foreach (var pagina in paginas)
            {
                string sentencia = String.Empty;
                foreach (var mov in pagina)
                {
                    string tmpSentencia = "update Merlin_Movimientos_Novedades " +
                                          "   set StrIdDocumentoCausacion = '" + mov.StrIdDocumento?.Replace("'", "''") + "' " +
                                          " where StrIdDocumento = '" + mov.StrIdDocumentoreferencia?.Replace("'", "''") + "'";
                    sentencia += "\n " + tmpSentencia;
                }
                await context.ExecuteAsync(sentencia);
            }
        }
        /// <summary>
        /// For each billed ExpectativaPago line, marks this cycle's payment projections for that
        /// line's contract and concept as caused by its document. One batch of statements is sent
        /// per page.
        /// </summary>
        private async Task ActualizarFinanciaciones(DapperContext context)
        {
            var paginas = FacturasDetalle.Where(x => x.RecordTag == RecordTag.ExpectativaPago).ToList().GetPages(Parametros.TamPaginaConfirmar);
            foreach (var pagina in paginas)
            {
                string sentencia = String.Empty;
                var valores = new Dictionary<string, object>();
                foreach (var mov in pagina)
                {
                    // Each statement updates the projections of its own line's contract and
                    // concept, passed as parameters.
                    int i = valores.Count / 2;
                    // valores grows by two entries per statement, so Count / 2 is the statement's
                    // index. The third line of a page sees Count 4 and uses @Contrato2 and
                    // @Concepto2.
                    string tmpSentencia = "update Merlin_ProyeccionPagos --Actualizacion de las proyecciones financieras \n" +
                                          " set StrIdDocumentoCausacion = '" + mov.StrIdDocumento?.Replace("'", "''") + "'" +
                                         $" where Merlin_ProyeccionPagos.NumIdContrato = @Contrato{i}" +
                                         $"      and Merlin_ProyeccionPagos.NumIdConcepto = @Concepto{i}" +
                                         $"      and Merlin_ProyeccionPagos.NumClaveCiclo = {Parametros.IdCiclo} ";
                    valores.Add("Contrato" + i, mov.NumIdContrato);
                    valores.Add("Concepto" + i, mov.NumIdConcepto);
                    sentencia += "\n " + tmpSentencia;
                }
                await context.ExecuteAsync(sentencia, valores);
            }
        }
        /// <summary>
        /// Writes BitObsoleta and BitActiva for every resolution loaded for the used document
        /// types, which saves the switches Obsoletizar made during GenerarDocumentos. Confirmar
        /// calls it with its transactional context.
        /// </summary>
        public async Task ActualizarResoluciones(DapperContext connection)
        {
            foreach (var resXDoc in ResolucionesActivas)
            {
                foreach (var resolucion in resXDoc.Resoluciones)
                {
                    await connection.UpdateAsync(resolucion, resolucion.GetMemberNames(p => new
                    {
                        p.BitObsoleta,
                        p.BitActiva
                    }));
                }
            }
        }


        /// <summary>
        /// Agrega una subtarea a la tarea de progreso de proceso. Si la tarea no existe se crea
        /// </summary>
        /// <param name="descripcion">Mensaje que describe la sub tarea</param>
        /// <param name="steps">numero de pasos de la subtarea</param>
        /// <returns>Una instancia con SubProgreso</returns>
        private ProgresoTarea AddSubtareaProgreso(string descripcion, int steps)
        {
            // Creates the parent progress object on first use, so helpers built without a mediator
            // still get subtasks.
            if (this.Progreso == null) this.Progreso = new ProgresoTarea();
            return this.Progreso.AddSubTask(descripcion, steps);
        }
        /// <summary>
        /// Actualiza el progreso del subproceso
        /// </summary>
        /// <param name="progreso">Una instancia de la subtarea a actualizar</param>
        /// <param name="tareasProcesadas">Número de tareas que se procesaron</param>
        /// <param name="descripcion">Mensaje descriptivo del subproceso</param>
        private void ActualizarProgresoSubTarea(ProgresoTarea progreso, int tareasProcesadas = 0, string descripcion = null)
        {
            // Does nothing when either progress object is null.
            if (this.Progreso != null && progreso != null) this.Progreso.ActualizarProgreso(progreso, tareasProcesadas, descripcion);
        }

        /// <summary>
        /// Summarises the in-memory lines per contract: item total, tax total, their sum, and the
        /// contract's number, name and sector. It reads FacturasDetalle, so it needs a completed
        /// Preproceso. Contracts missing from InfoContratos get an inconsistency and keep only
        /// their item and tax totals. Sectors are read without locks on a separate connection.
        /// </summary>
        public List<ResumenPreprocesoClass> ResumenPreproceso()
        {
            using (var context = Cx.Clone(Context))
            {
                var sectores = context.Select<Merlin_Sectores>().WithNoLock().ToList();
                // Example: a contract with lines of 10000 and 5000 and one tax of 1900 gives
                // ValorItems 15000, ValorImpuestos 1900 and, once the contract is found,
                // ValorTotal 16900.
                var ret = FacturasDetalle.GroupBy(g => g.NumIdContrato).Select(s => new ResumenPreprocesoClass()
                {
                    IdTercero = s.First().NumIdContrato,
                    ValorItems = s.Sum(vlr => vlr.NumValor),
                    ValorImpuestos = s.Sum(imp => imp.Merlin_Movimientos_Impuestos == null ? 0 : imp.Merlin_Movimientos_Impuestos.Sum(imp2 => imp2.NumValorImpuesto))
                }).ToList();
                ret.ForEach(doc =>
                {
                    var ter = InfoContratos.Where(x => x.NumIdContrato == doc.IdTercero).FirstOrDefault();
                    if (ter != null)
                    {
                        doc.NumeroContrato = ter.NumContratoNumero;
                        doc.Nombre = ter.StrNombreUsuario;
                        doc.ValorTotal = doc.ValorItems + doc.ValorImpuestos;
                        doc.IdSector = ter.NumIdSector;
                        doc.NombreSector = sectores.Where(x => x.NumIdSector == ter.NumIdSector).FirstOrDefault().StrNombreSector;
                    }
                    else
                        this.EstadoValidar.AddInconsistencia("", string.Format(Errors.SERVICIOSPUBLICOS_TerceroNoEncontrado.Descripcion, doc.IdTercero));

                });
                return ret;
            }
        }

        /// <summary>
        /// Removes the cyclic lines of suspended contracts. With NoFacturarSuspendidosEnElMes,
        /// every currently suspended contract loses them. Otherwise only suspended contracts that
        /// were not disconnected in this cycle and not reconnected then disconnected again in it
        /// lose them, followed by the previous-suspension check for those disconnected in this
        /// cycle. Forced charges are loaded afterwards in both branches, so these removals never
        /// reach them.
        /// </summary>
        private void QuitarSuspendidosBase()
        {
            if (Parametros.NoFacturarSuspendidosEnElMes)
            {
                EliminarTodosLosSuspendidos();
            }
            else
            {
                List<Merlin_Movimientos> lstTMP = new List<Merlin_Movimientos>();
                var contratosSuspendidos = InfoContratos.Where(x => x.BitEstadoSuspendido).Select(s => s.NumIdContrato).Distinct().ToList();
                // This cycle's disconnections are kept for
                // ContratosSuspEnPeriodoConSuspensionPrevia. Contracts listed here, and those in
                // ReconexionesCiclo, keep their cyclic lines at this stage.
                var desconexionesCiclo = DesconexionesEfecutadosCiclo.Where(x => x.NumClaveCiclo == Parametros.IdCiclo).Select(s => s.NumIdContrato).Distinct().OrderBy(o => o).ToList();
                var contratosSuspendidosyReconectados = ReconexionesCiclo.Select(s => s.NumIdContrato).Distinct().OrderBy(o => o).ToList();
                lstTMP = FacturasDetalle.Where(x => contratosSuspendidos.Contains(x.NumIdContrato) && !desconexionesCiclo.Contains(x.NumIdContrato) && !contratosSuspendidosyReconectados.Contains(x.NumIdContrato)).ToList();
                lstTMP.ForEach(mov =>
                {
                    if (mov.RecordTag == RecordTag.Ciclicos)
                        FacturasDetalle.Remove(mov);
                });
                ContratosSuspEnPeriodoConSuspensionPrevia(desconexionesCiclo);
            }
            GetCobrosForzados();
        }
        /// <summary>
        /// Loads this cycle's financing projections, with or without interest depending on the
        /// mode, and appends them tagged with that mode. The system price list replaces each line's
        /// list, and fn_IdPrecio resolves the price id per concept on that list, so the later tax
        /// lookup uses system-list prices. Failures become an inconsistency instead of an
        /// exception.
        /// </summary>
        private void GetProyeccionesFinancierasBase(RecordTag modo)
        {
            try
            {
                using (var context = Cx.Clone(Context))
                {
                    int idListaSistema = context.Query<int>(" select IntIdLista from Merlin_ListasPrecios where BitListaSistema = 1 ").FirstOrDefault();
                    // Replace rewrites every occurrence of NumIdPrecio and IntIdLista in the
                    // shared column list, so those names must appear there only as the plain
                    // columns.
                    string campos = Parametros.CamposBase.Replace("NumIdPrecio", $"dbo.fn_IdPrecio({idListaSistema},NumIdConcepto) as NumIdPrecio").Replace("IntIdLista", $" {idListaSistema} as IntIdLista");
                    string proc = "Merlin_vw_IOKernel_FacturacionAutom_PreprocesoProyecciones";
                    if (modo == RecordTag.ExpectativaPagoConInteres) proc = "Merlin_vw_IOKernel_FacturacionAutom_PreprocesoProyecciones_Intereses";
                    string cmd = "  select " + campos +
                                "      from " + proc +
                                $"      where NumClaveCiclo = {Parametros.IdCiclo} \n";
                    var lstMov = context.Query<Merlin_Movimientos>(cmd).ToList();
                    var progreso = this.AddSubtareaProgreso("Financiaciones", lstMov.Count);
                    this.MarcarRegistros(lstMov, modo, progreso);
                    lock (FacturasDetalle)
                        FacturasDetalle.AddRange(lstMov);
                }
            }
            catch (Exception ex) { EstadoValidar.AddInconsistencia("Facturacion Ciclo", $"GetProyeccionesFinancieras", ex); }
        }
        /// <summary>
        /// With a global rate, both the concept and the rate must be above zero. Otherwise each
        /// missing value is reported, while a value that is present but not above zero adds neither
        /// lines nor a message. Without a global rate, interest is loaded per item. Any exception
        /// is reported with its message.
        /// </summary>
        private void CalculoInteresMoraBase()
        {
            try
            {
                if (Parametros.UsarTasaInteresGlobal)
                {
                    if (Parametros?.IdConceptoInteresGlobal > 0 && Parametros?.TasaInteresMoraGlobal > 0)
                    {
                        GetInteresMoraGlobalBase();
                    }
                    else
                    {
                        if (!Parametros.IdConceptoInteresGlobal.HasValue) EstadoValidar.AddInconsistencia("Servicios públicos", Errors.SERVICIOSPUBLICOS_ConceptoInteresMoraGlobal.Descripcion);
                        if (!Parametros.TasaInteresMoraGlobal.HasValue) EstadoValidar.AddInconsistencia("Servicios públicos", Errors.SERVICIOSPUBLICOS_TasaInteresMoraGlobal.Descripcion);
                    }
                }
                else GetInteresMoraPorItemBase();
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia("Servicios públicos", "Error al calcular el interés de mora: " + ex.Message);
            }
        }
        /// <summary>
        /// Loads per-item late interest lines from the view and tags them InteresMora.
        /// </summary>
        private void GetInteresMoraPorItemBase()
        {
            string cmd = "select " + Parametros.CamposBase +
              "   from Merlin_vw_IOKernel_FacturacionAutom_PreprocesoInteresesMora";
            using (var context = Cx.Clone(Context))
            {
                var mov = context.Query<Merlin_Movimientos>(cmd).ToList();
                ProgresoTarea progreso = this.AddSubtareaProgreso("Preproceso Interes mora", mov.Count);
                this.MarcarRegistros(mov, RecordTag.InteresMora, progreso);
                lock (FacturasDetalle)
                    FacturasDetalle.AddRange(mov);
            }
        }
        /// <summary>
        /// Loads global late interest into a temp table, excluding base concepts listed in
        /// Merlin_ParametrosEmpresa_ExcepcionesMoraGlobal. It returns only rows with a positive
        /// value and drops the table, all in one batch on one connection, since a temp table lives
        /// only in its session. The module id is passed as a parameter.
        /// </summary>
        private void GetInteresMoraGlobalBase()
        {
            string cmd = "select " +
                         "IntIdEmpresa, NumIdContrato, IntIdDocumento, NumDocumentonumero, StrIdDocumento, StrIdDocumentoCruce, StrIdDocumentoCruceOriginal, IntIdmedioPago, NumIdprecio, NumValorFacturacion, NumIdConcepto, NumCantidad, IntIdLista, NumValor, NumCuotas, IntVencimientos, StrIdCr_Db, StrObservacionConcepto, NumIdServicio, " +
                        $"@m_IntIdModulo as IntIdModulo, IntTipoRegistro , StrUsuarioGenera , DatFechaGenera , DatFechaDesde , DatFechaHasta , BitEstadoSuspendido , BitEsCiclico , NumClaveCiclo , IntDiasEnServicio , IntDiasEsperadosEnServicio , NumIdTransaccionDefinitiva , IntIdmoneda , NumValorTrm , StrEstacionDeTrabajo , StrIdDocumentoreferencia , IntIdUM , IntIdUM_Opc , NumCantidad_Opc , NumValorMonedaTrans , NumCostoUnitaro , NumCostoTotal , IntIdBodega , IntIdMovimientoInv , StrLote , StrOrdenProduccion , NumValorDescuentoComercial \n" +
                         "  into #tmp_InteresesMoraglobal \n" +
                         "  from Merlin_vw_IOKernel_FacturacionAutom_PreprocesoInteresesMoraGlobal \n" +
                         "  where NumIdConceptoBase not in (select NumIdConcepto from Merlin_ParametrosEmpresa_ExcepcionesMoraGlobal) \n \n";
            cmd += "  select * from #tmp_InteresesMoraglobal where NumValor > 0 \n\n";
            cmd += "drop table #tmp_InteresesMoraglobal \n\n";
            using (var context = Cx.Clone(Context))
            {
                var mov = context.Query<Merlin_Movimientos>(cmd, new { m_IntIdModulo = (int)Modules.VentasFacturaAutomatica }).ToList();
                ProgresoTarea progreso = this.AddSubtareaProgreso("Interés moratorio", mov.Count);
                this.MarcarRegistros(mov, RecordTag.InteresMora, progreso);
                lock (FacturasDetalle)
                    FacturasDetalle.AddRange(mov);
            }
        }
        /// <summary>
        /// When cuts are limited by value, drops the events of contracts below the threshold, then
        /// numbers the remaining events per document type from the cached consecutives.
        /// </summary>
        private void ProgramarEventosBase()
        {
            try
            {
                if (Parametros.LimitarCortesPorValor)
                {
                    // Iterates a copy because events are removed from Eventos inside the loop.
                    Eventos.Where(x => ContratosNoCumplenTopeSuspension.Contains(x.NumIdContrato)).ToList().ForEach(evento =>
                    {
                        Eventos.Remove(evento);
                    });
                }
                //Actualiza los consecutivos de los eventos de suspensión
                Eventos.Select(s => s.IntIdDocumento).Distinct().ToList().ForEach(tipoDoc =>
                {
                    Merlin_TiposDocumentos doc = GetTipoDocumento(tipoDoc);
                    Eventos.Where(x => x.IntIdDocumento == tipoDoc).ToList().ForEach(evento =>
                    {
                        // Example: a type at consecutive 120 with three events gives numbers 121,
                        // 122 and 123 and leaves the cache at 123. This runs before
                        // GenerarDocumentos, so an invoice of the same type would continue at 124.
                        doc.NumConsecutivoActual += 1;
                        evento.NumDocumentonumero = doc.NumConsecutivoActual;
                        evento.StrIdDocumento = Modelos.DataRepository.DocumentsRepository.DocId(doc.IntIdEmpresa, doc.StrPrefijoDocumento, evento.NumDocumentonumero);
                    });
                });
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia("Servicios públicos", "Error al programar eventos: " + ex.Message);
            }
        }
        /// <summary>
        /// Returns the suspension filter as a cold task that AplicarReglasDeNegocio starts; the
        /// wrappers below follow the same pattern.
        /// </summary>
        private Task QuitarSuspendidos()
        {
            Task proceso = new Task(() =>
            {
                QuitarSuspendidosBase();
            });
            return proceso;
        }
        /// <summary>
        /// Removes every Ciclicos line of contracts flagged suspended in InfoContratos, iterating a
        /// copy; lines with other tags, such as remittances, projections and interest, stay.
        /// </summary>
        private void EliminarTodosLosSuspendidos()
        {
            var contratosSuspendidos = InfoContratos.Where(x => x.BitEstadoSuspendido).Select(s => s.NumIdContrato).ToList();
            this.FacturasDetalle.Where(x => contratosSuspendidos.Contains(x.NumIdContrato)).ToList().ForEach(mov =>
            {
                if (mov.RecordTag == RecordTag.Ciclicos)
                    this.FacturasDetalle.Remove(mov);
            });
        }
        /// <summary>
        /// Wraps the projection load for one mode, so both modes can run as parallel tasks.
        /// </summary>
        private Task GetProyeccionesFinancieras(RecordTag modo)
        {
            Task tarea = new Task(() =>
            {
                GetProyeccionesFinancierasBase(modo);
            });
            return tarea;
        }
        /// <summary>
        /// Wraps the late interest calculation as a cold task for the parallel stage.
        /// </summary>
        private Task CalculoInteresMora()
        {
            Task tarea = new Task(() =>
            {
                CalculoInteresMoraBase();
            });
            return tarea;
        }
        private Task GetInteresMoraGlobal()
        {
            return new Task(() =>
            {
                GetInteresMoraGlobalBase();
            });
        }
        private Task GetInteresMoraPorItem()
        {
            return new Task(() =>
            {
                GetInteresMoraPorItemBase();
            });
        }
        /// <summary>
        /// Wraps event programming as a cold task for the parallel stage.
        /// </summary>
        private Task ProgramarEventos()
        {
            Task tarea = new Task(() =>
            {
                ProgramarEventosBase();
            });
            return tarea;
        }

    }
}
