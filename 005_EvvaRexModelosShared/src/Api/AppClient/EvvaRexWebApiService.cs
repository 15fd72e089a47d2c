namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using Microsoft.Rest.Serialization;


    /// <summary>
    /// No description could be sourced for this namespace.
    /// </summary>
    public class EvvaRexWebApiService : Microsoft.Rest.ServiceClient<EvvaRexWebApiService>, IEvvaRexWebApiService
    {
        /// <summary>
        /// Gets or sets the base URI of the service
        /// </summary>
        public System.Uri BaseUri { get; set; }

        /// <summary>
        /// Gets or sets json serialization settings.
        /// </summary>
        public JsonSerializerSettings SerializationSettings { get; private set; }

        /// <summary>
        /// Gets or sets json deserialization settings.
        /// </summary>
        public JsonSerializerSettings DeserializationSettings { get; private set; }

        /// <summary>
        /// Gets the IConfig.
        /// </summary>
        public virtual IConfig Config { get; private set; }

        /// <summary>
        /// Gets the IDevices.
        /// </summary>
        public virtual IDevices Devices { get; private set; }

        /// <summary>
        /// Gets the IDocs.
        /// </summary>
        public virtual IDocs Docs { get; private set; }

        /// <summary>
        /// Gets the IDocumentos.
        /// </summary>
        public virtual IDocumentos Documentos { get; private set; }

        /// <summary>
        /// Gets the IFactE.
        /// </summary>
        public virtual IFactE FactE { get; private set; }

        /// <summary>
        /// Gets the IGestor.
        /// </summary>
        public virtual IGestor Gestor { get; private set; }

        /// <summary>
        /// Gets the IHotel.
        /// </summary>
        public virtual IHotel Hotel { get; private set; }

        /// <summary>
        /// Gets the IHubs.
        /// </summary>
        public virtual IHubs Hubs { get; private set; }

        /// <summary>
        /// Gets the IItems.
        /// </summary>
        public virtual IItems Items { get; private set; }

        /// <summary>
        /// Gets the IPerson.
        /// </summary>
        public virtual IPerson Person { get; private set; }

        /// <summary>
        /// Gets the IPrinting.
        /// </summary>
        public virtual IPrinting Printing { get; private set; }

        /// <summary>
        /// Gets the IQuickSearch.
        /// </summary>
        public virtual IQuickSearch QuickSearch { get; private set; }

        /// <summary>
        /// Gets the ISecurity.
        /// </summary>
        public virtual ISecurity Security { get; private set; }

        /// <summary>
        /// Gets the ITesoreria.
        /// </summary>
        public virtual ITesoreria Tesoreria { get; private set; }

        /// <summary>
        /// Gets the IUbicaciones.
        /// </summary>
        public virtual IUbicaciones Ubicaciones { get; private set; }

        /// <summary>
        /// Initializes a new instance of the EvvaRexWebApiService class.
        /// </summary>
        /// <param name='httpClient'>
        /// HttpClient to be used
        /// </param>
        /// <param name='disposeHttpClient'>
        /// True: will dispose the provided httpClient on calling EvvaRexWebApiService.Dispose(). False: will not dispose provided httpClient</param>
        public EvvaRexWebApiService(HttpClient httpClient, bool disposeHttpClient) : base(httpClient, disposeHttpClient)
        {
            // Every constructor must call Initialize so the operation groups and JSON settings
            // exist before any request is made.
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the EvvaRexWebApiService class.
        /// </summary>
        /// <param name='handlers'>
        /// Optional. The delegating handlers to add to the http client pipeline.
        /// </param>
        public EvvaRexWebApiService(params DelegatingHandler[] handlers) : base(handlers)
        {
            // Initialize runs here and also sets the default BaseUri.
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the EvvaRexWebApiService class.
        /// </summary>
        /// <param name='rootHandler'>
        /// Optional. The http client handler used to handle http transport.
        /// </param>
        /// <param name='handlers'>
        /// Optional. The delegating handlers to add to the http client pipeline.
        /// </param>
        public EvvaRexWebApiService(HttpClientHandler rootHandler, params DelegatingHandler[] handlers) : base(rootHandler, handlers)
        {
            // Same setup as the handler-only constructor, but with a caller-supplied root
            // transport handler.
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the EvvaRexWebApiService class.
        /// </summary>
        /// <param name='baseUri'>
        /// Optional. The base URI of the service.
        /// </param>
        /// <param name='handlers'>
        /// Optional. The delegating handlers to add to the http client pipeline.
        /// </param>
        public EvvaRexWebApiService(System.Uri baseUri, params DelegatingHandler[] handlers) : this(handlers)
        {
            // The overloads that take baseUri reject null. The others fall back to the default
            // address set in Initialize.
            if (baseUri == null)
            {
                throw new System.ArgumentNullException("baseUri");
            }
            // Runs after this(handlers) has already called Initialize, so this value replaces the
            // default set there. Initialize must never run after this line.
            BaseUri = baseUri;
        }

        /// <summary>
        /// Initializes a new instance of the EvvaRexWebApiService class.
        /// </summary>
        /// <param name='baseUri'>
        /// Optional. The base URI of the service.
        /// </param>
        /// <param name='rootHandler'>
        /// Optional. The http client handler used to handle http transport.
        /// </param>
        /// <param name='handlers'>
        /// Optional. The delegating handlers to add to the http client pipeline.
        /// </param>
        public EvvaRexWebApiService(System.Uri baseUri, HttpClientHandler rootHandler, params DelegatingHandler[] handlers) : this(rootHandler, handlers)
        {
            // Same null guard as the baseUri-and-handlers constructor.
            if (baseUri == null)
            {
                throw new System.ArgumentNullException("baseUri");
            }
            // Also overrides the default, because the chained constructor has already run
            // Initialize.
            BaseUri = baseUri;
        }

        /// <summary>
        /// Initializes client properties.
        /// </summary>
        private void Initialize()
        {
            // Each group receives this instance and shares its HttpClient, BaseUri and JSON
            // settings.
            Config = new Config(this);
            Devices = new Devices(this);
            Docs = new Docs(this);
            Documentos = new Documentos(this);
            FactE = new FactE(this);
            Gestor = new Gestor(this);
            Hotel = new Hotel(this);
            Hubs = new Hubs(this);
            Items = new Items(this);
            Person = new Person(this);
            Printing = new Printing(this);
            QuickSearch = new QuickSearch(this);
            Security = new Security(this);
            Tesoreria = new Tesoreria(this);
            Ubicaciones = new Ubicaciones(this);
            // Default address used when no baseUri is given. Constructors that take a baseUri
            // assign theirs afterwards.
            BaseUri = new System.Uri("http://localhost:58253");
            // Outgoing JSON is indented ISO-8601, with dates converted to UTC and null properties
            // left out. TimeSpan values are written as ISO-8601 durations, so one hour and thirty
            // minutes becomes "PT1H30M".
            SerializationSettings = new JsonSerializerSettings
            {
                Formatting = Newtonsoft.Json.Formatting.Indented,
                DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                DateTimeZoneHandling = Newtonsoft.Json.DateTimeZoneHandling.Utc,
                NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore,
                ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Serialize,
                ContractResolver = new Microsoft.Rest.Serialization.ReadOnlyJsonContractResolver(),
                Converters = new List<Newtonsoft.Json.JsonConverter>
                    {
                        new Microsoft.Rest.Serialization.Iso8601TimeSpanConverter()
                    }
            };
            // Incoming JSON matches the outgoing settings except for formatting, which only
            // matters when writing. Dates are read as UTC, and ISO-8601 durations are parsed back
            // into TimeSpan values.
            DeserializationSettings = new JsonSerializerSettings
            {
                DateFormatHandling = Newtonsoft.Json.DateFormatHandling.IsoDateFormat,
                DateTimeZoneHandling = Newtonsoft.Json.DateTimeZoneHandling.Utc,
                NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore,
                ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Serialize,
                ContractResolver = new Microsoft.Rest.Serialization.ReadOnlyJsonContractResolver(),
                Converters = new List<Newtonsoft.Json.JsonConverter>
                    {
                        new Microsoft.Rest.Serialization.Iso8601TimeSpanConverter()
                    }
            };
        }
    }
}
