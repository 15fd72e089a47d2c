/*
 * Reads and resets restaurant and hotel locations, stored as Merlin_BR_Mesas rows with their
 * group, comandas, linked invoices and guest registrations. GetInfoUbicacion wraps a document into
 * an InfoUbicacion, and adds print data only when the id is not positive and the document has no
 * errors. The readers build on each other: GetUbicacionInfo calls GetUbicacionInfoAsync, which
 * calls GetUbicacionBasicInfoAsync and then fills the child collections. Cleaning a location runs
 * LimpiarUbicacionAux, then CleanUpUbicacionByIdAsync, then CambiarEstadoAsync, and the last two
 * run only when validation passes. Most readers run on a clone of the caller's context that is
 * disposed when they return.
 */
using EvvaRex.Common;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.NameReaderExtensions;
using static EvvaRex.Tools.Dapper.WhereExtensions;
using Dapper;
using System.Data;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.BussinessObjects.DocEngine;
using System.Runtime.CompilerServices;

namespace EvvaRex.BussinessObjects.ABH
{
    public static partial class UbicacionFuncs
    {
        /// <summary>
        /// Groups the Personal and Habitacion location types in one static array that every caller
        /// shares.
        /// </summary>
        static readonly TipoUbicacion[] UbicacionesPersonales =
            new TipoUbicacion[] { TipoUbicacion.Personal, TipoUbicacion.Habitacion };

        /// <summary>
        /// Picks the error check by the sign of the id. A negative id asks the document for
        /// functional errors, while zero or a positive id reads the header's inconsistency flag.
        /// For example, id 7 always takes the plain path, and id 0 with no inconsistencies takes
        /// the path that adds print data.
        /// </summary>
        public static async Task<InfoUbicacion> GetInfoUbicacion(
            int idUbicacion, DapperContext dpCx, EngineDocument doc)
        {
            bool docTieneErrores = idUbicacion < 0
                ? doc.TieneErroresFuncionales()
                : doc.Header.EstadoValidar.TieneInconsistencias;
            // A positive id or an erroneous document skips the print data, so only a valid
            // document with id zero or below gets it.
            if (docTieneErrores || idUbicacion > 0)
            {
                return await CargarInfoUbicacionAsync(doc, dpCx, idUbicacion);
            }

            return await ConstruirInfoUbicacionAsync(doc, dpCx, idUbicacion);

        }

        /// <summary>
        /// The stored location (when the id names one) and the document as its last invoice, without print data.
        /// </summary>
        static async Task<InfoUbicacion> CargarInfoUbicacionAsync(EngineDocument doc, DapperContext dpCx, int idUbicacion)
        {
            // The location is null for an id of zero or less. The document header is used both as
            // the last invoice id and as the only entry in InfoDocumentos.
            return new InfoUbicacion()
            {
                Ubicacion = idUbicacion > 0 ? await GetUbicacionInfo(idUbicacion, dpCx) : null,
                IdUltimaFactura = doc.Header.StrIdDocumento,
                InfoDocumentos = new List<Merlin_MovimientoDocumentosFacturacion_Enc>() { doc.Header }
            };
        }

        /// <summary>
        /// As CargarInfoUbicacionAsync, plus the printing data of the document, which a clean document has.
        /// </summary>
        static async Task<InfoUbicacion> ConstruirInfoUbicacionAsync(EngineDocument doc, DapperContext dpCx, int idUbicacion)
        {
            var info = await CargarInfoUbicacionAsync(doc, dpCx, idUbicacion);
            await AsignarInfoImpresion(info, doc.Header.StrIdDocumento, dpCx);
            return info;
        }

        /// <summary>
        /// Sets the invoice id and replaces InfoImpresion with a one-element list holding that
        /// invoice's print data.
        /// </summary>
        public static async Task AsignarInfoImpresion(InfoUbicacion tmpInfoUbicacion, string idFactura, DapperContext context)
        {
            // The print data is read through a disposable clone, so the caller's context stays
            // open after this method returns.
            using (DapperContext tmpContext = Cx.Clone(context))
            {
                // Must be assigned before the print call below, because that call reads the id
                // back from this property.
                tmpInfoUbicacion.IdUltimaFactura = idFactura;
                tmpInfoUbicacion.InfoImpresion = new List<DocumentPrintingData>()
                {
                    await EngineFuncs.GetDocPrintingDataAsync(tmpInfoUbicacion.IdUltimaFactura, tmpContext)
                };
            }
        }
        /// <summary>
        /// Returns the comanda ids of a location that are not yet referenced by movements of
        /// invoices linked to the same location.
        /// </summary>
        public static async Task<List<string>> GetComandasFacturarByUbicacionAsync(int idUbicacion, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // With ANSI_NULLS ON, a single NULL StrIdDocumentoReferencia in the subquery would
                // make NOT IN match no rows. With it OFF, a comparison against NULL counts as
                // unequal, so the other comandas still come back.
                return (await
                        dpCx.QueryAsync<string>(@"SET ANSI_NULLS OFF; select StrIdDocumento  
  from Merlin_Br_Documentos_Mesa 
 where IntIdMesa = @IntIdMesa
       and StrIdDocumento not in 
      (select distinct StrIdDocumentoReferencia
        from Merlin_Movimientos 
           where StrIdDocumento in 
                (select StrIdDocumentoFactura 
                     from Merlin_Br_FacturasMesa 
                     where IntIdMesa = @IntIdMesa 
                )
     ) ",
                            new
                            {
                                IntIdMesa = idUbicacion,
                            }))
                        .ToList();
            }
        }




        [Obsolete("Use GetUbicacionBasicInfoAsync instead")]
        public static async Task<Merlin_BR_Mesas> GetUbicacionByIdAsync(int id, bool incluirInfo, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // The full-info branch is handed the caller's context rather than the clone opened
                // above.
                if (incluirInfo) return await GetUbicacionInfo(id, context);
                // Returns null when no row has this id.
                return await (dpCx
                    .Select<Merlin_BR_Mesas>())
                    .Where(x => x.IntIdMesa == id)
                .FirstOrDefaultAsync<Merlin_BR_Mesas>();
            }
        }

        /// <summary>
        /// Loads one location row with its group attached, and does not load the child collections.
        /// </summary>
        public static async Task<Merlin_BR_Mesas> GetUbicacionBasicInfoAsync(int idUbicacion, DapperContext context)
        {
            // This placeholder is overwritten below, so the method returns null when no row
            // matches.
            Merlin_BR_Mesas ubi = new Merlin_BR_Mesas();
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // The literal '_SplitPoint_' column marks where the ubi.* columns end. The name
                // passed as the split argument makes the mapper start the second object at that
                // column.
                var results = await dpCx.QueryAsync<Merlin_BR_Mesas>(
                    $@"
select 
    ubi.*, '_SplitPoint_' as _SplitPoint_ ,
    grp.* 
    from {nameof(Merlin_BR_Mesas)} as ubi 
        left outer join {nameof(Merlin_BR_Ubicaciones)} as grp on ubi.{nameof(Merlin_BR_Mesas.IntIdUbicacion)} = grp.{nameof(Merlin_BR_Ubicaciones.IntIdUbicacion)}
    where {nameof(Merlin_BR_Mesas.IntIdMesa)} = @IntIdMesa
",
                new Type[] { typeof(Merlin_BR_Mesas), typeof(Merlin_BR_Ubicaciones) },
                (objs) =>
                {
                    // objs holds the objects in the order of the type array: the location first,
                    // then its group.
                    var res = (Merlin_BR_Mesas)objs[0];
                    // Because of the left outer join, the group is null when the location's
                    // IntIdUbicacion matches no Merlin_BR_Ubicaciones row.
                    res.Merlin_BR_Ubicaciones = (Merlin_BR_Ubicaciones)objs[1];
                    return res;
                },
                new
                {
                    IntIdMesa = idUbicacion,
                },
                null,
                true,
                "_SplitPoint_");
                ubi = results.FirstOrDefault();
            }
            return ubi;
        }


        /// <summary>
        /// Adds comandas, invoices and the current guest registration with its detail to the basic
        /// row.
        /// </summary>
        public static async Task<Merlin_BR_Mesas> GetUbicacionInfoAsync(int idUbicacion, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                var mesa = await GetUbicacionBasicInfoAsync(idUbicacion, context);
                // Four result sets are returned in a fixed order, and the reads below must consume
                // them in that same order. The guest query keeps only the registration whose id
                // equals the location's IdRegistroHuesped.
                string cmd = @"
-- Comandas
select * from Merlin_BR_Documentos_Mesa where IntIdMesa = @IntIdMesa
-- Facturas
select * from Merlin_Br_FacturasMesa where IntIdMesa = @IntIdMesa
-- Huespedes
select * 
    from EvvaRex_Hotel_RegistroHuesped as reg 
        join  Merlin_BR_Mesas as ubi on reg.IntIdHabitacion = ubi.IntIdMesa
    where IntIdHabitacion = @IntIdMesa 
        and reg.IdRegistroHuesped = ubi.IdRegistroHuesped
-- Huespedes detalle 
select * 
    from EvvaRex_Hotel_RegistroHuesped_Detalle as regDet 
        join  Merlin_BR_Mesas as ubi on regDet.IdRegsitroHuesped = ubi.IdRegistroHuesped
    where ubi.IntIdMesa = @IntIdMesa
";
                var gridResult = await dpCx.QueryMultipleAsync(cmd, new { IntIdMesa = idUbicacion });

                if (gridResult != null)
                {
                    mesa.Merlin_BR_Documentos_Mesa = new ObservableCollection<Merlin_BR_Documentos_Mesa>(
                        await gridResult.ReadAsync<Merlin_BR_Documentos_Mesa>());
                    mesa.Merlin_Br_FacturasMesa = new ObservableCollection<Merlin_Br_FacturasMesa>(
                        await gridResult.ReadAsync<Merlin_Br_FacturasMesa>());
                    // Only the first registration row is taken.
                    mesa.EvvaRex_Hotel_RegistroHuesped = await gridResult.ReadFirstOrDefaultAsync<EvvaRex_Hotel_RegistroHuesped>();
                    // Reads the detail set only when a registration with a nonzero id was found;
                    // otherwise the fourth result set is left unread.
                    if (mesa.EvvaRex_Hotel_RegistroHuesped != null && mesa.EvvaRex_Hotel_RegistroHuesped.IdRegistroHuesped != 0)
                    {
                        mesa.EvvaRex_Hotel_RegistroHuesped.EvvaRex_Hotel_RegistroHuesped_Detalle = new ObservableCollection<EvvaRex_Hotel_RegistroHuesped_Detalle>(
                            await gridResult.ReadAsync<EvvaRex_Hotel_RegistroHuesped_Detalle>());
                    }
                }
                return mesa;
            }
        }

        [Obsolete("Use GetUbicacionInfoAsync instead")]
        public static async Task<Merlin_BR_Mesas> GetUbicacionInfo(int idUbicacion, DapperContext context, bool basicInfo = false)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Full info goes through GetUbicacionInfoAsync, which clones this clone again.
                // basicInfo returns the bare row without group or children.
                Merlin_BR_Mesas mesa = !basicInfo ? await GetUbicacionInfoAsync(idUbicacion, dpCx) :
                    await dpCx.Select<Merlin_BR_Mesas>()
                         .Where(x => x.IntIdMesa == idUbicacion).FirstOrDefaultAsync<Merlin_BR_Mesas>();
                return mesa;
            }
        }

        /// <summary>
        /// Sets the location's guest registration, or null when none matches IdRegistroHuesped, and
        /// returns the same instance for chaining.
        /// </summary>
        public static async Task<Merlin_BR_Mesas> GetRegistroHuespedUbicacionAsync(this Merlin_BR_Mesas ubicacion, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // The lookup is keyed on the location's IdRegistroHuesped.
                ubicacion.EvvaRex_Hotel_RegistroHuesped = await dpCx.Select<EvvaRex_Hotel_RegistroHuesped>()
                     .Where(x => x.IdRegistroHuesped == ubicacion.IdRegistroHuesped)
                    .FirstOrDefaultAsync<EvvaRex_Hotel_RegistroHuesped>();
                return ubicacion;
            }
        }
        /// <summary>
        /// Replaces the location's comanda collection with the stored rows and returns the same
        /// instance. CambiarEstadoAsync uses it to count open comandas.
        /// </summary>
        public static async Task<Merlin_BR_Mesas> GetComandasUbicacionAsync(this Merlin_BR_Mesas ubicacion, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                ubicacion.Merlin_BR_Documentos_Mesa = (await dpCx.Select<Merlin_BR_Documentos_Mesa>()
                    .Where(ubicacion.WhereClause(x => x.IntIdMesa == ubicacion.IntIdMesa))
                    .WithNoLock()
                    .ToObservableAsync<Merlin_BR_Documentos_Mesa>())
                    ;
                return ubicacion;
            }
        }
        /// <summary>
        /// Returns only the comanda document ids of a location, not whole rows.
        /// </summary>
        public static async Task<List<string>> GetComandasUbicacionAsync(int ubicacion, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                return await dpCx.Select<Merlin_BR_Documentos_Mesa>(s => s.StrIdDocumento)
                    .Where(x => x.IntIdMesa == ubicacion)
                    .WithNoLock()
                .ToListAsync<string>();
            }
        }

        /// <summary>
        /// Replaces the location's invoice-link collection with the stored rows and returns the
        /// same instance.
        /// </summary>
        public static async Task<Merlin_BR_Mesas> GetFacturasUbicacionAsync(this Merlin_BR_Mesas ubicacion, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                ubicacion.Merlin_Br_FacturasMesa = (await dpCx.Select<Merlin_Br_FacturasMesa>()
                    .Where(ubicacion.WhereClause(x => x.IntIdMesa == ubicacion.IntIdMesa))
                    .WithNoLock()
                    .ToObservableAsync<Merlin_Br_FacturasMesa>())
                    ;
                return ubicacion;
            }
        }

        /// <summary>
        /// Loads the full location and dispatches on its group type. The overload called below is
        /// the private one taking a Merlin_BR_Mesas, chosen by the argument type.
        /// </summary>
        [Obsolete("Usar LimpiarUbicacionAsync")]
        public static async Task<Merlin_BR_Mesas> LimpiarUbicacion(int idUbicacion, bool desdeCheckOut, DapperContext context)
        {
            {
                var ubic = await GetUbicacionInfo(idUbicacion, context);
                // Reads the group through Merlin_BR_Ubicaciones, which is filled by the left join
                // in GetUbicacionBasicInfoAsync.
                var tipoUb = ubic.Merlin_BR_Ubicaciones.StrTipoubicacion;
                // Only "H" selects the room path; every other type code gets the general cleaning.
                switch (tipoUb)
                {
                    case "H":
                        {
                            await LimpiarHabitacion(ubic, desdeCheckOut, context);
                        }
                        break;
                    default:
                        {
                            await LimpiarUbicacion(ubic, desdeCheckOut, context);
                        }
                        break;
                }
                return ubic;
            }
        }

        /// <summary>
        /// The cleanup and the state change run only when LimpiarUbicacionAux left no
        /// inconsistencies on the entity. Otherwise the row and its links are left as they were.
        /// </summary>
        static async Task<Merlin_BR_Mesas> LimpiarUbicacion(Merlin_BR_Mesas ubic, bool desdeCheckOut, DapperContext context)
        {
            await LimpiarUbicacionAux(ubic, desdeCheckOut, context);
            if (!ubic.EstadoValidar.TieneInconsistencias)
            {
                await CleanUpUbicacionByIdAsync(ubic.IntIdMesa, context);
                await CambiarEstadoAsync(ubic, EvvaRexTags.TAG_ESTADO_UBICACION_SUCIA, context);
            }
            return ubic;
        }
        /// <summary>
        /// Same steps as the general cleaning, but gated on IsValid and moving to the dirty-room
        /// state.
        /// </summary>
        static async Task<Merlin_BR_Mesas> LimpiarHabitacion(Merlin_BR_Mesas ubic, bool desdeCheckOut, DapperContext context)
        {
            await LimpiarUbicacionAux(ubic, desdeCheckOut, context);
            if (ubic.IsValid)
            {
                await CleanUpUbicacionByIdAsync(ubic.IntIdMesa, context);
                await CambiarEstadoAsync(ubic, EvvaRexTags.TAG_ESTADO_HABITACION_SUCIA, context);
            }
            return ubic;
        }

        /// <summary>
        /// Counts the rows in the order view for this location that are not closed. An empty result
        /// counts as zero and yields false.
        /// </summary>
        public static async Task<bool> UbicacionTienePedidosAbiertosAsync(int idUbicacion, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                merlin_vw_Br_PedidosEnMesa ubic = new merlin_vw_Br_PedidosEnMesa();
                var abiertos = await dpCx.SelectCount<merlin_vw_Br_PedidosEnMesa>()
                    .Where(ubic.WhereClause(x => x.IntIdMesa == idUbicacion && x.BitEstaCerrado == false))
                    .FirstOrDefaultAsync<int>();
                return abiertos > 0;
            }
        }

        /// <summary>
        /// Returns every row of the invoice view for the location, and an empty list when there are
        /// none.
        /// </summary>
        public static async Task<List<Merlin_vw_Br_FacturasMesa>> GetInfoFacturasUbicacion(int idUbicacion, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                Merlin_vw_Br_FacturasMesa u = new Merlin_vw_Br_FacturasMesa();
                var facturas = await dpCx.Select<Merlin_vw_Br_FacturasMesa>()
                    .Where(u.WhereClause(x => x.IntIdMesa == idUbicacion))
                    .ToListAsync<Merlin_vw_Br_FacturasMesa>();
                return facturas;
            }
        }

        /// <summary>
        /// Annuls the invoices linked to a location that have no movements, and returns their ids.
        /// </summary>
        public static async Task<List<string>> AnularHuerfanosUbicacion(int idUbicacion, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // The left join gives each linked invoice one group. SUM is null when no movement
                // joins, and also when every joined NumCantidad is null. For example, an invoice
                // with quantities 1 and 2 gets recs 3 and is kept, while one with no movements
                // gets null and is returned.
                string cmd = @"select StrIdDocumentoFactura from (
SELECT fm.StrIdDocumentoFactura, SUM(M.NumCantidad) AS recs
   FROM Merlin_Br_FacturasMesa AS fm LEFT OUTER JOIN
       Merlin_Movimientos AS M ON fm.StrIdDocumentoFactura = M.StrIdDocumento
   WHERE(fm.IntIdMesa = @IntIdMesa)
   GROUP BY fm.StrIdDocumentoFactura
 ) as T1 WHERE recs is null ";
                var huerfanos = (await dpCx.QueryAsync<string>(cmd, new { IntIdMesa = idUbicacion }))
                .ToList();

                Merlin_MovimientoDocumentosFacturacion_Enc m = new Merlin_MovimientoDocumentosFacturacion_Enc();
                // Each orphan is annulled in turn on the caller's context, all sharing the same
                // empty header instance.
                foreach (var huerfano in huerfanos)
                {
                    await EngineFuncs.AnularDocumentoAsync(m, huerfano, "", null, context);
                }

                return huerfanos;
            }
        }

        /// <summary>
        /// Deletes a location's invoice links, diner dishes, diners and comandas, then resets its
        /// open, lock and guest columns. The parent id is reset to the location's own id.
        /// </summary>
        internal static async Task<bool> CleanUpUbicacionByIdAsync(int idUbicacion, DapperContext context)
        {
            string cmd = @"DELETE FROM Merlin_Br_FacturasMesa WHERE IntIdmesa = @IntIdmesa 
DELETE FROM Merlin_Br_Platos_Comensal WHERE IntIdmesa = @IntIdmesa 
DELETE FROM Merlin_BR_ComensalesMesa WHERE IntIdmesa = @IntIdmesa 
DELETE FROM Merlin_BR_Documentos_Mesa WHERE IntIdmesa = @IntIdmesa ";
            // The batch runs on the caller's context without a clone, and the result is the
            // affected-row count reported for the whole batch.
            var resultado = await context.ExecuteAsync(cmd, new { IntIdmesa = idUbicacion });
            // A negative count skips the reset, while zero or more runs it.
            if (resultado >= 0)
            {
                var ubicacion = new Merlin_BR_Mesas()
                {
                    IntIdMesa = idUbicacion,
                    BitAbierta = false,
                    IntIdMesaParent = idUbicacion,
                    StrUsuarioAbre = null,
                    DatFechaAbierta = null,
                    StrIdDocumentoFactura = null,
                    IntNumeroPersonasReales = null,
                    BitBloqueada = false,
                    StrUsuarioBloquea = null,
                    DatFechaBloquea = null,
                    StrIdBloqueo = null,
                    BitBloquearDescuentos = false,
                    IntNumeroPersonasQuePagan = 0,
                    IdRegistroHuesped = null,
                };
                // Only the listed columns are written, so the row's other columns, such as its
                // state tag, keep their stored values.
                await context.UpdateAsync(ubicacion, NameReaderExtensions.GetMemberNames(ubicacion, (m) => (new
                {
                    m.BitAbierta,
                    m.IntIdMesaParent,
                    m.StrUsuarioAbre,
                    m.DatFechaAbierta,
                    m.StrIdDocumentoFactura,
                    m.IntNumeroPersonasReales,
                    m.BitBloqueada,
                    m.StrUsuarioBloquea,
                    m.DatFechaBloquea,
                    m.StrIdBloqueo,
                    m.BitBloquearDescuentos,
                    m.IntNumeroPersonasQuePagan,
                    m.IdRegistroHuesped,
                })));
            }

            // True only when the batch reported zero deleted rows. For example, removing three
            // invoice links gives 3 and returns false, even though the reset above ran.
            return resultado == 0;
        }

        /// <summary>
        /// Moves a location to a target state tag, and records the tag on the entity only when the
        /// stored update succeeds.
        /// </summary>
        public static async Task CambiarEstadoAsync(Merlin_BR_Mesas ubic, EvvaRexTags idtagTarget, DapperContext context)
        {
            // A target outside the location-state tag group is rejected through HandleError and
            // nothing is written.
            if (EvvaRexTagsInfo.GetTagInfo(idtagTarget).TagGroup == (int)EvvaRexTagsGroups.UbicacionesMesasHabitacionesDocmicilios_5)
            {
                // The caller's AppMode is read as the profile tag against which the transition is
                // authorized.
                EvvaRexTags idtagPerfilAutorizado = (EvvaRexTags)context.Credentials.AppMode;
                bool puedeCambiarEstado = false;

                // A location without a state is first set to the dirty-location tag and allowed to
                // change. If the update below then fails, it keeps that dirty tag.
                if (ubic.TagEstado == null)
                {
                    ubic.TagEstado = (int)EvvaRexTags.TAG_ESTADO_UBICACION_SUCIA;
                    puedeCambiarEstado = true;
                }
                else
                {
                    // Checks whether moving from the current tag to the target is allowed for the
                    // profile.
                    puedeCambiarEstado = await Funcs.IsValidTagTransition(
                        (EvvaRexTags)ubic.TagEstado, idtagTarget, idtagPerfilAutorizado, context);
                    // A transition to dirty that is refused is still allowed when the location has
                    // no comandas.
                    if (!puedeCambiarEstado &&
                            idtagTarget == EvvaRexTags.TAG_ESTADO_UBICACION_SUCIA)
                    {
                        // This call also replaces ubic.Merlin_BR_Documentos_Mesa with the freshly
                        // loaded comandas.
                        var ubicComandas = (await ubic.GetComandasUbicacionAsync(context));
                        puedeCambiarEstado = ubicComandas.Merlin_BR_Documentos_Mesa.Count() == 0;
                    }
                }

                if (puedeCambiarEstado)
                {
                    bool ok = await UpdateEstadoAsync(ubic.IntIdMesa,
                        context.UserName, idtagTarget, idtagPerfilAutorizado, context);
                    // On a failed update the in-memory tag keeps its previous value.
                    ubic.TagEstado = ok ? (int)idtagTarget : ubic.TagEstado;
                }

            }
            else
                ubic.HandleError(true, Errors.ABH_NuevoEstadoNoEsUnEstadoValido);
        }
    }
}
