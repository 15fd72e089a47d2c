/*
 * Plain holder of connection settings as eight independent string auto-properties. Unlike the
 * other models it does not derive from BaseModel, so its setters only store values.
 */
namespace EvvaRex.Modelos.Shared.CustomerCare
{
    public class ConnectionInfo
    {
        public string LocalServer { set; get; }

        public string LocalCatalog { set; get; }

        public string LocalCatalogFiles { set; get; }

        public string Server { set; get; }

        public string Catalog { set; get; }

        public string CatalogFIles { set; get; }

        public string LocalServicesUrl { set; get; }

        public string LocalHostUrl { set; get; }

    }
}
