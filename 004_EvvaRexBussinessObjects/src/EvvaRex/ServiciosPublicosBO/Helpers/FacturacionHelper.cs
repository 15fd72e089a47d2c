/*
 * Builds a billing cycle's utility invoices in memory, then writes them to the database in one
 * transaction. Preproceso validates the parameters, runs the loading tasks in parallel and applies
 * the billing rules in a fixed order, filling shared lists such as FacturasDetalle,
 * FacturasEncabezados, Eventos and the receivable rows; apart from one flag reset, that phase only
 * reads from the database. Confirmar inserts headers, details, taxes, receivables and events, then
 * updates consecutives, projections, remissions, charge settings, contracts, the cycle and
 * resolutions, and commits only after every step has run. EstadoValidar gathers inconsistencies
 * across both phases and decides whether later steps run. Progress is reported through
 * ProgresoTarea subtasks.
 */
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.ServiciosPublicosBO.ClasesAuxiliares;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.ServiciosPublicosBO;
using EvvaRex.BussinessObjects.ServiciosPublicosBO.Helpers;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.ServiciosPublicosBO.Helpers
{
    /// <summary>
    /// Keeps every list a run needs as public properties, so Confirmar and ResumenPreproceso read
    /// what Preproceso left on the same instance.
    /// </summary>
    public class FacturacionHelper
    {
        /// <summary>
        /// Both constructors store the context, start an empty EstadoValidar and wrap the cycle and
        /// the remaining arguments in FacturacionParms. This one leaves Progreso null, so
        /// AddSubtareaProgreso creates one on first use.
        /// </summary>
        public FacturacionHelper(decimal ciclo, int tipoDoc, int idConceptoTrans, string piePagina, DateTime fechaFactura, DateTime fechaVence, DateTime fechaRecargo, DapperContext context)
        {
            Context = context;
            EstadoValidar = new EstadoProceso();
            Ciclo = ciclo;
            Parametros = new FacturacionParms(ciclo, tipoDoc, idConceptoTrans, piePagina, fechaFactura, fechaVence,
                fechaRecargo);
            TiposDocumentosUsados = new List<Merlin_TiposDocumentos>();
        }

        /// <summary>
        /// Same setup, but with a caller-supplied ProgresoTarea that receives every subtask and
        /// that Confirmar marks Ocupado.
        /// </summary>
        public FacturacionHelper(ProgresoTarea progresoTarea, decimal ciclo, int tipoDoc, int idConceptoTrans, string piePagina, DateTime fechaFactura, DateTime fechaVence, DateTime fechaRecargo, DapperContext context)
        {
            Progreso = progresoTarea;
            Context = context;
            EstadoValidar = new EstadoProceso();
            Ciclo = ciclo;
            Parametros = new FacturacionParms(ciclo, tipoDoc, idConceptoTrans, piePagina, fechaFactura, fechaVence, fechaRecargo);
            TiposDocumentosUsados = new List<Merlin_TiposDocumentos>();
        }
        public DapperContext Context { get; set; }
        /// <summary>
        /// Reset to false at the start of each Preproceso and set to true only after the parameter
        /// checks pass and all the rules have run.
        /// </summary>
        public bool PreprocesoEjecutado { get; set; }
        public ProgresoTarea Progreso { get; set; }
        /// <summary>
        /// Collects the inconsistencies of the current run. Preproceso replaces it,
        /// AplicarReglasDeNegocio checks it before the final tasks, and Confirmar writes nothing
        /// while it holds any.
        /// </summary>
        public EstadoProceso EstadoValidar { get; set; }

        /// <summary>
        /// One header per billable contract, loaded by GetEncabezadosFacturas; GenerarDocumentos
        /// numbers them, attaches their lines and removes those that have no lines.
        /// </summary>
        public List<Merlin_MovimientoDocumentosFacturacion_Enc> FacturasEncabezados { get; set; }
        /// <summary>
        /// Every charge line of the run. Loading tasks append to it under a lock on the list
        /// itself, and later rules remove, prorate, tax and number its entries.
        /// </summary>
        public List<Merlin_Movimientos> FacturasDetalle { get; set; }
        /// <summary>
        /// Filled by GenerarDocumentos with each tax row it stamps, in document order.
        /// </summary>
        public List<Merlin_Movimientos_Impuestos> FacturasImpuestos { get; set; }
        public List<InfoCbcContratoClass> InfoCbcContrato { get; set; }

        public decimal Ciclo { get; set; }

        public FacturacionParms Parametros { get; set; }

        /// <summary>
        /// Per contract and cycle, the disconnections loaded by GetContratosSuspendidos;
        /// QuitarSuspendidos uses those of earlier cycles.
        /// </summary>
        public List<DesconexionesEfectuadosCicloClass> DesconexionesEfecutadosCiclo { get; set; }
        public List<ReconexionesCicloClass> ReconexionesCiclo { get; set; }
        public List<InfoContratosClass> InfoContratos { get; set; }
        public List<RegistrosImpuestosInlcuidosClass> RegistrosImpuestosInlcuidos { get; set; }
        public List<ListaPreciosClass> ListaPrecios { get; set; }
        public List<InfoProrrateoClass> InfoProrrateo { get; set; }
        public List<Merlin_ServiciosEfectuados> Eventos { get; set; }
        /// <summary>
        /// Ids of contracts whose overdue balance is below the amount required for a cut. It is a
        /// list after loading in every case, and it stays empty unless LimitarCortesPorValor is
        /// set.
        /// </summary>
        public List<decimal> ContratosNoCumplenTopeSuspension { get; set; }
        /// <summary>
        /// Document types looked up through GetTipoDocumento. These cached instances carry the
        /// running NumConsecutivoActual that ActualizarConsecutivos writes back.
        /// </summary>
        public List<Merlin_TiposDocumentos> TiposDocumentosUsados { get; set; }
        /// <summary>
        /// Resolutions loaded for each document type that requires one; GenerarDocumentos chooses
        /// among them and ActualizarResoluciones writes their flags.
        /// </summary>
        public List<ResolucionesXDocumentoClass> ResolucionesActivas { get; set; }
        public List<Merlin_MovimientosCxC> CarteraMerlin { get; set; }
        public List<EvvaRex_Cartera_Saldos> CarteraDotNet { get; set; }
        /// <summary>
        /// CBC rows that are inhibited and have NumIdCicloReactivar equal to this cycle;
        /// ActualizarDetalleCBC re-enables them on confirmation.
        /// </summary>
        public List<Merlin_CBC_Contrato> CobrosCiclicosInhabilitados { get; private set; }
        /// <summary>
        /// CBC rows whose rubric is neither cyclic nor an installation; on confirmation, those of
        /// contracts that received a header are marked applied.
        /// </summary>
        public List<Merlin_CBC_Contrato> CobrosNoCiclicos { get; private set; }
        /// <summary>
        /// Resets the run lists and the applied flag on cyclic CBC rows, then runs validation,
        /// loading and the rules on a worker task. Loading and the rules run only when the
        /// parameter checks pass, so a failed validation returns EstadoValidar with
        /// PreprocesoEjecutado still false.
        /// </summary>
        public async Task<EstadoProceso> Preproceso()
        {
            PreprocesoEjecutado = false;
            EstadoValidar = new EstadoProceso();
            TiposDocumentosUsados = new List<Merlin_TiposDocumentos>();
            ResolucionesActivas = new List<ResolucionesXDocumentoClass>();


            using (var context = Cx.Clone(Context))
            {
                // Clears BitCobroNoCiclicoAplicado only on CBC rows of cyclic rubrics, while
                // ActualizarDetalleCBC sets it only on non-cyclic ones. It runs on every
                // Preproceso, outside the transaction that Confirmar opens later.
                var cmd = @"  update Merlin_CBC_Contrato 
      set BitCobroNoCiclicoAplicado = 0 
      where NumRubro in (select NumRubro 
                          from Merlin_Configuracion_CBC 
                          where BitCiclico = 1 ) 
      and BitCobroNoCiclicoAplicado = 1 
";
                await context.ExecuteAsync(cmd);
            }



            // Validation, loading and rules run through Task.Factory.StartNew, which this method
            // awaits; inside, they block on Task.WaitAll.
            await Task.Factory.StartNew(() =>
            {
                EstadoValidar.JoinSimple(VldPreprocesoParms());

                if (!EstadoValidar.TieneInconsistencias)
                {
                    // Created before CargarDatosBase because several loading tasks lock on this
                    // list and append to it; locking on a null reference would throw.
                    FacturasDetalle = new List<Merlin_Movimientos>();
                    FacturasImpuestos = new List<Merlin_Movimientos_Impuestos>();
                    CargarDatosBase();
                    AplicarReglasDeNegocio();
                    PreprocesoEjecutado = true;
                }
            });
            return EstadoValidar;
        }

        

        /// <summary>
        /// All writes share one context and one transaction, and nothing is written while
        /// EstadoValidar already holds inconsistencies. If any step throws, the transaction is
        /// rolled back and the exception becomes an inconsistency, so the caller gets EstadoValidar
        /// back instead of an exception.
        /// </summary>
        public async Task<EstadoProceso> Confirmar()
        {
            if (!EstadoValidar.TieneInconsistencias)
            {
                using (var context = Cx.Clone(Context))
                {
                    using (var transaction = context.BeginTransaction())
                    {
                        try
                        {
                            Progreso.Ocupado = true;
                            // Turns identity insert on for the movements table so the
                            // NumIdTransaccion values numbered in GenerarDocumentos are stored as
                            // given. It is switched off again right after the documents are saved,
                            // before the other tables are written.
                            await context.ExecuteAsync(@"SET IDENTITY_INSERT [dbo].[Merlin_Movimientos] ON",
                                null, 0);
                            await GuardarDocumentos(context, transaction);

                            
                            await context.ExecuteAsync(@"SET IDENTITY_INSERT [dbo].[Merlin_Movimientos] OFF", null, 0);

                            await GuardarCartera(context, transaction);

                            await GuardarEventos(context, transaction);


                            // One subtask with seven steps, one for each update that follows; each
                            // call below passes the name of the step about to run.
                            var progreso = AddSubtareaProgreso("Otras tareas", 7);

                            ActualizarProgresoSubTarea(progreso, 0, "Actualizar consecutivos");
                            await ActualizarConsecutivos(context, transaction);

                            ActualizarProgresoSubTarea(progreso, 0, "Actualizar financiaciones");
                            await ActualizarFinanciaciones(context, transaction);

                            ActualizarProgresoSubTarea(progreso, 0, "Actualizar remisiones");
                            await ActualizarRemisiones(context, transaction);

                            ActualizarProgresoSubTarea(progreso, 0, "Actualizar CBC");
                            await ActualizarDetalleCBC(context, transaction);

                            ActualizarProgresoSubTarea(progreso, 0, "Actualizar Contratos");
                            await ActualizarContratos(context, transaction);

                            ActualizarProgresoSubTarea(progreso, 0, "Actualizar info ciclo");
                            await ActualizarInfoCiclo(context, transaction);

                            ActualizarProgresoSubTarea(progreso, 0, "Actualizar resoluciones");
                            await ActualizarResoluciones(context, transaction);

                            transaction.Commit();


                        }
                        catch (Exception ex)
                        {
                            transaction.Rollback();
                            EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion, "Confirmar", ex);

                        }
                    }

                }

            }
            return EstadoValidar;
        }

        /// <summary>
        /// Checks the parameters before anything is loaded: missing parameters, a zero cycle id, a
        /// cycle already marked billed and a zero document type. The billed check is reached only
        /// when IdCiclo is non-zero, and each failing check adds its own inconsistency to a fresh
        /// EstadoProceso that Preproceso joins.
        /// </summary>
        private EstadoProceso VldPreprocesoParms()
        {
            var val = new EstadoProceso();

            if (Parametros == null)
                val.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico,
                   Errores.SERVICIOSPUBLICOS_NoSeCargaronLosParametrosFacturar);
            else
            {
                if (Parametros.IdCiclo == 0)
                    val.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico,
                        Errores.SERVICIOSPUBLICOS_FaltaCiclo);
                else
                {
                    if (Parametros.Ciclo.BitEstadoFacturado)
                        val.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico,
                            Errores.SERVICIOSPUBLICOS_CicloYaFacturado);
                }

                if (Parametros.TipoDocumento == 0)
                    val.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico, Errores.DOCUMENTO_DocumentoSinEspecificar);
            }

            return val;
        }

        /// <summary>
        /// Creates the loading tasks unstarted, starts them together and blocks until all finish.
        /// GetCobrosCiclicos, GetCobrosReactivar and GetRemisiones append to FacturasDetalle under
        /// its lock; the rest each assign their own property. An exception in any task surfaces
        /// from Task.WaitAll as an AggregateException.
        /// </summary>
        private void CargarDatosBase()
        {
            var tareas = new[]
            {
                GetCobrosCiclicos(),
                GetCobrosReactivar(),
                GetContratosSuspendidos(),
                GetSuspensionesReconectadasEnCiclo(),

                GetInfoContratos(),
               
                GetInfoProrrateo(),
                GetInfoCbc(),
                GetEventosSuspension(),
                GetEncabezadosFacturas(),
                GetContratosNoCumplenConValorSuspension(),
                GetInfoCbcCobrosCiclicosInhabilitados(),
                GetInfoCobrosNoCiclicos(),
                GetRemisiones()
            };
            foreach (var tarea in tareas)
                tarea.Start();
            Task.WaitAll(tareas);

        }

        /// <summary>
        /// Applies the rules in an order that matters. Suspended contracts lose their cyclic lines
        /// before proration, so proration only touches billed lines. Projections, interest and
        /// event numbering run side by side, since they append under the lock or touch Eventos.
        /// Taxes are computed once every line exists, including the lines just added, and numbering
        /// comes after taxes. Suspension flags and receivable rows are built last, from numbered
        /// documents.
        /// </summary>
        private void AplicarReglasDeNegocio()
        {
            var tarea = QuitarSuspendidos();
            tarea.Start();
            Task.WaitAll(tarea);

            tarea = Prorratear();
            tarea.Start();
            Task.WaitAll(tarea);

            var tareasSegundaParte = new[]
            {
                GetProyeccionesFinancieras(RecordTag.Financiacion),
                GetProyeccionesFinancieras(RecordTag.InteresMora),
                CalculoInteresMora(),
                ProgramarEventos()
            };
            foreach (var te in tareasSegundaParte)
                te.Start();
            Task.WaitAll(tareasSegundaParte.ToArray());

            tarea = AjusteImpuestosIncluidos();
            tarea.Start();
            Task.WaitAll(tarea);

            tarea = GenerarDocumentos();
            tarea.Start();
            Task.WaitAll(tarea);

            // Inconsistencies raised by GetTipoDocumento, the resolution checks or the mora
            // parameters stop the run here, so no suspension flags or receivable rows are built.
            if (!EstadoValidar.TieneInconsistencias)
            {
                var tareasFinales = new[]
                {
                    ActualizarIndicadoresSuspension(),
                    GenerarMovimientoCartera()
                };

                foreach (var ta in tareasFinales)
                    ta.Start();
                Task.WaitAll(tareasFinales.ToArray());
            }
           



        }



        /// <summary>
        /// Loads, per contract and cycle, the highest service id among disconnection events.
        /// QuitarSuspendidos only uses the contracts whose cycle key is below the current one.
        /// </summary>
        private Task GetContratosSuspendidos()
        {
            return new Task(() =>
            {
                string cmd = @" select NumIdContrato , NumClaveCiclo , max(NumIdServicio) as NumIdServicio 
  from Merlin_vw_IOKernel_ServiciosEfectuadosXCiclo 
  where BitDesconexion = 1 
  group by NumIdContrato , NumClaveCiclo , BitDesconexion 
  order by NumIdContrato";
                using (var context = Cx.Clone(Context))
                {
                    var progreso = AddSubtareaProgreso("Contratos suspendidos", 10);
                    DesconexionesEfecutadosCiclo =
                        context.Query<DesconexionesEfectuadosCicloClass>(cmd).ToList();
                    ActualizarProgresoSubTarea(progreso, 10);
                }
            });
        }

        /// <summary>
        /// Loads the cyclic charges whose reactivation cycle is this one and tags them Ciclicos, so
        /// the suspension and proration rules treat them like regular cyclic charges.
        /// </summary>
        private Task GetCobrosReactivar()
        {
            return new Task(() =>
            {
                var cmd = "select " + Parametros.CamposBase + "  from Merlin_vw_IOKernel_FacturacionAutom_PreprocesoCiclicos_Reactivar"
                          + $" where NumIdCicloReactivar = {Parametros.IdCiclo}";
                using (var context = Cx.Clone(Context))
                {
                    var mov = context.Query<Merlin_Movimientos>(cmd).ToList();
                    var progreso = AddSubtareaProgreso("Reactivar", mov.Count);
                    MarcarRegistros(mov, RecordTag.Ciclicos, progreso);

                    lock (FacturasDetalle)
                        FacturasDetalle.AddRange(mov);
                }
            });
        }

        /// <summary>
        /// Loads the regular cyclic charges with the shared CamposBase column list, tags them
        /// Ciclicos and appends them to FacturasDetalle.
        /// </summary>
        private Task GetCobrosCiclicos()
        {
            return new Task(() =>
            {
                var cmd = "select " + Parametros.CamposBase +
                          "   from Merlin_vw_IOKernel_FacturacionAutom_PreprocesoCiclicos";
                using (var context = Cx.Clone(Context))
                {
                    var mov = context.Query<Merlin_Movimientos>(cmd).ToList();
                    var progreso = AddSubtareaProgreso("Cobros ciclicos", mov.Count);
                    MarcarRegistros(mov, RecordTag.Ciclicos, progreso);

                    lock (FacturasDetalle)
                        FacturasDetalle.AddRange(mov);
                }
            });
        }

        /// <summary>
        /// Runs synchronously at the end of QuitarSuspendidos, after the suspension removal, so the
        /// forced lines are added after that removal step. They go through no MarcarRegistros call
        /// and keep whatever RecordTag they are loaded with.
        /// </summary>
        private void GetCobrosForzados()
        {
            var cmd = "select " + Parametros.CamposBase +
                      "   from Merlin_vw_IOKernel_FacturacionAutom_PreprocesoCiclicos_Forzados ";
            using (var context = Cx.Clone(Context))
            {
                var mov = context.Query<Merlin_Movimientos>(cmd).ToList();
                FacturasDetalle.AddRange(mov);
            }
        }

        /// <summary>
        /// The batch first stores, per contract, the column-wise maxima over reconnection events in
        /// a temporary table. It then returns the contracts that have disconnection events with a
        /// NumIdServicio above that maximum and whose average cycle key over those disconnections
        /// equals this cycle. The _DX columns take minima over those disconnections, and the
        /// temporary table is dropped in the same batch. QuitarSuspendidos keeps the lines of these
        /// contracts.
        /// </summary>
        private Task GetSuspensionesReconectadasEnCiclo()
        {
            return new Task(() =>
            {
                var cmd = "select NumIdContrato, MAX(NumClaveCiclo) AS NumClaveCiclo, MAX(IntIdServicio) as IntIdServicio, MAX(DatFechaEfectuado) as DatFechaEfectuado, MAX(NumIdServicio) AS NumIdServicio \r\n "
                            + " into #Tbl_Tmp_UltimoEventoReconexion \r\n "
                            + " from Merlin_vw_IOKernel_ServiciosEfectuadosXCiclo \r\n "
                            + " where BitReconexion = 1 \r\n "
                            + " GROUP BY NumIdContrato \r\n "
                            + " order by NumIdContrato ASC \r\n\r\n";
                cmd += "SELECT A.NumIdContrato, AVG(B.NumClaveCiclo) AS NumClaveCiclo_RX, AVG(B.IntIdServicio) as IntIdServicio_RX, MAX(B.DatFechaEfectuado) as DatFechaEfectuado_RX, AVG(B.NumIdServicio) AS NumIdServicio_RX,MIN(A.NumClaveCiclo) AS NumClaveCiclo_DX, MIN(A.IntIdServicio) as IntIdServicio_DX, MIN(A.DatFechaEfectuado) as DatFechaEfectuado_DX, MIN(A.NumIdServicio) AS NumIdServicio_DX \r\n "
                            + " FROM Merlin_vw_IOKernel_ServiciosEfectuadosXCiclo AS A INNER JOIN #Tbl_Tmp_UltimoEventoReconexion AS B \r\n "
                            + "     ON A.NumIdContrato = B.NumIdContrato \r\n "
                            + " WHERE A.NumIdServicio > B.NumIdServicio AND A.BitDesconexion = 1 \r\n "
                            + " GROUP BY A.NumIdContrato \r\n "
                            + $"  HAVING AVG(A.NumClaveCiclo) = {Parametros.IdCiclo} \r\n\r\n"
                            + "drop table #Tbl_Tmp_UltimoEventoReconexion \r\n";

                using (var context = Cx.Clone(Context))
                {
                    var progreso = AddSubtareaProgreso("Reconexiones ciclo", 10);
                    ReconexionesCiclo = context.Query<ReconexionesCicloClass>(cmd).ToList();
                    ActualizarProgresoSubTarea(progreso, 10, null);
                }
                });
            }

        /// <summary>
        /// Loads the state flags of every client contract. Later steps use BitEstadoSuspendido to
        /// drop lines, BitPrimerCobroGenerado on confirmation, and the number, name and sector in
        /// messages and in the summary.
        /// </summary>
        private Task GetInfoContratos()
        {
            return new Task(() =>
            {
                var cmd = "Select NumIdContrato , NumContratoNumero , StrNombreUsuario , BitEstadoContrato , BitEstadoSuspendido , BitEstadoInstalacion , BitEstadoTerminado , IntTipoAsociado , BitPrimerCobroGenerado , NumIdSector " +
                          "   from Merlin_Contratos " +
                          "   where BitCliente = 1 and BitEsContrato = 1";
                using (var context = Cx.Clone(Context))
                {
                    var progreso = AddSubtareaProgreso("Info contratos", 10);
                    InfoContratos = context.Query<InfoContratosClass>(cmd).ToList();
                    ActualizarProgresoSubTarea(progreso, 10, null);
                }
            });
        }

        /// <summary>
        /// Loads the price rows with IntIdModulo 6 or 0 for every distinct NumIdprecio now in
        /// FacturasDetalle, replacing ListaPrecios on each call. Prorratear and
        /// AjusteImpuestosIncluidos both call it, so the second load also covers lines added after
        /// proration.
        /// </summary>
        private void GetListaPrecios()
        {
            var idsListaPrecios = FacturasDetalle.Select(s => s.NumIdprecio).Distinct().ToList();
            var cmd = "select IntIdLista , NumIdConcepto , NumIdPrecio , BitImpuestosIncluidos , NumIdConcepto_Impuesto , NumTasaImpuesto , IntIdModulo , NumValorFacturacion , NumValorFacturacionAntesImpuestos , NumValorImpuestoCuandoIncluido , NumValorImpuestoCuandoNoIncluido , BitProrrateable " +
                      "  from Merlin_vw_ListaPreciosdetalleModulo " +
                      "  where (IntIdModulo = 6 or IntIdModulo = 0) and NumIdprecio in (" +
                      idsListaPrecios.NumberListToString() +
                      ") " + "\n";
            using (var context = Cx.Clone(Context))
            {
                ListaPrecios = context.Query<ListaPreciosClass>(cmd, null, null).ToList();

            }
        }

        /// <summary>
        /// Loads this cycle's connection, reconnection, disconnection and termination events,
        /// ordered by contract and date, only when proration is enabled. Otherwise InfoProrrateo is
        /// not assigned, and Prorratear returns before reading it.
        /// </summary>
        private Task GetInfoProrrateo()
        {
            return new Task(() =>
            {
                if (Parametros.ProRateaFraccionDeMes)
                {
                    var cmd = "select NumIdContrato,NumIdServicio,IntIdServicio,DatFechaEfectuado,BitDesconexion,BitReconexion,BitConexion,BitEsTerminado,DatFechaDesde, DatFechaHasta,NumPriorIdServicio,NumNextIdServicio,PriorDatFechaEfectuado,NextDatFechaEfectuado, BitDesconexion_Next, BitEsTerminado_Next " +
                              " from Merlin_vw_IOKernel_ServiciosEfectuadosXCiclo \r\n" +
                              $"  where NumClaveCiclo = {Parametros.IdCiclo} \r\n"
                              + "      and(BitDesconexion = 1 or  BitReconexion = 1  or BitConexion = 1 or BitEsTerminado = 1) \r\n"
                              + "order by NumIdContrato , DatFechaEfectuado \r\n";
                    using (var context = Cx.Clone(Context))
                    {

                        var progreso = AddSubtareaProgreso("Info Prorrateo", 10);
                        InfoProrrateo = context.Query<InfoProrrateoClass>(cmd).ToList();
                        ActualizarProgresoSubTarea(progreso, 10, null);
                    }
                }
            });
        }

        private Task GetInfoCbcCobrosCiclicosInhabilitados()
        {
            return new Task(() =>
            {
                string cmd = "SELECT * \r\n "
                             + " FROM Merlin_CBC_Contrato \r\n "
                             + $"  where BitCobroCiclicloInhabilitado = 1 and NumIdCicloReactivar = {Parametros.IdCiclo} \r\n ";
                using (var context = Cx.Clone(Context))
                {
                    var progreso = AddSubtareaProgreso("Contratos cobros Inhabilitados", 10);
                    CobrosCiclicosInhabilitados = context.Query<Merlin_CBC_Contrato>(cmd).ToList();
                    ActualizarProgresoSubTarea(progreso, 10, null);
                }
            });
        }

        private Task GetInfoCobrosNoCiclicos()
        {
            return new Task(() =>
            {
                string cmd = "SELECT * \r\n "
                             + " FROM Merlin_CBC_Contrato \r\n "
                             + "  where NumRubro in (select NumRubro from Merlin_Configuracion_cbc where BitCiclico = 0 and BitEsInstalacion = 0) \r\n ";
                using (var context = Cx.Clone(Context))
                {
                    var progreso = AddSubtareaProgreso("Cobros no ciclícos", 10);
                    CobrosNoCiclicos = context.Query<Merlin_CBC_Contrato>(cmd).ToList();
                    ActualizarProgresoSubTarea(progreso, 10, null);
                }
            });
        }

        /// <summary>
        /// Loads, per contract and concept, whether the CBC charge is inhibited and whether its
        /// rubric is cyclic; Prorratear only prorates a line whose concept shows as cyclic here.
        /// </summary>
        private Task GetInfoCbc()
        {
            return new Task(() =>
            {
                string cmd = "SELECT Cbc.NumIdContrato, Cbc.NumIdConcepto, Cbc.BitCobroCiclicloInhabilitado, Cfg.BitCiclico \r\n "
                             + " FROM Merlin_CBC_Contrato AS Cbc INNER JOIN \r\n "
                             + " Merlin_Configuracion_CBC AS Cfg ON Cbc.NumRubro = Cfg.NumRubro \r\n ";
                using (var context = Cx.Clone(Context))
                {
                    var progreso = AddSubtareaProgreso("Cuadro base de cobro", 10);
                    InfoCbcContrato = context.Query<InfoCbcContratoClass>(cmd).ToList();
                    ActualizarProgresoSubTarea(progreso, 10, null);
                }
            });
        }

        /// <summary>
        /// Loads this cycle's projection lines from the projection view, or from its interest
        /// variant when modo is InteresMora, and prices every line on the system price list. The
        /// lines are tagged with modo, and ActualizarFinanciaciones later picks the Financiacion
        /// ones. With no system list, FirstOrDefault yields 0 and that 0 is used as the list id.
        /// </summary>
        private Task GetProyeccionesFinancieras(RecordTag modo)
        {
            return new Task(() =>
            {
                using (var context = Cx.Clone(Context))
                {
                    var idLista = context.Query<int>(" select IntIdLista from Merlin_ListasPrecios where BitListaSistema = 1 ", null, null)
                        .FirstOrDefault();
                    // Example: with a system list id of 3, the column NumIdPrecio becomes
                    // dbo.fn_IdPrecio(3,NumIdConcepto) as NumIdPrecio, and NumIdLista becomes 3 as
                    // NumIdLista.
                    var cmdBN = Parametros.CamposBase.Replace("NumIdPrecio",
                        $"dbo.fn_IdPrecio({idLista},NumIdConcepto) as NumIdPrecio").Replace("NumIdLista", $" {idLista} as NumIdLista");
                    string fuente = "Merlin_vw_IOKernel_FacturacionAutom_PreprocesoProyecciones";
                    if (modo == RecordTag.InteresMora)
                        fuente = "Merlin_vw_IOKernel_FacturacionAutom_PreprocesoProyecciones_Intereses";

                    string cmd = "  select " + cmdBN + " \r\n"
                                 + "      from " + fuente + " \r\n"
                                 + $"      where NumClaveCiclo = {Parametros.IdCiclo} \r\n";

                    var mov = context.Query<Merlin_Movimientos>(cmd).ToList();
                    var progreso = AddSubtareaProgreso("Financiaciones", mov.Count);
                    MarcarRegistros(mov, modo, progreso);

                    lock (FacturasDetalle)
                        FacturasDetalle.AddRange(mov);
                }
            });
        }

        /// <summary>
        /// Global mora interest goes through a temporary table dropped in the same batch. It keeps
        /// rows whose base concept is not in the exceptions table and whose NumValor is positive.
        /// IntIdModulo comes from the m_IntIdModulo parameter, set to 6, and the lines are tagged
        /// InteresMoraGlobal.
        /// </summary>
        private Task GetInteresMoraGlobal()
        {
            return new Task(() =>
            {
                var cmd = "select \r\n" +
                          "IntIdEmpresa, NumIdContrato, IntIdDocumento, NumDocumentonumero, StrIdDocumento, StrIdDocumentoCruce, StrIdDocumentoCruceOriginal, IntIdmedioPago, NumIdprecio, NumValorFacturacion, NumIdConcepto, NumCantidad, IntIdLista, NumValor, NumCuotas, IntVencimientos, StrIdCr_Db, StrObservacionConcepto, NumIdServicio, @m_IntIdModulo as IntIdModulo, IntTipoRegistro , StrUsuarioGenera , DatFechaGenera , DatFechaDesde , DatFechaHasta , BitEstadoSuspendido , BitEsCiclico , NumClaveCiclo , IntDiasEnServicio , IntDiasEsperadosEnServicio , NumIdTransaccionDefinitiva , IntIdmoneda , NumValorTrm , StrEstacionDeTrabajo , StrIdDocumentoreferencia , IntIdUM , IntIdUM_Opc , NumCantidad_Opc , NumValorMonedaTrans , NumCostoUnitaro , NumCostoTotal , IntIdBodega , IntIdMovimientoInv , StrLote , StrOrdenProduccion , NumValorDescuentoComercial " +
                          "  into #tmp_InteresesMoraglobal \r\n" +
                          "  from Merlin_vw_IOKernel_FacturacionAutom_PreprocesoInteresesMoraGlobal \r\n" +
                          "  where NumIdConceptoBase not in (select NumIdConcepto from Merlin_ParametrosEmpresa_ExcepcionesMoraGlobal) \r\n";

                cmd += "  select * from #tmp_InteresesMoraglobal where NumValor > 0 \r\n\r\n";
                cmd += "drop table #tmp_InteresesMoraglobal \r\n\r\n";

                using (var context = Cx.Clone(Context))
                {
                    var mov = context.Query<Merlin_Movimientos>(cmd, new { m_IntIdModulo = 6 }).ToList();
                    var progreso = AddSubtareaProgreso("Interés moratorio", mov.Count);
                    MarcarRegistros(mov, RecordTag.InteresMoraGlobal, progreso);
                    lock (FacturasDetalle)
                        FacturasDetalle.AddRange(mov);
                }

            });

        }

        /// <summary>
        /// Per-item mora interest, used when the global rate is off; its lines also get the
        /// InteresMoraGlobal tag.
        /// </summary>
        private Task GetInteresMoraPorItem()
         {
            return new Task(() =>
            {
                var cmd = "select " + Parametros.CamposBase +
                   "   from Merlin_vw_IOKernel_FacturacionAutom_PreprocesoInteresesMora";

                using (var context = Cx.Clone(Context))
                {
                    var mov = context.Query<Merlin_Movimientos>(cmd).ToList();
                    var progreso = AddSubtareaProgreso("Preproceso Interes mora", mov.Count);
                    MarcarRegistros(mov, RecordTag.InteresMoraGlobal, progreso);
                    lock (FacturasDetalle)
                        FacturasDetalle.AddRange(mov);
                }

                });

            
            
        }

        /// <summary>
        /// Loads the company's pending novelties (StrIdDocumentoCausacion blank or null) as invoice
        /// lines carrying this cycle's dates and day counts, then attaches their pending tax rows.
        /// Each novelty's own StrIdDocumento is kept in StrIdDocumentoreferencia, which
        /// ActualizarRemisiones uses to mark the novelty as invoiced, and its NumIdTransaccion goes
        /// into NumIdTransaccionDefinitiva.
        /// </summary>
        private Task GetRemisiones()
        {
            return new Task(() =>
            {
                using (var context = Cx.Clone(Context))
                {
                    var cmd = "select \r\n" +
                              "  " + Parametros.CamposBaseRemisiones.Replace("BitEstadoSuspendido,BitEsCiclico,", "") +
                              " \r\n" +
                              "  from ( select " +
                              "      IntIdEmpresa, NumIdContrato, IntIdDocumento, NumDocumentonumero, replicate(' ', 25) as StrIdDocumento " +
                              "      , StrIdDocumentoCruce , StrIdDocumentoCruceOriginal , IntIdmedioPago , NumIdprecio , NumValorFacturacion ," +
                              "      NumIdConcepto , NumCantidad ," +
                              "      IntIdLista , NumValor , NumCuotas , IntVencimientos , StrIdCr_Db , StrObservacionConcepto , NumIdServicio ," +
                              "      6 as IntIdModulo ," +
                              "      IntTipoRegistro , StrUsuarioGenera , DatFechaGenera , " +
                              "      cast('" + Parametros.FechaDesde.ToANSI() + "' as datetime) as DatFechaDesde, " +
                              "      cast('" + Parametros.FechaHasta.ToANSI() + "' as datetime) as DatFechaHasta ," +
                              $"      {Parametros.IdCiclo} as NumClaveCiclo , {Parametros.DiasEnServicioEsperados} as IntDiasEsperadosEnServicio  , " +
                              $"      {Parametros.DiasEnServicio} as IntDiasEnServicio, NumIdTransaccion as NumIdTransaccionDefinitiva ," +
                              "      cast(dbo.gtercp('IntIdMoneda',      NumIdContrato) as int) as IntIdMoneda, 1 as NumValorTrm , space(128) as StrEstacionDeTrabajo ,  " +
                              "      StrIdDocumento as StrIdDocumentoreferencia , IntIdUm , null as IntIdUM_Opc , null as NumCantidad_Opc ," +
                              "      NumValor as NumValorMonedaTrans , 0 as NumCostoUnitaro , 0 as NumCostoTotal , " +
                              "      null as IntIdBodega," +
                              "      null as IntIdMovimientoInv, " +
                              "      space(13) as StrLote , space(13) as StrOrdenProduccion ," +
                              "      NumIdTransaccion , " +
                              "      0 as NumValorDescuentoComercial  " +
                              "      from Merlin_Movimientos_Novedades \r\n      where(StrIdDocumentoCausacion = space(len(StrIdDocumentoCausacion)) or StrIdDocumentoCausacion is null) \r\n" +
                              $"          and IntIdEmpresa = {EvvaRex.BussinessObjects.CacheInfo.Cache.GetParm("IntIdEmpresa", context)} \r\n" +
                              "  ) as t1";
                    var mov = context.Query<Merlin_Movimientos>(cmd).ToList();
                    // When there are lines, the step count starts at one per line plus one final
                    // step and grows by one per tax row below. That matches the updates reported
                    // by MarcarRegistros, the tax loop and the final call.
                    var progreso = AddSubtareaProgreso("Info remisiones", mov.Count + 1);
                    MarcarRegistros(mov, RecordTag.Remision, progreso);
                    cmd = "select * \r\n" +
                          "  from Merlin_Movimientos_Novedades_Impuestos \r\n" +
                          "  where StrIdDocumento in (select StrIdDocumento \r\n" +
                          "                              from Merlin_Movimientos_Novedades \r\n" +
                          "                              where StrIdDocumentoCausacion = space(len(StrIdDocumentoCausacion)) \r\n" +
                          "                                  or StrIdDocumentoCausacion is null ) \r\n";
                    var impuestos = context.Query<Merlin_Movimientos_Impuestos>(cmd).ToList();
                    progreso.NumeroTareasAProcesar += impuestos.Count;
                    impuestos.ForEach(imp =>
                    {
                        // Taxes are matched to their line through the novelty's NumIdTransaccion,
                        // so the line ids must still be intact here. A tax with no matching line
                        // is skipped but still counted.
                        var movTmp = mov.Where(x => x.NumIdTransaccion == imp.NumIdTransaccion).FirstOrDefault();
                        if (movTmp == null)
                        {
                            ActualizarProgresoSubTarea(progreso, 0, null);
                            return;
                        }
                        if (movTmp.Merlin_Movimientos_Impuestos == null) movTmp.Merlin_Movimientos_Impuestos = new ObservableCollection<Merlin_Movimientos_Impuestos>();
                        movTmp.Merlin_Movimientos_Impuestos.Add(imp);

                        // Clearing the tax's document and id, and afterwards each line's
                        // NumIdTransaccion, frees them for GenerarDocumentos to stamp new invoice
                        // and transaction numbers. Line ids are cleared only after every tax has
                        // been matched.
                        imp.StrIdDocumento = null;
                        imp.NumIdTransaccion = 0;
                        ActualizarProgresoSubTarea(progreso, 0, null);
                    });
                    mov.ForEach(tmpMov => tmpMov.NumIdTransaccion = 0);
                    ActualizarProgresoSubTarea(progreso, 0, null);
                    lock (FacturasDetalle)
                        FacturasDetalle.AddRange(mov);
                }

            });


        }

        /// <summary>
        /// Tags each line with tag and reports one progress update per line. With no lines, the
        /// subtask total is set to 1 and a single update is reported, so an empty subtask still
        /// advances.
        /// </summary>
        void MarcarRegistros(List<Merlin_Movimientos> mov, RecordTag tag, ProgresoTarea progreso)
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
        /// Builds one unsaved suspension event per contract that has BitEstadoContrato and
        /// BitEstadoInstalacion set, BitEstadoAnulado, BitEstadoSuspendido and BitEstadoTerminado
        /// unset, at least IntVencimientosParaSuspension overdue documents and a positive total
        /// balance. Event and document types come from database functions per contract. The
        /// observation joins the two labels with the overdue count, and NumDocumentonumero stays 0
        /// until ProgramarEventos numbers it.
        /// </summary>
        private Task GetEventosSuspension()
        {
            return new Task(() =>
            {
                var cmd = $@"  select  NumIdContrato , 
      0 NumIdConcepto , 
      dbo.fn_TipoEventoSuspAutomPorTercero(NumIdContrato) IntIdServicio, 
      getdate()DatFechaProgramado , 
       '{Labels.SERVICIOSPUBLICOS_SuspensionAutomatica}' + ltrim(rtrim(str(Documentos))) + ' {Labels.SERVICIOSPUBLICOS_CuentasVencidas} '  ObservacionesProgramado,  
      0 BitEstadoServicio ,  
      getdate() DatFechaCrea , 
      char(25) StrIdDocumentoServicio , 
      cast(0 as numeric) as NumDocumentonumero, 
      dbo.fn_TipoDocumentoPorTipoEvento(dbo.fn_TipoEventoSuspAutomPorTercero(NumIdContrato)) IntIdDocumento , 
       @UserName StrUsuarioCrea, 
      0 BitImpreso , 
      0 BitestadoFacturado , 
       0 BitAnulado , 
      0 BitBajoSolicitud 
      from Merlin_vw_IOKernel_CxC_CuentasVencidas as c  
      where c.Documentos >= c.IntVencimientosParaSuspension  
          and NumValorSaldoTotal > 0 
          and NumIdContrato in ( 
              select NumIdcontrato  
                  from Merlin_contratos  
                  where BitEstadoContrato = 1 and  
                      BitEstadoInstalacion = 1 and  
                      BitEstadoAnulado = 0 and 
                      BitEstadoSuspendido = 0 and 
                      BitEstadoTerminado = 0)  
";

                using (var context = Cx.Clone(Context))
                {
                    var progreso = AddSubtareaProgreso("Eventos suspensión", 10);
                    Eventos = context.Query<Merlin_ServiciosEfectuados>(cmd, new { UserName = Context.UserName }).ToList();
                    ActualizarProgresoSubTarea(progreso, 10, null);
                }

            });


        }

        /// <summary>
        /// The list is reset first, so it is never null after loading. With the limit on, a
        /// contract qualifies when the sum of its overdue balances is below
        /// dbo.fn_ValorAPagarCicloParaCorte for it, and ProgramarEventos then drops its suspension
        /// event.
        /// </summary>
        private Task GetContratosNoCumplenConValorSuspension()
        {
            return new Task(() =>
            {
                ContratosNoCumplenTopeSuspension = new List<decimal>();
                if (Parametros.LimitarCortesPorValor)
                {
                    var cmd = "select NumIdContrato " +
                              "  from Merlin_vw_IOKernel_CxC_CuentasVencidas " +
                              "  group by NumIdContrato " +
                              "  having sum(NumValorSaldoTotal) < dbo.fn_ValorAPagarCicloParaCorte(NumIdContrato)";
                    using (var context = Cx.Clone(Context))
                    {
                        var progreso = AddSubtareaProgreso("Contratos Valor suspensión", 10);
                        ContratosNoCumplenTopeSuspension = context.Query<decimal>(cmd, null, null).ToList();
                        ActualizarProgresoSubTarea(progreso, 10, null);
                    }
                }
            });
        }

        /// <summary>
        /// Returns the cached document type for tipoDoc, loading it on a miss, and returns null
        /// when none exists. On the first load of a type that requires a resolution, it loads that
        /// type's non-obsolete resolutions into ResolucionesActivas, or adds an inconsistency when
        /// there are none. Later calls hit the cache and skip this step, so each type is loaded and
        /// reported once. The same instance comes back every time, so callers' consecutive
        /// increments accumulate on it.
        /// </summary>
        private Merlin_TiposDocumentos GetTipoDocumento(int tipoDoc)
        {
            var tmpDoc = TiposDocumentosUsados.Where(x => x.IntIdDocumento == tipoDoc).FirstOrDefault();
            if (tmpDoc == null)
                using (var context = Cx.Clone(Context))
                {
                    var cmd = @"  select *       from Merlin_TiposDocumentos" +
                              $"      where IntIdDocumento = {tipoDoc} ";

                    tmpDoc = context.Query<Merlin_TiposDocumentos>(cmd).FirstOrDefault();
                    if (tmpDoc != null)
                    {
                        TiposDocumentosUsados.Add(tmpDoc);

                        if (tmpDoc.BitRequiereResolucion)
                        {
                            cmd = "select * \r\n" +
                                         "  from Merlin_TiposDocumentos_Resoluciones  \r\n" +
                                         "  where IntIdResolucion in (select IntIdResolucion  \r\n" +
                                         "                              from Merlin_TiposDocumentos_Resoluciones_x_Documento  \r\n" +
                                         $"                              where IntIdDocumento = {tipoDoc})  \r\n" +
                                         "  and BitObsoleta = 0 \r\n";
                            var resoluciones = context.Query<Merlin_TiposDocumentos_Resoluciones>(cmd).ToList();
                            if (resoluciones.Count == 0)
                                EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion,
                                    " " + tmpDoc.StrNombreDocumento.Trim() + ":   " +
                                    Errores.DOCUMENTO_NoHayResolucionFacturacionDisponible);
                            else
                            {
                                var resDoc = new ResolucionesXDocumentoClass()
                                {
                                    TipoDocumento = tmpDoc,
                                    Resoluciones = new List<Merlin_TiposDocumentos_Resoluciones>(resoluciones)
                                };
                                ResolucionesActivas.Add(resDoc);
                            }

                        }


                    }

                }
          

            return tmpDoc;
        }

        /// <summary>
        /// Builds one header per contract that has BitEsContrato set and BitEstadoTerminado unset,
        /// ordered by contract. The run's dates are rendered with ToANSI, the local currency comes
        /// from the cache, and the document type comes from
        /// dbo.fn_TipoDocumentoFactAutomPorTercero. Number and id stay blank, and MarcadoParaCorte
        /// false, until GenerarDocumentos and ActualizarIndicadoresSuspension fill them.
        /// Observations and user name are passed as parameters.
        /// </summary>
        private Task GetEncabezadosFacturas()
        {
            return new Task(() =>
            {
                var fechaHoy = EvvaRex.BussinessObjects.DataRepository.SrvFuncs.NowOnServer(Context).ToANSI();
                var fechaDoc = Parametros.FechaFactura.ToANSI();
                var fechaVence = Parametros.FechaVence.ToANSI();
                var fechaVenceRec = Parametros.FechaRecargo.ToANSI();
                var moneda = EvvaRex.BussinessObjects.CacheInfo.Cache.GetParm<int>("IntIdMoneda", Context);
                var observaciones = Parametros.Observaciones.Trim();

                var cmd = "select IntIdEmpresa, \r\n" +
                          "  NumIdContrato, \r\n" +
                          $"  {Parametros.IdCiclo} NumIdCiclo ,  \r\n" +
                          "  dbo.fn_TipoDocumentoFactAutomPorTercero(NumIdContrato) as IntIdDocumento,  \r\n" +
                          "  0 as NumDocumentoNumero , \r\n" +
                          "  '' as StrIdDocumento, \r\n" +
                          "  0 as NumValor_CR, \r\n" +
                          "  0 as NumValor_DB, \r\n" +
                          "  @Observaciones as StrObservacionDocumento , \r\n" +
                          "  0 as BitEstadoImpreso, \r\n" +
                          "  0 as IntNumeroCopias, \r\n" +
                          "  0 as BitEstadoAnulado, \r\n" +
                          "  6 as IntIdModulo, \r\n" +
                          $"  cast('{fechaDoc}' as datetime ) as DatFechaDocumento, \r\n" +
                          "  @UserName as StrUsuarioGenera,  \r\n" +
                          $"  cast('{fechaHoy}' as datetime ) as DatFechaGenera, \r\n" +
                          $"  cast('{fechaVence}' as datetime ) as DatFechaVencimiento, \r\n" +
                          $"  cast('{fechaVenceRec}' as datetime ) as DatFechaPagoConRecargo, \r\n" +
                          "  null as StrUsuarioModifica, \r\n" +
                          "  null as DatFechaModifica, \r\n" +
                          "  IntIdMoneda,  \r\n" +
                          $"  {moneda} as IntIdMonedaLocal, \r\n" +
                          "  IntIdListaPrecios as IntIdlista, \r\n" +
                          $"  {Parametros.NumValorTrm} as NumValorTrm , \r\n" +
                          $"  '{string.Empty}' as StrEstacionDeTrabajo, \r\n" +
                          $"  {Parametros.IdConceptoTrans} as IntIdConceptoTransaccional, \r\n" +
                          "  IdInmueble, \r\n" +
                          $"  {Parametros.IdCiclo} as IdCicloFacturaESP, \r\n" +
                          "  cast(0 as bit) as MarcadoParaCorte \r\n" +
                          "  from ( " +
                          "          select IntIdempresa , NumIdContrato , IntIdMoneda , IntIdListaPrecios , IdInmueble \r\n" +
                          "              from Merlin_Contratos \r\n" +
                          "              where BitEsContrato = 1 and BitEstadoTerminado = 0 \r\n" +
                          "       ) as T1 \r\n" +
                          "  order by NumIdContrato";

                using (var context = Cx.Clone(Context))
                {
                    var progreso = AddSubtareaProgreso("Encabezados Facturas", 10);
                    FacturasEncabezados =
                        context.Query<Merlin_MovimientoDocumentosFacturacion_Enc>(cmd,
                            new { Observaciones = observaciones, UserName = Context.UserName }).ToList();
                    ActualizarProgresoSubTarea(progreso, 10);
                }
            });
        }

        /// <summary>
        /// With NoFacturarSuspendidosEnElMes set, every cyclic line of a suspended contract is
        /// dropped. Otherwise a cyclic line is dropped only when its contract is suspended now, had
        /// a disconnection in an earlier cycle, and is absent from ReconexionesCiclo. Example: a
        /// contract disconnected in cycle 5 and still suspended gets no cyclic lines in cycle 6,
        /// while one whose only disconnection is in cycle 6 is still billed.
        /// </summary>
        private Task QuitarSuspendidos()
        {
            var task = new Task(() =>
            {
                if (Parametros.NoFacturarSuspendidosEnElMes)
                {
                    EliminarTodosLosSuspendidos();
                }
                else
                {
                    var movAEliminar = new List<Merlin_Movimientos>();

                    var contratosSuspendidos = InfoContratos.Where(x => x.BitEstadoSuspendido).Select(s => s.NumIdContrato).ToList()
                        .Distinct();
                    var desconexionesCiclo = DesconexionesEfecutadosCiclo
                        .Where(x => x.NumClaveCiclo < Parametros.IdCiclo).Select(s => s.NumIdContrato).Distinct()
                        .Select(o => o)
                        .OrderBy(o => o)
                        .ToList();
                    var contratosSuspendidosyReconectados = ReconexionesCiclo.Select(s => s.NumIdContrato).Distinct()
                        .Select(o => o)
                        .OrderBy(o => o)
                        .ToList();

                    // The removal walks a copied list and only removes Ciclicos lines, so lines
                    // with other tags, such as remissions, stay.
                    movAEliminar = FacturasDetalle.Where(x =>
                            contratosSuspendidos.Contains(x.NumIdContrato) &&
                            desconexionesCiclo.Contains(x.NumIdContrato) &&
                            !contratosSuspendidosyReconectados.Contains(x.NumIdContrato))
                        .ToList();
                    movAEliminar.ForEach(mov =>
                    {
                        if (mov.RecordTag == RecordTag.Ciclicos)
                            FacturasDetalle.Remove(mov);
                    });

                }
                GetCobrosForzados();
            });

            return task;
        }

        /// <summary>
        /// Reloads ListaPrecios for all current lines, then splits FacturasDetalle into pages of
        /// 500 handled by parallel tasks, and waits for all of them. Each page's lines are changed
        /// only by that page's task, and ListaPrecios is only read.
        /// </summary>
        private Task AjusteImpuestosIncluidos()
        {
            return new Task(() =>
            {
                var tagList = new List<RecordTag>() {RecordTag.Remision, RecordTag.NotSet};
                var idsListaPrecios = FacturasDetalle
                    .Where(x => tagList.Contains(x.RecordTag))
                    .Select(s => s.NumIdprecio).Distinct()
                    .ToList();
                var tasks = new List<Task>();
                GetListaPrecios();
                FacturasDetalle.GetPages(500).ForEach(mov =>
                {
                    tasks.Add(ProcesarImpuestos(mov));
                });
                foreach (var t in tasks)
                    t.Start();
                Task.WaitAll(tasks.ToArray());
            });
        }

        /// <summary>
        /// For each price with a positive tax rate, every non-remission line of the page with that
        /// NumIdPrecio gets exactly one tax row, replacing any it had; remissions keep the tax rows
        /// attached in GetRemisiones. When the price includes taxes, the line is first reduced to
        /// its pre-tax value.
        /// </summary>
        private Task ProcesarImpuestos(List<Merlin_Movimientos> lstMov)
        {
            return new Task(() =>
            {

                var impIncluido = false;
                ListaPrecios.ToList().ForEach(precio =>
                {
                    if (precio.NumTasaImpuesto > 0)
                    {
                        lstMov.Where(x => x.NumIdprecio == precio.NumIdPrecio).ToList().ForEach(mov =>
                        {
                            if (mov.RecordTag != RecordTag.Remision)
                            {
                                impIncluido = precio.BitImpuestosIncluidos;
                                // Example: a line prorated from NumValorFacturacion 45000 to
                                // NumValor 30000, with a pre-tax price of 37815, becomes
                                // Math.Round(30000 * 37815 / 45000) = 25210. An unprorated line
                                // with NumCantidad 2 becomes 2 * 37815 = 75630.
                                // NumValorFacturacion is overwritten only afterwards, because the
                                // ratio needs the old value.
                                if (impIncluido)
                                {
                                    // Prorated charges keep their prorated share of the amount
                                    // before taxes.
                                    mov.NumValor = mov.IsSelected && mov.NumValorFacturacion != 0
                                        ? Math.Round(mov.NumValor * precio.NumValorFacturacionAntesImpuestos / mov.NumValorFacturacion)
                                        : mov.NumCantidad * precio.NumValorFacturacionAntesImpuestos;
                                    mov.NumValorFacturacion = precio.NumValorFacturacionAntesImpuestos;
                                    mov.NumValorMonedaTrans = mov.NumValor * Parametros.NumValorTrm;
                                }

                                // The tax row's base is the line's adjusted NumValor. Its amount
                                // is the price's per-unit tax, chosen by whether taxes are
                                // included, multiplied by NumCantidad, independent of NumValor.
                                var tmpImp = new Merlin_Movimientos_Impuestos()
                                {
                                    NumIdConcepto = mov.NumIdConcepto,
                                    NumIdConcepto_Impuesto = precio.NumIdConcepto_Impuesto,
                                    NumValor = mov.NumValor,
                                    NumTasa = (decimal)precio.NumTasaImpuesto,
                                    NumValorImpuesto = (impIncluido
                                        ? precio.NumValorImpuestoCuandoIncluido
                                        : precio.NumValorImpuestoCuandoNoIncluido) * mov.NumCantidad
                                };

                                mov.Merlin_Movimientos_Impuestos = new ObservableCollection<Merlin_Movimientos_Impuestos>()
                                    {tmpImp};
                            }
                        });
                    }
                });





            });
        }

        /// <summary>
        /// With proration off, suspended contracts lose their cyclic lines here too and the method
        /// returns. With it on, each contract in InfoProrrateo has its expected days reduced by the
        /// days out of service at each event. Its cyclic lines with a prorateable price and a
        /// cyclic CBC concept then get IntDiasEnServicio, a prorated NumValor and IsSelected, which
        /// AjusteImpuestosIncluidos reads.
        /// </summary>
        private Task Prorratear()
        {
            return new Task(() =>
            {
                if (!Parametros.ProRateaFraccionDeMes)
                {
                    EliminarTodosLosSuspendidos();
                    return;
                }
                GetListaPrecios();
                InfoProrrateo.Select(s => s.NumIdContrato).Distinct().ToList().ForEach(idContrato =>
                {
                    var tmpFechaDesde = DateTime.Now;
                    var tmpFechaHasta = DateTime.Now;
                    decimal diasFueraDeServicio = 0;
                    decimal diasEnServicio = Parametros.DiasEnServicio;
                    InfoProrrateo.Where(x => x.NumIdContrato == idContrato).ToList().ForEach(info =>
                    {
                        tmpFechaDesde = info.PriorDatFechaEfectuado ?? info.DatFechaDesde;
                        tmpFechaHasta = info.NextDatFechaEfectuado ?? info.DatFechaHasta;
                        if (info.BitReconexion || info.BitConexion)
                        {
                            // A connection or reconnection counts the days from the prior event,
                            // or from the period start, up to the event. A disconnection or
                            // termination counts from the event to the period end only when no
                            // next event exists; otherwise it counts 0.
                            diasFueraDeServicio = (decimal)tmpFechaDesde.DaysBetweenDates(info.DatFechaEfectuado, false);
                        }
                        else
                        {
                            diasFueraDeServicio = info.NumNextIdServicio.HasValue
                                ? 0
                                : (decimal)info.DatFechaEfectuado.DaysBetweenDates(info.DatFechaHasta, false);
                        }

                        diasEnServicio -= diasFueraDeServicio == 0 ? 0 : diasFueraDeServicio;
                    });

                    FacturasDetalle.Where(x =>
                            x.NumIdContrato == idContrato && x.RecordTag == RecordTag.Ciclicos).ToList()
                        .ForEach(mov =>
                        {
                            // Prices are matched by list and concept, and CBC info by contract and
                            // concept; both results are used directly, so each cyclic line of a
                            // prorated contract needs a price row and a CBC row.
                            var precio = ListaPrecios.Where(x =>
                                    x.IntIdLista == mov.IntIdLista && x.NumIdConcepto == mov.NumIdConcepto)
                                .FirstOrDefault();
                            var infoCbc = InfoCbcContrato
                                .Where(x => x.NumIdContrato == idContrato && x.NumIdConcepto == mov.NumIdConcepto).FirstOrDefault();
                            if (precio.BitProrrateable && infoCbc.BitCiclico)
                            {
                                mov.IntDiasEnServicio = Convert.ToInt32(diasEnServicio);
                                // Below ProRateaFraccionDeMesDiasGracia days the charge becomes
                                // zero. Otherwise, for example, NumValorFacturacion 45000 with 20
                                // of 30 expected days gives Math.Round(45000 * 20 / 30) = 30000;
                                // decimal Math.Round rounds halves to even.
                                if (diasEnServicio < Parametros.ProRateaFraccionDeMesDiasGracia)
                                    mov.NumValor = 0;
                                else
                                {
                                    mov.NumValor =
                                        Math.Round(mov.NumValorFacturacion * diasEnServicio /
                                                   Parametros.DiasEnServicioEsperados);
                                }

                                mov.IsSelected = true;
                            }
                        });
                });


            });
        }

        /// <summary>
        /// Drops every Ciclicos line of each contract flagged BitEstadoSuspendido and leaves other
        /// tags in place. It iterates a copy, so removing from FacturasDetalle is allowed. Called
        /// from QuitarSuspendidos, and from Prorratear when proration is off.
        /// </summary>
        void EliminarTodosLosSuspendidos()
        {
            var contratosSuspendidos = InfoContratos.Where(x => x.BitEstadoSuspendido).Select(s => s.NumIdContrato).ToList();
            FacturasDetalle.Where(x => contratosSuspendidos.Contains(x.NumIdContrato)).ToList().ForEach(mov =>
            {
                if (mov.RecordTag == RecordTag.Ciclicos)
                    FacturasDetalle.Remove(mov);
            });
        }

        /// <summary>
        /// Wraps CalcularInteresMora in an unstarted task so it can join the parallel second stage.
        /// </summary>
        private Task CalculoInteresMora()
        {
            return new Task(CalcularInteresMora);
        }

        /// <summary>
        /// When cuts are limited by value, events of contracts in ContratosNoCumplenTopeSuspension
        /// are removed first. Each remaining event is then numbered from its document type's cached
        /// consecutive: with NumConsecutivoActual 120 and three events of one type, they get 121,
        /// 122 and 123, and the cache keeps 123. Headers that share that type continue from there
        /// in GenerarDocumentos. StrIdDocumento comes from DocumentsRepository.DocId using company,
        /// prefix and number.
        /// </summary>
        private Task ProgramarEventos()
        {
            return new Task(() =>
            {
                if (Parametros.LimitarCortesPorValor)
                    Eventos.Where(x => ContratosNoCumplenTopeSuspension.Contains(x.NumIdContrato)).ToList().ForEach(
                        evento =>
                        {
                            Eventos.Remove(evento);
                        });

                Eventos.Select(s => s.IntIdDocumento).Distinct().ToList().ForEach(tipoDoc =>
                {
                    var doc = GetTipoDocumento(tipoDoc);
                    Eventos.Where(x => x.IntIdDocumento == tipoDoc).ToList().ForEach(evento =>
                    {
                        ++doc.NumConsecutivoActual;
                        evento.NumDocumentonumero = doc.NumConsecutivoActual;
                        evento.StrIdDocumento = Modelos.DataRepository.DocumentsRepository.DocId(doc.IntIdEmpresa, doc.StrPrefijoDocumento,
                            evento.NumDocumentonumero);
                    });


                });


            });
        }

        /// <summary>
        /// Numbers documents type by type. Each header's number comes from its cached document
        /// type, and lines get consecutive NumIdTransaccion values starting after the highest one
        /// already stored. For types that need a resolution, it is validated once up front and
        /// again before each document, against the next number and FechaFactura. An invalid one is
        /// replaced through Obsoletizar and rechecked; with none left, an inconsistency is added
        /// and the task returns, leaving the remaining documents unnumbered.
        /// </summary>
        private Task GenerarDocumentos()
        {
            return new Task(() =>
            {
                var progreso = AddSubtareaProgreso("Generar documentos", FacturasEncabezados.Count);
                var idTransaccion = default(decimal);
                using (var context = Cx.Clone(Context))
                {
                    idTransaccion = context.Query<decimal>("select max(NumIdTransaccion) as NumIdTransaccion from Merlin_Movimientos", null, null).FirstOrDefault();
                }
                    
                // Types come from the headers, so GetTipoDocumento loads and caches each one here
                // unless ProgramarEventos already did.
                var tiposDocumento = FacturasEncabezados.Select(s => s.IntIdDocumento).Distinct().ToList();

                foreach (var tipoDoc in tiposDocumento)
                {
                    var tmpDoc = GetTipoDocumento(tipoDoc);
                    ResolucionesXDocumentoClass rxd=null;
                    Merlin_TiposDocumentos_Resoluciones resolucion = null;
                    if (tmpDoc.BitRequiereResolucion)
                    {
                         rxd = ResolucionesActivas.Where(x => x.TipoDocumento.IntIdDocumento == tipoDoc).FirstOrDefault();
                         if (rxd == null)
                             return;
                         resolucion = rxd.GetResolucionValida();
                        if (!rxd.ValidarConsecutivo(resolucion, Context))
                        {
                            EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion,
                                Errores.DOCUMENTO_LaResolucionIndicadaNoEsValida);
                            return;

                        }
                    }
                    

                    var facturasEncabezados = FacturasEncabezados.Where(x => x.IntIdDocumento == tipoDoc)
                        .OrderBy(o => o.NumIdContrato).ToList();
                    // The loop runs over a filtered copy, so removing a header that has no lines
                    // from FacturasEncabezados is allowed here.
                    foreach (var doc in facturasEncabezados)
                    {
                        ActualizarProgresoSubTarea(progreso);
                        var movs =
                            new ObservableCollection<Merlin_Movimientos>(
                                FacturasDetalle.Where(x => x.NumIdContrato == doc.NumIdContrato)
                                    .ToList());

                        if (movs.Count > 0)
                        {
                            if(tmpDoc.BitRequiereResolucion)
                            {
                                if(!rxd.ValidarConsecutivo(resolucion, tmpDoc.NumConsecutivoActual + 1,Parametros.FechaFactura))
                                {
                                    resolucion = rxd.Obsoletizar(resolucion.IntIdResolucion);
                                    if(resolucion == null)
                                    {
                                        EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion,
                                            tmpDoc.StrNombreDocumento.Trim() + ": " + Errores.DOCUMENTO_NoHayResolucionFacturacionDisponible);
                                        return;
                                    }
                                    if (!rxd.ValidarConsecutivo(resolucion, tmpDoc.NumConsecutivoActual + 1, Parametros.FechaFactura))
                                    {
                                        EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion,
                                            Errores.DOCUMENTO_LaResolucionIndicadaNoEsValida);
                                        return;
                                    }

                                }
                                // The header records the resolution in force when its number is
                                // assigned.
                                doc.IntIdResolucion = resolucion.IntIdResolucion;

                            }

                            // The consecutive advances only for headers that have lines, so
                            // headers removed for lack of lines consume no number.
                            ++tmpDoc.NumConsecutivoActual;
                            var idDoc = Modelos.DataRepository.DocumentsRepository.DocId(doc.IntIdEmpresa, tmpDoc.StrPrefijoDocumento,
                                tmpDoc.NumConsecutivoActual);
                            doc.StrIdDocumento = idDoc;
                            doc.NumDocumentonumero = tmpDoc.NumConsecutivoActual;
                            doc.Merlin_Movimientos = movs;



                            var vlrTotal = 0.0M;
                            Merlin_Movimientos ultimoItem = null;
                            movs.ToList().ForEach(det =>
                            {
                                // Each line takes the next transaction id, its tax rows reuse that
                                // same id, and IdProduccion repeats it after "M-". Example:
                                // starting from a stored maximum of 5000, a document with two
                                // lines uses 5001 and 5002.
                                det.NumIdTransaccion = ++idTransaccion;
                                det.NumDocumentonumero = tmpDoc.NumConsecutivoActual;
                                det.IntIdDocumento = tmpDoc.IntIdDocumento;
                                det.StrIdDocumento = idDoc;
                                det.StrIdDocumentoCruce = idDoc;
                                det.IntIdConceptoTransaccional = doc.IntIdConceptoTransaccional;
                                det.StrListaCiclos = string.Empty;
                                det.IdProduccion = $"M-{idTransaccion}";
                                vlrTotal +=  det.NumValor;
                                ultimoItem = det;
                                if(det.Merlin_Movimientos_Impuestos != null && det.Merlin_Movimientos_Impuestos.Count > 0 )
                                    det.Merlin_Movimientos_Impuestos.ToList().ForEach(imp =>
                                    {
                                        FacturasImpuestos.Add(imp);
                                        imp.StrIdDocumento = idDoc;
                                        imp.NumIdTransaccion = idTransaccion;
                                        vlrTotal += imp.NumValorImpuesto;
                                    });
                            });
                            // Lines plus taxes are totaled and rounded away from zero, and the
                            // difference goes into the last line's NumValor, so the document total
                            // becomes a whole amount. Example: a line of 1000.40 with a tax of
                            // 190.10 totals 1190.50, rounds to 1191, and the line becomes 1000.90.
                            var redondeado = (Math.Round(vlrTotal, MidpointRounding.AwayFromZero));
                            var dif = redondeado - vlrTotal;
                            ultimoItem.NumValor += dif;
                        }
                        else
                        {
                            FacturasEncabezados.Remove(doc);
                        }

                    }

                }



            });
        }

        /// <summary>
        /// For each suspension event, the contract's header gets MensajeDesconexion and the
        /// separator placed before its observation, and is marked for cut. With CorteAlVencimiento,
        /// the surcharge date equals the due date; otherwise both become FechaHasta plus
        /// DiasGraciaAntesDeCorte days, which must then have a value. An event whose contract has
        /// no header is dropped with a warning; the loop walks a copy, so removing it is allowed.
        /// </summary>
        private Task ActualizarIndicadoresSuspension()
        {
            return new Task(() =>
            {
                Eventos.ToList().ForEach(evento =>
                {
                    var fac = FacturasEncabezados.Where(x => x.NumIdContrato == evento.NumIdContrato).FirstOrDefault();
                    if (fac != null)
                    {
                        fac.StrObservacionDocumento = Parametros.MensajeDesconexion + " " + Parametros.SeparadorMensajesAutomaticos + " " + fac.StrObservacionDocumento;
                        // Example: a 40-character message, the 1-character separator and the two
                        // spaces, placed before a 200-character observation, give 243 characters;
                        // with a maximum of 200, the last 43 characters of the original
                        // observation are cut.
                        if (fac.StrObservacionDocumento.Length > Parametros.TamMaximoObservacionDoc)
                            fac.StrObservacionDocumento = fac.StrObservacionDocumento.Substring(0,
                            Parametros.TamMaximoObservacionDoc);
                        fac.MarcadoParaCorte = true;

                        if (Parametros.CorteAlVencimiento)
                            fac.DatFechaPagoConRecargo = fac.DatFechaVencimiento;
                        else
                        {
                            fac.DatFechaVencimiento = Parametros.FechaHasta.AddDays(Parametros.DiasGraciaAntesDeCorte.Value);
                            fac.DatFechaPagoConRecargo = fac.DatFechaVencimiento;
                        }

                    }
                    else
                    {
                        EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion, Errores.SERVICIOSPUBLICOS_EventoSuspensionSinFactura
                        + ". " + Labels.CONTRATO_NumeroContrato + " = " + (InfoContratos.Where(x=>x.NumIdContrato == evento.NumIdContrato).FirstOrDefault().NumContratoNumero),TipoInconsistencia.Advertencia);
                        Eventos.Remove(evento);
                    }

                });
            });
        }


        /// <summary>
        /// Runs after numbering, so receivable rows copy final document ids and transaction
        /// numbers. The compatibility parameter decides which builder runs, and the chosen task is
        /// waited on inside this one.
        /// </summary>
        private Task GenerarMovimientoCartera()
        {
            return new Task(() =>
            {
                Task task = null;
                if (Parametros.ModoCompatibilidadCarteraMerlin)
                    task = GenerarMovimientoCarteraMerlin();
                else
                    task = GenerarMovimientoCarteraDotNet();
                task.Start();
                Task.WaitAll(task);
            });


        }

        /// <summary>
        /// Builds one debit receivable row per line, carrying the line's tax total, the line's own
        /// document as the cross document, and the IntIdConceptoTransaccional that
        /// GenerarDocumentos set on numbered lines.
        /// </summary>
        private Task GenerarMovimientoCarteraMerlin()
        {
            return new Task(() =>
            {
                CarteraMerlin = new List<Merlin_MovimientosCxC>();
                FacturasDetalle.ForEach(mov =>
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
                        NumValorImpuestos = mov.Merlin_Movimientos_Impuestos == null ? 0 : mov.Merlin_Movimientos_Impuestos.Sum(i => i.NumValorImpuesto),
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
                });
            });

        }

        private Task GenerarMovimientoCarteraDotNet()
        {
            return new Task(() =>
            {
                EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_Facturacion,
                    "Método no implementado {FacturacionHelper.GenerarMovimientoCarteraDotNet()}");
            }
                );




        }

        /// <summary>
        /// Re-enables each inhibited cyclic CBC row collected for this cycle by clearing its
        /// inhibition fields. Then it marks as applied each non-cyclic CBC row whose contract
        /// received a header. Only the listed columns are updated, and DatFechaModifica takes the
        /// server time.
        /// </summary>
        private async Task ActualizarDetalleCBC(DapperContext context, IDbTransaction transaction)
        {
            var date = EvvaRex.BussinessObjects.DataRepository.SrvFuncs.NowOnServer(context);

            var fieldsToUpdate = new Merlin_CBC_Contrato().GetMemberNames(
                p => new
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
                cbc.StrUsuarioModifica = context.UserName;
                cbc.DatFechaModifica = date;
                await context.UpdateAsync(cbc, fieldsToUpdate);
            }

            fieldsToUpdate = new Merlin_CBC_Contrato().GetMemberNames(
                p => new
                {
                    p.BitCobroNoCiclicoAplicado,
                    p.StrUsuarioModifica,
                    p.DatFechaModifica,
                    p.StrUsuarioInhabilita
                });
            foreach (var cbc in CobrosNoCiclicos)
            {
                var enc = FacturasEncabezados.Where(x => x.NumIdContrato == cbc.NumIdContrato).FirstOrDefault();
                if (enc != null)
                {
                    cbc.BitCobroNoCiclicoAplicado = true;
                    cbc.StrUsuarioModifica = Context.UserName;
                    cbc.DatFechaModifica = date;
                    await context.UpdateAsync(cbc, fieldsToUpdate);
                }
            }

        }

        /// <summary>
        /// Inserts each header, then its lines, then each line's tax rows, in that order. Paging by
        /// TamPaginaConfirmar only groups the work, since every row is inserted one at a time.
        /// Progress advances once per line.
        /// </summary>
        private async Task GuardarDocumentos(DapperContext context, IDbTransaction transaction)
        {
            var progreso = AddSubtareaProgreso("Guardar Documentos", FacturasEncabezados.Count);
            var docPages = FacturasEncabezados.GetPages(Parametros.TamPaginaConfirmar);

            foreach (var page in docPages)
            {
                foreach (var doc in page)
                {
                    await context.InsertAsync(doc, true);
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

                        ActualizarProgresoSubTarea(progreso, 0, null);
                    }

                }


            }

        }

        /// <summary>
        /// Inserts the receivable rows built during Preproceso one at a time, paged like the
        /// documents.
        /// </summary>
        private async Task GuardarCartera(DapperContext context, IDbTransaction transaction)
        {
            var carteraPages = CarteraMerlin.GetPages(Parametros.TamPaginaConfirmar);
            var progreso = AddSubtareaProgreso("Afectando cartera", CarteraMerlin.Count);
            foreach (var page in carteraPages)
            {
                foreach (var registro in page)
                {
                    await context.InsertAsync(registro, true);
                    ActualizarProgresoSubTarea(progreso, 0, null);
                }

            }



        }

        /// <summary>
        /// Inserts the numbered suspension events that survived ProgramarEventos and
        /// ActualizarIndicadoresSuspension.
        /// </summary>
        private async Task GuardarEventos(DapperContext context, IDbTransaction transaction)
        {
            var progreso = AddSubtareaProgreso("Programando eventos", Eventos.Count);
            var eventosPages = Eventos.GetPages(Parametros.TamPaginaConfirmar);
            foreach (var page in eventosPages)
            {
                foreach (var evento in page)
                {
                    await context.InsertAsync(evento);
                    ActualizarProgresoSubTarea(progreso, 0, null);
                }
            }

        }

        /// <summary>
        /// Writes back only NumConsecutivoActual of each document type used, which carries the
        /// numbers consumed by events and invoices in this run.
        /// </summary>
        private async Task ActualizarConsecutivos(DapperContext context, IDbTransaction transaction)
        {
            foreach (var tipoDoc in TiposDocumentosUsados)
            {
                await context.UpdateAsync(tipoDoc, tipoDoc.GetMemberNames(
                    p => p.NumConsecutivoActual));
            }


        }

        /// <summary>
        /// Sets BitPrimerCobroGenerado on contracts that had it unset and received a header. The
        /// rows are read through tmpContext and updated on the transaction's context, and each
        /// update is waited on before the next.
        /// </summary>
        private async Task ActualizarContratos(DapperContext context, IDbTransaction transaction)
        {
            var contratosToUpdate = new List<Merlin_Contratos>();
            var idsContratos = InfoContratos.Where(x => x.BitPrimerCobroGenerado == false)
                .Select(s => s.NumIdContrato).ToList();
            var idsContratosToUpdate = FacturasEncabezados.Where(x => idsContratos.Contains(x.NumIdContrato))
                .Select(s => s.NumIdContrato).ToList();
            using (var tmpContext = Cx.Clone(Context))
            {
                if (idsContratosToUpdate.Count > 0)
                {
                    var cmd = "select * from Merlin_Contratos where NumIdContrato in (" +
                              idsContratosToUpdate.NumberListToString() + ")";
                    contratosToUpdate = tmpContext.Query<Merlin_Contratos>(cmd).ToList();

                    if (contratosToUpdate.Count > 0)
                    {
                        foreach (var contrato in contratosToUpdate)
                        {
                            contrato.BitPrimerCobroGenerado = true;
                            context.UpdateAsync(contrato, contrato.GetMemberNames(
                                p => p.BitPrimerCobroGenerado)).Wait();
                        }
                    }



                }

            }

        }

        /// <summary>
        /// Marks the cycle billed with the server time, the document type, the due dates and the
        /// lowest and highest invoice numbers, then updates only those columns. With no headers,
        /// Min throws InvalidOperationException, which the catch in Confirmar turns into a rollback
        /// and an inconsistency.
        /// </summary>
        private async Task ActualizarInfoCiclo(DapperContext context, IDbTransaction transaction)
        {

            var fecha = EvvaRex.BussinessObjects.DataRepository.SrvFuncs.NowOnServer(context);
            Parametros.Ciclo.BitEstadoFacturado = true;
            Parametros.Ciclo.DatFechaFacturado = fecha;
            Parametros.Ciclo.IntIdDocumento = Parametros.TipoDocumento;
            Parametros.Ciclo.NumDocumentoNumeroInicial = FacturasEncabezados.Select(s => s.NumDocumentonumero).Min();
            Parametros.Ciclo.NumDocumentoNumeroFinal = FacturasEncabezados.Select(s => s.NumDocumentonumero).Max();
            Parametros.Ciclo.TipUsuarioModifica = context.UserName;
            Parametros.Ciclo.DatFechaModifica = fecha;
            Parametros.Ciclo.StrUsuarioGenera = context.UserName;
            Parametros.Ciclo.DatFechaLimitePago = Parametros.FechaVence;
            Parametros.Ciclo.DatFechaLimitePagoRecargo = Parametros.FechaRecargo;
            await context.UpdateAsync(Parametros.Ciclo, Parametros.Ciclo.GetMemberNames(
                p => new
                {
                    Parametros.Ciclo.BitEstadoFacturado,
                    Parametros.Ciclo.DatFechaFacturado,
                    Parametros.Ciclo.IntIdDocumento,
                    Parametros.Ciclo.NumDocumentoNumeroInicial,
                    Parametros.Ciclo.NumDocumentoNumeroFinal,
                    Parametros.Ciclo.TipUsuarioModifica,
                    Parametros.Ciclo.DatFechaModifica,
                    Parametros.Ciclo.DatFechaLimitePago,
                    Parametros.Ciclo.DatFechaLimitePagoRecargo,
                    Parametros.Ciclo.StrUsuarioGenera
                }));
        }

        /// <summary>
        /// Marks each invoiced novelty by writing the new invoice id into StrIdDocumentoCausacion,
        /// matched by the original id kept in StrIdDocumentoreferencia. Each page's statements run
        /// as one batch, with single quotes doubled inside the literals.
        /// </summary>
        private async Task ActualizarRemisiones(DapperContext context, IDbTransaction transaction)
        {
            var paginas = FacturasDetalle.Where(x => x.RecordTag == RecordTag.Remision).ToList().GetPages(Parametros.TamPaginaConfirmar);
            foreach (var pagina in paginas)
            {
                var sentencia = string.Empty;
                foreach (var mov in pagina)
                {
                    var tmpSentencia = "update Merlin_Movimientos_Novedades   set StrIdDocumentoCausacion = '" + mov.StrIdDocumento?.Replace("'", "''") +
                                       "'  where StrIdDocumento = '" + mov.StrIdDocumentoreferencia?.Replace("'", "''") + "'";
                    sentencia += "\n " + tmpSentencia;
                }
                await context.ExecuteAsync(sentencia, null, 0);
            }


        }

        private async Task ActualizarFinanciaciones(DapperContext context, IDbTransaction transaction)
        {
            var paginas = FacturasDetalle.Where(x => x.RecordTag == RecordTag.Financiacion).ToList().GetPages(Parametros.TamPaginaConfirmar);
            foreach (var pagina in paginas)
            {
                string sentencia = string.Empty;
                var valores = new Dictionary<string, object>();
                foreach (var mov in pagina)
                {
                    int i = valores.Count / 2;
                    var tmpSentencia =
                        "update Merlin_ProyeccionPagos --Actualizacion de las proyecciones financieras \n" +
                        "  set StrIdDocumentoCausacion = '" + mov.StrIdDocumento?.Replace("'", "''") + "'" +
                        $"  where Merlin_ProyeccionPagos.NumIdContrato = @Contrato{i} " +
                        $"      and Merlin_ProyeccionPagos.NumIdConcepto = @Concepto{i}" +
                        $"      and Merlin_ProyeccionPagos.NumClaveCiclo = {Parametros.IdCiclo} ";
                    valores.Add("Contrato" + i, mov.NumIdContrato);
                    valores.Add("Concepto" + i, mov.NumIdConcepto);
                    sentencia += "\n " + tmpSentencia;

                }
                await context.ExecuteAsync(sentencia, valores, 0);

            }


        }

        /// <summary>
        /// Writes BitObsoleta and BitActiva of every resolution in ResolucionesActivas, with
        /// whatever values they hold after GenerarDocumentos.
        /// </summary>
        public async Task ActualizarResoluciones(DapperContext context, IDbTransaction transaction)
        {
            foreach (var resXDoc in ResolucionesActivas)
            {
                foreach (var resolucion in resXDoc.Resoluciones)
                {
                 await   context.UpdateAsync(resolucion, resolucion.GetMemberNames(
                            p => new
                            {
                                p.BitObsoleta,
                                p.BitActiva
                            }));
                }
            }
        }

        /// <summary>
        /// Creates Progreso when it is absent, so subtasks can be added even when the instance was
        /// built without one.
        /// </summary>
        private ProgresoTarea AddSubtareaProgreso(string descripcion, int steps)
        {
            if (Progreso == null)
                Progreso = new ProgresoTarea();
            return Progreso.AddSubTask(descripcion, steps);
        }

        /// <summary>
        /// Reports only when both the main progress and the subtask exist; with the defaults it
        /// passes 0 and no description.
        /// </summary>
        private void ActualizarProgresoSubTarea(ProgresoTarea progreso, int tareasProcesadas = 0, string descripcion = null)
        {
            if (Progreso != null)
                if (progreso != null)
                    Progreso.ActualizarProgreso(progreso, tareasProcesadas, descripcion);
        }

        /// <summary>
        /// Summarises FacturasDetalle per contract as item total, tax total and their sum, with
        /// number, name and sector taken from InfoContratos, so every line's contract must appear
        /// there. Example: lines of 20000 and 15000 with 3800 in taxes give a ValorTotal of 38800.
        /// </summary>
        public List<ResumenPreprocesoClass> ResumenPreproceso()
        {
            var itemsSet= FacturasDetalle.GroupBy(g => g.NumIdContrato)
                .Select(s => new ResumenPreprocesoClass()
                {
                    IdTercero = s.First().NumIdContrato,
                    ValorItems = s.Sum(vlr => vlr.NumValor),
                    ValorImpuestos = s.Sum(imp => imp.Merlin_Movimientos_Impuestos == null ? 0 : imp.Merlin_Movimientos_Impuestos.Sum(imp2 => imp2.NumValorImpuesto))

                })
                .ToList();

            itemsSet.ForEach(doc =>
            {
                var tmpContrato = InfoContratos.Where(x => x.NumIdContrato == doc.IdTercero).FirstOrDefault();
                doc.NumeroContrato = tmpContrato.NumContratoNumero;
                doc.Nombre = tmpContrato.StrNombreUsuario;
                doc.ValorTotal = doc.ValorItems + doc.ValorImpuestos;
                doc.IdSector = tmpContrato.NumIdSector;
            });
            return itemsSet;
        }

        /// <summary>
        /// Global mode needs both IdConceptoInteresGlobal and TasaInteresMoraGlobal above 0. A
        /// missing value adds its own inconsistency, while a present value of 0 adds none and loads
        /// no interest. Per-item mode loads unconditionally. The chosen task is started and waited
        /// on here, inside the task from CalculoInteresMora.
        /// </summary>
        private void CalcularInteresMora()
        {
            Task task = null;
            if (Parametros.UsarTasaInteresGlobal)
            {
                var parametros = Parametros?.IdConceptoInteresGlobal > 0 && Parametros?.TasaInteresMoraGlobal > 0;
                if (parametros)
                {
                    task = GetInteresMoraGlobal();
                }
                else
                {
                    if (!Parametros.IdConceptoInteresGlobal.HasValue)
                        EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico,
                        Errores.SERVICIOSPUBLICOS_ConceptoInteresMoraGlobal);
                    if (!Parametros.TasaInteresMoraGlobal.HasValue)
                        EstadoValidar.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico,
                        Errores.SERVICIOSPUBLICOS_TasaInteresMoraGlobal);

                }
            }
            else
            {
                task = GetInteresMoraPorItem();
            }

            if (task != null)
            {
                task.Start();
                Task.WaitAll(task);
            }
        }
    }
}
