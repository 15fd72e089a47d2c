/*
 * Walks the Entity Framework conceptual model of the Credentials.Db context and calls
 * GetMockDataByTable once for each entity set that passes a table filter.
 */
using EvvaRex.Modelos.Transaccional;
using System;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace EvvaRex.Modelos.DataRepository
{
    public static class GenerarMock
    {
        public static void GenerateMockForUtests()
        {
            var context = Credentials.Db;
            var objectContext = ((IObjectContextAdapter)context).ObjectContext;
            var metadataWorkspace = objectContext.MetadataWorkspace;

            var containerName = metadataWorkspace.GetItems<EntityType>(DataSpace.CSpace).First().NamespaceName;
            var container = metadataWorkspace.GetItems<EntityContainer>(DataSpace.CSpace).First();

            // Single throws unless the conceptual space holds exactly one entity container. A set
            // is kept when it has no Type metadata property, or when that property's text equals
            // Tables.
            var allEntities = metadataWorkspace.GetItemCollection(DataSpace.CSpace)
                .GetItems<EntityContainer>()
                .Single()
                .BaseEntitySets
                .OfType<EntitySet>()
                .Where(s => !s.MetadataProperties.Contains("Type") || s.MetadataProperties["Type"].ToString() == "Tables");

            foreach (var item in allEntities)
            {
                var mockData = context.GetMockDataByTable(item.Name);
            }
        }
    }
}
