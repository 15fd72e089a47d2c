using Dapper;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {
        /// <summary>
        /// The classifications of the given third parties, with the rules of their definitions and the
        /// hierarchy node each hangs from (null when none).
        /// </summary>
        public static async Task<List<ClasificacionesDeTercero>> GetTerceroClasificacionRegistroTerceroFilter(List<decimal> terceros, DapperContext context)
        {
            if (terceros.Count == 0) return new List<ClasificacionesDeTercero>();
            var cmd = @"select c.IdClasificacionTerceroTercero, c.IdClasificacionTerceroDefinicion, d.IdClasificacionTerceroEnum, c.NumIdTercero, c.Activa,
        d.Obligatoria, d.BloquearCodeudores, d.ModificarLimitesDeCredito, d.ReiniciarCicloNominaPorClasificacion,
        j.IdJerarquia, j.IdClasificacion, j.IdClasificacionEnum, j.NumIdTercero
    from EvvaRex_Terceros_Clasificaciones c
    inner join EvvaRex_Terceros_ClasificacionesDefinicion d on d.IdClasificacionTerceroDefinicion = c.IdClasificacionTerceroDefinicion
    left join EvvaRex_Terceros_ClasificacionesJerarquia j on j.IdJerarquia = c.IdJerarquia
    where c.NumIdTercero in @terceros";
            return (await context.Cx.QueryAsync<ClasificacionesDeTercero, JerarquiaNodoTercero, ClasificacionesDeTercero>(cmd,
                (c, j) => { c.IdJerarquiaCompuesta = j; return c; }, new { terceros }, context.Transaction, splitOn: "IdJerarquia")).ToList();
        }

        /// <summary>
        /// The classification that governs the third party (read once and kept on it); a blank one,
        /// which enables no rule, when it has none.
        /// </summary>
        public static async Task<ClasificacionesDeTercero> GetMerlinClasificacionTercero(this Merlin_Contratos tercero, DapperContext context)
        {
            if (tercero._clasificacion == null)
            {
                tercero.ClasificacionesDeTercero ??= await GetTerceroClasificacionRegistroTerceroFilter(new List<decimal> { tercero.NumIdContrato }, context);
                tercero._clasificacion = tercero.GetClasificacionFromClasificacionesDeTercero;
            }
            return tercero._clasificacion ?? new ClasificacionesDeTercero { NumIdTercero = tercero.NumIdContrato };
        }
    }
}
