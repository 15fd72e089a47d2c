/*
 * Maps SignalR hubs into the OWIN pipeline at /signalr.
 */
using Microsoft.AspNet.SignalR;
using Owin;

namespace EvvaRex.WebApi.Service
{
    public class Startup
    {
        public void Configuration(IAppBuilder app)
        {
            // Detailed errors send hub exception messages back to calling clients.
            var config = new HubConfiguration
            {
                EnableDetailedErrors = true
            };
            
            app.MapSignalR(config);
        }
    }
}
