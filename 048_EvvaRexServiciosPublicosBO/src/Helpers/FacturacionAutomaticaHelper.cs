/*
 * Builds the invoices for one billing cycle in two phases that share this object's state.
 * Preproceso loads contracts, recurring and reactivated charges, financing projections, late
 * interest, pending remissions and suspension candidates into in-memory lists, then applies the
 * business rules in a fixed order: it drops suspended contracts' recurring lines, prorates,
 * computes taxes, numbers documents and lines, and builds receivable rows. Confirmar then writes
 * those lists and the counters they advanced inside one database transaction. Confirmar does
 * nothing when EstadoValidar already holds inconsistencies, and it relies on the lists Preproceso
 * filled on the same instance. FacturasDetalle is the central list: loader tasks append to it
 * under a lock, and later steps filter, mutate and renumber its lines.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using Dapper;
using DbModels = EvvaRex.Modelos.Transaccional;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Tools.Dapper;
using LibResources = EvvaRex.Recursos.Lenguaje;
using SharedListHelper = EvvaRex.Modelos.Shared.Helpers.ListHelper;
using EvvaRex.BussinessObjects;
using EvvaRex.Modelos.Shared.SearchModels;
using EvvaRex.ServiciosPublicosBO.ClasesAuxiliares;
using EvvaRex.BussinessObjects.DocEngine.Validations;

namespace EvvaRex.ServiciosPublicosBO.Helpers
{
    /// <summary>
    /// Holds every intermediate list of one cycle's billing run; instances are meant to be used
    /// once per cycle, Preproceso then Confirmar.
    /// </summary>
    public class FacturacionAutomaticaHelper
    {
        /// <summary>
        /// Without a ProgresoTarea, Progreso stays null until the first AddSubtareaProgreso call
        /// creates one, so progress reporting still works.
        /// </summary>
        public FacturacionAutomaticaHelper(decimal ciclo, int tipoDoc, int idConceptoTrans, string piePagina, DateTime fechaFactura, DateTime fechaVence, DateTime fechaRecargo)
        {
            EstadoValidar = new EstadoProceso();
            Ciclo = ciclo;
            // Later steps read IdCiclo, the Ciclo record, the flags, the dates and the SQL field
            // lists from this parameters object.
            Parametros = new FacturacionParms(ciclo, tipoDoc, idConceptoTrans, piePagina, fechaFactura, fechaVence, fechaRecargo);
            // The document-type cache starts empty; GetTipoDocumento fills it and
            // GenerarDocumentos advances the counters held in it.
            TiposDocumentosUsados = new List<DbModels.Merlin_TiposDocumentos>();
        }
        /// <summary>
        /// Same as the other constructor, but progress subtasks are reported to the task the caller
        /// supplies.
        /// </summary>
        public FacturacionAutomaticaHelper(DbModels.ProgresoTarea progresoTarea, decimal ciclo, int tipoDoc, int idConceptoTrans, string piePagina, DateTime fechaFactura, DateTime fechaVence, DateTime fechaRecargo)
        {
            Progreso = progresoTarea;
            EstadoValidar = new EstadoProceso();
            Ciclo = ciclo;
            Parametros = new FacturacionParms(ciclo, tipoDoc, idConceptoTrans, piePagina, fechaFactura, fechaVence, fechaRecargo);
            TiposDocumentosUsados = new List<DbModels.Merlin_TiposDocumentos>();
        }

        /// <summary>
        /// Set to true only after validation passed and both loading and rule application finished
        /// without throwing.
        /// </summary>
        public bool PreprocesoEjecutado { get; set; }
        public DbModels.ProgresoTarea Progreso { get; set; }
        /// <summary>
        /// Collects inconsistencies from every step; Confirmar and the check at the end of the rule
        /// pipeline read it to decide whether to continue.
        /// </summary>
        public EstadoProceso EstadoValidar { get; set; }
        /// <summary>
        /// One header per non-terminated contract, loaded by GetEncabezadosFacturas;
        /// GenerarDocumentos removes the headers whose contract ended up with no lines.
        /// </summary>
        public List<DbModels.Merlin_MovimientoDocumentosFacturacion_Enc> FacturasEncabezados { get; set; }
        /// <summary>
        /// Invoice lines from all loaders, each tagged with a RecordTag that later steps use to
        /// decide which lines they may remove, prorate, tax or write back.
        /// </summary>
        public List<DbModels.Merlin_Movimientos> FacturasDetalle { get; set; }
        /// <summary>
        /// Filled by GenerarDocumentos with every tax row it attaches to a numbered line.
        /// </summary>
        public List<DbModels.Merlin_Movimientos_Impuestos> FacturasImpuestos { get; set; }
        public List<InfoCbcContratoClass> InfoCbcContrato { get; set; }
        public decimal Ciclo { get; set; }
        public FacturacionParms Parametros { get; set; }
        public List<DesconexionesEfectuadosCicloClass> DesconexionesEfecutadosCiclo { get; set; }
        public List<ReconexionesCicloClass> ReconexionesCiclo { get; set; }
        public List<InfoContratosClass> InfoContratos { get; set; }
        public List<RegistrosImpuestosInlcuidosClass> RegistrosImpuestosInlcuidos { get; set; }
        public List<ListaPreciosClass> ListaPrecios { get; set; }
        public List<InfoProrrateoClass> InfoProrrateo { get; set; }
        public List<DbModels.Merlin_ServiciosEfectuados> Eventos { get; set; }
        /// <summary>
        /// Contract ids whose overdue balance is below the cut threshold; ProgramarEventos drops
        /// their suspension events when LimitarCortesPorValor is on.
        /// </summary>
        public List<decimal> ContratosNoCumplenTopeSuspension { get; set; }
        /// <summary>
        /// Cache of document types by IntIdDocumento; the counters incremented in memory here are
        /// what ActualizarConsecutivos persists.
        /// </summary>
        public List<DbModels.Merlin_TiposDocumentos> TiposDocumentosUsados { get; set; }
        /// <summary>
        /// Resolutions per document type that requires one, loaded by GetTipoDocumento and saved
        /// back by ActualizarResoluciones.
        /// </summary>
        public List<ResolucionesXDocumentoClass> ResolucionesActivas { get; set; }
        /// <summary>
        /// Debit receivable rows built from FacturasDetalle, one per line, written by
        /// GuardarCartera.
        /// </summary>
        public List<DbModels.Merlin_MovimientosCxC> CarteraMerlin { get; set; }
        public List<DbModels.EvvaRex_Cartera_Saldos> CarteraDotNet { get; set; }
        /// <summary>
        /// Disabled recurring charges due for reactivation in this cycle; ActualizarDetalleCBC
        /// re-enables them on confirm.
        /// </summary>
        public List<DbModels.Merlin_CBC_Contrato> CobrosCiclicosInhabilitados { get; private set; }
        /// <summary>
        /// Non-cyclic charges; ActualizarDetalleCBC marks as applied those whose contract received
        /// an invoice header.
        /// </summary>
        public List<DbModels.Merlin_CBC_Contrato> CobrosNoCiclicos { get; private set; }

        #region Paso1, Preprocesar
        /// <summary>
        /// Resets the run state, clears the applied flag of cyclic charges, then validates
        /// parameters and, when there is nothing wrong, loads data and applies the rules on a
        /// worker task; the returned state holds any inconsistencies found.
        /// </summary>
        public async System.Threading.Tasks.Task<EstadoProceso> Preproceso()
        {
            // Cleared first so that a failed or repeated run never leaves the flag set from an
            // earlier call.
            PreprocesoEjecutado = false;
            
            EstadoValidar = new EstadoProceso();
            TiposDocumentosUsados = new List<DbModels.Merlin_TiposDocumentos>();
            ResolucionesActivas = new List<ResolucionesXDocumentoClass>();
            using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
            {
                // Resets the non-cyclic-applied flag on every contract charge whose rubro is
                // configured as cyclic. This update runs before parameter validation, so it
                // happens even when the run stops on an inconsistency.
                var cmd = @"  update Merlin_CBC_Contrato 
      set BitCobroNoCiclicoAplicado = 0 
      where NumRubro in (select NumRubro 
                          from Merlin_Configuracion_CBC 
                          where BitCiclico = 1 ) 
      and BitCobroNoCiclicoAplicado = 1 
";
                //luego se aplicaran los cobros no ciclicos que aplican para este nuevo ciclo
                await context.QueryAsync(cmd);

                
            }
            // Validation, loading and rules run inside one started task; awaiting it means
            // EstadoValidar is complete when it is returned below.
            await System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                this.EstadoValidar.JoinSimple(this.VldPreprocesoParms());

                if (!this.EstadoValidar.TieneInconsistencias)
                {
                    // These lists must exist before the loaders start, because several loaders
                    // lock on FacturasDetalle and append to it concurrently.
                    FacturasDetalle = new List<DbModels.Merlin_Movimientos>();
                    FacturasImpuestos = new List<DbModels.Merlin_Movimientos_Impuestos>();

                    CargarDatosBase();

                    AplicarReglasDeNegocio();

                    PreprocesoEjecutado = true;
                }
            });

            return EstadoValidar;
        }

        /// <summary>
        /// Builds a separate EstadoProceso with one inconsistency per missing or invalid parameter;
        /// Preproceso merges it into EstadoValidar.
        /// </summary>
        private EstadoProceso VldPreprocesoParms()
        {
            EstadoProceso e = new EstadoProceso();

            if (this.Parametros == null)
                e.AddInconsistencia(LibResources.Labels.SERVICIOSPUBLICOS_ServicosPublico, LibResources.Errores.SERVICIOSPUBLICOS_NoSeCargaronLosParametrosFacturar);
            else
            {
                // The already-billed check on the Ciclo record is reached only when a cycle id was
                // given, so a zero id reports only the missing cycle.
                if (this.Parametros.IdCiclo == decimal.Zero)
                    e.AddInconsistencia(LibResources.Labels.SERVICIOSPUBLICOS_ServicosPublico, LibResources.Errores.SERVICIOSPUBLICOS_FaltaCiclo);
                else
                {
                    if (this.Parametros.Ciclo.BitEstadoFacturado)
                        e.AddInconsistencia(LibResources.Labels.SERVICIOSPUBLICOS_ServicosPublico, LibResources.Errores.SERVICIOSPUBLICOS_CicloYaFacturado);
                }

                if (this.Parametros.TipoDocumento == 0)
                    e.AddInconsistencia(LibResources.Labels.SERVICIOSPUBLICOS_ServicosPublico, LibResources.Errores.DOCUMENTO_DocumentoSinEspecificar);

                
            }

            return e;
        }

        /// <summary>
        /// Creates all loader tasks unstarted, starts them together and blocks until every one
        /// ends; each loader either sets its own property or appends to FacturasDetalle under its
        /// lock.
        /// </summary>
        private void CargarDatosBase()
        {
            var tasks = new List<System.Threading.Tasks.Task>
            {
                this.GetCobrosCiclicos(),
                this.GetCobrosReactivar(),
                this.GetContratosSuspendidos(),
                this.GetSuspensionesReconectadasEnCiclo(),
                this.GetInfoContratos(),
                this.GetInfoProrrateo(),
                this.GetInfoCbc(),
                this.GetEventosSuspension(),
                this.GetEncabezadosFacturas(),
                this.GetContratosNoCumplenConValorSuspension(),
                this.GetInfoCbcCobrosCiclicosInhabilitados(),
                this.GetInfoCobrosNoCiclicos(),
                this.GetRemisiones()
            };

            foreach (var tsk in tasks)
            {
                tsk.Start();
            }

            // WaitAll throws an AggregateException if any loader faulted, which ends Preproceso
            // without setting PreprocesoEjecutado.
            System.Threading.Tasks.Task.WaitAll(tasks.ToArray());
        }

        /// <summary>
        /// Applies the rules in an order each step depends on: suspended lines are removed before
        /// prorating, financing, interest and events load in parallel, taxes are computed once
        /// every line is present, and numbering runs last so it covers all lines.
        /// </summary>
        private void AplicarReglasDeNegocio()
        {
            System.Threading.Tasks.Task task;

            // Besides removing suspended contracts' recurring lines, this step appends the forced
            // charges at its end.
            task = this.QuitarSuspendidos();
            task.Start();
            System.Threading.Tasks.Task.WaitAll(task);

            // Prorating reads the price list and CBC info and changes values only of recurring
            // lines left after the removal above.
            task = this.Prorratear();
            task.Start();
            System.Threading.Tasks.Task.WaitAll(task);

            // These four run in parallel; the financing and interest tasks append to
            // FacturasDetalle under the lock, while ProgramarEventos works only on Eventos and the
            // document-type cache.
            var tasks = new List<System.Threading.Tasks.Task>
            {
                this.GetProyeccionesFinancieras(RecordTag.CobroFinanciacion),
                this.GetProyeccionesFinancieras(RecordTag.CobroFinanciacionIntereses),
                this.CalculoInteresMora(),
                this.ProgramarEventos()
            };

            foreach (var tsk in tasks)
            {
                tsk.Start();
            }

            System.Threading.Tasks.Task.WaitAll(tasks.ToArray());

            // Runs after every loader so that the price list and the tax rows cover financing,
            // interest and remission lines too.
            task = this.AjusteImpuestosIncluidos();
            task.Start();
            System.Threading.Tasks.Task.WaitAll(task);

            // Numbering assigns document numbers and transaction ids, so it must follow every step
            // that adds or removes lines.
            task = this.GenerarDocumentos();
            task.Start();
            System.Threading.Tasks.Task.WaitAll(task);

            // A resolution problem recorded during numbering skips both the suspension markers and
            // the receivable rows, leaving CarteraMerlin unset.
            if (!this.EstadoValidar.TieneInconsistencias)
            {
                tasks = new List<System.Threading.Tasks.Task>
                {
                    this.ActualizarIndicadoresSuspension(),
                    this.GenerarMovimientoCartera()
                };

                foreach (var tsk in tasks)
                {
                    tsk.Start();
                }

                System.Threading.Tasks.Task.WaitAll(tasks.ToArray());
            }
        }

        /// <summary>
        /// Loads, for each contract and cycle with a disconnection event, the highest service id;
        /// QuitarSuspendidos filters these rows by the current cycle.
        /// </summary>
        private System.Threading.Tasks.Task GetContratosSuspendidos()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                string cmd = @" select NumIdContrato
                , NumClaveCiclo
                , max(NumIdServicio) as NumIdServicio
  from Merlin_vw_IOKernel_ServiciosEfectuadosXCiclo
  where BitDesconexion = 1
  group by NumIdContrato
                , NumClaveCiclo
                , BitDesconexion
  order by NumIdContrato";

                using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
                {
                    // The subtask is sized at 10 steps and completed in one update after the
                    // query, since the row count is not known beforehand.
                    var progreso = this.AddSubtareaProgreso("Contratos suspendidos", 10);
                    this.DesconexionesEfecutadosCiclo = context.Query<DesconexionesEfectuadosCicloClass>(cmd, commandTimeout: 0).ToList();
                    this.ActualizarProgresoSubTarea(progreso, 10);
                }
            });
        }

        /// <summary>
        /// Loads charges whose reactivation cycle is this cycle and tags them as cyclic, so the
        /// suspension and prorating rules treat them like regular recurring charges.
        /// </summary>
        private System.Threading.Tasks.Task GetCobrosReactivar()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                string cmd = @"select " + this.Parametros.CamposBase + @"
  from Merlin_vw_IOKernel_FacturacionAutom_PreprocesoCiclicos_Reactivar" +
  $" where NumIdCicloReactivar = {this.Parametros.IdCiclo}";

                using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
                {
                    var mov = context.Query<DbModels.Merlin_Movimientos>(cmd, commandTimeout: 0).ToList();

                    var progreso = this.AddSubtareaProgreso("Reactivar", mov.Count);

                    this.MarcarRegistros(mov, RecordTag.ConceptoCiclico, progreso);

                    // Sibling loader tasks append to the same list at the same time, so the add is
                    // done under a lock on the list.
                    lock (this.FacturasDetalle) this.FacturasDetalle.AddRange(mov);
                }
            });
        }

        /// <summary>
        /// Loads the regular recurring charges using the shared field list from the parameters and
        /// tags each line as cyclic.
        /// </summary>
        private System.Threading.Tasks.Task GetCobrosCiclicos()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                string cmd = @"select " + this.Parametros.CamposBase + @"
  from Merlin_vw_IOKernel_FacturacionAutom_PreprocesoCiclicos";

                using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
                {
                    var mov = context.Query<DbModels.Merlin_Movimientos>(cmd, commandTimeout: 0).ToList();

                    var progreso = this.AddSubtareaProgreso("Cobros ciclicos", mov.Count);

                    this.MarcarRegistros(mov, RecordTag.ConceptoCiclico, progreso);

                    lock (this.FacturasDetalle) this.FacturasDetalle.AddRange(mov);
                }
            });
        }

        /// <summary>
        /// Called at the end of QuitarSuspendidos, after suspended contracts' lines were removed,
        /// so these forced lines are not filtered by that removal. It runs inside that single task,
        /// takes no lock and assigns no RecordTag.
        /// </summary>
        private void GetCobrosForzados()
        {
            string cmd = @"select " + this.Parametros.CamposBase + @"
  from Merlin_vw_IOKernel_FacturacionAutom_PreprocesoCiclicos_Forzados ";

            using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
            {
                var mov = context.Query<DbModels.Merlin_Movimientos>(cmd, commandTimeout: 0).ToList();

                this.FacturasDetalle.AddRange(mov);
            }
        }

        /// <summary>
        /// Finds contracts that were disconnected again after their latest reconnection in this
        /// cycle; QuitarSuspendidos keeps their recurring lines.
        /// </summary>
        private System.Threading.Tasks.Task GetSuspensionesReconectadasEnCiclo()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                // The first statement stores, per contract, the maximum values of its reconnection
                // events in a session temp table that the second statement joins.
                string cmd = @"select NumIdContrato,
                    MAX(NumClaveCiclo) AS NumClaveCiclo,
                    MAX(IntIdServicio) as IntIdServicio,
                    MAX(DatFechaEfectuado) as DatFechaEfectuado,
                    MAX(NumIdServicio) AS NumIdServicio
  into #Tbl_Tmp_UltimoEventoReconexion
  from Merlin_vw_IOKernel_ServiciosEfectuadosXCiclo
  where BitReconexion = 1
  GROUP BY NumIdContrato
  order by NumIdContrato ASC 

";

                // For each contract this keeps disconnections with a service id above the latest
                // reconnection id and returns those whose average cycle key equals this cycle. For
                // example, a reconnection with id 50 and a later disconnection with id 60 in cycle
                // 12 yields a row when billing cycle 12; each MIN column is taken independently of
                // the others.
                cmd = cmd + @"SELECT A.NumIdContrato,
       AVG(B.NumClaveCiclo) AS NumClaveCiclo_RX,
       AVG(B.IntIdServicio) as IntIdServicio_RX,
       MAX(B.DatFechaEfectuado) as DatFechaEfectuado_RX,
       AVG(B.NumIdServicio) AS NumIdServicio_RX,
       MIN(A.NumClaveCiclo) AS NumClaveCiclo_DX,
       MIN(A.IntIdServicio) as IntIdServicio_DX,
       MIN(A.DatFechaEfectuado) as DatFechaEfectuado_DX,
       MIN(A.NumIdServicio) AS NumIdServicio_DX
  FROM Merlin_vw_IOKernel_ServiciosEfectuadosXCiclo AS A INNER JOIN #Tbl_Tmp_UltimoEventoReconexion AS B
      ON A.NumIdContrato = B.NumIdContrato
  WHERE A.NumIdServicio > B.NumIdServicio AND A.BitDesconexion = 1
  GROUP BY A.NumIdContrato
" + $"  HAVING AVG(A.NumClaveCiclo) = {this.Parametros.IdCiclo}" + @"

drop table #Tbl_Tmp_UltimoEventoReconexion
";

                using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
                {
                    var progreso = this.AddSubtareaProgreso("Reconexiones ciclo", 10);
                    this.ReconexionesCiclo = context.Query<ReconexionesCicloClass>(cmd, commandTimeout: 0).ToList();
                    this.ActualizarProgresoSubTarea(progreso, 10);
                }
            });
        }

        /// <summary>
        /// Loads every client contract; the suspension rules, ActualizarContratos and
        /// ResumenPreproceso look contracts up in this list by id.
        /// </summary>
        private System.Threading.Tasks.Task GetInfoContratos()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                var cmd = @"Select NumIdContrato
                , NumContratoNumero
                , StrNombreUsuario
                , BitEstadoContrato
                , BitEstadoSuspendido
                , BitEstadoInstalacion
                , BitEstadoTerminado
                , IntTipoAsociado
                ,BitPrimerCobroGenerado
                ,NumIdSector
  from Merlin_Contratos
  where BitCliente = 1 and BitEsContrato = 1";

                using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
                {
                    var progreso = this.AddSubtareaProgreso("Info contratos", 10);
                    this.InfoContratos = context.Query<InfoContratosClass>(cmd, commandTimeout: 0).ToList();
                    this.ActualizarProgresoSubTarea(progreso, 10);
                }
            });

            
        }

        /// <summary>
        /// Loads price rows for the distinct price ids present in FacturasDetalle at the time of
        /// the call, limited to module 6 or 0. It is called from Prorratear and again from
        /// AjusteImpuestosIncluidos, so the second call replaces the list with one that covers
        /// lines added in between.
        /// </summary>
        private void GetListaPrecios()
        {
            List<decimal> lstIdPrecios = this.FacturasDetalle.Select(s => s.NumIdprecio).Distinct().ToList();
            // With no lines the query is skipped and an empty list is set, which avoids building
            // an empty IN list.
            if (lstIdPrecios.Count() > 0)
            { 
                string cmd = @"select IntIdLista
                , NumIdConcepto
                , NumIdPrecio
                , BitImpuestosIncluidos
                , NumIdConcepto_Impuesto
                , NumTasaImpuesto
                , IntIdModulo
                , NumValorFacturacion
                , NumValorFacturacionAntesImpuestos
                , NumValorImpuestoCuandoIncluido
                , NumValorImpuestoCuandoNoIncluido
                , BitProrrateable
  from Merlin_vw_ListaPreciosdetalleModulo
  where(IntIdModulo = 6 or IntIdModulo = 0)
        and NumIdprecio in (" + SharedListHelper.NumberListToString(lstIdPrecios, false, ",") + @")
";

                using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
                {
                    this.ListaPrecios = context.Query<ListaPreciosClass>(cmd).ToList();
                }
            }
            else
            {
                this.ListaPrecios = new List<ListaPreciosClass>();
            }
            
        }

        /// <summary>
        /// Loads this cycle's connection, disconnection, reconnection and termination events,
        /// ordered by contract and date; when prorating is off nothing is loaded, and Prorratear
        /// reads the list only when prorating is on.
        /// </summary>
        private System.Threading.Tasks.Task GetInfoProrrateo()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                if (this.Parametros.ProRateaFraccionDeMes)
                {
                    string cmd = @"select NumIdContrato
                                        ,NumIdServicio
                                        ,IntIdServicio
                                        ,DatFechaEfectuado
                                        ,BitDesconexion
                                        ,BitReconexion
                                        ,BitConexion
                                        ,BitEsTerminado
                                        ,DatFechaDesde
                                        , DatFechaHasta
                                        ,NumPriorIdServicio
                                        ,NumNextIdServicio
                                        ,PriorDatFechaEfectuado
                                        ,NextDatFechaEfectuado
                                        , BitDesconexion_Next
                                        , BitEsTerminado_Next
  from Merlin_vw_IOKernel_ServiciosEfectuadosXCiclo
" + $"  where NumClaveCiclo = {this.Parametros.IdCiclo}" + @"
      and(BitDesconexion = 1
          or  BitReconexion = 1 
          or BitConexion = 1
          or BitEsTerminado = 1)
order by NumIdContrato , DatFechaEfectuado
";

                    using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
                    {
                        var progreso = this.AddSubtareaProgreso("Info Prorrateo", 10);
                        this.InfoProrrateo = context.Query<InfoProrrateoClass>(cmd, commandTimeout: 0).ToList();
                        this.ActualizarProgresoSubTarea(progreso, 10);
                    }
                }
            });
        }

        /// <summary>
        /// Loads disabled recurring charges scheduled to be reactivated in this cycle.
        /// </summary>
        private System.Threading.Tasks.Task GetInfoCbcCobrosCiclicosInhabilitados()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                var cmd = @"SELECT *
  FROM Merlin_CBC_Contrato
" + $"  where BitCobroCiclicloInhabilitado = 1 and NumIdCicloReactivar = {this.Parametros.IdCiclo}";

                using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
                {
                    var progreso = this.AddSubtareaProgreso("Contratos cobros Inhabilitados", 10);
                    this.CobrosCiclicosInhabilitados = context.Query<DbModels.Merlin_CBC_Contrato>(cmd).ToList();
                    this.ActualizarProgresoSubTarea(progreso, 10);
                }
            });
        }

        /// <summary>
        /// Loads charges whose rubro is neither cyclic nor installation.
        /// </summary>
        private System.Threading.Tasks.Task GetInfoCobrosNoCiclicos()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                var cmd = @"SELECT *
  FROM Merlin_CBC_Contrato
  where NumRubro in (select NumRubro from Merlin_Configuracion_cbc where BitCiclico = 0 and BitEsInstalacion = 0)
";

                using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
                {
                    var progreso = this.AddSubtareaProgreso("Cobros no ciclícos", 10);
                    this.CobrosNoCiclicos = context.Query<DbModels.Merlin_CBC_Contrato>(cmd).ToList();
                    this.ActualizarProgresoSubTarea(progreso, 10);
                }
            });
        }

        /// <summary>
        /// Loads each contract and concept pair with its rubro's cyclic flag; Prorratear uses it to
        /// decide which lines to scale.
        /// </summary>
        private System.Threading.Tasks.Task GetInfoCbc()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                var cmd = @"SELECT Cbc.NumIdContrato, Cbc.NumIdConcepto, Cbc.BitCobroCiclicloInhabilitado, Cfg.BitCiclico
  FROM Merlin_CBC_Contrato AS Cbc INNER JOIN
  Merlin_Configuracion_CBC AS Cfg ON Cbc.NumRubro = Cfg.NumRubro
";

                using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
                {
                    var progreso = this.AddSubtareaProgreso("Cuadro base de cobro", 10);
                    this.InfoCbcContrato = context.Query<InfoCbcContratoClass>(cmd).ToList();
                    this.ActualizarProgresoSubTarea(progreso, 10);
                }
            });

            
        }

        /// <summary>
        /// Loads financing installments or their interest for this cycle, chosen by the mode, and
        /// tags the lines with that mode, so that ActualizarFinanciaciones can later find the
        /// installment lines.
        /// </summary>
        private System.Threading.Tasks.Task GetProyeccionesFinancieras(RecordTag modo)
        {
            return new System.Threading.Tasks.Task(() =>
            {
                using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
                {
                    // The system price list id is put into the field list; when no list is flagged
                    // as system, FirstOrDefault gives 0.
                    int IntIdLista = context.Query<int>(" select IntIdLista from Merlin_ListasPrecios where BitListaSistema = 1 ").FirstOrDefault();

                    // Plain text replacement of the shared field list, case-sensitive; for a
                    // system list 3, every NumIdPrecio becomes dbo.fn_IdPrecio(3,NumIdConcepto) as
                    // NumIdPrecio and every IntIdLista becomes 3 as IntIdLista.
                    string campos = this.Parametros.CamposBase.Replace("NumIdPrecio", $"dbo.fn_IdPrecio({IntIdLista},NumIdConcepto) as NumIdPrecio")
                        .Replace("IntIdLista", $" {IntIdLista} as IntIdLista");

                    var vista = @"Merlin_vw_IOKernel_FacturacionAutom_PreprocesoProyecciones";
                    if (modo == RecordTag.CobroFinanciacionIntereses)
                        vista = "Merlin_vw_IOKernel_FacturacionAutom_PreprocesoProyecciones_Intereses";

                    string cmd = @"  select " + campos + @"
      from " + vista + @"
" + $"      where NumClaveCiclo = {this.Parametros.IdCiclo}";

                    List<DbModels.Merlin_Movimientos> fact = context.Query<DbModels.Merlin_Movimientos>(cmd, commandTimeout: 0).ToList();

                    var pgSubT = this.AddSubtareaProgreso("Financiaciones", fact.Count);

                    this.MarcarRegistros(fact, modo, pgSubT);

                    lock (this.FacturasDetalle) this.FacturasDetalle.AddRange(fact);
                }
            });
        }

        /// <summary>
        /// Loads global late-interest lines from the interest view, excluding configured exception
        /// concepts and keeping only positive values, and tags them as financial interest.
        /// </summary>
        private System.Threading.Tasks.Task GetInteresMoraGlobal()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                // The module id is passed as the @m_IntIdModulo parameter; the result goes to a
                // temp table so the positive-value filter and the drop can follow in the same
                // batch.
                string cmd = @"select 
IntIdEmpresa, NumIdContrato, IntIdDocumento, NumDocumentonumero, StrIdDocumento, StrIdDocumentoCruce, StrIdDocumentoCruceOriginal, IntIdmedioPago, NumIdprecio, NumValorFacturacion, NumIdConcepto, NumCantidad, IntIdLista, NumValor, NumCuotas, IntVencimientos, StrIdCr_Db, StrObservacionConcepto, NumIdServicio, @m_IntIdModulo as IntIdModulo, IntTipoRegistro , StrUsuarioGenera , DatFechaGenera , DatFechaDesde , DatFechaHasta , BitEstadoSuspendido , BitEsCiclico , NumClaveCiclo , IntDiasEnServicio , IntDiasEsperadosEnServicio , NumIdTransaccionDefinitiva , IntIdmoneda , NumValorTrm , StrEstacionDeTrabajo , StrIdDocumentoreferencia , IntIdUM , IntIdUM_Opc , NumCantidad_Opc , NumValorMonedaTrans , NumCostoUnitaro , NumCostoTotal , IntIdBodega , IntIdMovimientoInv , StrLote , StrOrdenProduccion , NumValorDescuentoComercial into #tmp_InteresesMoraglobal
  from Merlin_vw_IOKernel_FacturacionAutom_PreprocesoInteresesMoraGlobal
  where NumIdConceptoBase not in (select NumIdConcepto from Merlin_ParametrosEmpresa_ExcepcionesMoraGlobal)
 
";

                cmd = cmd + @"  select * from #tmp_InteresesMoraglobal where NumValor > 0

";
                cmd = cmd + @"drop table #tmp_InteresesMoraglobal

";
                using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
                {
                    List<DbModels.Merlin_Movimientos> intMoraMov = context.Query<DbModels.Merlin_Movimientos>(cmd, new
                        {
                            m_IntIdModulo = (int)EvvaRexTags.GenParm.ModulosPN.MODULOS_MODSERVICIOS
                        }, commandTimeout: 0).ToList();

                    var pgSubT = this.AddSubtareaProgreso("Interés moratorio", intMoraMov.Count);

                    this.MarcarRegistros(intMoraMov, RecordTag.FinancierosInter, pgSubT);

                    lock (this.FacturasDetalle) this.FacturasDetalle.AddRange(intMoraMov);
                }
            });
        }

        /// <summary>
        /// Loads per-item late-interest lines and tags them as financial interest.
        /// </summary>
        private System.Threading.Tasks.Task GetInteresMoraPorItem()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                string cmd = @"select " + this.Parametros.CamposBase + @"
  from Merlin_vw_IOKernel_FacturacionAutom_PreprocesoInteresesMora";

                using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
                {
                    List<DbModels.Merlin_Movimientos> intMoraMov = context.Query<DbModels.Merlin_Movimientos>(cmd, commandTimeout: 0).ToList();

                    var pgSubT = this.AddSubtareaProgreso("Preproceso Interes mora", intMoraMov.Count);

                    this.MarcarRegistros(intMoraMov, RecordTag.FinancierosInter, pgSubT);

                    lock (this.FacturasDetalle) this.FacturasDetalle.AddRange(intMoraMov);
                }
            });
        }

        /// <summary>
        /// Turns pending remissions (novelties with a blank or null causation document) of this
        /// company into invoice lines for this cycle, tagged as direct charges, with their tax rows
        /// attached.
        /// </summary>
        private System.Threading.Tasks.Task GetRemisiones()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                // The two fields are cut from the outer field list because the inner query does
                // not produce them; the cut only works while the text matches exactly.
                string cmd = @"select 
  " + this.Parametros.CamposBaseRemisiones.Replace("BitEstadoSuspendido,BitEsCiclico,", "") + @"
  from (
          select
      IntIdEmpresa, NumIdContrato, IntIdDocumento, NumDocumentonumero, replicate(' ', 25) as StrIdDocumento
      , StrIdDocumentoCruce , StrIdDocumentoCruceOriginal , IntIdmedioPago , NumIdprecio , NumValorFacturacion ,
      NumIdConcepto , NumCantidad ,
      IntIdLista , NumValor , NumCuotas , IntVencimientos , StrIdCr_Db , StrObservacionConcepto , NumIdServicio ," +
$"      {(int)EvvaRexTags.GenParm.ModulosPN.MODULOS_MODSERVICIOS} as IntIdModulo ," +
@"      IntTipoRegistro , StrUsuarioGenera , DatFechaGenera , 
      cast('" + FechasHelper.ToANSI(this.Parametros.FechaDesde, false, "") + @"' as datetime) as DatFechaDesde, 
      cast('" + FechasHelper.ToANSI(this.Parametros.FechaHasta, false, "") + @"' as datetime) as DatFechaHasta ," +
$"      {this.Parametros.IdCiclo} as NumClaveCiclo , {this.Parametros.DiasEnServicioEsperados} as IntDiasEsperadosEnServicio  , " +
$"      {this.Parametros.DiasEnServicio} as IntDiasEnServicio, NumIdTransaccion as NumIdTransaccionDefinitiva ," +
@"      cast(dbo.gtercp('IntIdMoneda',      NumIdContrato) as int) as IntIdMoneda, 1 as NumValorTrm , space(128) as StrEstacionDeTrabajo ,  
      StrIdDocumento as StrIdDocumentoreferencia , IntIdUm , null as IntIdUM_Opc , null as NumCantidad_Opc ,
      NumValor as NumValorMonedaTrans , 0 as NumCostoUnitaro , 0 as NumCostoTotal , 
       null as IntIdBodega,
      null as IntIdMovimientoInv, 
       space(13) as StrLote , space(13) as StrOrdenProduccion , 
      NumIdTransaccion as NumIdTransaccion , 
       0 as NumValorDescuentoComercial
  from Merlin_Movimientos_Novedades
          where(StrIdDocumentoCausacion = space(len(StrIdDocumentoCausacion)) or StrIdDocumentoCausacion is null)
" + $"          and IntIdEmpresa = {DbModels.ParametrosEmpresa.ParametroEmpresa("IntIdEmpresa")}" + @"
  ) as t1";
                using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
                {
                    var mov = context.Query<DbModels.Merlin_Movimientos>(cmd, commandTimeout: 0).ToList();

                    // One step per line plus one final step; the tax rows are added to the step
                    // count once they are known.
                    var progreso = this.AddSubtareaProgreso("Info remisiones", mov.Count + 1);
                    this.MarcarRegistros(mov, RecordTag.RemisionesFacturacionCargosDirectos, progreso);

                    // Loads the tax rows of every pending novelty; they are matched to lines in
                    // memory below.
                    cmd = @"select *
  from Merlin_Movimientos_Novedades_Impuestos
  where StrIdDocumento in (select StrIdDocumento
                              from Merlin_Movimientos_Novedades
                              where StrIdDocumentoCausacion = space(len(StrIdDocumentoCausacion))
                                  or StrIdDocumentoCausacion is null )
";

                    var movImp = context.Query<DbModels.Merlin_Movimientos_Impuestos>(cmd, commandTimeout: 0).ToList();
                    progreso.NumeroTareasAProcesar = progreso.NumeroTareasAProcesar + movImp.Count;
                    // Each remission tax row with a matching detail line is attached to it by the
                    // original transaction id. This must happen before the ids are cleared below.
                    movImp.ForEach(imp =>
                    {
                        // A tax row with no matching line is not kept, but its progress step is
                        // still counted.
                        var det = mov.Where(x => x.NumIdTransaccion == imp.NumIdTransaccion).FirstOrDefault();
                        if (det == null) { this.ActualizarProgresoSubTarea(progreso); return; }
                        if (det.Merlin_Movimientos_Impuestos == null) det.Merlin_Movimientos_Impuestos = new List<DbModels.Merlin_Movimientos_Impuestos>();
                        det.Merlin_Movimientos_Impuestos.Add(imp);
                        // Cleared so that GenerarDocumentos can set the invoice document id and
                        // the new transaction id of the line that owns the row.
                        imp.StrIdDocumento = null;
                        imp.NumIdTransaccion = 0m;
                        this.ActualizarProgresoSubTarea(progreso);
                    });

                    // The novelty transaction ids were only needed for matching; zeroing them lets
                    // GenerarDocumentos assign fresh ids.
                    mov.ForEach(tmpMov =>
                    {
                        tmpMov.NumIdTransaccion = 0m;
                    });

                    this.ActualizarProgresoSubTarea(progreso);

                    lock (this.FacturasDetalle) this.FacturasDetalle.AddRange(mov);
                }
            });
        }

        /// <summary>
        /// Stamps every line with the tag and advances progress once per line; with no lines it
        /// sets one step and completes it, so the subtask still ends.
        /// </summary>
        private void MarcarRegistros(List<DbModels.Merlin_Movimientos> mov, RecordTag tag, DbModels.ProgresoTarea progreso)
        {
            if (mov.Count == 0)
            {
                progreso.NumeroTareasAProcesar = 1;
                this.ActualizarProgresoSubTarea(progreso);
            }
            else
            {
                mov.ForEach(i =>
                {
                    i.RecordTag = tag;
                    this.ActualizarProgresoSubTarea(progreso);
                });
            }
        }

        /// <summary>
        /// Builds unsaved suspension events for active, installed, non-suspended, non-terminated
        /// contracts whose count of overdue documents reaches the suspension threshold and whose
        /// balance is positive; numbering happens later in ProgramarEventos.
        /// </summary>
        private System.Threading.Tasks.Task GetEventosSuspension()
        {
           return new System.Threading.Tasks.Task(() =>
            {
                string cmd = @"  select  NumIdContrato
      , 0 NumIdConcepto
      , dbo.fn_TipoEventoSuspAutomPorTercero(NumIdContrato) IntIdServicio
      , getdate()DatFechaProgramado
      , @SuspensionAutomatica + ltrim(rtrim(str(Documentos))) + ' ' + @CuentasVencidas + ' ' ObservacionesProgramado
      , 0 BitEstadoServicio
      , getdate() DatFechaCrea
      , char(25) StrIdDocumentoServicio
      , cast(0 as numeric) as NumDocumentonumero
      , dbo.fn_TipoDocumentoPorTipoEvento(dbo.fn_TipoEventoSuspAutomPorTercero(NumIdContrato)) IntIdDocumento
      , @Usuario StrUsuarioCrea
      , 0 BitImpreso
      , 0 BitestadoFacturado
      , 0 BitAnulado
      , 0 BitBajoSolicitud 
      from Merlin_vw_IOKernel_CxC_CuentasVencidas as c 
      where c.Documentos >= c.IntVencimientosParaSuspension 
          and NumValorSaldoTotal > 0
          and ExclusivoVentas = 1
          and NumIdContrato in (
              select NumIdcontrato 
                  from Merlin_contratos 
                  where BitEstadoContrato = 1 and 
                      BitEstadoInstalacion = 1 and 
                      BitEstadoAnulado = 0 and
                      BitEstadoSuspendido = 0 and
                      BitEstadoTerminado = 0) 
";

                using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
                {
                    var progreso = this.AddSubtareaProgreso("Eventos suspensión", 10);
                    this.Eventos = context.Query<DbModels.Merlin_ServiciosEfectuados>(cmd, new
                    {
                        SuspensionAutomatica = LibResources.Labels.SERVICIOSPUBLICOS_SuspensionAutomatica,
                        CuentasVencidas = LibResources.Labels.SERVICIOSPUBLICOS_CuentasVencidas,
                        Usuario = DbModels.Credentials.usuario
                    }, commandTimeout: 0).ToList();
                    this.ActualizarProgresoSubTarea(progreso, 10);
                }
            });
        }

        /// <summary>
        /// Sets an empty list first, so ProgramarEventos always finds a list; only with
        /// LimitarCortesPorValor on does it load contracts whose summed overdue balance is below
        /// the per-contract cut value.
        /// </summary>
        private System.Threading.Tasks.Task GetContratosNoCumplenConValorSuspension()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                this.ContratosNoCumplenTopeSuspension = new List<decimal>();

                if (this.Parametros.LimitarCortesPorValor)
                {
                    string cmd = @"select NumIdContrato
  from Merlin_vw_IOKernel_CxC_CuentasVencidas
  group by NumIdContrato
  having sum(NumValorSaldoTotal) < dbo.fn_ValorAPagarCicloParaCorte(NumIdContrato)";

                    using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
                    {
                        var progreso = this.AddSubtareaProgreso("Contratos Valor suspensión", 10);
                        this.ContratosNoCumplenTopeSuspension = context.Query<decimal>(cmd).ToList();
                        this.ActualizarProgresoSubTarea(progreso, 10);
                    }
                }
            });
        }

        /// <summary>
        /// Returns a cached document type, or loads it, caches it and, when it needs a resolution,
        /// loads its non-obsolete resolutions into ResolucionesActivas. Returns null when no row
        /// exists. Every caller increments the same cached object, so events and invoices of one
        /// type share one counter.
        /// </summary>
        private DbModels.Merlin_TiposDocumentos GetTipoDocumento(int tipoDoc)
        {
            var TipoDoc = this.TiposDocumentosUsados.Where(x => x.IntIdDocumento == tipoDoc).FirstOrDefault();

            if (TipoDoc == null)
            {
                using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
                {
                    string cmd = @"  select *
      from Merlin_TiposDocumentos" +
      $"      where IntIdDocumento = {tipoDoc} ";
                    TipoDoc = context.Query<DbModels.Merlin_TiposDocumentos>(cmd, commandTimeout: 0).FirstOrDefault();

                    if (TipoDoc != null)
                    {
                        this.TiposDocumentosUsados.Add(TipoDoc);

                        if (TipoDoc.BitRequiereResolucion)
                        {
                            cmd = @"select * 
  from Merlin_TiposDocumentos_Resoluciones 
  where IntIdResolucion in (select IntIdResolucion 
                              from Merlin_TiposDocumentos_Resoluciones_x_Documento 
" + $"                              where IntIdDocumento = {tipoDoc})" + @" 
  and BitObsoleta = 0 
";

                            List<DbModels.Merlin_TiposDocumentos_Resoluciones> resolucion = context.Query<DbModels.Merlin_TiposDocumentos_Resoluciones>(cmd, commandTimeout: 0).ToList();

                            // With no usable resolution an inconsistency is recorded and no
                            // ResolucionesActivas entry is added, which GenerarDocumentos checks
                            // before numbering.
                            if (resolucion.Count == 0)
                                EstadoValidar.AddInconsistencia(LibResources.Labels.SERVICIOSPUBLICOS_Facturacion, " " + TipoDoc.StrNombreDocumento.Trim() + ":   " + LibResources.Errores.DOCUMENTO_NoHayResolucionFacturacionDisponible);
                            else
                            {
                                ResolucionesXDocumentoClass ResolTmp = new ResolucionesXDocumentoClass();
                                ResolTmp.TipoDocumento = TipoDoc;
                                ResolTmp.Resoluciones = new List<DbModels.Merlin_TiposDocumentos_Resoluciones>(resolucion);
                                this.ResolucionesActivas.Add(ResolTmp);
                            }
                        }
                    }
                }
            }

            return TipoDoc;
        }

        /// <summary>
        /// Builds one unnumbered header per non-terminated contract, with the document type chosen
        /// per contract by a database function and the dates, currency, exchange rate and concept
        /// taken from the parameters; number and id stay empty until GenerarDocumentos.
        /// </summary>
        private System.Threading.Tasks.Task GetEncabezadosFacturas()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                // The dates are written into the SQL as ANSI text literals and cast back to
                // datetime; the server date becomes the generation date.
                string fldSrvrDt = FechasHelper.ToANSI(FechasHelper.SrvDate(), false, "");
                string FechaDoc = FechasHelper.ToANSI(this.Parametros.FechaFactura, false, "");
                string FechaVence = FechasHelper.ToANSI(this.Parametros.FechaVence, false, "");
                string FechaRecargo = FechasHelper.ToANSI(this.Parametros.FechaRecargo, false, "");
                int IdMone = (int)DbModels.ParametrosEmpresa.ParametroEmpresa("IntIdMoneda");

                string cmd = @"select IntIdEmpresa,
  NumIdContrato, " + $"  {this.Parametros.IdCiclo} NumIdCiclo , " +
@"  dbo.fn_TipoDocumentoFactAutomPorTercero(NumIdContrato) as IntIdDocumento, 
  0 as NumDocumentoNumero ,
  '' as StrIdDocumento,
  0 as NumValor_CR,
  0 as NumValor_DB,
  @Observaciones as StrObservacionDocumento ,
  0 as BitEstadoImpreso,
  0 as IntNumeroCopias,
  0 as BitEstadoAnulado,
  6 as IntIdModulo,
  cast('" + FechaDoc + @"' as datetime ) as DatFechaDocumento,
  @Usuario as StrUsuarioGenera, 
  cast('" + fldSrvrDt + @"' as datetime ) as DatFechaGenera,
  cast('" + FechaVence + @"' as datetime ) as DatFechaVencimiento,
  cast('" + FechaRecargo + @"' as datetime ) as DatFechaPagoConRecargo,
  null as StrUsuarioModifica,
  null as DatFechaModifica,
  IntIdMoneda, 
" + $"  {IdMone} as IntIdMonedaLocal,"  +@"
  IntIdListaPrecios as IntIdlista," +
$"  {this.Parametros.NumValorTrm} as NumValorTrm ," +
@"  @EstacionDeTrabajo as StrEstacionDeTrabajo,
" + $"  {this.Parametros.IdConceptoTrans} as IntIdConceptoTransaccional," +
$"  {this.Parametros.IdCiclo} as IdCicloFacturaESP," + @"
  IdInmueble,
  cast(0 as bit) as MarcadoParaCorte
  from (
          select IntIdempresa , NumIdContrato , IntIdMoneda , IntIdListaPrecios , IdInmueble
              from Merlin_Contratos
              where BitEsContrato = 1 and BitEstadoTerminado = 0
       ) as T1
  order by NumIdContrato";

                using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
                {
                    var progreso = this.AddSubtareaProgreso("Encabezados Facturas", 10);
                    this.FacturasEncabezados = context.Query<DbModels.Merlin_MovimientoDocumentosFacturacion_Enc>(cmd, new
                    {
                        Observaciones = this.Parametros.Observaciones.Trim(),
                        Usuario = DbModels.Credentials.usuario,
                        EstacionDeTrabajo = DbModels.ParametrosEmpresa.EstacionDeTrabajo
                    }, commandTimeout: 0).ToList();
                    this.ActualizarProgresoSubTarea(progreso, 10);
                }
                
                
            });
        }

        /// <summary>
        /// Removes recurring lines of suspended contracts, either all of them or, in the other
        /// mode, only for those not disconnected in this cycle and not disconnected again after a
        /// reconnection; then it appends the forced charges.
        /// </summary>
        private System.Threading.Tasks.Task QuitarSuspendidos()
        {
            System.Threading.Tasks.Task t = new System.Threading.Tasks.Task(() =>
            {
                if (this.Parametros.NoFacturarSuspendidosEnElMes)
                {
                    this.EliminarTodosLosSuspendidos();
                }
                else
                {
                    List<DbModels.Merlin_Movimientos> mov = new List<DbModels.Merlin_Movimientos>();

                    // For example, a suspended contract disconnected in this cycle is not removed
                    // here, so its recurring lines go on to prorating unless the check for an
                    // earlier suspension below removes them.
                    var contratosSuspendidos = this.InfoContratos.Where(x => x.BitEstadoSuspendido).Select(s => s.NumIdContrato).Distinct().ToList();
                    var desconexionesCiclo = this.DesconexionesEfecutadosCiclo.Where(x => x.NumClaveCiclo == this.Parametros.IdCiclo).
                        Select(s => s.NumIdContrato).Distinct().OrderBy(o => o).ToList();

                    var contratosSuspendidosyReconectados = this.ReconexionesCiclo.Select(s => s.NumIdContrato).Distinct().OrderBy(o => o).ToList();

                    // Filters lines of every tag into a copy, so removing from FacturasDetalle
                    // does not disturb the loop, and removal is limited to cyclic lines.
                    mov = FacturasDetalle.Where(x => contratosSuspendidos.Contains(x.NumIdContrato) && !desconexionesCiclo.Contains(x.NumIdContrato) && !contratosSuspendidosyReconectados.Contains(x.NumIdContrato)).ToList();
                    mov.ForEach(mov1 =>
                    {
                        if (mov1.RecordTag == RecordTag.ConceptoCiclico) FacturasDetalle.Remove(mov1);
                    });

                    ContratosSuspEnPeriodoConSuspensionPrevia(desconexionesCiclo);

                }

                //Forzamos la carga de los cobros ciclicos que deben ser cobrados forzadamente
                GetCobrosForzados();

            });
            return t;
        }

        /// <summary>
        /// For each contract disconnected in this cycle, reads its two latest events up to this
        /// cycle and removes its recurring lines when both are disconnections in different cycles.
        /// For example, disconnections in cycles 12 and 11 remove them, while two disconnections
        /// both in cycle 12 keep them. One query runs per contract on a single connection.
        /// </summary>
        private void ContratosSuspEnPeriodoConSuspensionPrevia(List<decimal> contratosSuspCiclo)
        {
            var contratosResult = new List<decimal>();
            using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
            {
                foreach (var idC in contratosSuspCiclo)
                {
                    //consultar los ultimos dos eventos
                    var cmd = @"select top 2 *
   from Merlin_vw_IOKernel_ServiciosEfectuadosXCiclo   
       where NumClaveCiclo <= @NumClaveCiclo
           and NumIdContrato = @NumIdContrato
       order by DatFechaEfectuado desc ";

                    var results = context.Query<DesconexionesEfectuadosCicloClass>(cmd, new
                    {
                        NumClaveCiclo = this.Ciclo,
                        NumIdContrato = idC
                    }).ToList();
                    if (results.Count == 2)
                    {
                        //si en el ultimo periodo hubo desconexion y en el anterior TAMBIEN... se descarta el cobro ciclico
                        if (results.First().BitDesconexion == true && results.Last().BitDesconexion)
                            if (results.First().NumClaveCiclo != results.Last().NumClaveCiclo)
                                contratosResult.Add(idC);
                    }
                }


                var mov = FacturasDetalle.Where(x => contratosResult.Contains(x.NumIdContrato)).ToList();
                mov.ForEach(mov1 =>
                {
                    if (mov1.RecordTag == RecordTag.ConceptoCiclico) FacturasDetalle.Remove(mov1);
                });

            }

        }

        /// <summary>
        /// Reloads the price list for the complete line set, splits FacturasDetalle into pages of
        /// 500 lines and computes taxes for all pages in parallel tasks, waiting for all of them.
        /// </summary>
        private System.Threading.Tasks.Task AjusteImpuestosIncluidos()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                List<RecordTag> tags = new List<RecordTag>() { RecordTag.RemisionesFacturacionCargosDirectos, RecordTag.Financieros};
                var precios = this.FacturasDetalle.Where(x => tags.Contains(x.RecordTag)).Select(s => s.NumIdprecio).Distinct().ToList();

                var tasks = new List<System.Threading.Tasks.Task>();

                this.GetListaPrecios();

                ListHelper.GetPages(this.FacturasDetalle, 500).ForEach(mov =>
                {
                    tasks.Add(this.ProcesarImpuestos(mov));
                });

                foreach (var tsk in tasks)
                {
                    tsk.Start();
                }

                System.Threading.Tasks.Task.WaitAll(tasks.ToArray());

            });
        }

        /// <summary>
        /// For each price with a positive tax rate, gives every matching line of the page one tax
        /// row, except remission lines, which keep the taxes attached in GetRemisiones. Lines whose
        /// price has no taxed row get no tax list here.
        /// </summary>
        private System.Threading.Tasks.Task ProcesarImpuestos(List<DbModels.Merlin_Movimientos> lstMov)
        {
            return new System.Threading.Tasks.Task(() =>
            {
                bool impIncluido = false;

                this.ListaPrecios.ToList().ForEach(precio =>
                {
                    if (precio.NumTasaImpuesto > 0)
                    {
                        lstMov.Where(x => x.NumIdprecio == precio.NumIdPrecio).ToList().ForEach(mov =>
                        {
                            if (mov.RecordTag != RecordTag.RemisionesFacturacionCargosDirectos)
                            {
                                impIncluido = precio.BitImpuestosIncluidos;
                                // When tax is included in the price, the line is reset to the
                                // pre-tax unit price; for example, quantity 2 at a pre-tax price
                                // of 100 gives NumValor 200.
                                if (impIncluido)
                                {
                                    mov.NumValorFacturacion = precio.NumValorFacturacionAntesImpuestos;
                                    mov.NumValor = mov.NumCantidad * precio.NumValorFacturacionAntesImpuestos;
                                    mov.NumValorMonedaTrans = mov.NumValor * this.Parametros.NumValorTrm;
                                }

                                // The tax list is replaced, not appended; the base is the adjusted
                                // line value and the tax is the unit tax times quantity, so a unit
                                // tax of 19 with quantity 2 gives 38.
                                DbModels.Merlin_Movimientos_Impuestos reg = new DbModels.Merlin_Movimientos_Impuestos
                                {
                                    NumIdConcepto = mov.NumIdConcepto,
                                    NumIdConcepto_Impuesto = precio.NumIdConcepto_Impuesto,
                                    NumValor = mov.NumValor,
                                    NumTasa = (decimal)precio.NumTasaImpuesto,
                                    NumValorImpuesto = (impIncluido ? precio.NumValorImpuestoCuandoIncluido : precio.NumValorImpuestoCuandoNoIncluido) * mov.NumCantidad
                                };
                                mov.Merlin_Movimientos_Impuestos = new List<DbModels.Merlin_Movimientos_Impuestos>() { reg };
                            }
                        });
                    }
                });
            });
        }

        /// <summary>
        /// When prorating, computes each contract's days in service from its events in the cycle
        /// and scales its prorateable cyclic lines; otherwise it removes suspended contracts'
        /// recurring lines.
        /// </summary>
        private System.Threading.Tasks.Task Prorratear()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                if (this.Parametros.ProRateaFraccionDeMes)
                {
                    this.GetListaPrecios();
                    
                    var lstContratos = this.InfoProrrateo.Select(s => s.NumIdContrato).Distinct().ToList();
                    lstContratos.ForEach(idContrato =>
                    {
                        DateTime tmpFechaDesde = DateTime.Now;
                        DateTime tmpFechaHasta = DateTime.Now;
                        decimal diasFueraDeServicio = 0;
                        decimal diasEnServicio = this.Parametros.DiasEnServicio;
                        // Events arrive in date order, and each one subtracts its out-of-service
                        // days from the expected days in service.
                        this.InfoProrrateo.Where(x => x.NumIdContrato == idContrato).ToList().ForEach(info =>
                        {
                            // The prior and next event dates fall back to the cycle's start and
                            // end when the contract has no neighbouring event.
                            tmpFechaDesde = info.PriorDatFechaEfectuado ?? info.DatFechaDesde;
                            tmpFechaHasta = info.NextDatFechaEfectuado ?? info.DatFechaHasta;

                            // A reconnection or connection counts the gap since the prior event or
                            // the period start; a disconnection or termination counts days to the
                            // period end only when no later event follows. For example, with 30
                            // days, a disconnection on day 10 followed by a reconnection on day 20
                            // counts 0 for the disconnection and, if DateDiffDays gives 10, leaves
                            // 20 days in service.
                            if (info.BitReconexion || info.BitConexion)
                            {
                                diasFueraDeServicio = FechasHelper.DateDiffDays(tmpFechaDesde, info.DatFechaEfectuado);
                            }
                            else
                            {
                                if (!info.NumNextIdServicio.HasValue)
                                    diasFueraDeServicio = FechasHelper.DateDiffDays(info.DatFechaEfectuado, info.DatFechaHasta);
                                else
                                    diasFueraDeServicio = 0;
                            }

                            diasEnServicio -= (diasFueraDeServicio == decimal.Zero ? decimal.Zero : diasFueraDeServicio);
                        });

                        // Only cyclic lines of the contract are scaled, and only when both the
                        // price is prorateable and the CBC rubro is cyclic.
                        this.FacturasDetalle.Where(x => x.NumIdContrato == idContrato && x.RecordTag == RecordTag.ConceptoCiclico).ToList().ForEach(mov =>
                        {
                            var tmpPrec = this.ListaPrecios.Where(x => x.IntIdLista == mov.IntIdLista && x.NumIdConcepto == mov.NumIdConcepto).FirstOrDefault();
                            var tmpCBC = this.InfoCbcContrato.Where(x => x.NumIdContrato == idContrato && x.NumIdConcepto == mov.NumIdConcepto).FirstOrDefault();
                            if (tmpPrec.BitProrrateable && tmpCBC.BitCiclico)
                            {
                                mov.IntDiasEnServicio = Convert.ToInt32(diasEnServicio);

                                // Fewer days than the grace threshold bill nothing; for example,
                                // grace 3 and 2 days in service give 0.
                                if (diasEnServicio < this.Parametros.ProRateaFraccionDeMesDiasGracia)
                                    mov.NumValor = 0;
                                else
                                {
                                    // Decimal Math.Round rounds to a whole number, half to even;
                                    // for example, 25000 for 20 of 30 days gives 16666.67, stored
                                    // as 16667.
                                    mov.NumValor = Math.Round(mov.NumValorFacturacion * diasEnServicio / this.Parametros.DiasEnServicioEsperados);
                                }
                                // Marks the line as prorated, which only lines that passed the
                                // prorating conditions receive.
                                mov.IsSelected = true;
                            }
                        });
                    });
                }
                else
                {
                    this.EliminarTodosLosSuspendidos();
                }
            });
        }

        /// <summary>
        /// Removes the recurring lines of every contract flagged suspended, keeping its other lines
        /// such as financing and remissions.
        /// </summary>
        private void EliminarTodosLosSuspendidos()
        {
            var contratosSuspendidos = this.InfoContratos.Where(x => x.BitEstadoSuspendido).Select(s => s.NumIdContrato).ToList();
            FacturasDetalle.Where(x => contratosSuspendidos.Contains(x.NumIdContrato)).ToList().ForEach(mov =>
            {
                if (mov.RecordTag == RecordTag.ConceptoCiclico) FacturasDetalle.Remove(mov);
            });
        }

        /// <summary>
        /// Chooses global or per-item late interest and runs that loader synchronously inside this
        /// task. In global mode it needs a positive concept and rate; an inconsistency is recorded
        /// only for a null value, and no interest is loaded in either case.
        /// </summary>
        private System.Threading.Tasks.Task CalculoInteresMora()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                System.Threading.Tasks.Task task = null;
                
                if (this.Parametros.UsarTasaInteresGlobal)
                {
                    if (this.Parametros != null &&
                        this.Parametros.IdConceptoInteresGlobal != null && this.Parametros.IdConceptoInteresGlobal > 0 &&
                        this.Parametros.TasaInteresMoraGlobal != null && this.Parametros.TasaInteresMoraGlobal > 0)
                    {
                        task = this.GetInteresMoraGlobal();
                    }
                    else
                    {
                        if (this.Parametros.IdConceptoInteresGlobal == null) 
                            this.EstadoValidar.AddInconsistencia(LibResources.Labels.SERVICIOSPUBLICOS_ServicosPublico
                                , LibResources.Errores.SERVICIOSPUBLICOS_ConceptoInteresMoraGlobal);

                        if (this.Parametros.TasaInteresMoraGlobal == null)
                            this.EstadoValidar.AddInconsistencia(LibResources.Labels.SERVICIOSPUBLICOS_ServicosPublico
                                , LibResources.Errores.SERVICIOSPUBLICOS_TasaInteresMoraGlobal);
                    }
                }
                else
                {
                    task = this.GetInteresMoraPorItem();
                }

                if (task != null)
                {
                    task.Start();
                    System.Threading.Tasks.Task.WaitAll(task);
                }
            });
        }

        /// <summary>
        /// Drops events for contracts below the cut threshold when that limit is on, then numbers
        /// the rest per document type from the cached counter; for example, counter 100 and three
        /// events give numbers 101, 102 and 103.
        /// </summary>
        private System.Threading.Tasks.Task ProgramarEventos()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                if (this.Parametros.LimitarCortesPorValor)
                {
                    // Iterates a copy, so removing from Eventos inside the loop is allowed.
                    this.Eventos.Where(x => this.ContratosNoCumplenTopeSuspension.Contains(x.NumIdContrato)).ToList().ForEach(evento =>
                    {
                        this.Eventos.Remove(evento);
                    });
                }

                List<int> lstDocumentos = this.Eventos.Select(s => s.IntIdDocumento).Distinct().ToList();
                lstDocumentos.ForEach(tipoDoc =>
                {
                    DbModels.Merlin_TiposDocumentos tmpDoc = GetTipoDocumento(tipoDoc);

                    this.Eventos.Where(x => x.IntIdDocumento == tipoDoc).ToList().ForEach(evento =>
                    {
                        tmpDoc.NumConsecutivoActual++;
                        evento.NumDocumentonumero = tmpDoc.NumConsecutivoActual;
                        evento.StrIdDocumento = BussinessObjects.Funcs.DocId(tmpDoc.IntIdEmpresa ,tmpDoc.StrPrefijoDocumento, evento.NumDocumentonumero);
                    });
                });
            });
        }

        /// <summary>
        /// Numbers each header that has lines and links its lines to it, assigns every line a new
        /// transaction id, copies document data onto lines and their taxes, and rounds the document
        /// total by adjusting its last line. Headers without lines are removed.
        /// </summary>
        private System.Threading.Tasks.Task GenerarDocumentos() 
        {
            return new System.Threading.Tasks.Task(() => 
            {
                DbModels.Merlin_TiposDocumentos_Resoluciones Resolucion = null;

                decimal idTransaccion = default(decimal);

                using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
                {
                    // Transaction ids continue from the current maximum, with 0 for an empty
                    // table, because Confirmar inserts them explicitly with IDENTITY_INSERT on.
                    idTransaccion = context.Query<decimal?>(@"select max(NumIdTransaccion) as NumIdTransaccion from Merlin_Movimientos").FirstOrDefault().GetValueOrDefault();
                }

                var lstTiposDoc = this.FacturasEncabezados.Select(s => s.IntIdDocumento).Distinct().ToList();
                var progreso = this.AddSubtareaProgreso("Generar documentos", this.FacturasEncabezados.Count);

                foreach (var tipoDoc in lstTiposDoc)
                {

                    DbModels.Merlin_TiposDocumentos tmpDoc = GetTipoDocumento(tipoDoc);
                    ResolucionesXDocumentoClass ResolActiva = null;

                    if (tmpDoc.BitRequiereResolucion)
                    {
                        ResolActiva = this.ResolucionesActivas.Where(x => x.TipoDocumento.IntIdDocumento == tipoDoc).FirstOrDefault();
                        // GetTipoDocumento has already recorded an inconsistency when no
                        // resolution was found; returning ends this whole task, and
                        // AplicarReglasDeNegocio then skips the receivable step.
                        if (ResolActiva == null) return;
                        Resolucion = ResolActiva.GetResolucionValida();

                        if (!ResolActiva.ValidarConsecutivo(Resolucion))
                        {
                            this.EstadoValidar.AddInconsistencia(LibResources.Labels.SERVICIOSPUBLICOS_Facturacion
                                , LibResources.Errores.DOCUMENTO_LaResolucionIndicadaNoEsValida);
                            return;
                        }
                    }

                    // Ordering by contract makes consecutive numbers follow contract order within
                    // each document type.
                    var ListDoc = this.FacturasEncabezados
                        .Where(x => x.IntIdDocumento == tipoDoc)
                        .OrderBy(o => o.NumIdContrato)
                        .ToList();

                    foreach (var doc in ListDoc)
                    {
                        this.ActualizarProgresoSubTarea(progreso);
                        
                        // Lines are matched to the header only by contract, so every tag of line
                        // for that contract lands on the same invoice.
                        var mov = this.FacturasDetalle.Where(x => x.NumIdContrato == doc.NumIdContrato).ToList();

                        if (mov.Count > 0) 
                        {
                            if (tmpDoc.BitRequiereResolucion)
                            {
                                // Before each number, checks that the resolution still covers the
                                // next consecutive and the invoice date; if not, it obsoletes it
                                // and takes the next one, and stops with an inconsistency when
                                // none is left or valid.
                                if (!ResolActiva.ValidarConsecutivo(Resolucion, tmpDoc.NumConsecutivoActual + 1, this.Parametros.FechaFactura))
                                {
                                    Resolucion = ResolActiva.Obsoletizar(Resolucion.IntIdResolucion);

                                    if (Resolucion == null)
                                    {
                                        this.EstadoValidar.AddInconsistencia(LibResources.Labels.SERVICIOSPUBLICOS_Facturacion, tmpDoc.StrNombreDocumento.Trim() + ": " + LibResources.Errores.DOCUMENTO_NoHayResolucionFacturacionDisponible);
                                        return;
                                    }

                                    if (!ResolActiva.ValidarConsecutivo(Resolucion, tmpDoc.NumConsecutivoActual + 1, this.Parametros.FechaFactura))
                                    {
                                        this.EstadoValidar.AddInconsistencia(LibResources.Labels.SERVICIOSPUBLICOS_Facturacion, LibResources.Errores.DOCUMENTO_LaResolucionIndicadaNoEsValida);
                                        return;
                                    }
                                }

                                doc.IntIdResolucion = Resolucion.IntIdResolucion;
                            }

                            // The counter lives on the cached document type, so
                            // ActualizarConsecutivos persists the last number used.
                            tmpDoc.NumConsecutivoActual = tmpDoc.NumConsecutivoActual + 1;
                            var idDoc = BussinessObjects.Funcs.DocId(doc.IntIdEmpresa, tmpDoc.StrPrefijoDocumento, tmpDoc.NumConsecutivoActual);

                            doc.StrIdDocumento = idDoc;
                            doc.NumDocumentonumero = tmpDoc.NumConsecutivoActual;
                            doc.Merlin_Movimientos = mov;

                            decimal vlrTotal = 0;
                            DbModels.Merlin_Movimientos ultimoItem = null;
                            mov.ToList().ForEach(det =>
                            {
                                // For example, with a maximum of 5000 in the table, the first line
                                // gets transaction 5001 and production id M-5001.
                                idTransaccion++;
                                det.NumIdTransaccion = idTransaccion;
                                det.NumDocumentonumero = tmpDoc.NumConsecutivoActual;
                                det.IntIdDocumento = tmpDoc.IntIdDocumento;
                                det.StrIdDocumento = idDoc;
                                det.StrIdDocumentoCruce = idDoc;
                                det.IntIdConceptoTransaccional = doc.IntIdConceptoTransaccional;
                                det.StrListaCiclos = String.Empty;
                                det.IdProduccion = string.Format("M-{0}", idTransaccion);
                                vlrTotal += det.NumValor;
                                ultimoItem = det;

                                // Lines without a tax list are skipped here, because
                                // ProcesarImpuestos and GetRemisiones create one only for
                                // some lines.
                                if (det.Merlin_Movimientos_Impuestos?.Count > 0) det.Merlin_Movimientos_Impuestos.ToList().ForEach(imp =>
                                {
                                    this.FacturasImpuestos.Add(imp);
                                    imp.StrIdDocumento = idDoc;
                                    imp.NumIdTransaccion = idTransaccion;
                                    vlrTotal += imp.NumValorImpuesto;
                                });
                                this.ActualizarProgresoSubTarea(progreso);
                                
                            });

                            // The total of line values plus taxes is rounded half away from zero
                            // and the difference goes to the last line's value; a total of
                            // 10050.40 gives 10050, so the last line loses 0.40.
                            decimal vlrTotalRnd = Math.Round(vlrTotal, MidpointRounding.AwayFromZero);
                            decimal vlrDif = vlrTotalRnd - vlrTotal;
                            ultimoItem.NumValor += vlrDif;
                        }
                        else
                        {
                            // ListDoc is a separate list, so removing the header from
                            // FacturasEncabezados here does not break the loop.
                            this.FacturasEncabezados.Remove(doc);
                            continue;
                        }
                    }

                }
            });
        }

        /// <summary>
        /// For each suspension event, marks the contract's header for a service cut, prefixes the
        /// disconnection message and moves its dates. An event whose contract has no header becomes
        /// a warning and is removed, so it is not saved.
        /// </summary>
        private System.Threading.Tasks.Task ActualizarIndicadoresSuspension()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                this.Eventos.ToList().ForEach(evento =>
                {
                    var doc = this.FacturasEncabezados.Where(x => x.NumIdContrato == evento.NumIdContrato).FirstOrDefault();
                    if (doc != null)
                    {
                        doc.StrObservacionDocumento = this.Parametros.MensajeDesconexion + " " + this.Parametros.SeparadorMensajesAutomaticos
                            + " " + doc.StrObservacionDocumento;

                        // The prefixed observation is cut to the configured maximum length, so the
                        // original text loses its end first.
                        if(doc.StrObservacionDocumento.Length > this.Parametros.TamMaximoObservacionDoc)
                        {
                            doc.StrObservacionDocumento = doc.StrObservacionDocumento.Substring(0, this.Parametros.TamMaximoObservacionDoc);
                        }

                        doc.MarcadoParaCorte = true;
                        // With a cut at the due date, the surcharge date becomes the due date;
                        // otherwise both become the period end plus the grace days, for example
                        // period end day 30 plus 5 grace days gives day 35.
                        if (this.Parametros.CorteAlVencimiento)
                            doc.DatFechaPagoConRecargo = doc.DatFechaVencimiento;
                        else
                        {
                            doc.DatFechaVencimiento = this.Parametros.FechaHasta.AddDays((double)this.Parametros.DiasGraciaAntesDeCorte);
                            doc.DatFechaPagoConRecargo = doc.DatFechaVencimiento;
                        }
                    }
                    else
                    {
                        InfoContratosClass tmp = this.InfoContratos.Where(x => x.NumIdContrato == evento.NumIdContrato).FirstOrDefault();

                        if (tmp == null)
                        {
                            string cmd = @"Select NumIdContrato
                                            , NumContratoNumero
                                            , StrNombreUsuario
                                            , BitEstadoContrato
                                            , BitEstadoSuspendido
                                            , BitEstadoInstalacion
                                            , BitEstadoTerminado
                                            , IntTipoAsociado
                                            ,BitPrimerCobroGenerado
                                            ,NumIdSector
  from Merlin_Contratos
  where NumIdContrato = @NumIdContrato";

                            using (var context = DbModels.Credentials.DapperConnectionFactory.Invoke())
                            {
                                tmp = context.Query<InfoContratosClass>(cmd, new { NumIdContrato = evento.NumIdContrato }, commandTimeout: 0).FirstOrDefault();
                            }
                        }

                        this.EstadoValidar.AddInconsistencia(LibResources.Labels.SERVICIOSPUBLICOS_Facturacion
                                    ,$"{LibResources.Errores.SERVICIOSPUBLICOS_EventoSuspensionSinFactura}. {LibResources.Labels.CONTRATO_NumeroContrato} = {tmp.NumContratoNumero}"
                            , TipoInconsistencia.Advertencia);
                        Eventos.Remove(evento);
                    }
                });
            });
        }

        /// <summary>
        /// Chooses the receivable format from the compatibility flag and runs that builder
        /// synchronously inside this task.
        /// </summary>
        private System.Threading.Tasks.Task GenerarMovimientoCartera()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                System.Threading.Tasks.Task task = null;
                if(this.Parametros.ModoCompatibilidadCarteraMerlin)
                    task = this.GenerarMovimientoCarteraMerlin();
                else
                    task = this.GenerarMovimientoCarteraDotNet();

                task.Start();
                System.Threading.Tasks.Task.WaitAll(task);
            });
        }

        /// <summary>
        /// Builds one debit receivable row per invoice line, carrying the line's transaction id,
        /// document and summed taxes; a line without a transactional concept or one that throws
        /// records an inconsistency, and the loop goes on.
        /// </summary>
        private System.Threading.Tasks.Task GenerarMovimientoCarteraMerlin()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                this.CarteraMerlin = new List<DbModels.Merlin_MovimientosCxC>();

                this.FacturasDetalle.ForEach(mov =>
                {
                    try
                    {
                        if(!mov.IntIdConceptoTransaccional.HasValue)
                            this.EstadoValidar.AddInconsistencia("" , 
                                String.Format(LibResources.Errores.SERVICIOSPUBLICOS_MovimientoSinConceptoTransaccional , mov.StrIdDocumentoreferencia));
                        else {

                            DbModels.Merlin_MovimientosCxC carteraMerlin_Cr = new DbModels.Merlin_MovimientosCxC()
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
                                StrUsuarioCrea = DbModels.Credentials.usuario,
                                DatFechaCrea = mov.DatFechaGenera,
                                StrUsuarioModifica = null,
                                DatFechaModifica = null,
                                IntIdConceptoTransaccional = mov.IntIdConceptoTransaccional.Value,
                                StrTipoCobrarPagar = "C"
                            };

                            this.CarteraMerlin.Add(carteraMerlin_Cr);

                        }
                    }
                    catch (Exception ex)
                    {
                        this.EstadoValidar.AddInconsistencia("", LibResources.Errores.SERVICIOSPUBLICOS_ErrorGenerandoCartera,ex);
                    }
                });
            });
        }

        private System.Threading.Tasks.Task GenerarMovimientoCarteraDotNet()
        {
            return new System.Threading.Tasks.Task(() =>
            {
                this.EstadoValidar.AddInconsistencia(LibResources.Labels.SERVICIOSPUBLICOS_Facturacion, "Método no implementado {FacturacionHelper.GenerarMovimientoCarteraDotNet()}");
            });
        }
        #endregion

        #region Paso2, Confirmar
        /// <summary>
        /// Writes documents, receivables and events, then updates counters, financing, remissions,
        /// CBC, contracts, the cycle and resolutions, all inside one transaction; any exception
        /// rolls everything back and becomes an inconsistency. The print procedure runs only when
        /// nothing was recorded.
        /// </summary>
        public async System.Threading.Tasks.Task<EstadoProceso> Confirmar()
        {
            if (!this.EstadoValidar.TieneInconsistencias) 
            {
                using (var context = Cx.CloneOrDefault.Invoke(null))
                using (var transaction = context.BeginTransaction())
                {
                    try
                    {
                        this.Progreso.Ocupado = true;
                        //Se activa el insert de identity en la tabla de movimientos
                        await context.ExecuteAsync("SET IDENTITY_INSERT [dbo].[Merlin_Movimientos] ON");

                        //Se empieza a crear los documentos sobre la base de datos;
                        await this.GuardarDocumentos(context);

                        //Se desactiva el insert de identity en la tabla de movimientos
                        await context.ExecuteAsync("SET IDENTITY_INSERT [dbo].[Merlin_Movimientos] OFF");

                        await this.GuardarCartera(context);
                        await GuardarEventos(context);
                        var progreso = this.AddSubtareaProgreso("Otras tareas", 7);
                        //Se actualiza los consecutivos de los documentos al finalizar la transaccion
                        this.ActualizarProgresoSubTarea(progreso, descripcion: "Actualizar consecutivos");
                        // Counters are saved inside the same transaction as the documents, so a
                        // rollback leaves both unchanged.
                        await ActualizarConsecutivos(context);

                        this.ActualizarProgresoSubTarea(progreso, descripcion: "Actualizar financiaciones");
                        await ActualizarFinanciaciones(context);

                        this.ActualizarProgresoSubTarea(progreso, descripcion: "Actualizar remisiones");
                        await ActualizarRemisiones(context);
                        
                        this.ActualizarProgresoSubTarea(progreso, descripcion: "Actualizar CBC");
                        await ActualizarDetalleCBC(context);

                        this.ActualizarProgresoSubTarea(progreso, descripcion: "Actualizar Contratos");
                        await ActualizarContratos(context);

                        this.ActualizarProgresoSubTarea(progreso, descripcion: "Actualizar info ciclo");
                        await ActualizarInfoCiclo(context);

                        this.ActualizarProgresoSubTarea(progreso, descripcion: "Actualizar resoluciones y operación DIAN "); 
                        await ActualizarResoluciones(context);

                        await EngineFuncs.AsignarTipoOperacionDianALoteESP(this.Ciclo, EvvaRexTags.GenParm.OPERACIONDIAN_INTERNA, context);

                        // Commit runs only when every step above finished; the rollback in the
                        // catch undoes every insert and update done on this transaction.
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        this.EstadoValidar.AddInconsistencia(LibResources.Labels.SERVICIOSPUBLICOS_Facturacion, "Confirmar" ,ex);
                    }

                    // This procedure runs after the commit, outside the transaction, and is
                    // skipped when the rollback path recorded an inconsistency.
                    if (!this.EstadoValidar.TieneInconsistencias)
                        await context.ExecuteAsync($"exec Merlin_sp_IOKernel_PagoCiclo_Impresion " +
                            $"{DbModels.ParametrosEmpresa.ParametroEmpresa("IntIdEmpresa")}," +  
                            $"{this.Ciclo}");
                }
            }

            return EstadoValidar;
        }

        /// <summary>
        /// Re-enables the disabled recurring charges due this cycle, clearing their reactivation
        /// data, and marks non-cyclic charges as applied for contracts that received an invoice;
        /// each update writes only the listed columns.
        /// </summary>
        private async System.Threading.Tasks.Task ActualizarDetalleCBC(DapperContext context)
        {
            var date = FechasHelper.SrvDate();

            var fieldsToUpdateCbc = NameReaderExtensions.GetMemberNames(new DbModels.Merlin_CBC_Contrato(), (p) =>
                new
                {
                    p.BitCobroCiclicloInhabilitado,
                    p.NumIdCicloReactivar,
                    p.BitFechaInhabilitado,
                    p.StrUsuarioInhabilita,
                    p.StrUsuarioModifica,
                    p.DatFechaModifica,
                });

            foreach (DbModels.Merlin_CBC_Contrato cbc in this.CobrosCiclicosInhabilitados)
            {
                cbc.BitCobroCiclicloInhabilitado = false;
                cbc.NumIdCicloReactivar = null;
                cbc.BitFechaInhabilitado = null;
                cbc.StrUsuarioInhabilita = null;
                cbc.StrUsuarioModifica = DbModels.Credentials.usuario;
                cbc.DatFechaModifica = date;

                await context.UpdateAsync(cbc, fieldsToUpdateCbc);
            }

            var fieldToUpdateCobrosNoCiclicos = NameReaderExtensions.GetMemberNames(new DbModels.Merlin_CBC_Contrato(), (p) =>
                new
                {
                    p.BitCobroNoCiclicoAplicado,
                    p.StrUsuarioModifica,
                    p.DatFechaModifica,
                    p.StrUsuarioInhabilita
                });
            foreach (DbModels.Merlin_CBC_Contrato cbc in this.CobrosNoCiclicos)
            {
                // A non-cyclic charge counts as applied only when its contract still has a header
                // after GenerarDocumentos removed the empty ones.
                var enc = this.FacturasEncabezados.Where(x => x.NumIdContrato == cbc.NumIdContrato).FirstOrDefault();
                if (enc != null)
                {
                    cbc.BitCobroNoCiclicoAplicado = true;
                    cbc.StrUsuarioModifica = DbModels.Credentials.usuario;
                    cbc.DatFechaModifica = date;

                    await context.UpdateAsync(cbc, fieldToUpdateCobrosNoCiclicos);
                }
            }
        }

        /// <summary>
        /// Inserts each header, then its lines and their tax rows, page by page, advancing progress
        /// once per document; every insert runs on the caller's transaction.
        /// </summary>
        private async System.Threading.Tasks.Task GuardarDocumentos(DapperContext context)
        {
            var progreso = this.AddSubtareaProgreso("Guardar Documentos", this.FacturasEncabezados.Count);
            var docPages = ListHelper.GetPages(this.FacturasEncabezados, this.Parametros.TamPaginaConfirmar);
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
                    this.ActualizarProgresoSubTarea(progreso);
                }
            }
        }

        /// <summary>
        /// Inserts the receivable rows built by GenerarMovimientoCarteraMerlin, page by page.
        /// </summary>
        private async System.Threading.Tasks.Task GuardarCartera(DapperContext context)
        {
            var carteraPages = ListHelper.GetPages(this.CarteraMerlin, this.Parametros.TamPaginaConfirmar);
            var progreso = this.AddSubtareaProgreso("Afectando cartera", this.CarteraMerlin.Count);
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
        /// Inserts the numbered suspension events left after ProgramarEventos and
        /// ActualizarIndicadoresSuspension removed some.
        /// </summary>
        private async System.Threading.Tasks.Task GuardarEventos(DapperContext context)
        {
            var progreso = this.AddSubtareaProgreso("Programando eventos", this.Eventos.Count);
            var eventosPages = ListHelper.GetPages(this.Eventos, this.Parametros.TamPaginaConfirmar);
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
        /// Writes only the consecutive counter of each document type touched in this run, including
        /// types used only for events.
        /// </summary>
        private async System.Threading.Tasks.Task ActualizarConsecutivos(DapperContext context)
        {
            foreach (var tipoDoc in this.TiposDocumentosUsados)
            {
                await context.UpdateAsync(tipoDoc, NameReaderExtensions.GetMemberNames(tipoDoc, (p) => new { p.NumConsecutivoActual }));
            }
        }

        /// <summary>
        /// Sets the first-charge flag on contracts that did not have it and received an invoice
        /// header; the rows are read on a separate connection and updated on the transaction.
        /// </summary>
        private async System.Threading.Tasks.Task ActualizarContratos(DapperContext context)
        {
            var contratosToUpdate = new List<DbModels.Merlin_Contratos>();
            var idsContratos = this.InfoContratos.Where(x => !x.BitPrimerCobroGenerado).Select(s => s.NumIdContrato).ToList();
            var idsContratosToUpdate = this.FacturasEncabezados.Where(x => idsContratos.Contains(x.NumIdContrato)).Select(s => s.NumIdContrato).ToList();

            using (var tmpContext = DbModels.Credentials.DapperConnectionFactory.Invoke())
            {
                if (idsContratosToUpdate.Count > 0)
                {
                    string cmd = @"select * from Merlin_Contratos where NumIdContrato in (" + 
                        $"{SharedListHelper.NumberListToString(idsContratosToUpdate, false, ",")}" + @")";

                    contratosToUpdate = tmpContext.Query<DbModels.Merlin_Contratos>(cmd, commandTimeout: 0).ToList();

                    if(contratosToUpdate.Count > 0)
                    {
                        foreach (var contrato in contratosToUpdate)
                        {
                            contrato.BitPrimerCobroGenerado = true;
                            await context.UpdateAsync(contrato, 
                                NameReaderExtensions.GetMemberNames(contrato, p => new { p.BitPrimerCobroGenerado }));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the cycle as billed and stores its number range, due dates and audit data; Min and
        /// Max throw on an empty header list, which Confirmar turns into a rollback.
        /// </summary>
        private async System.Threading.Tasks.Task ActualizarInfoCiclo(DapperContext context)
        {
            this.Parametros.Ciclo.BitEstadoFacturado = true;
            this.Parametros.Ciclo.DatFechaFacturado = FechasHelper.SrvDate();
            this.Parametros.Ciclo.IntIdDocumento = this.Parametros.TipoDocumento;
            this.Parametros.Ciclo.NumDocumentoNumeroInicial = this.FacturasEncabezados.Select(s => s.NumDocumentonumero).Min();
            this.Parametros.Ciclo.NumDocumentoNumeroFinal = this.FacturasEncabezados.Select(s => s.NumDocumentonumero).Max();
            this.Parametros.Ciclo.TipUsuarioModifica = DbModels.Credentials.usuario;
            this.Parametros.Ciclo.DatFechaModifica = FechasHelper.SrvDate();
            this.Parametros.Ciclo.StrUsuarioGenera = DbModels.Credentials.usuario;
            this.Parametros.Ciclo.DatFechaLimitePago = this.Parametros.FechaVence;
            this.Parametros.Ciclo.DatFechaLimitePagoRecargo = this.Parametros.FechaRecargo;

            await context.UpdateAsync(this.Parametros.Ciclo, NameReaderExtensions.GetMemberNames(this.Parametros.Ciclo, p => new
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
        /// For each remission line, stamps the invoice document id on the novelty it came from,
        /// matched by the original id kept in StrIdDocumentoreferencia; each page goes to the
        /// server as one batch of statements.
        /// </summary>
        private async System.Threading.Tasks.Task ActualizarRemisiones(DapperContext context)
        {
            var paginas = ListHelper.GetPages(this.FacturasDetalle.Where(x => x.RecordTag == RecordTag.RemisionesFacturacionCargosDirectos).ToList(), this.Parametros.TamPaginaConfirmar);

            foreach (var pagina in paginas)
            {
                string sentencia = string.Empty;
                foreach (var mov in pagina)
                {
                    var tmpSentencia = "update Merlin_Movimientos_Novedades" +
                        "   set StrIdDocumentoCausacion = '" + TextoSql(mov.StrIdDocumento) + "'" +
                        "  where StrIdDocumento = '" + TextoSql(mov.StrIdDocumentoreferencia) + "'";
                    sentencia += "\n " + tmpSentencia;
                }

                await context.ExecuteAsync(sentencia);
            }
        }

        /// <summary>
        /// For each financing installment line, stamps the invoice document on this cycle's
        /// projections for its contract and concept; each page runs as one batch.
        /// </summary>
        private async System.Threading.Tasks.Task ActualizarFinanciaciones(DapperContext context)
        {
            var paginas = ListHelper.GetPages(this.FacturasDetalle.Where(x => x.RecordTag == RecordTag.CobroFinanciacion).ToList(), this.Parametros.TamPaginaConfirmar);
            foreach (var pagina in paginas)
            {
                string sentencia = string.Empty;
                var valores = new Dictionary<string, object>();
                foreach (var mov in pagina)
                {
                    // Each statement marks this cycle's financing projections of the line's
                    // contract, passed as a parameter, with the invoice document.
                    var tmpSentencia = @"update Merlin_ProyeccionPagos --Actualizacion de las proyecciones financieras
  set StrIdDocumentoCausacion = '" + TextoSql(mov.StrIdDocumento) +
  @"' from Merlin_Tmp_Movimientos as d
  where Merlin_ProyeccionPagos.NumIdContrato = d.NumIdContrato
      and Merlin_ProyeccionPagos.NumIdConcepto = d.NumIdConcepto" +
     $"      and Merlin_ProyeccionPagos.NumClaveCiclo = {this.Parametros.IdCiclo} " +
     $"      and Merlin_ProyeccionPagos.NumIdContrato = @Contrato{valores.Count} ";
                    // Parameter names are numbered per page, Contrato0, Contrato1 and so on, so
                    // each statement in the batch binds its own contract id.
                    valores.Add($"Contrato{valores.Count}", mov.NumIdContrato);
                    sentencia += "\n " + tmpSentencia;
                }

                await context.ExecuteAsync(sentencia, valores);
            }
            
        }

        /// <summary>
        /// Writes the obsolete and active flags of every loaded resolution, so the changes
        /// Obsoletizar made in memory during numbering are saved.
        /// </summary>
        public async System.Threading.Tasks.Task ActualizarResoluciones(DapperContext connection)
        {
            foreach (ResolucionesXDocumentoClass resXDoc in this.ResolucionesActivas)
            {
                foreach(DbModels.Merlin_TiposDocumentos_Resoluciones resolucion in resXDoc.Resoluciones)
                {
                    await connection.UpdateAsync(resolucion, NameReaderExtensions.GetMemberNames(resolucion, p => new
                    {
                        p.BitObsoleta,
                        p.BitActiva
                    }));
                }
            }
        }

        #endregion

        #region "Métodos auxiliares"
        /// <summary>
        /// Creates the root progress task on first use, so loaders can add subtasks even when no
        /// task was supplied.
        /// </summary>
        private DbModels.ProgresoTarea AddSubtareaProgreso(string descripcion, int steps)
        {
            if (this.Progreso == null) this.Progreso = new DbModels.ProgresoTarea();
            return this.Progreso.AddSubTask(descripcion, steps);

        }

        /// <summary>
        /// Does nothing when either the root task or the subtask is null.
        /// </summary>
        private void ActualizarProgresoSubTarea(DbModels.ProgresoTarea progreso, int tareasProcesadas = 0, string descripcion = null)
        {
            if (this.Progreso != null && progreso != null) this.Progreso.ActualizarProgreso(progreso, tareasProcesadas, descripcion);
        }

        /// <summary>
        /// Doubles single quotes for use inside a SQL text literal, so A'B becomes A''B; null stays
        /// null and concatenates as empty text.
        /// </summary>
        private static string TextoSql(string valor)
        {
            return valor?.Replace("'", "''");
        }

        /// <summary>
        /// Summarizes the preprocessed lines per contract, with item and tax totals; a contract
        /// missing from InfoContratos records an inconsistency and keeps no number, name or total.
        /// </summary>
        public List<ResumenPreprocesoClass> ResumenPreproceso()
        {
            // Lines without a tax list add 0 to the tax total.
            List<ResumenPreprocesoClass> docs = this.FacturasDetalle.GroupBy(g => g.NumIdContrato).Select(s => new ResumenPreprocesoClass
            {
                IdTercero = s.First().NumIdContrato,
                ValorItems = s.Sum(vlr => vlr.NumValor),
                ValorImpuestos = s.Sum(imp => imp.Merlin_Movimientos_Impuestos?.Sum(imp2 => imp2.NumValorImpuesto) ?? 0)
            }).ToList();

            docs.ForEach(doc =>
            {
                var tmpDoc = this.InfoContratos.Where(x => x.NumIdContrato == doc.IdTercero).FirstOrDefault();

                if (tmpDoc != null)
                {
                    doc.NumeroContrato = tmpDoc.NumContratoNumero;
                    doc.Nombre = tmpDoc.StrNombreUsuario;
                    doc.ValorTotal = doc.ValorItems + doc.ValorImpuestos;
                    doc.IdSector = tmpDoc.NumIdSector;
                }
                else
                    this.EstadoValidar.AddInconsistencia("", string.Format(LibResources.Errores.SERVICIOSPUBLICOS_TerceroNoEncontrado, doc.IdTercero));
            });

            return docs;
        }

        #endregion
    }
}
