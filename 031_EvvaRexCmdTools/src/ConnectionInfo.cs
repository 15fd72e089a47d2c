/*
 * Groups connection settings as string properties: a local server, catalog and files catalog, the
 * same three for the remote side, and a local services URL.
 */
namespace EvvaRex.CmdTools
{
    public class ConnectionInfo
    {
        public string LocalServer { get; set; }
        public string LocalCatalog { get; set; }
        public string LocalCatalogFiles { get; set; }
        public string Server { get; set; }
        public string Catalog { get; set; }
        public string CatalogFIles { get; set; }
        public string LocalServicesUrl { get; set; }
    }
}
