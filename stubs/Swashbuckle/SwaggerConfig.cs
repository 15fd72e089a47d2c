// Stands in for Swashbuckle 5 (Swashbuckle.Application), which no registry serves: EnableSwagger serves
// at swagger/docs/{apiVersion} a Swagger 2.0 document of the routes Web API's ApiExplorer finds (paths,
// methods, parameters), one action a route and method as the conflict resolver picks; EnableSwaggerUi
// serves at swagger/ui/index a plain page that links the document.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Newtonsoft.Json.Linq;

namespace Swashbuckle.Application
{
    public class SwaggerDocsConfig
    {
        internal string Version { get; private set; } = "v1";
        internal string Title { get; private set; } = "API";
        /// <summary>
        /// With no resolver set, this stub keeps the first action of a path and method, where
        /// Swashbuckle 5 throws a NotSupportedException that names the conflicting path and method.
        /// </summary>
        internal Func<IEnumerable<ApiDescription>, ApiDescription> ConflictResolver { get; private set; } = d => d.First();

        public void SingleApiVersion(string version, string title)
        {
            Version = version;
            Title = title;
        }

        public void ResolveConflictingActions(Func<IEnumerable<ApiDescription>, ApiDescription> resolver) => ConflictResolver = resolver;

        internal JObject GetSwagger(HttpConfiguration config)
        {
            var paths = new JObject();
            var actions = config.Services.GetApiExplorer().ApiDescriptions
                .GroupBy(d => new { Path = "/" + d.RelativePath.Split('?')[0], Method = d.HttpMethod.Method.ToLowerInvariant() })
                .Select(g => new { g.Key.Path, g.Key.Method, Action = ConflictResolver(g) });
            foreach (var byPath in actions.GroupBy(a => a.Path).OrderBy(g => g.Key))
                paths[byPath.Key] = new JObject(byPath.Select(a => new JProperty(a.Method, new JObject(
                    new JProperty("operationId", a.Action.ActionDescriptor.ControllerDescriptor.ControllerName + "_" + a.Action.ActionDescriptor.ActionName),
                    new JProperty("parameters", new JArray(a.Action.ParameterDescriptions.Select(p => new JObject(
                        new JProperty("name", p.Name),
                        new JProperty("in", p.Source == ApiParameterSource.FromUri ? (a.Path.Contains("{" + p.Name + "}") ? "path" : "query") : "body"))))),
                    new JProperty("responses", new JObject(new JProperty("200", new JObject(new JProperty("description", "OK")))))))));
            return new JObject(new JProperty("swagger", "2.0"),
                new JProperty("info", new JObject(new JProperty("version", Version), new JProperty("title", Title))),
                new JProperty("paths", paths));
        }
    }

    public class SwaggerUiConfig
    {
    }

    public class SwaggerEnabledConfiguration
    {
        private readonly HttpConfiguration _config;

        internal SwaggerEnabledConfiguration(HttpConfiguration config) => _config = config;

        public void EnableSwaggerUi(Action<SwaggerUiConfig> configure)
        {
            configure?.Invoke(new SwaggerUiConfig());
            // The page only links the v1 document, whatever version SingleApiVersion set, and any
            // SwaggerUiConfig settings are ignored; Swashbuckle instead serves the swagger-ui
            // application pointed at the configured document.
            _config.Routes.MapHttpRoute("swagger_ui", "swagger/ui/index", null, null,
                new TextHandler(r => "<html><body><a href=\"../docs/v1\">swagger/docs/v1</a></body></html>", "text/html"));
        }
    }

    public static class HttpConfigurationExtensions
    {
        public static SwaggerEnabledConfiguration EnableSwagger(this HttpConfiguration config, Action<SwaggerDocsConfig> configure)
        {
            var docs = new SwaggerDocsConfig();
            configure?.Invoke(docs);
            config.Routes.MapHttpRoute("swagger_docs", "swagger/docs/{apiVersion}", null, null,
                new TextHandler(r => docs.GetSwagger(config).ToString(), "application/json"));
            return new SwaggerEnabledConfiguration(config);
        }
    }

    internal class TextHandler : HttpMessageHandler
    {
        private readonly Func<HttpRequestMessage, string> _content;
        private readonly string _mediaType;

        public TextHandler(Func<HttpRequestMessage, string> content, string mediaType)
        {
            _content = content;
            _mediaType = mediaType;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
            Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(_content(request), Encoding.UTF8, _mediaType) });
    }
}
