/*
 * Implements the two document operations by calling a web API service. Each operation first checks
 * that a service URL is configured. It then clones the given database context to get credentials,
 * builds a request model with the document id, and calls the matching FactE method. Preparing
 * reports any failure as false, while sending lets exceptions reach the caller.
 */
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Api.AppClient;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using System;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;

namespace EvvaRex.BussinessObjects.FInjection
{
    public static class DocumentosElectronicosRemote
    {
		public static async Task<bool> PrepareBillForSendAsync(string idDocumento, DapperContext context)
		{
			try
			{
                EnsureLegacyApiConfigured();
				// The cloned context is disposed once the call finishes; only its credentials are
				// used.
				using (var dpCx = Clone.Invoke(context))
				{
					var model = new ApiGenericModel(dpCx.GetCredentials()).Add(ApiParm.StringValueOne, idDocumento);
					using (var svcClient = await ServicesFactory.GetAPIService())
					{
						var svc = new FactE(svcClient);
						await svc.PrepareDocPosEnvioDianAsync(model.ToZJson());
					}
				}
				return true;
			}
			catch (Exception)
			{
                // Every failure becomes false, including the URL check and service errors, so the
                // caller gets no exception details.
                return false;
			}
		}

		/// <summary>
		/// Returns NO_ACTION once the send succeeds; any exception, including a missing service
		/// URL, is propagated to the caller.
		/// </summary>
		public static async Task<PostprocesoFaceAction> SendBillSyncAsync(string idDocumento, DapperContext context)
		{
			try
			{
                EnsureLegacyApiConfigured();
				using (var dpCx = Clone.Invoke(context))
				{
					// An empty sender guid is sent alongside the document id.
					var model = new ApiGenericModel(dpCx.GetCredentials()).Add(ApiParm.StringValueOne, idDocumento).Add(ApiParm.SenderGuid,string.Empty);
					using (var svcClient = await ServicesFactory.GetAPIService())
					{
						var svc = new FactE(svcClient);
						await svc.EnviarDocumentoSyncAsync(model.ToZJson());
					}
				}
				return PostprocesoFaceAction.NO_ACTION;
			}
			catch (Exception)
			{
				throw;
			}
		}

        /// <summary>
        /// Rejects a blank or non-absolute URL from ServicesFactory.SelectServicesUrl before any
        /// context is cloned or client is created.
        /// </summary>
        private static void EnsureLegacyApiConfigured()
        {
            var serviceUrl = ServicesFactory.SelectServicesUrl();
            if (string.IsNullOrWhiteSpace(serviceUrl) ||
                !Uri.IsWellFormedUriString(serviceUrl, UriKind.Absolute))
            {
                throw new InvalidOperationException(
                    "Legacy WebApi.Service URL is not configured. Ensure ServiceLocalUrl is set in the tenant license and EvvaRex.WebApi.Service is running.");
            }
        }
    }

}
