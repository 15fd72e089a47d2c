/*
 * Reads primary-diagnosis type records through Entity Framework. Each query has two overloads: one
 * runs against the caller's EvvaRexEntities, and the other opens a context from Credentials.Db,
 * delegates to the first and disposes the context when it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Salud;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;
using System.Data.Entity;

namespace EvvaRex.Modelos.DataRepository
{
    public static class SaludRepository
    {
        public static EvvaRex_Salud_TipoDiagnosticoPrincipal GetTipoDiagnoseById(int id)
        {
            using (var context = Credentials.Db)
            {
                return GetTipoDiagnoseById(id, context);
            }
        }

        public static EvvaRex_Salud_TipoDiagnosticoPrincipal GetTipoDiagnoseById(int id, EvvaRexEntities context)
        {
            // Returns null when no record has the given id.
            return context.EvvaRex_Salud_TipoDiagnosticoPrincipal.Where(x => x.IdTipoDiagnosticoPrincipal == id).FirstOrDefault();
        }

        public static async Task<List<EvvaRex_Salud_TipoDiagnosticoPrincipal>> GetDiagnosesTypesAsync()
        {
            using (var context = Credentials.Db)
            {
                // The await stays inside the using block so the context is disposed only after
                // ToListAsync finishes; returning the task unawaited would dispose the context
                // while the query still runs.
                return await GetDiagnosesTypesAsync(context);
            }
        }

        public static async Task<List<EvvaRex_Salud_TipoDiagnosticoPrincipal>> GetDiagnosesTypesAsync(EvvaRexEntities context)
        {
            return await context.EvvaRex_Salud_TipoDiagnosticoPrincipal.ToListAsync();
        }

        public static List<EvvaRex_Salud_TipoDiagnosticoPrincipal> GetDiagnosesTypes()
        {
            using (var context = Credentials.Db)
            {
                return GetDiagnosesTypes(context);
            }
        }

        /// <summary>
        /// ToList materializes the rows, so the parameterless overload can safely dispose the
        /// context afterwards.
        /// </summary>
        public static List<EvvaRex_Salud_TipoDiagnosticoPrincipal> GetDiagnosesTypes(EvvaRexEntities context)
        {
            return context.EvvaRex_Salud_TipoDiagnosticoPrincipal.ToList();
        }
    }
}
