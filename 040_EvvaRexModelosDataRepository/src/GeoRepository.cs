/*
 * Looks up geographic locations by code using SQL run through Dapper over a connection built from
 * the EF context. The list lookup trims and de-duplicates codes, then joins each location to its
 * parent and grandparent in one query. The single-code lookup reuses it. GetByCode2Async instead
 * reads the raw table row with no join and maps it to a different type.
 */
using Dapper;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using static EvvaRex.Modelos.Transaccional.Credentials;

namespace EvvaRex.Modelos.DataRepository
{
    /// <summary>
    /// Para Geo Ubicaciones
    /// </summary>
    public static class GeoRepository
    {
        #region ID
        /// <summary>
        /// Obtiene una ubicacion por su codigo
        /// </summary>
        public static async Task<Merlin_GeoUbicacion> GetByCodeAsync(string codigo, EvvaRexEntities context)
        {
            // Wraps the code in a one-item list so the trimming and joins of the list overload
            // apply. It returns null when nothing matches.
            List<string> lst = new List<string>() { codigo };
            return (await GetByCodeAsync(lst, context)).FirstOrDefault();

        }

        /// <summary>
        /// Matches the code exactly, without trimming. Because there is no join, locations with no
        /// parent are also found.
        /// </summary>
        public static async Task<Merlin_Geo_Ubicaciones> GetByCode2Async(string codigo, EvvaRexEntities context)
        {
            using (var dpCx = DapperCxFromEfFactory.Invoke(context))
            {
                string cmd = "select * " +
                "   from Merlin_Geo_Ubicaciones " +
                "   where StrCodigoGeo = @StrCodigoGeo ";

                return (await dpCx.QueryAsync<Merlin_Geo_Ubicaciones>(cmd, new { StrCodigoGeo = codigo })).FirstOrDefault();
                
            }
        }

        #endregion ID

        #region Code
        /// <summary>
        /// Obtiene las ubicaciones por sus codigos
        /// </summary>
        public static async Task<List<Merlin_GeoUbicacion>> GetByCodeAsync(List<string> codigos,EvvaRexEntities context)
        {
            // Trims and removes duplicates, so " 05" and "05" become one code. A null entry would
            // throw here.
            codigos = codigos.Select(s => s.Trim()).Distinct().ToList();

            using (var dpCx = DapperCxFromEfFactory.Invoke(context))
            {
                // The self-joins climb two levels, from location M to parent D to D's parent P.
                // Inner joins drop any location lacking either ancestor. The aliases map the
                // parent fields to Depto* and the grandparent fields to Pais* properties.
                string cmd = "SELECT M.IntIdCategoria, M.StrCodigoGeo, M.StrCodigoGeo2, M.StrNombregeografico, M.StrCodigoInternacional, "
                + "   D.StrCodigoGeo AS DeptoCodigo, D.StrCodigoGeo2 AS DeptoCodigo2, D.StrNombregeografico AS DeptoNombre, "
                + "   P.StrCodigoGeo AS PaisCodigo, P.StrCodigoGeo2 AS PaisCodigo2, P.StrNombregeografico AS PaisNombre, P.StrCodigoInternacional AS PaisIso3166"
                + " FROM Merlin_Geo_Ubicaciones AS M INNER JOIN "
                + "    Merlin_Geo_Ubicaciones AS D ON M.StrCodigoGeoParent = D.StrCodigoGeo INNER JOIN "
                + "    Merlin_Geo_Ubicaciones AS P ON D.StrCodigoGeoParent = P.StrCodigoGeo"
                + " WHERE(M.StrCodigoGeo in @StrCodigoGeo ) ";

                // Dapper expands the list parameter into the IN clause, one value per code.
                List<Merlin_GeoUbicacion> ubicacions = (await dpCx.QueryAsync<Merlin_GeoUbicacion>(cmd, new { StrCodigoGeo = codigos })).ToList();
            
                return ubicacions;
            }

            #endregion Code
        }
    }
    
}
