/*
 * Manages the state of locations (Merlin_BR_Mesas). It works out which state tags the current
 * profile may move a location to, opens it or changes its state, lists the members of a group,
 * reads advance payments tied to it through its documents, keeps its diner rows at a requested
 * count and links documents to it. Most methods run their queries on a clone of the caller's
 * DapperContext inside a using block. AddDocument first calls AbrirUbicacion on a free location
 * and then DocumentoExisteEnUbicacionAsync, so a document is linked to a location at most once.
 * The Obsolete overloads take an id and load the location themselves; the newer ones act on a
 * loaded object and report through its EstadoValidar.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects.BloqueoDeObjetos;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.ABH
{
    public static partial class UbicacionFuncs
    {

        /// <summary>
        /// The profile tag is the credentials' AppMode cast to EvvaRexTags. Type "H" gets its list
        /// from Funcs.GetTransicionesAsync for the current state and profile. Every other type
        /// ignores the profile and gets a one-tag toggle: LIBRE yields [ABIERTA], and any other
        /// state, e.g. ABIERTA, yields [LIBRE].
        /// </summary>
        public static async Task<List<EvvaRex_Tags>> GetTransicionesPermitidas(int idUbicacacion, DapperContext context)
        {
            EvvaRexTags idtagPerfilAutorizado = (EvvaRexTags)context.Credentials.AppMode;
            List<EvvaRex_Tags> tags = new();
            Merlin_BR_Mesas ubicacion = await GetUbicacionInfo(idUbicacacion, context);
            // A missing state counts as LIBRE only on this loaded object; nothing is written back.
            if (!ubicacion.TagEstado.HasValue) ubicacion.TagEstado = (int)EvvaRexTags.LIBRE;
            if (ubicacion.Merlin_BR_Ubicaciones.StrTipoubicacion == "H")
                tags = await Funcs.GetTransicionesAsync((EvvaRexTags)ubicacion.TagEstado, idtagPerfilAutorizado, context);
            else
            {
                if (ubicacion.TagEstado == (int)EvvaRexTags.LIBRE) tags.Add(await Etiquetas.TagFuncs.GetTagByIdAsync((int)EvvaRexTags.ABIERTA, context));
                else tags.Add(await Etiquetas.TagFuncs.GetTagByIdAsync((int)EvvaRexTags.LIBRE, context));
            }
            return tags;
        }

        public static async Task<List<Merlin_BR_Mesas>> GetUbicacionesDeGrupo(int idUbicacion, DapperContext context)
        {
            // The local functions below capture dpCx, and each case awaits them inside this using
            // block, so they finish before the clone is disposed.
            using (DapperContext dpCx = context.Clone())
            {
                string tipo = (await Cache.GetAsync<Merlin_BR_Ubicaciones>(idUbicacion, dpCx)).StrTipoubicacion;
                // Types "D" and "P" are groups and return every location whose IntIdUbicacion is
                // this id. Any other type returns a one-item list with the location itself.
                switch (tipo)
                {
                    case "D":
                        return await GetUbicacionesAgrupadas();
                    case "P":
                        return await GetUbicacionesAgrupadas();
                    default:
                        return await GetUbicacionUnica();
                }

                async Task<List<Merlin_BR_Mesas>> GetUbicacionesAgrupadas()
                {
                    return await GetUbicacionesAsync(idUbicacion, dpCx);
                }

                async Task<List<Merlin_BR_Mesas>> GetUbicacionUnica()
                {
                    // Wrapping the single location in a list lets callers treat group and
                    // non-group types the same way.
                    List<Merlin_BR_Mesas> grupos = new()
                    {
                        await GetUbicacionInfo(idUbicacion, dpCx, false)
                    };
                    return grupos;
                }
            }
        }

        /// <summary>
        /// Acts only when the location is LIBRE and IsLockedBy returns true for the current
        /// credentials. IsLockedBy gets the object's EstadoValidar. If IsValid is then true, the
        /// state moves to ABIERTA and the opening fields are saved; otherwise ABH_NoSePudoAbrir is
        /// added. If the location is not LIBRE or IsLockedBy returns false, the method returns
        /// without any change or message.
        /// </summary>
        public static async Task AbrirUbicacion (Merlin_BR_Mesas ubicacion, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                if (ubicacion.TagEstado == (int)EvvaRexTags.LIBRE && ubicacion.IsLockedBy<Merlin_BR_Mesas>(dpCx.Credentials, ubicacion.EstadoValidar))
                {
                    if (ubicacion.IsValid)
                    {
                        // The state change is awaited before the opening flag, user and time are
                        // set on the object.
                        await CambiarEstadoAsync(ubicacion, EvvaRexTags.ABIERTA, dpCx);
                        ubicacion.BitAbierta = true;
                        ubicacion.StrUsuarioAbre = dpCx.UserName;
                        ubicacion.DatFechaAbierta = await dpCx.NowOnServerAsync();
                        // The partial update writes only these three columns, so other fields
                        // changed on the object in memory are not saved here.
                        await dpCx.UpdateAsync(ubicacion, g => new { g.BitAbierta, g.StrUsuarioAbre, g.DatFechaAbierta });
                    }
                    else ubicacion.EstadoValidar.AddInconsistencia("", Errors.ABH_NoSePudoAbrir.Descripcion);
                }
            }
        }

        /// <summary>
        /// Same rules as the object overload, but it loads the location by id and reports through a
        /// new EstadoProceso that it returns. IsLockedBy writes into that estado, and any
        /// inconsistency it adds makes the method append ABH_NoSePudoAbrir instead of opening. A
        /// location that is not LIBRE, or for which IsLockedBy returns false, gives back an empty
        /// estado.
        /// </summary>
        [Obsolete("async Task AbrirUbicacion(Merlin_BR_Mesas ubicacion, DapperContext context)")]
        public static async Task<EstadoProceso> AbrirUbicacion(int idUbicacion, DapperContext context)
        {
            EstadoProceso estado = new EstadoProceso();
            using (DapperContext dpCx = context.Clone())
            {
                Merlin_BR_Mesas ubicacion = await GetUbicacionInfo(idUbicacion, dpCx);
                if (ubicacion.TagEstado == (int)EvvaRexTags.LIBRE && ubicacion.IsLockedBy<Merlin_BR_Mesas>(dpCx.Credentials, estado))
                {
                    if (!estado.TieneInconsistencias)
                    {
                        // This id overload loads its own copy of the location, and the estado it
                        // returns is not merged into the one returned here.
                        await CambiarEstadoAsync(idUbicacion, EvvaRexTags.ABIERTA, dpCx);
                        ubicacion.BitAbierta = true;
                        ubicacion.StrUsuarioAbre = dpCx.UserName;
                        ubicacion.DatFechaAbierta = await dpCx.NowOnServerAsync();
                        await dpCx.UpdateAsync(ubicacion, g => new { g.BitAbierta, g.StrUsuarioAbre, g.DatFechaAbierta });
                    }
                    else estado.AddInconsistencia("", Errors.ABH_NoSePudoAbrir.Descripcion);
                }
            }
            return estado;
        }

        /// <summary>
        /// Only targets whose tag info has TagGroup 5 are accepted. A location with no state may
        /// always change. Otherwise Funcs.IsValidTagTransition decides, but a refused move to LIBRE
        /// is still allowed when no documents are linked. Example: the rules refuse ABIERTA to
        /// LIBRE; with 0 linked documents the change goes ahead, and with 2 it fails. Every refusal
        /// adds the same ABH_NuevoEstadoNoEsUnEstadoValido message.
        /// </summary>
        [Obsolete("Usar CambiarEstadoAsync(Merlin_BR_Mesas ubicacion, EvvaRexTags idtagTarget, DapperContext context)")]
        public static async Task<EstadoProceso> CambiarEstadoAsync(int idUbicacion, EvvaRexTags idtagTarget, DapperContext context)
        {
            EstadoProceso estado = new EstadoProceso();          
            if (EvvaRexTagsInfo.GetTagInfo(idtagTarget).TagGroup == 5)
            {
                using (DapperContext dpCx = context.Clone())
                {
                    Merlin_BR_Mesas ubicacion = await GetUbicacionInfo(idUbicacion, dpCx);
                    EvvaRexTags idtagPerfilAutorizado = (EvvaRexTags)dpCx.Credentials.AppMode;
                    bool puedeCambiarEstado = false;
                    if (!ubicacion.TagEstado.HasValue)
                    {
                        ubicacion.TagEstado = (int)EvvaRexTags.LIBRE;
                        puedeCambiarEstado = true;
                    }
                    else
                    {
                        puedeCambiarEstado = await Funcs.IsValidTagTransition((EvvaRexTags)ubicacion.TagEstado, idtagTarget, idtagPerfilAutorizado, dpCx);
                        if (!puedeCambiarEstado && idtagTarget == EvvaRexTags.LIBRE)
                        {
                            // Counts the rows in Merlin_BR_Documentos_Mesa for this location. Only
                            // a count of exactly zero unlocks the fallback.
                            Query query = dpCx.SelectCount<Merlin_BR_Documentos_Mesa>().Where(x=>x.IntIdMesa == ubicacion.IntIdMesa);
                            int documentosUbicacion = await query.FirstOrDefaultAsync<int>();
                            puedeCambiarEstado = documentosUbicacion == 0;
                        }
                    }
                    if (puedeCambiarEstado)
                    {
                        // UpdateEstadoAsync saves the new tag and also receives the user and
                        // profile. When it returns false the state is left unchanged and an
                        // inconsistency is recorded.
                        bool ok = await UpdateEstadoAsync(ubicacion.IntIdMesa, dpCx.UserName, idtagTarget, idtagPerfilAutorizado, dpCx);
                        if (!ok) estado.AddInconsistencia("", Errors.ABH_NuevoEstadoNoEsUnEstadoValido.Descripcion);
                        // The in-memory state follows the target only when the save succeeded.
                        ubicacion.TagEstado = ok ? (int)idtagTarget : ubicacion.TagEstado;
                        if (ok && idtagTarget == EvvaRexTags.LIBRE)
                        {
                            // Freeing the location detaches the guest registration. Only the
                            // IdRegistroHuesped column is written.
                            ubicacion.IdRegistroHuesped = null;
                            await dpCx.UpdateAsync(ubicacion, g => g.IdRegistroHuesped);
                        }
                    }
                    else estado.AddInconsistencia("", Errors.ABH_NuevoEstadoNoEsUnEstadoValido.Descripcion);
                }
            }
            else estado.AddInconsistencia("", Errors.ABH_NuevoEstadoNoEsUnEstadoValido.Descripcion);
            return estado;
        }

        /// <summary>
        /// Trae el valor del anticipo que ha dejado el huesped aplicado a esta ubicacion
        /// </summary>
        public static async Task<decimal> GetValorAnticiposUbicacion(int idUbicacion, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // Cash movements are grouped by StrIdCr_Db, so each row is the total for one side:
                // D rows give +sum, C rows give -sum, and any other value gives 0. The subquery
                // picks documents whose reservation document is linked to the location. Because of
                // the filter on Dm, the left join keeps only matched rows.
                string cmd = @"select CASE WHEN StrIdCr_Db = 'D' THEN SUM(NumValor) ELSE 0 END - CASE WHEN StrIdCr_Db = 'C' THEN SUM(NumValor) ELSE 0 END AS ValorAnticipo 
    from Merlin_Movimientos_Caja 
    where StrIdDocumento in ( 
            select E.StrIdDocumento 
            from Merlin_MovimientoDocumentosFacturacion_Enc as E left outer join Merlin_BR_Documentos_Mesa as Dm 
            on E.StrIdDocumentoReserva = Dm.StrIdDocumento 
            where Dm.IntIdMesa = @IdUbicacion) 
    group by StrIdCr_Db 
";
                // Summing the per-side rows gives the net. Example: D totals 500 and C totals 120,
                // so the rows are 500 and -120 and the result is 380. With no movements there are
                // no rows and Sum returns 0.
                decimal valor =(await dpCx.QueryAsync<decimal>(
                    cmd, new { IdUbicacion = idUbicacion }, null))
                    .Sum();
                return valor;
            }
        }

        public static async Task<List<string>> GetIdAnticiposUbicacion(int idUbicacion, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // As in GetValorAnticiposUbicacion, the filter on Dm.IntIdMesa drops unmatched
                // rows, so the left join acts as an inner join.
                string cmd = @"SELECT E.StrIdDocumento 
    FROM Merlin_MovimientoDocumentosFacturacion_Enc AS E LEFT OUTER JOIN 
    Merlin_BR_Documentos_Mesa AS Dm ON E.StrIdDocumentoReserva = Dm.StrIdDocumento 
    WHERE (Dm.IntIdMesa = @IdUbicacion ) AND (E.IntIdModulo = @IntIdModulo) ";
                // Module AnticiposVentas restricts the result to advance documents linked to this location
                // through their reservation document.
                var valor = (await dpCx.QueryAsync<string>(cmd, new { IdUbicacion = idUbicacion,IntIdModulo = (int)Modules.AnticiposVentas })).ToList();
                return valor;
            }
        }

        /// <summary>
        /// An idComensal of 0 returns every diner of the location. Because ActualizarComensales
        /// numbers the first diner 0, that diner cannot be fetched on its own through this method.
        /// </summary>
        public static async Task<List<Merlin_BR_ComensalesMesa>> GetComensalesUbicacionAsync(int idUbicacion, int idComensal, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                if (idComensal == 0) return await dpCx.Select<Merlin_BR_ComensalesMesa>().
                    Where(x => x.IntIdMesa == idUbicacion).ToListAsync();
                else return await dpCx.Select<Merlin_BR_ComensalesMesa>().
                    Where(x => x.IntIdMesa == idUbicacion
                    && x.IntIdComensal == idComensal).ToListAsync();
            }
        }

        /// <summary>
        /// Brings the diner rows to cantidadComensales + 1 by deleting the highest ids or appending
        /// new ones. The location read and the diner list use the caller's context, not the clone
        /// that holds the transaction. The returned estado is built from cantidadComensales, and no
        /// path here adds inconsistencies to it.
        /// </summary>
        public static async Task<EstadoProceso> ActualizarComensales(int idUbicacion, int cantidadComensales, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                Merlin_BR_Mesas ubicacion =(await GetUbicacionBasicInfoAsync(idUbicacion, context));
                dpCx.BeginTransaction();
                EstadoProceso estado = new EstadoProceso(cantidadComensales);
                List<Merlin_BR_ComensalesMesa> comensales = await GetComensalesUbicacionAsync(idUbicacion, 0, context);
                // One row more than requested is kept. Example: 3 requested with 2 rows present
                // gives a target of 4, so 2 rows are created; with 6 present, the 2 highest ids
                // are deleted.
                int comensalesACrear = cantidadComensales + 1;
                int comensalesCreados = comensales.Count;
                int comensalesXCrear = comensalesACrear - comensalesCreados;
                // Eliminar de la mas grande para abajo
                if (comensalesXCrear < 0)
                {
                    foreach (Merlin_BR_ComensalesMesa comensal in comensales.OrderByDescending(o => o.IntIdComensal).Take(Math.Abs(comensalesXCrear)).ToList())
                    {
                        await dpCx.DeleteAsync(comensal);
                    }
                }
                // Crear los comensales faltantes a partir del siguiente consecutivo
                if (comensalesXCrear > 0)
                {
                    // New ids continue from the highest existing id + 1, or start at 0 when there
                    // are none, so gaps are not reused. Example: ids 0, 1, 3 make the next new id
                    // 4, named ____4____. Each new diner takes the location's NumIdTercero as its
                    // billing third party.
                    int comensalActual = comensales.Count == 0 ? 0 : comensales.Max(m => m.IntIdComensal) + 1;
                    for (int i = 0; i < comensalesXCrear; i++)
                    {
                        Merlin_BR_ComensalesMesa nuevo = new()
                        {
                            IntIdMesa = idUbicacion,
                            IntIdComensal = comensalActual,
                            StrNombreComensal = $"____{comensalActual.ToString().Trim()}____",
                            NumValorPropina = null,
                            NumValorDescuentoPieFactura = null,
                            NumIdterceroFactura = ubicacion.NumIdTercero
                        };
                        await dpCx.InsertAsync(nuevo);
                        comensalActual++;
                    }
                }
                // Commit runs only after every delete and insert has finished, so an exception
                // before this point leaves nothing committed.
                dpCx.Commit();
                return estado;
            }
        }

        public static async Task<string> GetIdDocUbicacionAsync(int idUbicacion, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // There is no ordering, so when several documents are linked, which one comes back
                // is not defined. With none linked, the result is the default, null.
                Query query = dpCx.Select<Merlin_BR_Documentos_Mesa>(s => s.StrIdDocumento).
                    Where(x => x.IntIdMesa == idUbicacion);
                return await query.FirstOrDefaultAsync<string>();
            }

        }

        /// <summary>
        /// A LIBRE location is opened first through AbrirUbicacion, which may return without
        /// opening it. The link row is then inserted only if it is not already there, and it
        /// records the credentials' machine name as the workstation.
        /// </summary>
        public static async Task AddDocument(Merlin_BR_Mesas ubicacion, string idDocu, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                if (ubicacion.TagEstado == (int)EvvaRexTags.LIBRE) await AbrirUbicacion(ubicacion, dpCx);
                bool ok = await DocumentoExisteEnUbicacionAsync(ubicacion.IntIdMesa, idDocu, dpCx);
                if (!ok)
                {
                    Merlin_BR_Documentos_Mesa doc = new()
                    {
                        StrIdDocumento = idDocu,
                        IntIdMesa = ubicacion.IntIdMesa,
                        EstacionDeTrabajo = dpCx.Credentials.MachineName
                    };
                    await dpCx.InsertAsync(doc);
                }
            }
        }

        /// <summary>
        /// Loads basic info by id and opens the location through the id-based AbrirUbicacion, whose
        /// returned estado is discarded here.
        /// </summary>
        [Obsolete("Usar AddDocument(int idUbicacion, string idDocu, DapperContext context)")]
        public static async Task AddDocument(int idUbicacion, string idDocu, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                Merlin_BR_Mesas ubic = await GetUbicacionBasicInfoAsync(idUbicacion, dpCx);
                if (ubic.TagEstado == (int)EvvaRexTags.LIBRE) await AbrirUbicacion(idUbicacion, dpCx);
                bool ok = await DocumentoExisteEnUbicacionAsync(idUbicacion, idDocu, dpCx);
                if (!ok)
                {
                    Merlin_BR_Documentos_Mesa doc = new()
                    {
                        StrIdDocumento = idDocu,
                        IntIdMesa = idUbicacion,
                        EstacionDeTrabajo = dpCx.Credentials.MachineName
                    };
                    await dpCx.InsertAsync(doc);
                }
            }
        }

        public static async Task<bool> DocumentoExisteEnUbicacionAsync(int idUbicacion, string idDocumento, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // WithNoLock reads without taking shared locks, so rows not yet committed by other
                // transactions can count as existing.
                Query query = dpCx.Select<Merlin_BR_Documentos_Mesa>().
                   WithNoLock().
                   Where(x => x.IntIdMesa == idUbicacion &&
                   x.StrIdDocumento == idDocumento);
                Merlin_BR_Documentos_Mesa existe = await query.FirstOrDefaultAsync<Merlin_BR_Documentos_Mesa>();
                return existe != null;
            }
        }
    }
}
