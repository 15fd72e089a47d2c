/*
 * Records the stored state of a movement row before it changes, and loads such a row by
 * transaction id. Three tables share the same steps: Merlin_Movimientos,
 * Merlin_Movimientos_Novedades and Merlin_Movimientos_Pedidos. AddMovementLog picks the table from
 * the generic type argument, sets the logger's origin and writes the row as JSON into
 * loggerDetails.VersionAnterior. GetOriginalData picks the table from an OrigenDelMovimiento value
 * instead and returns the row through the IDetalleMovimiento interface.
 */
using DocumentLoggerDetails = EvvaRex.Modelos.DataRepository.DocumentsLogger.DocumentLoggerDetails;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.DataRepository;
using Microsoft.Data.SqlClient;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Works only by changing loggerDetails: stringRes is never reassigned, so the result is
        /// always an empty string. If T is none of the three handled types, loggerDetails is left
        /// unchanged.
        /// </summary>
        public static async Task<string> AddMovementLog<T>(decimal idTransaccion, DocumentLoggerDetails loggerDetails, DapperContext context)
        {
            string stringRes = string.Empty;
            string accion = string.Empty;
            // The type check is exact, so a type derived from Merlin_Movimientos does not match
            // here.
            if (typeof(T) == typeof(Merlin_Movimientos))
            {
                // Takes the first row whose NumIdTransaccion equals idTransaccion, or null when
                // none matches; Newtonsoft then serializes a null row as the text "null".
                var originalData = await context.Select<Merlin_Movimientos>().Where(x => x.NumIdTransaccion == idTransaccion)
                    .FirstOrDefaultAsync();
                loggerDetails.OrigenMov = OrigenDelMovimiento.Posical;
                // The resolver gets a fresh entity, a null argument and a list naming "Impuestos";
                // how it uses these decides which properties reach the JSON.
                IgnoreNavPropertiesJSonContract<Merlin_Movimientos> ctracto = new IgnoreNavPropertiesJSonContract<Merlin_Movimientos>(new Merlin_Movimientos(), null, new List<string>() { "Impuestos" });
                JsonSerializerSettings conf = new JsonSerializerSettings();
                // Back-references between related entities are skipped rather than making
                // serialization throw on a reference loop.
                conf.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
                conf.ContractResolver = ctracto;
                // Formatting.None yields single-line JSON for the log record.
                loggerDetails.VersionAnterior =
                    JsonConvert.SerializeObject(originalData, Formatting.None, conf);
                originalData = null;
            }

            // These checks are separate ifs, but T is a single type, so at most one block runs.
            if (typeof(T) == typeof(Merlin_Movimientos_Novedades))
            {
                var originalData = await context.Select<Merlin_Movimientos_Novedades>().Where(x => x.NumIdTransaccion == idTransaccion)
                    .FirstOrDefaultAsync();
                loggerDetails.OrigenMov = OrigenDelMovimiento.Novedad;
                IgnoreNavPropertiesJSonContract<Merlin_Movimientos_Novedades> ctracto = new IgnoreNavPropertiesJSonContract<Merlin_Movimientos_Novedades>(new Merlin_Movimientos_Novedades(), null, new List<string>() { "Impuestos" });
                JsonSerializerSettings conf = new JsonSerializerSettings();
                conf.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
                conf.ContractResolver = ctracto;
                loggerDetails.VersionAnterior =
                    JsonConvert.SerializeObject(originalData, Formatting.None, conf);
                originalData = null;
            }

            // Same steps as above, with the origin set to Pedidos.
            if (typeof(T) == typeof(Merlin_Movimientos_Pedidos))
            {
                var originalData = await context.Select<Merlin_Movimientos_Pedidos>().Where(x => x.NumIdTransaccion == idTransaccion)
                    .FirstOrDefaultAsync();
                loggerDetails.OrigenMov = OrigenDelMovimiento.Pedidos;
                IgnoreNavPropertiesJSonContract<Merlin_Movimientos_Pedidos> ctracto = new IgnoreNavPropertiesJSonContract<Merlin_Movimientos_Pedidos>(new Merlin_Movimientos_Pedidos(), null, new List<string>() { "Impuestos" });
                JsonSerializerSettings conf = new JsonSerializerSettings();
                conf.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
                conf.ContractResolver = ctracto;
                loggerDetails.VersionAnterior =
                    JsonConvert.SerializeObject(originalData, Formatting.None, conf);
                originalData = null;
            }

            return stringRes;
        }

        /// <summary>
        /// Returns null when idTransaccion is 0, when origen is not one of the three handled
        /// values, or when no row matches.
        /// </summary>
        public static async Task<IDetalleMovimiento?> GetOriginalData(decimal idTransaccion, OrigenDelMovimiento origen, DapperContext context)
        {
            IDetalleMovimiento? mov = null;
            // Queries run on a clone of context, and the clone is disposed when the using block
            // ends.
            using (var ctx = Cx.Clone(context))
            {
                // An id of 0 skips every query.
                if (idTransaccion != 0)
                {
                    switch (origen)
                    {
                        case OrigenDelMovimiento.Posical:
                            var originalData = await ctx.Select<Merlin_Movimientos>().Where(x => x.NumIdTransaccion == idTransaccion)
                                .FirstOrDefaultAsync();
                            mov = originalData;
                            originalData = null;
                            break;
                        case OrigenDelMovimiento.Novedad:
                            var originalData2 = await ctx.Select<Merlin_Movimientos_Novedades>().Where(x => x.NumIdTransaccion == idTransaccion)
                                .FirstOrDefaultAsync();
                            mov = originalData2;
                            originalData2 = null;
                            break;
                        case OrigenDelMovimiento.Pedidos:
                            var originalData3 = await ctx.Select<Merlin_Movimientos_Pedidos>().Where(x => x.NumIdTransaccion == idTransaccion)
                                .FirstOrDefaultAsync();
                            mov = originalData3;
                            originalData3 = null;
                            break;
                        // Any other origin leaves mov null.
                        default:
                            break;
                    }
                }
                // Returning inside the using block disposes ctx after the value is taken.
                return mov;
            }
        }
    }
}
