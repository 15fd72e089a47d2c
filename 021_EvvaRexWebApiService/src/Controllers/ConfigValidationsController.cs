/*
 * Declares ConfigValidationsController, a Web API controller with no actions or members.
 */
using EvvaRex.BussinessObjects.POS;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Tools.Dapper;
using System.Web.Http;

namespace EvvaRex.WebApi.Service.Controllers
{
    public class ConfigValidationsController : ApiController
    {
    }
}
