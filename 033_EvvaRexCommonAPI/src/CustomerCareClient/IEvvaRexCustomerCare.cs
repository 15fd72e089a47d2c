using Newtonsoft.Json;
using System;

namespace EvvaRex.Common.API.CustomerCareClient
{
    /// <summary>
    /// Client of the customer care service: its address, JSON settings and operation groups.
    /// </summary>
    public interface IEvvaRexCustomerCare : IDisposable
    {
        Uri BaseUri { get; set; }
        JsonSerializerSettings SerializationSettings { get; }
        JsonSerializerSettings DeserializationSettings { get; }
        IAdminUpdates AdminUpdates { get; }
        IEndpoints Endpoints { get; }
        IFACEHelper FACEHelper { get; }
        ILicencing Licencing { get; }
        IReports Reports { get; }
        IUpdates Updates { get; }
    }
}
