/*
 * Bundles thirty-one GraphQL operations of the UI behind one IAbhGraphQLClient: ten queries,
 * eighteen mutations and three subscriptions, told apart by the Query, Mutation or Subscription
 * suffix of each interface. The constructor takes one operation object per parameter, rejects any
 * null and stores each object in a readonly field. A get-only property of the same name then hands
 * that field back unchanged. The client does no work of its own: it sends nothing and subscribes
 * to nothing, so every request and every stream comes from the operation object that a caller
 * reads through one of these properties.
 */
using System;
using global::System.Threading;
using global::System.Threading.Tasks;
using global::StrawberryShake;

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// GeneratedCodeAttribute with the tool name StrawberryShake marks the class as tool-generated
    /// code, so analyzers and coverage tools that honour the attribute skip it. The class is not
    /// partial and has no hooks, so there is no place in it for extra behaviour beyond the member
    /// lists.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class AbhGraphQLClient : global::EvvaRex.UI.Blazor.GraphQL.IAbhGraphQLClient
    {
        /// <summary>
        /// Every field is readonly and written exactly once, in the constructor, so a client keeps
        /// the same operation object for its whole life and every caller holding this client shares
        /// it. The fields follow one fixed order, which is also the order of the constructor
        /// parameters and of the properties, so the three lists can be compared line by line.
        /// </summary>
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicacionesQuery _getGruposUbicaciones;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IGetUbicacionesByTypeQuery _getUbicacionesByType;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacionQuery _getDetalleUbicacion;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IGetOrderByIdQuery _getOrderById;
        /// <summary>
        /// _getOrderById and _getCatalogoItems only read. Changes to an order's lines go through
        /// the separate AddItemToOrder, EditItemFromOrder and RemoveItemFromOrder mutations below,
        /// so reading and changing an order never share an object.
        /// </summary>
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItemsQuery _getCatalogoItems;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IAgregarPedidoUbicacionMutation _agregarPedidoUbicacion;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbhMutation _confirmarPedidoAbh;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IImprimirComandaAbhMutation _imprimirComandaAbh;
        /// <summary>
        /// _getComandaPrintAlerts answers one request at a time. The _onComandaPrintAlertChanged
        /// and _onComandaPrintStatusChanged subscriptions further down are separate objects, so a
        /// screen that needs both a starting list and later changes uses the query and a
        /// subscription side by side.
        /// </summary>
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlertsQuery _getComandaPrintAlerts;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrderMutation _addItemToOrder;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrderMutation _editItemFromOrder;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IRemoveItemFromOrderMutation _removeItemFromOrder;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumentoMutation _anularDocumento;
        /// <summary>
        /// There are five Condicion mutations: two carry Detalle in their names and three do not.
        /// Each one is its own field and object, so calling one never runs another.
        /// </summary>
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionToDetalleMutation _addCondicionToDetalle;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IRemoveCondicionFromDetalleMutation _removeCondicionFromDetalle;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IUpdateCondicionMutation _updateCondicion;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IRemoveCondicionMutation _removeCondicion;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionMutation _addCondicion;
        /// <summary>
        /// The three subscription fields are stored and null-checked exactly like the queries and
        /// mutations. The client neither opens nor closes their streams; any stream is started and
        /// ended by the caller through the object itself.
        /// </summary>
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IOnUbicacionChangedSubscription _onUbicacionChanged;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IOnComandaPrintAlertChangedSubscription _onComandaPrintAlertChanged;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IOnComandaPrintStatusChangedSubscription _onComandaPrintStatusChanged;
        /// <summary>
        /// The eight Parking operations follow: three queries (by StrIdDocumento, by plate, and the
        /// open sessions) and five mutations. Parking code therefore reaches the server through
        /// these fields only.
        /// </summary>
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByStrIdDocumentoQuery _parkingOpenPedidoByStrIdDocumento;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByPlateQuery _parkingOpenPedidoByPlate;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenSessionsQuery _parkingOpenSessions;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IParkingSaveCheckInPhotoMutation _parkingSaveCheckInPhoto;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IParkingCheckInMutation _parkingCheckIn;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExitMutation _parkingValidateExit;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPaymentMutation _parkingCollectPayment;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IParkingLinkPosInvoiceMutation _parkingLinkPosInvoice;
        /// <summary>
        /// _getUserPreference and _setUserPreference are separate objects, so reading a preference
        /// and setting one are two independent requests.
        /// </summary>
        private readonly global::EvvaRex.UI.Blazor.GraphQL.IGetUserPreferenceQuery _getUserPreference;
        private readonly global::EvvaRex.UI.Blazor.GraphQL.ISetUserPreferenceMutation _setUserPreference;

        /// <summary>
        /// Every parameter has its own interface type, so passing arguments in the wrong order
        /// fails to compile instead of wiring one operation to another's property. The parameters
        /// can be supplied by a container that resolves each interface or by hand, for example with
        /// test doubles, but all thirty-one must still be non-null.
        /// </summary>
        public AbhGraphQLClient(
            global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicacionesQuery getGruposUbicaciones,
            global::EvvaRex.UI.Blazor.GraphQL.IGetUbicacionesByTypeQuery getUbicacionesByType,
            global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacionQuery getDetalleUbicacion,
            global::EvvaRex.UI.Blazor.GraphQL.IGetOrderByIdQuery getOrderById,
            global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItemsQuery getCatalogoItems,
            global::EvvaRex.UI.Blazor.GraphQL.IAgregarPedidoUbicacionMutation agregarPedidoUbicacion,
            global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbhMutation confirmarPedidoAbh,
            global::EvvaRex.UI.Blazor.GraphQL.IImprimirComandaAbhMutation imprimirComandaAbh,
            global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlertsQuery getComandaPrintAlerts,
            global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrderMutation addItemToOrder,
            global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrderMutation editItemFromOrder,
            global::EvvaRex.UI.Blazor.GraphQL.IRemoveItemFromOrderMutation removeItemFromOrder,
            global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumentoMutation anularDocumento,
            global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionToDetalleMutation addCondicionToDetalle,
            global::EvvaRex.UI.Blazor.GraphQL.IRemoveCondicionFromDetalleMutation removeCondicionFromDetalle,
            global::EvvaRex.UI.Blazor.GraphQL.IUpdateCondicionMutation updateCondicion,
            global::EvvaRex.UI.Blazor.GraphQL.IRemoveCondicionMutation removeCondicion,
            global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionMutation addCondicion,
            global::EvvaRex.UI.Blazor.GraphQL.IOnUbicacionChangedSubscription onUbicacionChanged,
            global::EvvaRex.UI.Blazor.GraphQL.IOnComandaPrintAlertChangedSubscription onComandaPrintAlertChanged,
            global::EvvaRex.UI.Blazor.GraphQL.IOnComandaPrintStatusChangedSubscription onComandaPrintStatusChanged,
            global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByStrIdDocumentoQuery parkingOpenPedidoByStrIdDocumento,
            global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByPlateQuery parkingOpenPedidoByPlate,
            global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenSessionsQuery parkingOpenSessions,
            global::EvvaRex.UI.Blazor.GraphQL.IParkingSaveCheckInPhotoMutation parkingSaveCheckInPhoto,
            global::EvvaRex.UI.Blazor.GraphQL.IParkingCheckInMutation parkingCheckIn,
            global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExitMutation parkingValidateExit,
            global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPaymentMutation parkingCollectPayment,
            global::EvvaRex.UI.Blazor.GraphQL.IParkingLinkPosInvoiceMutation parkingLinkPosInvoice,
            global::EvvaRex.UI.Blazor.GraphQL.IGetUserPreferenceQuery getUserPreference,
            global::EvvaRex.UI.Blazor.GraphQL.ISetUserPreferenceMutation setUserPreference)
        {
            // ?? throw does the null check and the assignment in one expression. A null argument
            // raises ArgumentNullException whose ParamName is that parameter's name, and because
            // the checks run top to bottom, the first null in parameter order is the one reported.
            // For example, with getOrderById and addCondicion both null, the exception names
            // getOrderById and construction stops, so a client with a missing operation is never
            // returned.
            _getGruposUbicaciones = getGruposUbicaciones ??
                throw new global::System.ArgumentNullException(nameof(getGruposUbicaciones));
            _getUbicacionesByType = getUbicacionesByType ??
                throw new global::System.ArgumentNullException(nameof(getUbicacionesByType));
            _getDetalleUbicacion = getDetalleUbicacion ??
                throw new global::System.ArgumentNullException(nameof(getDetalleUbicacion));
            _getOrderById = getOrderById ??
                throw new global::System.ArgumentNullException(nameof(getOrderById));
            _getCatalogoItems = getCatalogoItems ??
                throw new global::System.ArgumentNullException(nameof(getCatalogoItems));
            _agregarPedidoUbicacion = agregarPedidoUbicacion ??
                throw new global::System.ArgumentNullException(nameof(agregarPedidoUbicacion));
            _confirmarPedidoAbh = confirmarPedidoAbh ??
                throw new global::System.ArgumentNullException(nameof(confirmarPedidoAbh));
            _imprimirComandaAbh = imprimirComandaAbh ??
                throw new global::System.ArgumentNullException(nameof(imprimirComandaAbh));
            _getComandaPrintAlerts = getComandaPrintAlerts ??
                throw new global::System.ArgumentNullException(nameof(getComandaPrintAlerts));
            // The order-line mutations get the same check; none of them is optional, even for a
            // caller that only reads orders.
            _addItemToOrder = addItemToOrder ??
                throw new global::System.ArgumentNullException(nameof(addItemToOrder));
            _editItemFromOrder = editItemFromOrder ??
                throw new global::System.ArgumentNullException(nameof(editItemFromOrder));
            _removeItemFromOrder = removeItemFromOrder ??
                throw new global::System.ArgumentNullException(nameof(removeItemFromOrder));
            _anularDocumento = anularDocumento ??
                throw new global::System.ArgumentNullException(nameof(anularDocumento));
            _addCondicionToDetalle = addCondicionToDetalle ??
                throw new global::System.ArgumentNullException(nameof(addCondicionToDetalle));
            _removeCondicionFromDetalle = removeCondicionFromDetalle ??
                throw new global::System.ArgumentNullException(nameof(removeCondicionFromDetalle));
            _updateCondicion = updateCondicion ??
                throw new global::System.ArgumentNullException(nameof(updateCondicion));
            _removeCondicion = removeCondicion ??
                throw new global::System.ArgumentNullException(nameof(removeCondicion));
            _addCondicion = addCondicion ??
                throw new global::System.ArgumentNullException(nameof(addCondicion));
            // Subscriptions are checked just like queries and mutations, so a constructed client
            // always holds all three stream objects.
            _onUbicacionChanged = onUbicacionChanged ??
                throw new global::System.ArgumentNullException(nameof(onUbicacionChanged));
            _onComandaPrintAlertChanged = onComandaPrintAlertChanged ??
                throw new global::System.ArgumentNullException(nameof(onComandaPrintAlertChanged));
            _onComandaPrintStatusChanged = onComandaPrintStatusChanged ??
                throw new global::System.ArgumentNullException(nameof(onComandaPrintStatusChanged));
            _parkingOpenPedidoByStrIdDocumento = parkingOpenPedidoByStrIdDocumento ??
                throw new global::System.ArgumentNullException(nameof(parkingOpenPedidoByStrIdDocumento));
            _parkingOpenPedidoByPlate = parkingOpenPedidoByPlate ??
                throw new global::System.ArgumentNullException(nameof(parkingOpenPedidoByPlate));
            _parkingOpenSessions = parkingOpenSessions ??
                throw new global::System.ArgumentNullException(nameof(parkingOpenSessions));
            _parkingSaveCheckInPhoto = parkingSaveCheckInPhoto ??
                throw new global::System.ArgumentNullException(nameof(parkingSaveCheckInPhoto));
            _parkingCheckIn = parkingCheckIn ??
                throw new global::System.ArgumentNullException(nameof(parkingCheckIn));
            _parkingValidateExit = parkingValidateExit ??
                throw new global::System.ArgumentNullException(nameof(parkingValidateExit));
            _parkingCollectPayment = parkingCollectPayment ??
                throw new global::System.ArgumentNullException(nameof(parkingCollectPayment));
            _parkingLinkPosInvoice = parkingLinkPosInvoice ??
                throw new global::System.ArgumentNullException(nameof(parkingLinkPosInvoice));
            _getUserPreference = getUserPreference ??
                throw new global::System.ArgumentNullException(nameof(getUserPreference));
            // After this last check all thirty-one fields are non-null, which is why none of the
            // properties below checks for null or throws.
            _setUserPreference = setUserPreference ??
                throw new global::System.ArgumentNullException(nameof(setUserPreference));
        }

        /// <summary>
        /// ClientName is static and get-only and equals the class name, so it can be read without
        /// an instance and is the same for every client. It is tied to no field or constructor
        /// argument.
        /// </summary>
        public static string ClientName { get; } = "AbhGraphQLClient";

        /// <summary>
        /// Each property is get-only and returns its field as is. Two reads give the same object,
        /// so callers share that one operation instance, and no caller can swap an operation after
        /// construction. Property names are the field names without the leading underscore and with
        /// a capital first letter.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicacionesQuery GetGruposUbicaciones => _getGruposUbicaciones;

        public global::EvvaRex.UI.Blazor.GraphQL.IGetUbicacionesByTypeQuery GetUbicacionesByType => _getUbicacionesByType;

        public global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacionQuery GetDetalleUbicacion => _getDetalleUbicacion;

        public global::EvvaRex.UI.Blazor.GraphQL.IGetOrderByIdQuery GetOrderById => _getOrderById;

        public global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItemsQuery GetCatalogoItems => _getCatalogoItems;

        public global::EvvaRex.UI.Blazor.GraphQL.IAgregarPedidoUbicacionMutation AgregarPedidoUbicacion => _agregarPedidoUbicacion;

        public global::EvvaRex.UI.Blazor.GraphQL.IConfirmarPedidoAbhMutation ConfirmarPedidoAbh => _confirmarPedidoAbh;

        public global::EvvaRex.UI.Blazor.GraphQL.IImprimirComandaAbhMutation ImprimirComandaAbh => _imprimirComandaAbh;

        public global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlertsQuery GetComandaPrintAlerts => _getComandaPrintAlerts;

        /// <summary>
        /// The three order-line mutations are handed out separately, so a caller that only adds
        /// lines never touches the edit or remove objects.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IAddItemToOrderMutation AddItemToOrder => _addItemToOrder;

        public global::EvvaRex.UI.Blazor.GraphQL.IEditItemFromOrderMutation EditItemFromOrder => _editItemFromOrder;

        public global::EvvaRex.UI.Blazor.GraphQL.IRemoveItemFromOrderMutation RemoveItemFromOrder => _removeItemFromOrder;

        public global::EvvaRex.UI.Blazor.GraphQL.IAnularDocumentoMutation AnularDocumento => _anularDocumento;

        public global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionToDetalleMutation AddCondicionToDetalle => _addCondicionToDetalle;

        public global::EvvaRex.UI.Blazor.GraphQL.IRemoveCondicionFromDetalleMutation RemoveCondicionFromDetalle => _removeCondicionFromDetalle;

        public global::EvvaRex.UI.Blazor.GraphQL.IUpdateCondicionMutation UpdateCondicion => _updateCondicion;

        public global::EvvaRex.UI.Blazor.GraphQL.IRemoveCondicionMutation RemoveCondicion => _removeCondicion;

        public global::EvvaRex.UI.Blazor.GraphQL.IAddCondicionMutation AddCondicion => _addCondicion;

        /// <summary>
        /// The subscription properties hand out the stream objects themselves, not open streams;
        /// nothing is subscribed until a caller uses the returned object.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IOnUbicacionChangedSubscription OnUbicacionChanged => _onUbicacionChanged;

        public global::EvvaRex.UI.Blazor.GraphQL.IOnComandaPrintAlertChangedSubscription OnComandaPrintAlertChanged => _onComandaPrintAlertChanged;

        public global::EvvaRex.UI.Blazor.GraphQL.IOnComandaPrintStatusChangedSubscription OnComandaPrintStatusChanged => _onComandaPrintStatusChanged;

        /// <summary>
        /// The Parking properties return the same operation objects the constructor received, in
        /// the same order as their fields.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByStrIdDocumentoQuery ParkingOpenPedidoByStrIdDocumento => _parkingOpenPedidoByStrIdDocumento;

        public global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByPlateQuery ParkingOpenPedidoByPlate => _parkingOpenPedidoByPlate;

        public global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenSessionsQuery ParkingOpenSessions => _parkingOpenSessions;

        public global::EvvaRex.UI.Blazor.GraphQL.IParkingSaveCheckInPhotoMutation ParkingSaveCheckInPhoto => _parkingSaveCheckInPhoto;

        public global::EvvaRex.UI.Blazor.GraphQL.IParkingCheckInMutation ParkingCheckIn => _parkingCheckIn;

        public global::EvvaRex.UI.Blazor.GraphQL.IParkingValidateExitMutation ParkingValidateExit => _parkingValidateExit;

        public global::EvvaRex.UI.Blazor.GraphQL.IParkingCollectPaymentMutation ParkingCollectPayment => _parkingCollectPayment;

        public global::EvvaRex.UI.Blazor.GraphQL.IParkingLinkPosInvoiceMutation ParkingLinkPosInvoice => _parkingLinkPosInvoice;

        public global::EvvaRex.UI.Blazor.GraphQL.IGetUserPreferenceQuery GetUserPreference => _getUserPreference;

        /// <summary>
        /// SetUserPreference is the last member. Adding an operation takes a field, a constructor
        /// parameter with its null check, and a property, and all three must be kept in step.
        /// </summary>
        public global::EvvaRex.UI.Blazor.GraphQL.ISetUserPreferenceMutation SetUserPreference => _setUserPreference;
    }
}
