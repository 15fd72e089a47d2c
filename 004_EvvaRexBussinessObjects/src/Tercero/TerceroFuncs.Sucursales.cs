/*
 * Reads and updates branch contracts (Merlin_Contratos rows grouped under a parent third party)
 * and that party's extra contacts. Tax-related tags are copied from a parent contract onto a
 * branch. Inactivation state and its running note log are written for one contract, for every
 * contract sharing a StrNitUsuario, or for the whole table in a retried server pass. Contacts
 * loaded through GetContactoByTercero get a property-change handler that runs a ranking query in
 * the background and sets or clears an error on the contact. New contacts take the current maximum
 * id plus one, under a static semaphore.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EvvaRex.Tools.Dapper;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.BussinessObjects.DataRepository.Tags;

namespace EvvaRex.BussinessObjects.Tercero
{
    public static partial class TerceroFuncs
    {

        /// <summary>
        /// Replaces the branch's tags in the tax-type, responsibility and regime groups with the
        /// parent's tags in the same groups. The branch's tags are removed first, so it never keeps
        /// an old tag next to the copied one. A group where the parent has no tag is left empty on
        /// the branch.
        /// </summary>
        public static async Task SwitchTagsAsync(Merlin_Contratos parent, Merlin_Contratos sucursal, DapperContext context) {
            
            var tagTipoImpuest = await sucursal.GetTagByGroup(EvvaRexTagsGroups.TIPOIMPUESTO, context);
            var tagTipoRespons = await sucursal.GetTagByGroup(EvvaRexTagsGroups.RESPONSABILIDAD, context);
            var tagTipoRegimen = await sucursal.GetTagByGroup(EvvaRexTagsGroups.REGIMEN, context);

            if (tagTipoImpuest != null) await sucursal.RemoveTag((EvvaRexTags)tagTipoImpuest.IdTag, context);
            if (tagTipoRespons != null) await sucursal.RemoveTag((EvvaRexTags)tagTipoRespons.IdTag, context);
            if (tagTipoRegimen != null) await sucursal.RemoveTag((EvvaRexTags)tagTipoRegimen.IdTag, context);

            tagTipoImpuest = await parent.GetTagByGroup(EvvaRexTagsGroups.TIPOIMPUESTO, context);
            tagTipoRespons = await parent.GetTagByGroup(EvvaRexTagsGroups.RESPONSABILIDAD, context);
            tagTipoRegimen = await parent.GetTagByGroup(EvvaRexTagsGroups.REGIMEN, context);

            // Removals use the passed context, while the additions go through the context from
            // CloneOrDefault, which the using block disposes after the three calls.
            using (var dpCx = context.CloneOrDefault()) {
                if(tagTipoImpuest != null) await sucursal.AddNew(tagTipoImpuest.IdTag, dpCx, false);
                if(tagTipoRespons != null) await sucursal.AddNew(tagTipoRespons.IdTag, dpCx, false);
                if(tagTipoRegimen != null) await sucursal.AddNew(tagTipoRegimen.IdTag, dpCx, false);
            }

        }

        /// <summary>
        /// Loads one contract by NumIdContrato without locks, together with its associate type,
        /// identification type, location, patient data and property relations. Returns null when no
        /// row matches.
        /// </summary>
        public static Merlin_Contratos GetSucursalById(decimal numContrato, DapperContext dpCx) =>
            dpCx.Select<Merlin_Contratos>().WithNoLock()
                .Include(x => x.Merlin_TipoAsociado)
                .Include(x => x.Merlin_Terceros_Tipos_De_Identificacion)
                .Include(x => x.Merlin_Geo_Ubicaciones)
                .Include(x => x.Merlin_Terceros_DatosPaciente)
                .Include(x => x.EvvaRex_Predios)
                .Where(x => x.NumIdContrato == numContrato)
                .Observable()
                .FirstOrDefault()
        ;

        public static Task<List<Merlin_Terceros_OtrosContactos>?> GetContactoByTercero(decimal? idTercero, DapperContext dcCtx) {
            
            // A null third party gives a completed task holding null, not an empty list, so
            // callers must check for null.
            if (idTercero == null) return Task.FromResult<List<Merlin_Terceros_OtrosContactos>?>(null);
            
            var result = dcCtx.Select<Merlin_Terceros_OtrosContactos>()
                .Where(x => x.NumIdTercero == idTercero)
                .OnResult(x =>
                {
                    // Each loaded contact gets the ranking handler and its own cloned context. The
                    // handler later derives its query context from this Context.
                    x.PropertyChanged += ContactoRanking_PropertyChanged;
                    x.Context = dcCtx.Clone();
                })
                .ToListAsync()
            ;
            return result!;
            
        }

        /// <summary>
        /// Only properties whose mapper carries MS_SP_ValidarTerceroRankingDQRC trigger the check.
        /// It calls the attribute's Name as (IntIdContacto, 0, value). A true result adds
        /// TERCERO_RankingDQRC to the contact's errors and a false one removes it; either way
        /// HasError is queued for refresh. The work runs on a started task, so the property setter
        /// returns before the check ends.
        /// </summary>
        private static void ContactoRanking_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            DapperContext? dpCx = null;
            var prov = sender as Merlin_Terceros_OtrosContactos;

            try
            {
                
                if (prov == null) return;
                dpCx = Cx.CloneOrDefault(prov.Context as DapperContext);
                var result = new Task(() =>
                {
                    var memberName = e.PropertyName;
                    var mapper = DynamicMapper.GetPropertyMapper(prov, memberName);
                    var attribute = mapper.Attributes.FirstOrDefault(x => x.GetType() == typeof(MS_SP_ValidarTerceroRankingDQRC));

                    // For properties without the attribute, the context is disposed here because
                    // no query will run.
                    if (attribute == null)
                    {
                        dpCx!.DisposeSafe();
                        return;
                    }

                    var value = mapper.Info.GetValue(prov);
                    // Quotes the value as a Unicode SQL literal and doubles single quotes. For
                    // example, O'Brien becomes N'O''Brien' and null becomes NULL.
                    var sqlValue = value == null ? "NULL" : "N'" + Convert.ToString(value)!.Replace("'", "''") + "'";
                    var idTerceroMatch = prov.IntIdContacto;
                    // With contact id 12 and value abc, the command text ends in (12, 0, N'abc').
                    var q = dpCx!.QueryFirstOrDefaultAsync<object>($"{((MS_SP_ValidarTerceroRankingDQRC)attribute).Name}({idTerceroMatch}, 0, {sqlValue})", commandType: CommandType.Text);
                    q.ContinueWith((x) =>
                    {
                        // The query result is cast to bool: true means the ranking check flagged
                        // this contact.
                        var r = (bool)x.Result;

                        if (r)
                        {
                            prov.EstadoValidar.HandleError(true, Errors.TERCERO_RankingDQRC);
                            prov.AddToRefreshList("HasError");
                        }
                        else
                        {
                            prov.EstadoValidar.RemoveError(Errors.TERCERO_RankingDQRC);
                            prov.AddToRefreshList("HasError");
                        }

                        // On the query path, the context is disposed after the result is applied.
                        // The no-attribute path and the catch block dispose it on their own paths.
                        dpCx.DisposeSafe();

                    });
                });

                result.ConfigureAwait(false);
                result.Start();
            }
            catch (Exception ex)
            {
                dpCx?.DisposeSafe();
            }

        }

        /// <summary>
        /// Reads one contact by IntIdContacto on a cloned context, which is disposed after the
        /// read. Returns null when the id is absent.
        /// </summary>
        static async Task<Merlin_Terceros_OtrosContactos?> GetContactoById(int idContacto, DapperContext context, decimal? tercero)
        {
            using (var dpCx = context.Clone())
            {
                return await dpCx!.Select<Merlin_Terceros_OtrosContactos>()
                    .Where(x => x.IntIdContacto == idContacto)
                    .FirstOrDefaultAsync()
                    ;
            }
        }

        /// <summary>
        /// Builds an unsaved contact whose IntIdContacto stays 0, which InsertUpdateContacto treats
        /// as new. A null third party is stored as 0, and the creation stamp uses the local clock
        /// and the context's user.
        /// </summary>
        static Merlin_Terceros_OtrosContactos NewContacto(DapperContext context, decimal? tercero) =>
            new()
            {
                NumIdTercero = tercero ?? 0,
                DatFechaCrea = DateTime.Now,
                StrusuarioCrea = context.UserName,
                StrFax = string.Empty
            }
        ;

        /// <summary>
        /// Single slot, so within this process no two inserts can read the same maximum id before
        /// one of them is written.
        /// </summary>
        private static readonly SemaphoreSlim ContactoIdLock = new(1, 1);

        /// <summary>
        /// Contacts with validation inconsistencies are not saved. An id of 0 means a new contact:
        /// under the lock it takes the current maximum plus one, so a maximum of 41 gives 42, and a
        /// maximum read as 0 gives 1. It then inserts; any other id is updated.
        /// </summary>
        static async Task InsertUpdateContacto(Merlin_Terceros_OtrosContactos contacto, DapperContext dpCx)
        {
            if (contacto.EstadoValidar.TieneInconsistencias) return;
            if (contacto.IntIdContacto == 0)
            {
                await ContactoIdLock.WaitAsync();
                try
                {
                    var ctdContactos = await dpCx.SelectMax<Merlin_Terceros_OtrosContactos>(s => s.IntIdContacto)
                        .FirstOrDefaultAsync<int>();
                    contacto.IntIdContacto = ctdContactos;
                    contacto.IntIdContacto += 1;
                    await dpCx.InsertAsync<Merlin_Terceros_OtrosContactos>(contacto);
                }
                finally
                {
                    ContactoIdLock.Release();
                }
                // Queues the new id for refresh after the lock is released, so the caller sees the
                // assigned value.
                contacto.AddToRefreshList(nameof(contacto.IntIdContacto));
                return;
            }

            await dpCx.UpdateAsync(contacto);
        }

        /// <summary>
        /// Lists every contract under the parent third party. Ordering BitParent descending puts
        /// the parent contract before the branches. A null id returns null.
        /// </summary>
        public static List<Merlin_Contratos> GetSurcusalesByTercero(decimal? idTercero, DapperContext dpCx)
        {
            if (idTercero == null) return null!;
            var result = dpCx.Select<Merlin_Contratos>()
                .Include(x => x.Merlin_TipoAsociado)
                .Include(x => x.Merlin_Terceros_Tipos_De_Identificacion)
                .Include(x => x.Merlin_Geo_Ubicaciones)
                .Include(x => x.EvvaRex_Predios)
                .Include(x => x.Merlin_Terceros_Tipos_De_Identificacion_PDV)
                .Where(x => x.NumIdTerceroParent == idTercero)
                .OrderByDescending(x => x.BitParent)
                .ToObservable<Merlin_Contratos>()
            ;
            return result.ToList()!;
            
        }

        public static async Task UpdateTerceroInvalidoStatus(Merlin_Contratos ter, DapperContext dpCx)
        {
            // Acts only when a pending note exists. It prepends an annotation entry to the log,
            // writes only TerceroInactivoRazon and clears the pending note. With no note nothing
            // changes.
            if (!ter.TerceroInactivoRazonActual.IsNullOrEmptyOrWhiteSpace())
            {
                 
                ter.TerceroInactivoRazon = (await GetInvalidoRazonAnterior(ter, ter.TerceroInactivoRazonActual, ter.TerceroInactivoRazon, false, dpCx))!;
                await dpCx.UpdateAsync(ter, new
                {
                    ter.TerceroInactivoRazon,
                });
                ClearCommentsRequire(ter);
                return;
            }


        }

        public static async Task SaveTerceroInvalidoStatus(Merlin_Contratos ter, DapperContext dpCx)
        {
            // Without the review-inhabilitation permission nothing is written. Otherwise both the
            // flag and a state-change log entry are saved.
            if (await ter.AuthorizeAsync(SecurityFlags.TERCEROS_REVISAR_INHABILITAR, AuthorizeMode.Standard, dpCx))
            {
                ter.TerceroInactivoRazon = (await GetInvalidoRazonAnterior(ter, ter.TerceroInactivoRazonActual, ter.TerceroInactivoRazon, true, dpCx))!;
                await dpCx.UpdateAsync(ter, new
                {
                    ter.TerceroInactivo,
                    ter.TerceroInactivoRazon,
                });
                ClearCommentsRequire(ter);
            }
        }

        /// <summary>
        /// Clears the pending note and its required-reason error, then queues both note fields for
        /// refresh so the new log and empty input show.
        /// </summary>
        public static void ClearCommentsRequire(Merlin_Contratos ter) {
            ter.TerceroInactivoRazonActual = null;
            ter.EstadoValidar.RemoveError(Errors.TERCERO_RazonActivarInactivarRequerida!);
            ter.AddToRefreshList(nameof(ter.TerceroInactivoRazonActual));
            ter.AddToRefreshList(nameof(ter.TerceroInactivoRazon));
        }

        /// <summary>
        /// Builds a newest-first log: server time, uppercased user, a state-change or annotation
        /// line, the new note, then the previous log. For example, an inactive contract, user abc,
        /// note x and old log y give time, two spaces, then "ABC: cambió a [Inactivo] \nx \n\n y".
        /// The state comes from ter, not from actual.
        /// </summary>
        static async Task<string> GetInvalidoRazonAnterior(Merlin_Contratos ter, string? actual, string? anterior, bool incluidEstado = true, DapperContext dpCx = null!) {

            var nuevoEstado = ter.TerceroInactivo ? "Inactivo" : "Activo";
            var nuevaInactividadRazon = incluidEstado
                ? (await dpCx.NowOnServerAsync()).ToAnsiPlain() + "  " + dpCx.UserName.ToUpper() + ": cambió a [" + nuevoEstado + "] \n" + actual + " \n\n " + anterior
                : (await dpCx.NowOnServerAsync()).ToAnsiPlain() + "  " + dpCx.UserName.ToUpper() + ": Agregó anotación \n" + actual + " \n\n " + anterior
            ;
            return nuevaInactividadRazon;
        }

        public static async Task SwitchSucursalesPrincipal(Merlin_Contratos ter, DapperContext dpCx)
        {
            // Without the inhabilitation permission nothing is written.
            if (await ter.AuthorizeAsync(SecurityFlags.TERCEROS_INHABILITAR, context: dpCx))
            {

                var surcursales = await dpCx.Select<Merlin_Contratos>().WithNoLock()
                    .Where(x => x.StrNitUsuario == ter.StrNitUsuario)
                    .ToListAsync()
                ;

                // Every contract sharing ter's StrNitUsuario takes ter's inactive flag. Parent
                // rows get ter's pending note and the others get the standard branch-inactivated
                // description. Each row's log is built from ter's log, not its own.
                foreach (var m in surcursales)
                {
                    if (m.BitParent)
                    {
                        m.TerceroInactivoRazon = (await GetInvalidoRazonAnterior(ter, ter.TerceroInactivoRazonActual, ter.TerceroInactivoRazon, true, dpCx))!;
                    }
                    else
                    {
                        m.TerceroInactivoRazon = (await GetInvalidoRazonAnterior(ter, Errors.TERCERO_SucursalInactivaPorSucursalPrincipal.Descripcion, ter.TerceroInactivoRazon, true, dpCx))!;
                    }
                    m.TerceroInactivo = ter.TerceroInactivo;
                    var u = await dpCx.UpdateAsync(m, new
                    {
                        m.TerceroInactivo,
                        m.TerceroInactivoRazon,
                    });
                }

                ClearCommentsRequire(ter);
            }
        }

        /// <summary>
        /// Aligns every contract in the table with its parent: rows not yet in actualizados take
        /// the parent's flag, add a log entry and have only the flag and log columns written.
        /// Updated ids are recorded, and an exception is logged through Manage before the retry
        /// below.
        /// </summary>
        public static async Task SwitchAllSucursalesPrincipalServer(DapperContext dpCx, int intentos = 3, HashSet<decimal>? actualizados = null)
        {
            bool anyError = false;
            actualizados ??= new HashSet<decimal>();
            try
            {
                var surcursales = await dpCx.Select<Merlin_Contratos>().WithNoLock()
                    .ToListAsync()
                ;

                foreach (var m in surcursales.Where(s => !actualizados.Contains(s.NumIdContrato)))
                {
                    // The flag comes from the first parent row with the same StrNitUsuario. For
                    // example, an active branch under an inactive parent becomes inactive; with no
                    // parent row the branch keeps its own flag.
                    m.TerceroInactivo = surcursales.FirstOrDefault(p => p.BitParent && p.StrNitUsuario == m.StrNitUsuario)?.TerceroInactivo ?? m.TerceroInactivo;
                    if (m.BitParent)
                    {
                        // Parent rows log their own pending note, while branches log the standard
                        // description.
                        m.TerceroInactivoRazon = (await GetInvalidoRazonAnterior(m, m.TerceroInactivoRazonActual, m.TerceroInactivoRazon, true, dpCx))!;
                    }
                    else
                    {
                        m.TerceroInactivoRazon = (await GetInvalidoRazonAnterior(m, Errors.TERCERO_SucursalInactivaPorSucursalPrincipal.Descripcion, m.TerceroInactivoRazon, true, dpCx))!;
                    }

                    var u = await dpCx.UpdateAsync(m, new
                    {
                        m.TerceroInactivo,
                        m.TerceroInactivoRazon,
                    });
                    actualizados.Add(m.NumIdContrato);
                }

            }
            catch (Exception e)
            {
                e.Manage(false, $"{nameof(SwitchAllSucursalesPrincipalServer)} fails", "", dpCx);
                anyError = true;
            }

            // On a failure the pass waits 30 seconds and runs again, at most intentos passes in
            // all. Rows already updated are skipped, so none gets a second note.
            if (anyError && intentos > 1)
            {
                await Task.Delay(30000);
                await SwitchAllSucursalesPrincipalServer(dpCx, intentos - 1, actualizados);
            }

        }

        /// <summary>
        /// Finds the parent contract of the third party, or the contract numContrato when it sits
        /// under that party. A null third party returns null.
        /// </summary>
        public static Merlin_Contratos? GetSucursalPrincipalByTercero(decimal? idTercero, DapperContext dpCx, decimal? numContrato = null)
        {
            if (idTercero == null) return null;

            var vRst = dpCx.Select<Merlin_Contratos>().WithNoLock()
                .Include(x => x.Merlin_TipoAsociado)
                .Include(x => x.Merlin_Terceros_Tipos_De_Identificacion)
                .Include(x => x.Merlin_Terceros_DatosPaciente)
                .Include(x => x.Merlin_Geo_Ubicaciones)
                .Include(x => x.Merlin_Terceros_Tipos_De_Identificacion_PDV)
                .Where(x =>
                    x.NumIdTerceroParent == idTercero &&
                    (x.BitParent == true || x.NumIdContrato == numContrato)
                );

            // BitParent descending makes the parent win when both rows match, so the numContrato
            // row is returned only when no parent row exists.
            var resultado = vRst.OrderByDescending(x => x.BitParent)
                .ToObservable<Merlin_Contratos>()
                .FirstOrDefault()
            ;
            return resultado;
            
        }
    }
}
