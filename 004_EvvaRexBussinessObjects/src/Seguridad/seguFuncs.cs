/*
 * Manages authorization tickets for documents and the group permissions behind them, reading and
 * writing the segu_ tables through cloned DapperContext instances. A permission is resolved by
 * joining the current user's groups, matched by trimmed, lower-cased UserName, to the permission
 * view by the flag's enum name; when no row matches, the result is not allowed. Before that
 * lookup, the async path calls Permisos.VerificarRegistroAsync and the sync path calls
 * VerificarRegistro. Tickets stored under a document key become AuthorizeRequest objects that are
 * merged into a BaseModel's Tickets list, while each newly built request also starts a background
 * purge of expired tickets. Supervising a request re-reads the permission, records it on the
 * request, logs allowed actions and returns the stored ticket status; closing sets the stored
 * state to Closed. Several methods swallow exceptions or record them on the request's validation
 * state instead of throwing.
 */
namespace EvvaRex.BussinessObjects.Seguridad
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Modelos.Shared;
    using System.Threading.Tasks;
    using EvvaRex.Tools.Dapper;
    using EvvaRex.Modelos.Shared.Base;
    using EvvaRex.Modelos.Shared.Security;
    using EvvaRex.BussinessObjects.CacheInfo;
    using EvvaRex.BussinessObjects.Tercero;
    using EvvaRex.Modelos.Shared.Extensions;
    using EvvaRex.Modelos.Shared.Transaccional;

    public static partial class SeguFuncs
    {
        /// <summary>
        /// Flags whose segu_objetos registration VerificarRegistro has already checked in this
        /// process. A flag is added after its first check whether or not a row was inserted, so
        /// later calls skip the database; the list is shared by every caller of the static class.
        /// </summary>
        private static List<SecurityFlags> FlagsRegistradas { get; set; }

        static SeguFuncs()
        {
            FlagsRegistradas = new List<SecurityFlags>();
        }

        #region SYNC

        /// <summary>
        /// Builds one AuthorizeRequest per segu_Tickets row whose DocumentKey equals key, each
        /// paired with the current user's permission for the ticket's MethodName. An exception ends
        /// the loop silently and the requests built so far are returned, so an error can yield a
        /// partial or empty list.
        /// </summary>
        public static async Task<List<AuthorizeRequest>> GetTicketsByKeyAsync(string key, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var requests = new List<AuthorizeRequest>();
                try
                {
                    var tickets = await dpCx.Select<segu_Tickets>()
                      .Where(x => x.DocumentKey == key)
                      .ToListAsync();

                    foreach (var ticket in tickets)
                    {
                        var flag = EnumHelper.GetSecurityFlagByName(ticket.MethodName);
                        var request = new AuthorizeRequest(flag, key);
                        var permission = await GetPermissionAsync(flag, dpCx);
                        // Ticket states 1 and 3 count as allowed; any other state leaves Allowed
                        // false even when the group permission read above allowed it.
                        permission.Allowed = ticket.TicketState == 1 || ticket.TicketState == 3;
                        // The literal "Auto" in ApprovedBy marks the permission as supervised, and
                        // ApprovedBy is also copied as the supervisor name.
                        permission.Supervised = ticket.ApprovedBy == "Auto";
                        permission.UgrNombreUsuarioSupervisor = ticket.ApprovedBy;
                        // The permission is passed as ZJson, with the credentials of the caller's
                        // original context and the ticket's RequestBy as requester.
                        request.SetPermision(permission.ToZJson(), context.Credentials, ticket.RequestBy);
                        request.User = await TerceroFuncs.GetSystemUserInfo(dpCx);
                        request.TicketId = ticket.TicketId;
                        requests.Add(request);
                    }
                }
                catch (Exception) { }

                return requests;
            }
        }

        /// <summary>
        /// Merges the stored tickets for key into model.Tickets: a fetched request replaces an
        /// entry with the same TicketId, otherwise it is appended, and entries missing from storage
        /// are kept. Example: the model holds tickets 5 and 7 and storage returns 7 and 9, so the
        /// model ends with 5, the new 7, and 9. Only the fetched requests are returned.
        /// </summary>
        public static async Task<List<AuthorizeRequest>> SyncTicketsAsync(this BaseModel model, string key, DapperContext context)
        {
            var requests = await GetTicketsByKeyAsync(key, context);
            model.Tickets = model.Tickets ?? new List<AuthorizeRequest>();
            foreach (var request in requests)
            {
                var existing = model.Tickets.FirstOrDefault(t => t.TicketId == request.TicketId);
                if (existing != null) model.Tickets.Remove(existing);
                model.Tickets.Add(request);
            }

            return requests;
        }

        #endregion SYNC

        #region ASYNC

        /// <summary>
        /// The result depends only on flag and context: it is the Allowed value of the current
        /// user's group permission, and no ticket is created.
        /// </summary>
        [Obsolete("Este método está obsoleto, use el método GetAuthorizeRequestAsync")]
        public static async Task<bool> AuthorizeAsync(
            this IValidable vld,
            SecurityFlags flag,
            AuthorizeMode mode = AuthorizeMode.Silent,
            DapperContext context = null)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var permision = await GetPermissionAsync(flag, dpCx);
                return permision.Allowed;
            }
        }

        /// <summary>
        /// Returns the model's first ticket for flag when one exists, whether allowed or not.
        /// Otherwise it builds a new request, appends it to model.Tickets and clears OriginalData.
        /// HasTicket replaces a null Tickets list with an empty one, which the Add below relies on.
        /// </summary>
        public static async Task<AuthorizeRequest> GetAuthorizeRequestAsync(
            this BaseModel model,
            SecurityFlags flag,
            string requesterId,
            object keyValue,
            string logDetail,
            DapperContext context)
        {
            if (!model.HasTicket(flag))
            {
                using (var dpCx = Cx.Clone(context))
                {
                    // A blank detail is replaced by the system user's activity log text for the
                    // flag.
                    if (logDetail.IsNullOrEmptyOrWhiteSpace())
                    {
                        var syUser = await TerceroFuncs.GetSystemUserInfo(dpCx);
                        logDetail = syUser.GetActivitiesLog(flag, null);
                    }

                    // When requesterId is null, the model's MyGuid is used as the requester.
                    var request = await GetAuthorizeRequestAsync(flag, requesterId ?? model.MyGuid, keyValue, logDetail, dpCx);
                    model.Tickets.Add(request);
                    model.OriginalData = string.Empty;
                    return request;
                }
            }
            else
            {
                var request = model.Tickets.FirstOrDefault(t => t.AuthorizeTask == flag);
                return request;
            }
        }

        /// <summary>
        /// True when any ticket for flag reports IsAllowed. As a side effect, a null Tickets list
        /// is replaced on the model with an empty one, and the result is then false.
        /// </summary>
        public static bool HasValidTicket(this BaseModel model, SecurityFlags flag)
        {
            model.Tickets = model.Tickets ?? new List<AuthorizeRequest>();
            var x = model.Tickets.Any(t => t.AuthorizeTask == flag && t.IsAllowed());
            return x;
        }

        /// <summary>
        /// Uses the same list initialisation as HasValidTicket, but any ticket for flag counts,
        /// whatever its state.
        /// </summary>
        public static bool HasTicket(this BaseModel model, SecurityFlags flag)
        {
            model.Tickets = model.Tickets ?? new List<AuthorizeRequest>();
            var x = model.Tickets.Any(x => x.AuthorizeTask == flag);
            return x;
        }

        /// <summary>
        /// Builds a request with a new GUID as RequestId. Failures while reading the permission or
        /// the system user, or while checking registration, are added to request.EstadoValidar
        /// instead of thrown, so callers must inspect that state.
        /// </summary>
        public static async Task<AuthorizeRequest> GetAuthorizeRequestAsync(SecurityFlags flag, string requesterId, object keyValue, string logDetail, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var request = new AuthorizeRequest(flag, keyValue)
                {
                    RequestId = System.Guid.NewGuid().ToString(),
                    LogDetail = logDetail
                };

                try
                {
                    request.SetPermision((await GetPermissionAsync(flag, dpCx)).ToZJson(), context.Credentials, requesterId);
                    request.User = await TerceroFuncs.GetSystemUserInfo(dpCx);
                    await Permisos.VerificarRegistroAsync(flag, dpCx);
                }
                catch (Exception ex)
                {
                    request.EstadoValidar.AddInconsistencia(ex);
                }

                // Starts the expired-ticket purge without waiting for it; this method returns as
                // soon as the purge has been started.
                DeleteOldTicketsAsync(dpCx);
                return request;
            }
        }

        /// <summary>
        /// Re-reads the permission for the request's task and stores its Allowed value on the
        /// request through SetAuthorize. Only allowed requests are written to the activity log.
        /// </summary>
        public static async Task<TicketStatus> SuperviseTicketAsync(AuthorizeRequest request, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var authorized = false;
                var logAction = false;
                var permision = await GetPermissionAsync(request.AuthorizeTask, dpCx);
                await dpCx.WithTransactionAsync(async () =>
                {
                    authorized = permision.Allowed;
                    logAction = authorized;
                    request.SetAuthorize(authorized);
                    // Example: task X with detail "doc 12" becomes "X doc 12"; with an empty
                    // detail, Trim leaves just "X".
                    request.LogDetail = (request.AuthorizeTask + " " + request.LogDetail).Trim();
                }, true);

                // Graba en el log de actividades de los usuarios.
                await RegistrarLog(logAction, request, dpCx);

                // Null when the ticket no longer exists; null is returned in that case.
                var status = await GetTicketStatusByIdAsync(request.TicketId, dpCx);
                status?.EstadoValidar.JoinSimple(request);
                return status;
            }
        }

        /// <summary>
        /// Writes one EvvaRex_Log_Actividades row, and only when logAction is true. Exceptions are
        /// swallowed: a null User or KeyValue throws inside the try, and then no row is written.
        /// </summary>
        private static async Task RegistrarLog(bool logAction, AuthorizeRequest request, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                try
                {
                    if (logAction)
                    {
                        var log = new EvvaRex_Log_Actividades
                        {
                            RequestId = request.RequestId,
                            Task = request.AuthorizeTask.ToString(),
                            Date = DateTime.Now,
                            UserName = request.User.UserId,
                            SupervisorName = request.User.SupervisorName,
                            Machine = dpCx.MachineName,
                            Reference = request.KeyValue.ToString(),
                            Detail = request.LogDetail
                        };

                        await dpCx.InsertAsync(log); 
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// A TicketId of 0 is treated as a ticket that was never stored and returns false without
        /// querying. Otherwise the ticket must still exist before it is closed by id.
        /// </summary>
        public static async Task<bool> CloseTicketAsync(AuthorizeRequest request, DapperContext context)
        {
            if (request.TicketId == 0 || !await TicketExistsAsync(request.TicketId, context))
                return false;

            return await CloseTicketAsync(request.TicketId, context);
        }

        /// <summary>
        /// Sets the stored state to Closed, saves it, and returns whether the current user's group
        /// permission for the ticket's MethodName is allowed. Returns false when no ticket has that
        /// id.
        /// </summary>
        public static async Task<bool> CloseTicketAsync(decimal ticketId, DapperContext context)
        {
            // GetTicketByIdAsync queries the passed context directly, while UpdateTicket works on
            // a clone.
            var ticket = (await GetTicketByIdAsync(ticketId, context));
            if (ticket == null) return false;
            ticket.TicketState = (int)EvvaRex.Modelos.Shared.Enums.TicketState.Closed;
            await UpdateTicket(ticket, context);
            // The ticket method name is resolved to its SecurityFlags value, whose permission is
            // read back; closing a ticket leaves the group's stored permissions as they are.
            return ticket != null &&
                (await GetPermissionAsync(EnumHelper.GetSecurityFlagByName(ticket.MethodName), context)).Allowed;
        }

        public static async Task<bool> TicketExistsAsync(decimal idTicket, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var exists = await dpCx.Select<segu_Tickets>()
                    .Where(x => x.TicketId == idTicket)
                    .ToListAsync();

                // Every matching row is loaded and counted; the result is true for one or more.
                return exists.Count() > 0;
            }
        }

        public static async Task<TicketStatus> GetTicketStatusByIdAsync(decimal idTicket, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var segu_tickets = await dpCx.Select<segu_Tickets>()
                    .Where(x => x.TicketId == idTicket)
                    .ToListAsync();

                // Only the first matching row is converted, through its ZJson form; no match gives
                // null.
                return segu_tickets.Count() > 0 ? new TicketStatus(segu_tickets.First().ToZJson()) : null;
            }
        }

        /// <summary>
        /// Looks up the ticket by the flag's enum name as MethodName and the key as DocumentKey.
        /// Returns null when no row matches or when the query throws.
        /// </summary>
        public static async Task<TicketStatus> GetTicketStatusByKeyValueAsync(SecurityFlags flag, object keyValue, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                try
                {
                    var sFlag = flag.ToString();
                    // The key is compared by its string form.
                    var sKeyValue = keyValue?.ToString();
                    var ticketInfo = await dpCx.Select<segu_Tickets>()
                        .Where(x => x.MethodName == sFlag && x.DocumentKey == sKeyValue)
                        .FirstOrDefaultAsync();

                    if (ticketInfo == null) return null;
                    var ticketStatus = new TicketStatus(ticketInfo.ToZJson());
                    return ticketStatus;
                }
                catch (Exception) { }

                return null;
            }
        }

        /// <summary>
        /// Set while an expired-ticket purge runs, so DeleteOldTicketsAsync skips starting another.
        /// It is reset when the purge ends, including after an error.
        /// </summary>
        private static bool DeletingOldTickets { get; set; }

        private static void DeleteOldTicketsAsync(DapperContext context)
        {
            if (DeletingOldTickets) return;
            // The async lambda is taken as an Action, so the Task completes at its first await and
            // the purge continues on its own; callers cannot await it or observe its outcome.
            var task = new Task(async () =>
            {
                DeletingOldTickets = true;
                try
                {
                    using (var dpCx = Cx.Clone(context))
                    {
                        double expirationTimeAux = await Cache.GetParmAsync<double>("SeguTicketExpirationTime", dpCx, false);
                        double seconds = expirationTimeAux;
                        // The expiration parameter, in seconds, is raised to at least 60 and
                        // negated to step back from now. Example: 30 becomes -60, so tickets
                        // requested more than a minute ago are deleted; 600 deletes those older
                        // than ten minutes.
                        seconds = (seconds < 60 ? 60 : seconds) * -1;
                        var fechaLimite = DateTime.Now.AddSeconds(seconds);

                        // Eliminar tickets que ya expiraron.
                        var tickets = await dpCx.Select<segu_Tickets>()
                            .WithNoLock()
                            .Where(x => x.RequestDate < fechaLimite)
                            .ToListAsync();

                        foreach (var item in tickets)
                        {
                            // Each expired ticket is deleted with a separate call.
                            await dpCx.DeleteAsync(item, 0);
                        }
                    }
                }
                catch (Exception) { }
                DeletingOldTickets = false;
            });
            task.Start();
        }

        private static async Task UpdateTicket(segu_Tickets ticket, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                await dpCx.UpdateAsync(ticket);
            }
        }

        /// <summary>
        /// Uses the given context without cloning it and returns null when no ticket has that id.
        /// </summary>
        private static async Task<segu_Tickets> GetTicketByIdAsync(decimal ticketId, DapperContext dpCx)
        {
            var exists = await dpCx.Select<segu_Tickets>()
                .Where(x => x.TicketId == ticketId)
                .FirstOrDefaultAsync();

            return exists;
        }

        /// <summary>
        /// Synchronous counterpart of GetPermissionAsync: it checks registration through
        /// VerificarRegistro, then reads the first permission row for the current user's groups. No
        /// row gives a Permission with Allowed false.
        /// </summary>
        private static Permission GetPermission(SecurityFlags flag, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                VerificarRegistro(flag, dpCx);
                var cmd = @"SELECT P.oGrAllowed, P.Supervised, U.UgrNombreUsuarioSupervisor 
   FROM segu_usuarios_grupo AS U with(nolock) INNER JOIN 
       segu_vw_permisos_net AS P with(nolock) ON U.UgrIdGrupo = P.oGrIdGrupo 
   WHERE (P.ObjNombre = @ObjNombre) 
       and UgrnombreUsuario = @UgrnombreUsuario ";

                // The user name is trimmed and lower-cased before matching UgrnombreUsuario; when
                // several groups match, only the first returned row is used.
                var permission = dpCx.Query<Permission>(cmd, new { ObjNombre = flag.ToString(), UgrnombreUsuario = context.UserName.Trim().ToLower() }).FirstOrDefault();
                if (permission == null)
                {
                    permission = new Permission
                    {
                        Allowed = false
                    };
                }

                return permission;
            }
        }

        /// <summary>
        /// Returns the Allowed value from GetPermissionAsync, which gives a not-allowed Permission
        /// rather than null when no row matches.
        /// </summary>
        public static async Task<bool> IsPermissionAllowedAsync(SecurityFlags flag, DapperContext context)
        {
            var permission = await GetPermissionAsync(flag, context);
            return permission != null && permission.Allowed;
        }

        /// <summary>
        /// Joins the user's groups in segu_usuarios_grupo to segu_vw_permisos_net by group id,
        /// filtered by the flag's enum name. The first row wins, and no row gives Allowed false.
        /// </summary>
        private static async Task<Permission> GetPermissionAsync(SecurityFlags flag, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                await Permisos.VerificarRegistroAsync(flag, dpCx);
                var cmd = @"SELECT P.oGrAllowed as Allowed, P.Supervised, U.UgrNombreUsuarioSupervisor 
   FROM segu_usuarios_grupo AS U with(nolock) INNER JOIN 
       segu_vw_permisos_net AS P with(nolock) ON U.UgrIdGrupo = P.oGrIdGrupo 
   WHERE (P.ObjNombre = @ObjNombre) 
       and UgrnombreUsuario = @UgrnombreUsuario ";

                var permission = (await dpCx.QueryAsync<Permission>(cmd, new { ObjNombre = flag.ToString(), UgrnombreUsuario = context.UserName.Trim().ToLower() })).FirstOrDefault();
                if (permission == null) permission = new Permission { Allowed = false };
                return permission;
            }
        }

        /// <summary>
        /// Sets whether the current user's group may run the operation of the flag (oGrAllowed of
        /// its segu_Objetos_grupo row) and returns the permission as it then reads.
        /// </summary>
        private static async Task<Permission> SetPermissionAsync(SecurityFlags flag, bool allowed, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var cmd = @"update G set G.oGrAllowed = @Allowed 
   from segu_Objetos_grupo as G 
       inner join segu_objetos as O on O.ObjId = G.oGrIdObjeto 
       inner join segu_usuarios_grupo as U on U.UgrIdGrupo = G.oGrIdGrupo 
   where O.ObjNombre = @ObjNombre 
       and U.UgrnombreUsuario = @UgrnombreUsuario ";
                // The update touches every segu_Objetos_grupo row for the flag's object in every
                // group the user belongs to, while the read-back below returns only the first row
                // GetPermissionAsync finds.
                await dpCx.ExecuteAsync(cmd, new { Allowed = allowed, ObjNombre = flag.ToString(), UgrnombreUsuario = context.UserName.Trim().ToLower() });
            }
            return await GetPermissionAsync(flag, context);
        }

        /// <summary>
        /// Checks once per process whether the flag's object exists in segu_objetos under
        /// "Modulo.Flag" and, when missing, registers it as allowed. Only the first
        /// SecurityFlagGroupAttribute on the enum member is considered, and a flag without one is
        /// still marked as checked.
        /// </summary>
        private static void VerificarRegistro(SecurityFlags flag, DapperContext context)
        {
            if (FlagsRegistradas.Where(x => x == flag).Count() == 0)
            {
                using (var dpCx = Cx.CloneOrDefault(context))
                {
                    var meminfo = typeof(SecurityFlags).GetMember(flag.ToString()).FirstOrDefault();
                    foreach (var item in meminfo.GetCustomAttributes(true))
                    {
                        var grupo = item as SecurityFlagGroupAttribute;
                        if (grupo != null)
                        {
                            // Example: module M and flag F give the full path "M.F", which must
                            // match ObjFullPath exactly.
                            var fullpath = $"{grupo.Modulo}.{flag}";
                            var iNumReg = dpCx.SelectCount<segu_objetos>()
                                .Where(x => x.ObjFullPath == fullpath)
                                .WithNoLock()
                                .FirstOrDefault<int>();

                            if (iNumReg == 0)
                            {
                                // The original context is passed here rather than dpCx, and
                                // RegistrarFlagProceso clones it again; the EstadoProceso it
                                // returns is discarded.
                                RegistrarFlagProceso(flag, grupo, true, context);
                            }

                            break;
                        }
                    }
                }

                FlagsRegistradas.Add(flag);
            }
        }

        /// <summary>
        /// Inserts a segu_objetos row for the flag under the group's module, then the group grant
        /// rows for it with oGrAllowed taken from isAllowed. Database exceptions from these steps
        /// are not caught here.
        /// </summary>
        private static EstadoProceso RegistrarFlagProceso(
            SecurityFlags flag, SecurityFlagGroupAttribute grupo, bool isAllowed, DapperContext context)
        {
            var flagDesc = flag.ToString();
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                string fullpath = $"{grupo.Modulo}.{flagDesc}";
                var estado = new EstadoProceso(fullpath);
                decimal idpadre = GetIdObjetoPrincipal(grupo, dpCx);

                // SE VERIFICA SI EL OBJETO YA ESTA REGISTRADO EN LA TABLA segu_Objetos
                string nombrePadre = dpCx.Select<segu_objetos>(nameof(segu_objetos.ObjFullPath))
                    .Where(o => o.ObjFullPath == fullpath).FirstOrDefault<string>();

                // Insertion needs a positive parent id and no existing row with this full path.
                // Otherwise the returned state carries a critical "object not registered"
                // inconsistency, which also happens when the object is already registered.
                if (idpadre > 0m && nombrePadre == null)
                {
                    // The new ObjId is the current maximum plus one; for example, a maximum of 120
                    // gives 121.
                    int siguientecompo = dpCx.SelectMax<segu_objetos>(nameof(segu_objetos.ObjId)).FirstOrDefault<int>() + 1;
                    var objeto = new segu_objetos()
                    {
                        ObjIdAplicacion = 1m,
                        ObjIdObjetoPrincipal = idpadre,
                        ObjId = siguientecompo,
                        ObjObjetoParent = grupo.Modulo.ToString(),
                        ObjFullPath = fullpath,
                        ObjNombre = flagDesc,
                        ObjObjetoClaseBase = "EvvaRexBase",
                        ObjParentClaseBase = "EvvaRexBase",
                        ObjToolTipText = "",
                        ObjComment = grupo.FlagDescripcion,
                        ObjNivel = 1,
                        ObjSecuencia = 2,
                        ObjUsuarioCrea = "EvvaRex",
                        ObjFechaCrea = DateTime.Now,
                        BitSecuritySchema = true,
                        BitPermiteArgot = false,
                        hlp_link = "",
                        Supervised = false
                    };

                    dpCx.Insert(objeto);

                    // SE ASIGNAN LOS PERMISOS AL ADMINISTRADOR!!
                    string sql = @"insert into segu_Objetos_grupo    select oGrIdGrupo , oGrIdObjeto , @Allowed as oGrAllowed , oGrNodeIndex  , oGrUsuarioCrea , oGrFechaCrea , oGrUsuarioModifica , oGrFechaModifica    from segu_vw_ObjetosSinAsignarAgrupo    where oGrIdObjeto = @IdObjeto ";
                    // The grant rows are copied from segu_vw_ObjetosSinAsignarAgrupo for the new
                    // object id, one for each row the view returns, with oGrAllowed replaced by
                    // isAllowed.
                    dpCx.Execute(sql, new { Allowed = isAllowed, IdObjeto = siguientecompo });
                }
                else
                {
                    estado.AddInconsistencia("", $"{fullpath}: {Errors.SEGURIDAD_ObjetoNoRegistrado.Descripcion}", TipoInconsistencia.CriticalError, GrupoInconsistencias.Informacion);
                }

                return estado;
            }
        }

        #endregion ASYNC
    }
}
