/*
 * Reads sede records and their per-module parameter rows through Entity Framework, and computes
 * the next free sede id. Most queries come as a pair: one overload takes a context from
 * Credentials.Db, awaits the context-taking overload inside a using block and then disposes the
 * context, while the other runs on a context the caller supplies so several queries can share it.
 * The await inside each using block keeps the context alive until the query has finished.
 */
using EvvaRex.Modelos.Transaccional;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.DataRepository
{
    public static class SedesRepository
    {

        public static async Task<List<EvvaRex_Sedes>> GetAllAsync()
        {
            using (EvvaRexEntities context = Credentials.Db)
            {
                return await GetAllAsync(context);
            }
        }

        public static async Task<List<EvvaRex_Sedes>> GetAllAsync(EvvaRexEntities context)
        {
            // Eager-loads each sede's parameter rows together with their module and document type,
            // so these navigations are already filled in when the list comes back.
            return await context.EvvaRex_Sedes.Include(i => i.EvvaRex_Sedes_Parametros_x_Modulo).
                            Include(i => i.EvvaRex_Sedes_Parametros_x_Modulo.Select(s => s.Merlin_Modulos))
                            .Include(i => i.EvvaRex_Sedes_Parametros_x_Modulo.Select(s => s.Merlin_TiposDocumentos)).ToListAsync();
        }

        public static async Task<EvvaRex_Sedes> GetSedeAsync(int id)
        {
            using (EvvaRexEntities context = Credentials.Db)
            {
                return await GetSedeAsync(id, context);
            }
        }

        public static async Task<EvvaRex_Sedes> GetSedeAsync(int id, EvvaRexEntities context)
        {
            // Returns null when no sede has this id.
            return await context.EvvaRex_Sedes.Where(x => x.Id == id).FirstOrDefaultAsync();
        }

        public static async Task<int> GetNewId()
        {
            using (EvvaRexEntities context = Credentials.DbNoDetectChanges)
            {
                // The empty-table check comes first because MaxAsync over an empty set of
                // non-nullable ints throws instead of returning zero. With ids 3 and 7 the result
                // is 8; with no rows it is 1.
                int counter = context.EvvaRex_Sedes.Count();
                if (counter == 0) return 1;
                int idMax = await context.EvvaRex_Sedes.Select(s => s.Id).MaxAsync();
                return idMax + 1;
            }
        }


        public static async Task<List<EvvaRex_Sedes_Parametros_x_Modulo>> GetParametrosModuloAsync(int idSede, bool populate)
        {
            using (EvvaRexEntities context = Credentials.Db)
            {
                return await GetParametrosModuloAsync(idSede, populate, context);
            }
        }

        public static async Task<List<EvvaRex_Sedes_Parametros_x_Modulo>> GetParametrosModuloAsync(int idSede, bool populate, EvvaRexEntities context)
        {
            List<EvvaRex_Sedes_Parametros_x_Modulo> parms =
                await context.EvvaRex_Sedes_Parametros_x_Modulo.Include(i => i.Merlin_Modulos)
                .Include(i => i.Merlin_TiposDocumentos)
                .Where(x => x.IdSede == idSede).ToListAsync();

            // When populate is set, an unsaved row is appended for each module that has no
            // parameter row for this sede. These rows carry only the module id and module, and
            // their IdSede is left at its default. For example, with modules 1, 2 and 3 and a
            // stored row for module 2, rows for modules 1 and 3 are added.
            if (populate)
            {
                List<Merlin_Modulos> modulos = await context.Merlin_Modulos.ToListAsync();
                foreach (Merlin_Modulos modulo in modulos)
                {
                    if (parms.Where(x => x.IntIdmodulo == modulo.IntIdModulo).FirstOrDefault() == null)
                    {
                        parms.Add(new EvvaRex_Sedes_Parametros_x_Modulo() { IntIdmodulo = modulo.IntIdModulo, Merlin_Modulos = modulo });
                    }
                }
            }

            return parms;
        }

        /// <summary>
        /// Retorn null si no se encuentra el parámetro
        /// </summary>
        /// <param name="idSede"></param>
        /// <param name="idModulo"></param>
        /// <returns></returns>
        public static async Task<EvvaRex_Sedes_Parametros_x_Modulo> GetParametroModuloAsync(int idSede, int idModulo)
        {
            using (EvvaRexEntities context = Credentials.Db)
            {
                return await GetParametroModuloAsync(idSede, idModulo, context);
            }
        }

        /// <summary>
        /// Retorn null si no se encuentra el parámetro
        /// </summary>
        /// <param name="idSede"></param>
        /// <param name="idModulo"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<EvvaRex_Sedes_Parametros_x_Modulo> GetParametroModuloAsync(int idSede, 
            int idModulo, EvvaRexEntities context)
        {
            // Returns null when there is no match. No related entities are included here, unlike
            // in the list query.
            return await context.EvvaRex_Sedes_Parametros_x_Modulo
                .Where(x => x.IdSede == idSede && x.IntIdmodulo == idModulo).FirstOrDefaultAsync();
        }
    }
}
