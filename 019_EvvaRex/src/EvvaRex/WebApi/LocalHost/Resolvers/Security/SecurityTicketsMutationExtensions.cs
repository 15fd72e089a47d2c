/*
 * Authorized mutations that load a document from cache by key, sync its tickets, and then either
 * fetch a ticket for a security flag or rerun header (Enc) validation. Both methods run the same
 * guards in the same order: a blank key, then a missing cached document, each recorded on a
 * Validable and thrown as a DomainValidationException. Each method works on a cloned DapperContext
 * that it disposes in finally, whether it returns or throws. Revalidation results pass through
 * StripLiveTaskMethods before they are returned.
 */
using HotChocolate.Authorization;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Tools.Dapper;
using System.Linq;
using static EvvaRex.Modelos.Shared.Extensions.StringExtension;
using static EvvaRex.Tools.Dapper.Cx;
using EvvaRex.WebApi.LocalHost.Resolvers.EvvaRex;

namespace EvvaRex.WebApi.LocalHost.Resolvers.Security
{
    [ExtendObjectType(typeof(EvvaRexMutations))]
    public class SecurityTicketsMutationExtensions
    {
        [GraphQLName("getTicketForDocument")]
        [Authorize]
        public async Task<AuthorizeRequest> GetTicketForDocument(
            string documentKey,
            SecurityFlags flag,
            string logDetail,
            [Service] DapperContext context)
        {
            Validable vld = new Validable();
            // The clone belongs to this call and the finally block disposes it; the injected
            // context is not passed further.
            var dpCx = Clone(context);
            try
            {
                var keyEmpty = documentKey.IsNullOrEmptyOrWhiteSpace();
                vld.HandleError(keyEmpty, Errors.DOCUMENTO_DocumentoNoPuedeSerNull);
                // Throws at once, so the cache is never queried with a blank key.
                if (keyEmpty)
                    throw new DomainValidationException(vld.EstadoValidar);

                var doc = await Cache.GetDocFromCache(documentKey, dpCx);
                if (doc == null)
                {
                    vld.HandleError(true, Errors.DOCUMENTO_NoSeHaCreado);
                    throw new DomainValidationException(vld.EstadoValidar);
                }

                // Runs before the ticket request, so GetTicketAsync sees the document after
                // syncing.
                await SeguFuncs.SyncTicketsAsync(doc, documentKey, dpCx);

                var requestField = await EngineFuncs.Tickets.GetTicketAsync(doc, flag, logDetail);
                // Ticket inconsistencies are merged into the local Validable, so the single
                // exception below carries them along with any errors already recorded.
                if (requestField?.EstadoValidar is not null && requestField.EstadoValidar.TieneInconsistencias)
                    vld.EstadoValidar.JoinSimple(requestField.EstadoValidar);

                if (vld.EstadoValidar.TieneInconsistencias)
                    throw new DomainValidationException(vld.EstadoValidar);

                // Reached only when no inconsistencies were merged; the null-forgiving operator
                // passes requestField through without a check.
                return requestField!;
            }
            finally
            {
                dpCx?.Dispose();
            }
        }

        /// <summary>
        /// Re-executes Enc validation for a document from cache (live <see cref="MerlinTaskInfo.Task"/> is not serialized on <see cref="InfoEstado"/>).
        /// </summary>
        [GraphQLName("revalidateDocumentEnc")]
        [Authorize]
        public async Task<EstadoProceso> RevalidateDocumentEnc(
            string documentKey,
            [Service] DapperContext context)
        {
            Validable vld = new Validable();
            var dpCx = Clone(context);
            try
            {
                var keyEmpty = documentKey.IsNullOrEmptyOrWhiteSpace();
                vld.HandleError(keyEmpty, Errors.DOCUMENTO_DocumentoNoPuedeSerNull);
                if (keyEmpty)
                    throw new DomainValidationException(vld.EstadoValidar);

                var doc = await Cache.GetDocFromCache(documentKey, dpCx);
                if (doc == null)
                {
                    vld.HandleError(true, Errors.DOCUMENTO_NoSeHaCreado);
                    throw new DomainValidationException(vld.EstadoValidar);
                }

                await SeguFuncs.SyncTicketsAsync(doc, documentKey, dpCx);
                await doc.Config.Behavior.ValidateEnc(doc.Header, doc);

                // The result is read from doc.Header.EstadoValidar after ValidateEnc runs, and a
                // null there becomes a fresh EstadoProceso. Unlike the ticket mutation,
                // inconsistencies here are returned to the client, not thrown.
                var estado = doc.Header.EstadoValidar ?? new EstadoProceso();
                StripLiveTaskMethods(estado);
                return estado;
            }
            finally
            {
                dpCx?.Dispose();
            }
        }

        /// <summary>
        /// Replaces each inconsistency's Task array with the ToWireDescriptor form of its entries,
        /// dropping entries that are null or that map to null. For example, an array [a, null, b]
        /// yields at most two entries. A null state, a null list, null inconsistencies and empty
        /// arrays are left untouched.
        /// </summary>
        private static void StripLiveTaskMethods(EstadoProceso? estado)
        {
            if (estado?.ListaInconsistencias == null)
                return;

            foreach (var inf in estado.ListaInconsistencias)
            {
                if (inf?.Task is null || inf.Task.Length == 0)
                    continue;

                inf.Task = inf.Task
                    .Select(t => t?.ToWireDescriptor())
                    .Where(t => t != null)
                    .ToArray();
            }
        }
    }
}
