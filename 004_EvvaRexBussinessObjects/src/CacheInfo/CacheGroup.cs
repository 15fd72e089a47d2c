using EvvaRex.Modelos.Shared.Base;
using System.Collections.Generic;
using ParametroEmpresa = EvvaRex.Helpers.ParametroEmpresa;

namespace EvvaRex.BussinessObjects.CacheInfo
{
    /// <summary>
    /// The cache of one customer (GroupId is Credentials.CustomerId): how each type is loaded, the loaded
    /// entries, the company parameters read, and the engine documents kept open.
    /// </summary>
    public class CacheGroup
    {
        public string GroupId { get; set; }
        public List<CacheObject> Cacheables { get; set; }
        public List<CacheHolder> CacheInfo { get; set; }
        public List<ParametroEmpresa> StaticParms { get; set; }
        public List<DocCache> DocsCache { get; set; } = new List<DocCache>();
        /// <summary>Set to have the next read clear the group first.</summary>
        public bool LimpiarCache { get; set; }
    }

    /// <summary>An engine document kept in the cache by its id.</summary>
    public class DocCache
    {
        public DocCache(string docId, object docObject)
        {
            DocId = docId;
            DocObject = docObject;
        }

        public string DocId { get; }
        public object DocObject { get; }
    }
}
