/*
 * Initialises the Web API service once at application start. It loads the logger, creates a
 * DocumentosElectronicosFI instance, applies the WebApiConfig routes and logs a startup banner.
 */
using EvvaRex.Common;
using EvvaRex.BussinessObjects.Contracts;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Logging;
using EvvaRex.WebApi.Service;
using Serilog;
using System.Web;
using System.Web.Hosting;
using System.Web.Http;

namespace EvvaRex.WebApi.Service
{
    public class WebApiApplication : HttpApplication
    {
        protected void Application_Start()
        {
            ServiceLogger.LoadLogger(null);
            new DocumentosElectronicosFI();

            // Configure hands the global HttpConfiguration to WebApiConfig.Register, then
            // finalises it once Register returns.
            GlobalConfiguration.Configure(WebApiConfig.Register);

            Log.Logger.Information("=============================================================");
            Log.Logger.Information("AppServices API iniciado correctamente.");
        }
    }
}
