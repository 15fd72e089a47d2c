/*
 * Handles HTTP POST endpoints for security tickets, authorization requests, activity-log updates,
 * licence checks and a service test. Most endpoints take a packed string body, turn it into an
 * ApiGenericModel with FromZJson, and use its Creds to open a disposable service context through
 * Infraestructure.GetServiceContext. That context is disposed when the using block ends. Each
 * handler catches exceptions from its business call and records them in an EstadoProceso, or in a
 * Validable's EstadoValidar, instead of letting them escape. It then returns the result and that
 * status together through ResultPack.Pack, or as an AppServicesResponse in GetTicketForDocument.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Http;
using System.Data;
using System.Net.Sockets;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Api2;
using EvvaRex.BussinessObjects.CacheInfo;
using static EvvaRex.BussinessObjects.CacheInfo.Cache;

#nullable enable

namespace EvvaRex.WebApi.Service.Controllers
{
    public class SecurityController : ApiController
    {
        #region Constructors
        public SecurityController()
        {
        }
        #endregion

        /// <summary>
        /// Test Services for a given Customer
        /// </summary>
        /// <param name="genericModel"></param>
        /// <returns></returns>

        [HttpPost]
        [Route("TestServices")]
        public async Task<string> TestServices([FromBody] string genericModel)
        {
            // Deserialization here and context creation on the next line run before the try, so a
            // malformed body or a failing context escapes the action instead of being packed into
            // the status.
            var model = genericModel.FromZJson<ApiGenericModel>();
            using (var dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                // Stays null if building the result throws, so Pack then receives a null result
                // alongside the recorded inconsistency.
                TestServicesResult returnName = null;
                var estado = new Modelos.Shared.Base.EstadoProceso();
                try
                {
                    // NIT and business name come from the customer's parameter cache through the
                    // context, next to the credentials that opened it.
                    returnName = new TestServicesResult() {
                          Credentials = dpCx.Credentials,
                          Nit = await Cache.GetParmAsync<string>("StrNit", dpCx, false),
                          Nombre = await Cache.GetParmAsync<string>("StrRazonSocial", dpCx, false)
                    };
                    // The result is assigned before this mail is sent, so if only the mail fails,
                    // the reply carries both the filled result and an inconsistency.
                    await BussinessObjects.Notifications.NotificationFuncs.SendMailToLanretixSupport($"Test Services para: {dpCx.Credentials.CustomerId}", returnName.ToZJson());
                }
                catch(Exception ex)
                {
                    estado.AddInconsistencia("", "SvcName.TestServices()", ex);
                }
                return ResultPack.Pack(returnName, estado);
            }
        }

        [Obsolete("Document tickets: LocalHost GraphQL getTicketForDocument → EngineFuncs.Tickets.GetTicketAsync. Do not use AppServices REST for POS Fix.")]
        [HttpPost]
        [Route("GetTicketForDocument")]
        public async Task<Modelos.Shared.AppServices.AppServicesResponse> GetTicketForDocument([FromBody] Modelos.Shared.Api.DocModel docModel, Modelos.Shared.Security.SecurityFlags flag)
        {
            // The status and the ticket request are declared outside the using block because the
            // response is built after the service context has been disposed.
            var estado = new Modelos.Shared.Base.EstadoProceso();
            Modelos.Shared.Security.AuthorizeRequest? request = null;
            using (var dpCx = await Infraestructure.GetServiceContext(docModel.Creds))
            {
                try
                {
                    var doc = await Cache.GetDocFromCache(docModel.IdDoc, dpCx);
                    // A document missing from the cache is recorded as an inconsistency rather
                    // than thrown, and request stays null.
                    if (doc == null)
                    {
                        estado.AddInconsistencia("", "SvcName.GetTicketForDocument()",
                            new InvalidOperationException($"Document not found in cache: {docModel.IdDoc}"));
                    }
                    else
                    {
                        request = await BussinessObjects.DocEngine.Validations.EngineFuncs.Tickets
                            .GetTicketAsync(doc, flag, null);
                        docModel.Tickets = doc.Tickets;
                    }
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "SvcName.GetTicketForDocument()", ex);
                }
            }
            var response = new Modelos.Shared.AppServices.AppServicesResponse(estado);
            // The ticket request is attached only when one was produced; a missing document or an
            // exception leaves a response that carries the status alone.
            if (request != null)
                response.AddResponseObject(request);
            return response;
        }

        /// <summary>
        /// Unlike the packed endpoints, this one binds the AuthorizeRequest directly from the body
        /// and receives the credentials as a separate parameter.
        /// </summary>
        [HttpPost]
        [Route("SuperviseTicket")]
        public async Task<string> SuperviseTicket([FromBody] Modelos.Shared.Security.AuthorizeRequest request,
            string? creds)
        {
            using (var dpCx = await Infraestructure.GetServiceContext(creds))
            {
                Modelos.Shared.Security.TicketStatus? status = null;
                var estado = new Modelos.Shared.Base.EstadoProceso();
                try
                {
                    status = await BussinessObjects.Seguridad.SeguFuncs.SuperviseTicketAsync(request, dpCx);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "SvcName.SuperviseAuthorizationRequest()", ex);
                }
                return ResultPack.Pack(status, estado);
            }
        }

        [Obsolete("Use LocalHost GraphQL getTicketForDocument / GetDocAuthorizeRequestAsync for document authorization tickets.")]
        [HttpPost]
        [Route("GetAuthorizeRequest")]
        public async Task<string> GetAuthorizeRequest([FromBody] string genericModel)
        {
            var model = genericModel.FromZJson<ApiGenericModel>();
            using (var dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                Modelos.Shared.Security.AuthorizeRequest? request = null;
                // Errors go into the Validable's EstadoValidar, and that is the status packed with
                // the request.
                var vld = new Modelos.Shared.Base.Validable();
                try
                {
                    // All four inputs are read from the model by ApiParm key; any failure while
                    // reading them lands in the catch and leaves request null.
                    var flag = model.GetObject<Modelos.Shared.Security.SecurityFlags>(ApiParm.Flag);
                    var requesterId = model.Get<string>(ApiParm.RequesterId);
                    var logDetail = model.Get<string>(ApiParm.LogDetail);
                    var keyValue = model.GetObject<object>(ApiParm.KeyValue);

                    request = await BussinessObjects.Seguridad.SeguFuncs
                        .GetAuthorizeRequestAsync(flag, requesterId, keyValue, logDetail, dpCx);
                }
                catch (Exception ex)
                {
                    vld.EstadoValidar.AddInconsistencia("", "SvcName.GetAuthorizeRequest()", ex);
                }

                return ResultPack.Pack(request, vld.EstadoValidar);
            }
        }


        #region API's Methods

        [Obsolete("Legacy packed API; prefer current Security ticket endpoints.")]
        [HttpPost]
        [Route("GetTicketStatus")]
        public async Task<string> GetTicketStatus([FromBody] string genericModel)
        {
            var model = genericModel.FromZJson<ApiGenericModel>();
            using (var dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                Modelos.Shared.Security.TicketStatus? state = null;
                var estado = new Modelos.Shared.Base.EstadoProceso();
                try
                {
                    // The ticket id is read as a decimal from the model's unkeyed parameter.
                    var parm = model.Get<decimal>();
                    state = await BussinessObjects.Seguridad.SeguFuncs.GetTicketStatusByIdAsync(parm, dpCx);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "SvcName.GetTicketState()", ex);
                }
                return ResultPack.Pack(state, estado);
            }
        }


        [Obsolete("Use SuperviseTicket instead of SuperviseAuthorizeRequest.")]
        [HttpPost]
        [Route("SuperviseAuthorizeRequest")]
        public async Task<string> SuperviseAuthorizeRequest([FromBody] string genericModel)
        {
            var model = genericModel.FromZJson<ApiGenericModel>();
            using (var dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                Modelos.Shared.Security.TicketStatus? status = null;
                var estado = new Modelos.Shared.Base.EstadoProceso();
                try
                {
                    // Same supervision call as SuperviseTicket, but the AuthorizeRequest is
                    // unpacked from the generic model instead of bound from the body.
                    var parm = model.GetObject<Modelos.Shared.Security.AuthorizeRequest>();
                    status = await BussinessObjects.Seguridad.SeguFuncs.SuperviseTicketAsync(parm, dpCx);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "SvcName.SuperviseAuthorizationRequest()", ex);
                }
                return ResultPack.Pack(status, estado);
            }
        }

        [Obsolete("Legacy packed CloseAuthorizeRequest API.")]
        [HttpPost]
        [Route("CloseAuthorizeRequest")]
        public async Task<string> CloseAuthorizeRequest([FromBody] string genericModel)
        {
            var model = genericModel.FromZJson<ApiGenericModel>();
            using (var dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                // False is returned both when CloseTicketAsync reports false and when it throws,
                // so callers must read the status to tell the two apart.
                var closed = false;
                var estado = new Modelos.Shared.Base.EstadoProceso();
                try
                {
                    var request = model.GetObject<Modelos.Shared.Security.AuthorizeRequest>();
                    closed = await BussinessObjects.Seguridad.SeguFuncs.CloseTicketAsync(request, dpCx);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "SvcName.CloseRequestAsync()", ex);
                }
                return ResultPack.Pack(closed, estado);
            }
        }


        [Obsolete("Legacy packed UpdateActivitiesLog API.")]
        [HttpPost]
        [Route("UpdateActivitiesLog")]
        public async Task<string> UpdateActivitiesLog([FromBody] string genericModel)
        {
            var model = genericModel.FromZJson<ApiGenericModel>();
            using (var dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                var updated = false;
                var estado = new Modelos.Shared.Base.EstadoProceso();
                try
                {
                    // The value stored under RequesterId is matched against the log row's
                    // RequestId column.
                    var requestId = model.Get<string>(ApiParm.RequesterId);
                    var detalle = model.Get<string>(ApiParm.Detalle);

                    // WithNoLock reads without waiting on locks. When no row matches,
                    // FirstOrDefaultAsync gives null, the Detail assignment then throws, and the
                    // catch reports the failure with updated still false.
                    var request = await dpCx.Select<Modelos.Shared.Transaccional.EvvaRex_Log_Actividades>()
                        .Where(x => x.RequestId == requestId).WithNoLock().FirstOrDefaultAsync();

                    request.Detail = detalle;
                    // The member selector names only Detail, so the update writes that single
                    // column and leaves the rest of the row untouched.
                    await dpCx.UpdateAsync(request, request.GetMemberNames(
                        new Expression<Func<Modelos.Shared.Transaccional.EvvaRex_Log_Actividades, object>>[] { g => new { g.Detail } }));
                    // Set only after UpdateAsync completes without throwing.
                    updated = true;
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "SecurityController.UpdateActivitiesLog()", ex);
                }
                return ResultPack.Pack(updated, estado);
            }
        }


        [Obsolete("Legacy packed GetSecurityContext API.")]
        [HttpPost]
        [Route("GetSecurityContext")]
        public async Task<string> GetSecurityContext([FromBody] string genericModel)
        {
            var model = genericModel.FromZJson<ApiGenericModel>();
            using (var dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                Modelos.Shared.Base.DummieObject? status = null;
                var estado = new Modelos.Shared.Base.EstadoProceso();
                try
                {
                    // The module id arrives as an int and is cast to DnaElements; the cast accepts
                    // any integer, including values the enum does not define.
                    var element = model.Get<int>(ApiParm.FlagModuleId);
                    status = await Infraestructure.IsServiceLicenced(dpCx, (Modelos.Shared.Enums.DnaElements)element);
                }
                catch (Exception ex)
                {
                    // Before recording the error, support is mailed the serialized context plus
                    // the exception message and stack trace. If this mail throws, that exception
                    // leaves the catch and no packed result is returned.
                    await BussinessObjects.Notifications.NotificationFuncs.SendMailToLanretixSupport(
                        "Error especial", dpCx.ToZJson() + "\n\n" + ex.Message + "\n" + ex.StackTrace);
                    estado.AddInconsistencia("", "SecurityController.GetSecurityContext()", ex);
                }
                return ResultPack.Pack(status, estado);
            }
        }

        [Obsolete("Legacy packed TryAuthorize API.")]
        [HttpPost]
        [Route("TryAuthorize")]
        public async Task<string> TryAuthorize([FromBody] string genericModel)
        {
            var model = genericModel.FromZJson<ApiGenericModel>();
            using (var dpCx = await Infraestructure.GetServiceContext(model.Creds))
            {
                Modelos.Shared.Security.AuthorizedState? ticket = null;
                var estado = new Modelos.Shared.Base.EstadoProceso();
                var validable = new Modelos.Shared.Base.Validable();
                try
                {
                    var parm = model.Get<Modelos.Shared.Security.SecurityFlags>();
                    // Authorization runs in Block mode against the requested flags. Only
                    // exceptions change the reply: when the call returns, ticket becomes a new
                    // empty AuthorizedState, and when it throws, ticket stays null.
                    await BussinessObjects.Seguridad.SeguFuncs.AuthorizeAsync(validable, parm, Modelos.Shared.Security.AuthorizeMode.Block, dpCx);
                    ticket = new Modelos.Shared.Security.AuthorizedState();
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "SvcName.IsAllowed()", ex);
                }
                return ResultPack.Pack(ticket, estado);
            }
        }
        #endregion
    }
}
