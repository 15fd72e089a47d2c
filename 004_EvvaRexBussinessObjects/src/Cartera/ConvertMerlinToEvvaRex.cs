/*
 * Converts stored contract documents into the portfolio model, behind checks on company
 * parameters. CanConvert collects blocking conditions into an EstadoProceso; ConvertAll proceeds
 * only when that state has none. It then loads the flagged document headers grouped by contract,
 * processes each through one CarteraBO, and marks each contract once its documents are done.
 * Finally it sets the company-wide initialized flag. The shared Progreso object is updated as
 * documents complete, and ActualizarCompatibilidadCarteraAsync runs a stored procedure that
 * reports failures in its returned state instead of throwing.
 */
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using static EvvaRex.Modelos.Shared.Transaccional.Merlin_Contratos;

namespace EvvaRex.BussinessObjects.Cartera
{
    public class ConvertMerlinToEvvaRex: BaseModel
    {
        #region "Variables"

        /// <summary>
        /// Assigning through SetProperty notifies observers when the whole object is replaced;
        /// ConvertAll updates counters on the existing instance instead.
        /// </summary>
        private ProgresoTarea _Progreso; public ProgresoTarea Progreso { get => _Progreso; set => SetProperty(ref _Progreso, value); }

        #endregion

        #region "Constructores"

        public ConvertMerlinToEvvaRex()
        {
            Progreso = new ProgresoTarea();
        }

        #endregion

        #region "Métodos Públicos"

        public async Task<EstadoProceso> ConvertTercero(decimal idTercero)
        {
            // Returns the result of CanConvert for the given id as is.
            EstadoProceso estado = await CanConvert(idTercero);
            if (!estado.TieneInconsistencias)
            {
            }
            return estado;
        }

        public async Task<EstadoProceso> ConvertAll()
        {
            EstadoProceso estado = await CanConvert();
            if (!estado.TieneInconsistencias)
            {                
                using (var context = Credentials.DbNoDetectChanges)
                {
                    // Only headers with CompatibilidadCartera equal to SoloEncabezado or
                    // ConEncabezadoArchivo are loaded. Ordering by NumIdContrato keeps each
                    // contract's documents adjacent, so a change of contract id means the previous
                    // contract is finished.
                    var tareas = await context.Merlin_MovimientoDocumentosFacturacion_Enc.Where(x => x.CompatibilidadCartera == (int)ActualizarCompatibilidadCartera.SoloEncabezado || x.CompatibilidadCartera == (int)ActualizarCompatibilidadCartera.ConEncabezadoArchivo)
                    .Select(s=> new { s.StrIdDocumento , s.NumIdContrato , s.DatFechaDocumento , s.DatFechaGenera , s.Merlin_Modulos.ModoAplicarDocACartera ,s.BitLegalizarAnticipos}).OrderBy(o=>o.NumIdContrato).ThenBy(f=> f.ModoAplicarDocACartera).ThenBy(l=>l.BitLegalizarAnticipos).ToListAsync();
                    Progreso.NumeroTareasAProcesar = tareas.Count;
                    Progreso.NumeroTareasProcesadas = 0;
                    // With an empty list this is 0, the loop never runs, and the guard after the
                    // loop skips marking.
                    decimal idContratoAnterior = tareas.Count > 0 ? tareas[0].NumIdContrato : 0;
                    decimal contratoActual = idContratoAnterior;
                    CarteraBO carteraBO = new CarteraBO(context);
                    foreach (var tarea in tareas)
                    {
                        contratoActual = tarea.NumIdContrato;
                        await carteraBO.ProcesarDocumentoAsync(tarea.StrIdDocumento, 0, ActualizarCompatibilidadCartera.CompatibilidadCartera);
                        // The check runs after the current document is processed. For contracts A,
                        // A, B, contract A is marked only after B's first document has been
                        // processed.
                        if (idContratoAnterior != contratoActual)
                        {                            
                            //Si el contrato cambió, marcar el contrato anterior como inicializado.
                            await MarkPersonAsUpgraded(idContratoAnterior);
                            idContratoAnterior = contratoActual;
                        }
                        //Reportar progreso de la conversión
                        Progreso.NumeroTareasProcesadas = Progreso.NumeroTareasProcesadas + 1;
                    }
                    // The last contract never sees a change of id inside the loop, so it is marked
                    // here.
                    if (tareas.Count > 0)
                        await MarkPersonAsUpgraded(idContratoAnterior);
                    // Once this flag is set, CanConvert reports an inconsistency, which blocks any
                    // later run of ConvertAll.
                    await ParametrosEmpresaRepository.UpdateMerlin_parametrosEmpresa_Flex("CarteraEvvaRexInicializada", true);
                }
            }
            return estado;
        }

        #endregion

        #region "Métodos privados"

        /// <summary>
        /// Opens its own context and matches the argument against NumIdContrato. When no contract
        /// matches, nothing is written.
        /// </summary>
        private static async Task MarkPersonAsUpgraded(decimal IdTerceroAnt)
        {
            using (var context = Credentials.Db)
            {
                Merlin_Contratos contrato = await context.Merlin_Contratos.Where(x => x.NumIdContrato == IdTerceroAnt).FirstOrDefaultAsync();
                if (contrato != null)
                {
                    contrato.CarteraEvvaRexInicializada = true;
                    // Explicitly flagging the property as modified makes sure SaveChanges writes
                    // this column.
                    context.Entry(contrato).Property(p => p.CarteraEvvaRexInicializada).IsModified = true;
                    await context.SaveChangesAsync();
                }
            }
        }

        public async Task<EstadoProceso> CanConvert(decimal idTercero = 0)
        {
            EstadoProceso estado = new EstadoProceso(idTercero);
            // Both parameters are cast to bool, so each must hold a boolean value. When documents
            // are not yet flagged, an alert-type inconsistency is added instead.
            if ((bool)ParametrosEmpresa.ParametroEmpresa("DocumentosMarcadosCarteraEvvaRex"))
            {
                if ((bool)ParametrosEmpresa.ParametroEmpresa("CarteraEvvaRexInicializada"))
                    estado.AddInconsistencia(Labels.CARTERA_Cartera, Errores.CARTERA_CarteraEvvaRexInicializada);
                // The default id of 0 skips the per-party check, so ConvertAll is gated only by
                // the company parameters.
                if (idTercero > 0)
                {
                    if (await TercerosRepository.CarteraEvvaRexInicializada(idTercero))
                        estado.AddInconsistencia(Labels.CARTERA_Cartera, Errores.CARTERA_CarteraEvvaRexTerceroIncicializada);                    
                }
            }
            else
            {
                estado.AddInconsistencia(Labels.CARTERA_Cartera, Errores.CARTERA_DocumentosMerlinSinMarcarCompatibilidad, TipoInconsistencia.Alerta);
            }
            return estado;
        }

        /// <summary>
        /// Permite actualizar masivamente la compatibilidad de cartera de Cartera
        /// </summary>
        /// <param name="reiniciar"></param>
        /// <returns></returns>
        public async Task<EstadoProceso> ActualizarCompatibilidadCarteraAsync(bool reiniciar)
        {
            EstadoProceso estado = new EstadoProceso();
            Progreso.IniciarProgreso(10, 0, "Actualizando compatibildad cartera");
            using (var context = Credentials.DbTimeout(0))
            {
                string command = "exec Evvarex_SP_ActualziarCompatibilidadCartera @pReiniciar";
                var parm = new System.Data.SqlClient.SqlParameter("@pReiniciar", reiniciar);
                try
                {                    
                    await context.Database.ExecuteSqlCommandAsync(command, parm);
                }
                catch (Exception ex)
                {
                    // The error is recorded together with the command text and the parameter
                    // value. The progress is still finalized and the state is returned to the
                    // caller.
                    estado.AddInconsistencia("", $"{command} {parm.ParameterName} = {parm.Value}", ex);
                }
            }
            Progreso.FinalizarProgreso();
            return estado;
        }

        #endregion
    }
}
