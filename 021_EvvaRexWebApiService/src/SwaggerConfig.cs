/*
 * Publishes Swagger documentation for the Web API. WebActivatorEx runs Register before the
 * application starts, turning on one "v1" API description and the default Swagger UI.
 */
using System.Web.Http;
using WebActivatorEx;
using EvvaRex.WebApi.Service;
using Swashbuckle.Application;
using System.Linq;

[assembly: PreApplicationStartMethod(typeof(SwaggerConfig), "Register")]

namespace EvvaRex.WebApi.Service
{
    public class SwaggerConfig
    {
        public static void Register()
        {
            var thisAssembly = typeof(SwaggerConfig).Assembly;

            System.Web.Http.GlobalConfiguration.Configuration
                .EnableSwagger(c =>
                {
                    c.SingleApiVersion("v1", "EvvaRex.WebApi.Service");
                    // When actions share a path and verb, only the first is documented, instead of
                    // Swagger generation failing.
                    c.ResolveConflictingActions(apiDescriptions => apiDescriptions.First());
                })
                .EnableSwaggerUi(c =>
                {

                });
        }
    }
}
