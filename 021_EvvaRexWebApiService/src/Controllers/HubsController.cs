/*
 * Exposes three POST test endpoints that push messages to clients connected to NotificationsHub.
 * One sends a print call, one sends a ClearCacheObjects notification with a serialized message,
 * and one asks the server to print a document through a database context opened from the caller's
 * credentials.
 */
using System.Web.Http;
using Microsoft.AspNet.SignalR;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.SignalRMessaging;
using EvvaRex.Tools.Dapper;
using EvvaRex.Common;
using EvvaRex.WebApi.Service.Hubs;

namespace EvvaRex.WebApi.Service.Controllers
{
  public class HubsController : ApiController
  {
    private int Counter { get; set; }


    [HttpPost, Route("TestPrintHubServices")]
    public void TestPrintHubServices()
    {
      Counter++;
      var hub = GlobalHost.ConnectionManager.GetHubContext<NotificationsHub>();

      // All is dynamic, so every connected client gets PrintPosDocument; the second text carries
      // Counter, e.g. MUNDO1 after one increment on this instance.
      hub.Clients.All.PrintPosDocument("HOLA", $"MUNDO{Counter}");
    }

    [HttpPost, Route("TestPrintHubServicesNotificaciones")]
    public void TestPrintHubServicesNotificaciones()
    {
      Counter++;
      var message = new MessageInfoBase(MessageType.ClearCacheObjects, "0150DUMM00000000000001521", "test", "target");

      var hub = GlobalHost.ConnectionManager.GetHubContext<NotificationsHub>();

      hub.Clients.All.ProcesarNotificacion(MessageType.ClearCacheObjects, message.ToZJson());
    }

    [HttpPost, Route("TestPrintDocumentFromService")]
    public async System.Threading.Tasks.Task TestPrintDocumentFromService(string creds, string docId)
    {
      Counter++;

      // The context is disposed as soon as the awaited print request returns, so
      // RequestPrintDocumentById must finish with dpCx before then.
      using (DapperContext dpCx = await Infraestructure.GetServiceContext(creds))
      {
        await SignalRServerFuncs.RequestPrintDocumentById(docId, dpCx);
      }
    }
  }
}
