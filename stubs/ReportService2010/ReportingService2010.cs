// Stands in for the SSRS ReportService2010 web reference (the SOAP client of a report server). There is no
// report server here: the client keeps its address and credentials, and each call to the server throws the
// WebException that an unreachable server gives.
using System.Net;

namespace ReportService2010
{
    public class ReportingService2010
    {
        public string Url { get; set; }
        public ICredentials Credentials { get; set; }

        /// <summary>
        /// Every server call in this stub throws this ConnectFailure WebException without sending
        /// anything. The generated ReportService2010 SOAP proxy instead posts a SOAP request to Url
        /// with Credentials and returns the server's answer.
        /// </summary>
        private WebException NoServer() =>
            new WebException("No SSRS report server answers at '" + Url + "'.", WebExceptionStatus.ConnectFailure);

        public string GetItemType(string itemPath) => throw NoServer();
        public byte[] GetItemDefinition(string itemPath) => throw NoServer();
        public Role[] ListRoles(string securityScope, string path) => throw NoServer();
        public CatalogItem CreateFolder(string folder, string parent, Property[] properties) => throw NoServer();
        public void SetPolicies(string itemPath, Policy[] policies) => throw NoServer();
        public DataSource[] GetItemDataSources(string itemPath) => throw NoServer();
        public void SetItemDataSources(string itemPath, DataSource[] dataSources) => throw NoServer();

        public CatalogItem CreateCatalogItem(string itemType, string name, string parent, bool overwrite,
            byte[] definition, Property[] properties, out Warning[] warnings) => throw NoServer();
    }

    public class CatalogItem
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public string TypeName { get; set; }
    }

    public class Property
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class Policy
    {
        public string GroupUserName { get; set; }
        public Role[] Roles { get; set; }
    }

    public class Role
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }

    public class Warning
    {
        public string Code { get; set; }
        public string Message { get; set; }
    }

    public class DataSource
    {
        public string Name { get; set; }
        public DataSourceDefinitionOrReference Item { get; set; }
    }

    public class DataSourceDefinitionOrReference { }

    public class DataSourceDefinition : DataSourceDefinitionOrReference
    {
        public string ConnectString { get; set; }
        public CredentialRetrievalEnum CredentialRetrieval { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    public enum CredentialRetrievalEnum { Prompt, Store, Integrated, None }
}
