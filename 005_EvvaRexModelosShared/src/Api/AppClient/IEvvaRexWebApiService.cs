/*
 * Describes the web API client as a disposable object with a settable base address, two read-only
 * JSON settings objects and one property per operation group.
 */
using Newtonsoft.Json;
using System;

namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    /// <summary>
    /// Client of the web API service (EvvaRex.WebApi.Service): its address, JSON settings and
    /// operation groups.
    /// </summary>
    public interface IEvvaRexWebApiService : IDisposable
    {
        /// <summary>
        /// BaseUri has a setter, so the target address can change after the client is built.
        /// </summary>
        Uri BaseUri { get; set; }
        /// <summary>
        /// Separate settings objects govern writing requests and reading responses.
        /// </summary>
        JsonSerializerSettings SerializationSettings { get; }
        JsonSerializerSettings DeserializationSettings { get; }
        IConfig Config { get; }
        IDevices Devices { get; }
        IDocs Docs { get; }
        IDocumentos Documentos { get; }
        IFactE FactE { get; }
        IGestor Gestor { get; }
        IHotel Hotel { get; }
        IHubs Hubs { get; }
        IItems Items { get; }
        IPerson Person { get; }
        IPrinting Printing { get; }
        IQuickSearch QuickSearch { get; }
        ISecurity Security { get; }
        ITesoreria Tesoreria { get; }
        IUbicaciones Ubicaciones { get; }
    }
}
