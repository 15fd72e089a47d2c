/*
 * Checks the Entity Framework mapping of the licence server model by generating the SQL for a
 * query and inspecting its text, without opening a connection.
 */
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Linq;
using EvvaRex.Soa.Models.Server;
using Xunit;

namespace EvvaRex.Tests.SoaModels
{
    public class SoaServerModelTests
    {
        [Fact]
        public void Licence_servers_device_lookup_maps_to_the_customer_and_endpoint_tables()
        {
            // The model as EvvaRex_SOA_CustomersEntities' connection string names it; no server is reached.
            DbProviderFactories.RegisterFactory("System.Data.SqlClient", System.Data.SqlClient.SqlClientFactory.Instance);
            // The provider named here must already be registered with DbProviderFactories, as it
            // is just above, before the EntityConnection resolves it. The metadata parts are the
            // model's csdl, ssdl and msl resources.
            var cs = "metadata=res://*/SoaServerModel.csdl|res://*/SoaServerModel.ssdl|res://*/SoaServerModel.msl;provider=System.Data.SqlClient;"
                + "provider connection string=\"data source=127.0.0.1;initial catalog=EvvaRex_SOA_Customers\"";
            using var context = new ObjectContext(new EntityConnection(cs)) { DefaultContainerName = "EvvaRex_SOA_CustomersEntities" };
            // Loads the entity classes from the model's assembly so CreateObjectSet can map
            // EvvaRex_SoaCustomer.
            context.MetadataWorkspace.LoadFromAssembly(typeof(EvvaRex_SoaCustomer).Assembly);

            // 049's GetEndPoint: the customer's active devices, found by the customer's identification.
            var query = context.CreateObjectSet<EvvaRex_SoaCustomer>().Where(c => c.Identification == "900123456")
                .SelectMany(c => c.EvvaRex_SoaEndPoints).Where(e => e.IsActive && e.ASHWID == "device-1");
            // ToTraceString builds the SQL from the mapping without executing it, so no server is
            // needed.
            var sql = ((ObjectQuery)query).ToTraceString();

            Assert.Contains("FROM  [dbo].[EvvaRex_SoaCustomer]", sql);
            // The join on CustomerId shows that the EvvaRex_SoaEndPoints navigation maps to that
            // table through this key.
            Assert.Contains("INNER JOIN [dbo].[EvvaRex_SoaEndPoints] AS [Extent2] ON [Extent1].[CustomerId] = [Extent2].[CustomerId]", sql);
            Assert.Contains("[Extent2].[ASHWID]", sql);
        }
    }
}
