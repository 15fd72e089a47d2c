namespace EvvaRex.Modelos.Shared.Api.AppClient
{
    using System;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Extension methods for Items.
    /// </summary>
    public static class ItemsExtensions
    {
            /// <summary>
            /// Método para consultar un Item por su Id
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='credentials'>
            /// Encriptado de usuario/contraseña/id_empresa/id_aplicacion
            /// </param>
            public static string GetItem(this IItems operations, string credentials, double idItem)
            {
                // Blocks the calling thread until the async call completes. On a thread with a
                // single-threaded synchronization context, such as a UI thread, this can deadlock
                // unless every await below it uses ConfigureAwait(false). Prefer the Async
                // overload where the caller can await.
                return operations.GetItemAsync(credentials, idItem).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Método para consultar un Item por su Id
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='credentials'>
            /// Encriptado de usuario/contraseña/id_empresa/id_aplicacion
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetItemAsync(this IItems operations, string credentials, double idItem, CancellationToken cancellationToken = default(CancellationToken))
            {
                // ConfigureAwait(false) lets the continuation run without the caller's
                // synchronization context, so the blocking GetItem wrapper above does not wait on
                // a context it is itself holding. Passing null sends no custom headers. The using
                // block disposes the HTTP response once the body has been read out.
                using (var _result = await operations.GetItemWithHttpMessagesAsync(credentials, idItem, null, cancellationToken).ConfigureAwait(false))
                {
                    // Only the raw body string is returned, so status and headers are lost here.
                    // Callers that need them must call GetItemWithHttpMessagesAsync directly. The
                    // body is read inside the using block, before the response is disposed.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Método para consultar todas las líneas del business rule igual a la cía
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='credentials'>
            /// Encriptado de usuario/contraseña/id_empresa/id_aplicacion
            /// </param>
            public static string GetLineasBR(this IItems operations, string credentials)
            {
                // Blocking wrapper over GetLineasBRAsync, with the same thread-blocking caveat as
                // GetItem. The credentials string is passed through unchanged.
                return operations.GetLineasBRAsync(credentials).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Método para consultar todas las líneas del business rule igual a la cía
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='credentials'>
            /// Encriptado de usuario/contraseña/id_empresa/id_aplicacion
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetLineasBRAsync(this IItems operations, string credentials, CancellationToken cancellationToken = default(CancellationToken))
            {
                // No item or line filter is sent, only the credentials, so the result covers every
                // line the service returns for those credentials.
                using (var _result = await operations.GetLineasBRWithHttpMessagesAsync(credentials, null, cancellationToken).ConfigureAwait(false))
                {
                    // Read the body before the using block disposes the response.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Método para consultar todas las líneas del business rule igual a la cía
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='credentials'>
            /// Encriptado de usuario/contraseña/id_empresa/id_aplicacion
            /// </param>
            public static string GetGruposBRByLinea(this IItems operations, string credentials, double linea)
            {
                // Blocking wrapper. The linea value is forwarded as a double, so a whole-number id
                // such as 12 travels as 12.0 before the service formats it.
                return operations.GetGruposBRByLineaAsync(credentials, linea).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Método para consultar todas las líneas del business rule igual a la cía
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='credentials'>
            /// Encriptado de usuario/contraseña/id_empresa/id_aplicacion
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetGruposBRByLineaAsync(this IItems operations, string credentials, double linea, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The linea value narrows the groups returned. The summary above repeats the lines
                // query, but this call is keyed by linea.
                using (var _result = await operations.GetGruposBRByLineaWithHttpMessagesAsync(credentials, linea, null, cancellationToken).ConfigureAwait(false))
                {
                    // Read the body before the using block disposes the response.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Método para consultar todas las líneas del business rule igual a la cía
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='credentials'>
            /// Encriptado de usuario/contraseña/id_empresa/id_aplicacion
            /// </param>
            public static string GetItemsBRByGrupo(this IItems operations, string credentials, double grupo)
            {
                // Blocking wrapper over GetItemsBRByGrupoAsync, with the same caveat as GetItem.
                return operations.GetItemsBRByGrupoAsync(credentials, grupo).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Método para consultar todas las líneas del business rule igual a la cía
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='credentials'>
            /// Encriptado de usuario/contraseña/id_empresa/id_aplicacion
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetItemsBRByGrupoAsync(this IItems operations, string credentials, double grupo, CancellationToken cancellationToken = default(CancellationToken))
            {
                // The grupo value selects which items come back. Custom headers are null here as
                // in every call in this class.
                using (var _result = await operations.GetItemsBRByGrupoWithHttpMessagesAsync(credentials, grupo, null, cancellationToken).ConfigureAwait(false))
                {
                    // Read the body before the using block disposes the response.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Método para consultar las especificaciones por item
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='credentials'>
            /// Encriptado de usuario/contraseña/id_empresa/id_aplicacion
            /// </param>
            public static string GetFichaTecnicaProdById(this IItems operations, string credentials, double idItem)
            {
                // Blocking wrapper. The idItem value is a double, like in GetItem.
                return operations.GetFichaTecnicaProdByIdAsync(credentials, idItem).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Método para consultar las especificaciones por item
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='credentials'>
            /// Encriptado de usuario/contraseña/id_empresa/id_aplicacion
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetFichaTecnicaProdByIdAsync(this IItems operations, string credentials, double idItem, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Returns the specification data for one item as raw text. Parsing it is left to
                // the caller.
                using (var _result = await operations.GetFichaTecnicaProdByIdWithHttpMessagesAsync(credentials, idItem, null, cancellationToken).ConfigureAwait(false))
                {
                    // Read the body before the using block disposes the response.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Método para consultar los campos de la ficha técnica del item
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='credentials'>
            /// Encriptado de usuario/contraseña/id_empresa/id_aplicacion
            /// </param>
            public static string GetInMemoryABHCatalog(this IItems operations, string credentials)
            {
                // Blocking wrapper over GetInMemoryABHCatalogAsync, with the same caveat as
                // GetItem.
                return operations.GetInMemoryABHCatalogAsync(credentials).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Método para consultar los campos de la ficha técnica del item
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='credentials'>
            /// Encriptado de usuario/contraseña/id_empresa/id_aplicacion
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetInMemoryABHCatalogAsync(this IItems operations, string credentials, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Takes only credentials, so the same credentials always ask for the same whole
                // catalog.
                using (var _result = await operations.GetInMemoryABHCatalogWithHttpMessagesAsync(credentials, null, cancellationToken).ConfigureAwait(false))
                {
                    // Read the body before the using block disposes the response.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Método para Consultar/Guardar/Eliminar las condiciones de un item por PK
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='credentials'>
            /// Encriptado de usuario/contraseña/id_empresa/id_aplicacion
            /// </param>
            public static string AdminCondicionesItem(this IItems operations, string credentials, string condicionJson, int operation)
            {
                // The operation value picks the action named in the summary (query, save or
                // delete). condicionJson must already be serialized JSON, because it is passed
                // along as a string.
                return operations.AdminCondicionesItemAsync(credentials, condicionJson, operation).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Método para Consultar/Guardar/Eliminar las condiciones de un item por PK
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='credentials'>
            /// Encriptado de usuario/contraseña/id_empresa/id_aplicacion
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> AdminCondicionesItemAsync(this IItems operations, string credentials, string condicionJson, int operation, CancellationToken cancellationToken = default(CancellationToken))
            {
                // One endpoint handles all actions, so a wrong operation value changes data
                // instead of failing. Check the value before calling.
                using (var _result = await operations.AdminCondicionesItemWithHttpMessagesAsync(credentials, condicionJson, operation, null, cancellationToken).ConfigureAwait(false))
                {
                    // Read the body before the using block disposes the response.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Método para consultar la información transaccional del item
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// Un modelo genérico para recibir los parámetros necesarios de cada
            /// Operation
            /// </param>
            public static string GetInfoTransaccionalItem(this IItems operations, string genericModel)
            {
                // Unlike the calls above, this takes no credentials argument. Whatever the service
                // needs has to travel inside genericModel.
                return operations.GetInfoTransaccionalItemAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Método para consultar la información transaccional del item
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// Un modelo genérico para recibir los parámetros necesarios de cada
            /// Operation
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetInfoTransaccionalItemAsync(this IItems operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
            {
                // genericModel is sent as an opaque string. This class never validates or builds
                // it.
                using (var _result = await operations.GetInfoTransaccionalItemWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    // Read the body before the using block disposes the response.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Método para consultar las condiciones de un item por id
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// Un modelo genérico para recibir los parámetros necesarios de cada
            /// Operation
            /// </param>
            public static string GetInfoTransaccionalItemById(this IItems operations, string genericModel)
            {
                // Blocking wrapper. As with GetInfoTransaccionalItem, the item id has to be inside
                // genericModel.
                return operations.GetInfoTransaccionalItemByIdAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Método para consultar las condiciones de un item por id
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// Un modelo genérico para recibir los parámetros necesarios de cada
            /// Operation
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetInfoTransaccionalItemByIdAsync(this IItems operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Read from the same genericModel string as the call above. Only the service-side
                // endpoint differs.
                using (var _result = await operations.GetInfoTransaccionalItemByIdWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    // Read the body before the using block disposes the response.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Método para Revisar los precios anteriores que no coinciden con la
            /// fecha/hora actual por item.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// Un modelo genérico para recibir los parámetros necesarios de cada
            /// Operation
            /// </param>
            public static string RevisarPreciosPorCambiar(this IItems operations, string genericModel)
            {
                // Blocking wrapper over RevisarPreciosPorCambiarAsync, with the same caveat as
                // GetItem.
                return operations.RevisarPreciosPorCambiarAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Método para Revisar los precios anteriores que no coinciden con la
            /// fecha/hora actual por item.
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// Un modelo genérico para recibir los parámetros necesarios de cada
            /// Operation
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> RevisarPreciosPorCambiarAsync(this IItems operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Any item and time selection rides in genericModel. Nothing here adds the current
                // time.
                using (var _result = await operations.RevisarPreciosPorCambiarWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    // Read the body before the using block disposes the response.
                    return _result.Body;
                }
            }

            /// <summary>
            /// Método para consultar los precios asignados a un item sin importar si
            /// ya venció
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// Un modelo genérico para recibir los parámetros necesarios de cada
            /// Operation
            /// </param>
            public static string GetPreciosByItem(this IItems operations, string genericModel)
            {
                // Blocking wrapper over GetPreciosByItemAsync, with the same caveat as GetItem.
                return operations.GetPreciosByItemAsync(genericModel).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Método para consultar los precios asignados a un item sin importar si
            /// ya venció
            /// </summary>
            /// <param name='operations'>
            /// The operations group for this extension method.
            /// </param>
            /// <param name='genericModel'>
            /// Un modelo genérico para recibir los parámetros necesarios de cada
            /// Operation
            /// </param>
            /// <param name='cancellationToken'>
            /// The cancellation token.
            /// </param>
            public static async Task<string> GetPreciosByItemAsync(this IItems operations, string genericModel, CancellationToken cancellationToken = default(CancellationToken))
            {
                // Per the summary, expired prices are included too, so callers must filter by date
                // themselves if they need current prices only.
                using (var _result = await operations.GetPreciosByItemWithHttpMessagesAsync(genericModel, null, cancellationToken).ConfigureAwait(false))
                {
                    // Read the body before the using block disposes the response.
                    return _result.Body;
                }
            }

    }
}
