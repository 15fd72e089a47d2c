using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Nomina
{
    /// <summary>
    /// Esta clase es para Exportar funciones de uso general, de nómina
    /// </summary>
    public static partial class NominaFuncs
    {
        /// <summary>
        /// Este metodo es para Exportar la función: ExecuteOrderedScriptAndFixClosingPeriods
        /// </summary>
        public static async Task<bool> ExecuteOrderedScriptAndFixClosingPeriods(Merlin_nm_CiclosDeNomina instance, DapperContext context)
        {
            bool result = false;
            using (var _context = context.Clone())
            {
                // If no cycle matches the key, ciclo is null. The closed check then passes and the
                // null is handed to DeleteAsync.
                var ciclo = await _context.Select<Merlin_nm_CiclosDeNomina>().Where(x => x.NumClaveCiclo == instance.NumClaveCiclo).FirstOrDefaultAsync();

                // Si el ciclo fue cerrado, no permitir la Ejecución de scripts
                instance.EstadoValidar.HandleError(ciclo != null && ciclo.BitTerminado, Errors.NOMINA_CicloCerrado);
                // The method returns false without deleting when the cycle is closed. The error is
                // left recorded on instance.EstadoValidar for the caller to report.
                if (instance.EstadoValidar.HasError(Errors.NOMINA_CicloCerrado)) return result;

                // Borrar el ciclo de nómina consultado
                await _context.DeleteAsync(ciclo);
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Este metodo es para Exportar la función: ClassifyAndAssignCodes
        /// </summary>
        public static async Task<List<EvvaRex_NM_Novedades>> ClassifyAndAssignCodes(decimal claveCiclo, bool interactiveMode, DapperContext context)
        {
            List<EvvaRex_NM_Novedades> novedades = null;
            using (var _context = context.Clone())
            {
                novedades = await _context.Select<EvvaRex_NM_Novedades>().Where(x => x.NumClaveCiclo == claveCiclo).ToListAsync();
                // With interactiveMode off, the events come back as loaded from the database, with
                // no per-event call.
                if (interactiveMode)
                {
                    foreach (var novedad in novedades)
                    {
                        // Events are processed one after another, awaiting each, on the shared
                        // cloned context.
                        await SetInteractiveMode(interactiveMode, novedad, _context);
                    }
                }
            }
            return novedades;
        }
        /// <summary>
        /// Obtiene el ciclo de nómina que corresponde a la clave indicada
        /// </summary>
        private static async Task<Merlin_nm_CiclosDeNomina> ObtenerCicloDeNomina(decimal clave, DapperContext context)
        {
            using (var _context = context.Clone())
            {
                return await _context.Select<Merlin_nm_CiclosDeNomina>().Where(x => x.NumClaveCiclo == clave).FirstOrDefaultAsync();
            }
        }
        /// <summary>
        /// Obtiene los cargos distintos de la plantilla de contratos, registrando los que aún no existen
        /// </summary>
        private static async Task<List<EvvaRex_NM_Cargos>> ObtenerCargosDePlantilla(List<ImportarContratosTemplate> registros, DapperContext context)
        {
            var cargosPlanilla = registros.Select(s => new EvvaRex_NM_Cargos()
            {
                Id = 0,
                Descripcion = s.Cargo,
                SalarioBasico = s.SalBasico,
                UmSalarioBasico = 41
            }).Distinct().ToList();

            var cargos = new List<EvvaRex_NM_Cargos>();
            foreach (var cargoPlanilla in cargosPlanilla)
            {
                // Distinct() on freshly built objects may not merge rows unless EvvaRex_NM_Cargos
                // defines equality, so duplicates are filtered here by description and basic
                // salary. The first row of each pair is kept.
                var repetido = cargos.FirstOrDefault(c => c.Descripcion == cargoPlanilla.Descripcion && c.SalarioBasico == cargoPlanilla.SalarioBasico);
                if (repetido == null) cargos.Add(cargoPlanilla);
            }

            using (var dapperContext = context.Clone())
            {
                foreach (var cargo in cargos)
                {
                    // Each position is looked up one query at a time inside the same cloned
                    // context. Matching is on description and salary together, so the same
                    // description with another salary counts as a new position.
                    var existente = await dapperContext.Select<EvvaRex_NM_Cargos>().Where(x => x.Descripcion == cargo.Descripcion && x.SalarioBasico == cargo.SalarioBasico).FirstOrDefaultAsync();
                    if (existente == null)
                    {
                        // A new position goes to ProcesarCargoAsync with Id still 0.
                        await ProcesarCargoAsync(cargo, dapperContext);
                    }
                    else
                    {
                        // A position that is already stored is reused by taking its Id, so callers
                        // get stored keys for every position returned.
                        cargo.Id = existente.Id;
                    }
                }
            }

            return cargos;
        }
    }
}
