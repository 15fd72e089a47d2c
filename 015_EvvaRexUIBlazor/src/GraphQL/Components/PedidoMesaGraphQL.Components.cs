/*
 * Wraps each of the client's ten queries and three subscriptions in a Razor component that hands
 * live results to its base class. Every component gets its operation object through Blazor
 * injection, exposes the operation's variables as component parameters and passes them in order to
 * Watch. The observable that Watch returns goes to the base class's Subscribe. Query components
 * derive from UseQuery and also pass the inherited Strategy, while subscription components derive
 * from UseSubscription and pass no variables. Both lifecycle overrides make the same Watch call,
 * so the watch is set up at first render and rebuilt from current parameter values on every later
 * parameter update.
 */
using global::Microsoft.AspNetCore.Components;
using global::StrawberryShake;
using global::StrawberryShake.Razor;

namespace EvvaRex.UI.Blazor.GraphQL.Components
{
    /// <summary>
    /// Watches the GetGruposUbicaciones query filtered by Tipo. Every class below repeats this
    /// shape: an injected Operation, parameters that mirror the query's variables, and two
    /// lifecycle overrides with the same body.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class UseGetGruposUbicaciones : global::StrawberryShake.Razor.UseQuery<global::EvvaRex.UI.Blazor.GraphQL.IGetGruposUbicacionesResult>
    {
        /// <summary>
        /// Blazor fills [Inject] properties before any lifecycle method runs, so Operation is set
        /// by the time OnInitialized reads it, and default! only silences the nullable warning. The
        /// type is the concrete query class, so that class itself must be resolvable from the
        /// service container, not just its interface.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.Inject]
        internal global::EvvaRex.UI.Blazor.GraphQL.GetGruposUbicacionesQuery Operation { get; set; } = default!;

        /// <summary>
        /// Nullable; when the parent leaves it unset, null is passed to Watch as it is.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.Parameter]
        public string? Tipo { get; set; }

        /// <summary>
        /// Runs once per component instance. On the first render Blazor then also calls
        /// OnParametersSet, so both overrides call Subscribe with the same values.
        /// </summary>
        protected override void OnInitialized()
        {
            Subscribe(Operation.Watch(Tipo, Strategy));
        }

        /// <summary>
        /// Runs whenever the parent supplies parameters, so the watch is rebuilt from current
        /// values: if Tipo goes from "A" to "B", the next Subscribe receives an observable built
        /// with "B".
        /// </summary>
        protected override void OnParametersSet()
        {
            Subscribe(Operation.Watch(Tipo, Strategy));
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class UseGetUbicacionesByType : global::StrawberryShake.Razor.UseQuery<global::EvvaRex.UI.Blazor.GraphQL.IGetUbicacionesByTypeResult>
    {
        [global::Microsoft.AspNetCore.Components.Inject]
        internal global::EvvaRex.UI.Blazor.GraphQL.GetUbicacionesByTypeQuery Operation { get; set; } = default!;

        [global::Microsoft.AspNetCore.Components.Parameter]
        public string? Tipo { get; set; }

        protected override void OnInitialized()
        {
            Subscribe(Operation.Watch(Tipo, Strategy));
        }

        protected override void OnParametersSet()
        {
            Subscribe(Operation.Watch(Tipo, Strategy));
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class UseGetDetalleUbicacion : global::StrawberryShake.Razor.UseQuery<global::EvvaRex.UI.Blazor.GraphQL.IGetDetalleUbicacionResult>
    {
        [global::Microsoft.AspNetCore.Components.Inject]
        internal global::EvvaRex.UI.Blazor.GraphQL.GetDetalleUbicacionQuery Operation { get; set; } = default!;

        /// <summary>
        /// A plain int, so when the parent omits it Id stays 0 and 0 is sent as the query variable.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.Parameter]
        public int Id { get; set; } = default!;

        protected override void OnInitialized()
        {
            Subscribe(Operation.Watch(Id, Strategy));
        }

        protected override void OnParametersSet()
        {
            Subscribe(Operation.Watch(Id, Strategy));
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class UseGetOrderById : global::StrawberryShake.Razor.UseQuery<global::EvvaRex.UI.Blazor.GraphQL.IGetOrderByIdResult>
    {
        [global::Microsoft.AspNetCore.Components.Inject]
        internal global::EvvaRex.UI.Blazor.GraphQL.GetOrderByIdQuery Operation { get; set; } = default!;

        /// <summary>
        /// Declared non-nullable, but default! means it stays null if the parent never sets it, and
        /// that null reaches Watch.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.Parameter]
        public string IdDoc { get; set; } = default!;

        [global::Microsoft.AspNetCore.Components.Parameter]
        public int IdUbicacion { get; set; } = default!;

        protected override void OnInitialized()
        {
            // Arguments are positional and follow the Watch signature: IdDoc, then IdUbicacion,
            // then Strategy. IdDoc is a string and IdUbicacion an int, so swapping them fails to
            // compile.
            Subscribe(Operation.Watch(IdDoc, IdUbicacion, Strategy));
        }

        protected override void OnParametersSet()
        {
            Subscribe(Operation.Watch(IdDoc, IdUbicacion, Strategy));
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class UseGetCatalogoItems : global::StrawberryShake.Razor.UseQuery<global::EvvaRex.UI.Blazor.GraphQL.IGetCatalogoItemsResult>
    {
        [global::Microsoft.AspNetCore.Components.Inject]
        internal global::EvvaRex.UI.Blazor.GraphQL.GetCatalogoItemsQuery Operation { get; set; } = default!;

        /// <summary>
        /// GetCatalogoItems has no variables, so only Strategy is passed. A parameter update
        /// rebuilds the watch with the same arguments unless Strategy changed.
        /// </summary>
        protected override void OnInitialized()
        {
            Subscribe(Operation.Watch(Strategy));
        }

        protected override void OnParametersSet()
        {
            Subscribe(Operation.Watch(Strategy));
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class UseGetComandaPrintAlerts : global::StrawberryShake.Razor.UseQuery<global::EvvaRex.UI.Blazor.GraphQL.IGetComandaPrintAlertsResult>
    {
        [global::Microsoft.AspNetCore.Components.Inject]
        internal global::EvvaRex.UI.Blazor.GraphQL.GetComandaPrintAlertsQuery Operation { get; set; } = default!;

        protected override void OnInitialized()
        {
            Subscribe(Operation.Watch(Strategy));
        }

        protected override void OnParametersSet()
        {
            Subscribe(Operation.Watch(Strategy));
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class UseOnUbicacionChanged : global::StrawberryShake.Razor.UseSubscription<global::EvvaRex.UI.Blazor.GraphQL.IOnUbicacionChangedResult>
    {
        /// <summary>
        /// Subscriptions are injected the same way as queries, but this class derives from
        /// UseSubscription rather than UseQuery.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.Inject]
        internal global::EvvaRex.UI.Blazor.GraphQL.OnUbicacionChangedSubscription Operation { get; set; } = default!;

        protected override void OnInitialized()
        {
            // The subscription takes no variables, and its one Watch argument is passed as null,
            // so no Strategy from the component reaches it.
            Subscribe(Operation.Watch(null));
        }

        protected override void OnParametersSet()
        {
            Subscribe(Operation.Watch(null));
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class UseOnComandaPrintAlertChanged : global::StrawberryShake.Razor.UseSubscription<global::EvvaRex.UI.Blazor.GraphQL.IOnComandaPrintAlertChangedResult>
    {
        [global::Microsoft.AspNetCore.Components.Inject]
        internal global::EvvaRex.UI.Blazor.GraphQL.OnComandaPrintAlertChangedSubscription Operation { get; set; } = default!;

        protected override void OnInitialized()
        {
            // Same null-argument watch as UseOnUbicacionChanged, here for the print-alert
            // subscription.
            Subscribe(Operation.Watch(null));
        }

        protected override void OnParametersSet()
        {
            Subscribe(Operation.Watch(null));
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class UseOnComandaPrintStatusChanged : global::StrawberryShake.Razor.UseSubscription<global::EvvaRex.UI.Blazor.GraphQL.IOnComandaPrintStatusChangedResult>
    {
        [global::Microsoft.AspNetCore.Components.Inject]
        internal global::EvvaRex.UI.Blazor.GraphQL.OnComandaPrintStatusChangedSubscription Operation { get; set; } = default!;

        protected override void OnInitialized()
        {
            Subscribe(Operation.Watch(null));
        }

        protected override void OnParametersSet()
        {
            Subscribe(Operation.Watch(null));
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class UseParkingOpenPedidoByStrIdDocumento : global::StrawberryShake.Razor.UseQuery<global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByStrIdDocumentoResult>
    {
        [global::Microsoft.AspNetCore.Components.Inject]
        internal global::EvvaRex.UI.Blazor.GraphQL.ParkingOpenPedidoByStrIdDocumentoQuery Operation { get; set; } = default!;

        /// <summary>
        /// Non-nullable by declaration yet null when omitted, like IdDoc in UseGetOrderById.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.Parameter]
        public string StrIdDocumento { get; set; } = default!;

        [global::Microsoft.AspNetCore.Components.Parameter]
        public string? StrIdDocumentoPos { get; set; }

        /// <summary>
        /// Nullable decimal, so an omitted value is sent as null rather than 0.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.Parameter]
        public decimal? NumMontoCompraPreview { get; set; }

        protected override void OnInitialized()
        {
            // Order matters: StrIdDocumento, StrIdDocumentoPos, NumMontoCompraPreview, Strategy.
            // The first two are both strings, so swapping them would still compile and send each
            // value in the other's slot.
            Subscribe(Operation.Watch(StrIdDocumento, StrIdDocumentoPos, NumMontoCompraPreview, Strategy));
        }

        protected override void OnParametersSet()
        {
            Subscribe(Operation.Watch(StrIdDocumento, StrIdDocumentoPos, NumMontoCompraPreview, Strategy));
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class UseParkingOpenPedidoByPlate : global::StrawberryShake.Razor.UseQuery<global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenPedidoByPlateResult>
    {
        [global::Microsoft.AspNetCore.Components.Inject]
        internal global::EvvaRex.UI.Blazor.GraphQL.ParkingOpenPedidoByPlateQuery Operation { get; set; } = default!;

        [global::Microsoft.AspNetCore.Components.Parameter]
        public string Plate { get; set; } = default!;

        [global::Microsoft.AspNetCore.Components.Parameter]
        public string? StrIdDocumentoPos { get; set; }

        [global::Microsoft.AspNetCore.Components.Parameter]
        public decimal? NumMontoCompraPreview { get; set; }

        protected override void OnInitialized()
        {
            // Same argument layout as UseParkingOpenPedidoByStrIdDocumento, with Plate in the
            // first slot. Plate and StrIdDocumentoPos are both strings, so the compiler does not
            // check their order.
            Subscribe(Operation.Watch(Plate, StrIdDocumentoPos, NumMontoCompraPreview, Strategy));
        }

        protected override void OnParametersSet()
        {
            Subscribe(Operation.Watch(Plate, StrIdDocumentoPos, NumMontoCompraPreview, Strategy));
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class UseParkingOpenSessions : global::StrawberryShake.Razor.UseQuery<global::EvvaRex.UI.Blazor.GraphQL.IParkingOpenSessionsResult>
    {
        [global::Microsoft.AspNetCore.Components.Inject]
        internal global::EvvaRex.UI.Blazor.GraphQL.ParkingOpenSessionsQuery Operation { get; set; } = default!;

        [global::Microsoft.AspNetCore.Components.Parameter]
        public string? PlateContains { get; set; }

        /// <summary>
        /// Skip and Take both default to 0 when the parent omits them, so Watch then receives Skip
        /// 0 and Take 0.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.Parameter]
        public int Skip { get; set; } = default!;

        [global::Microsoft.AspNetCore.Components.Parameter]
        public int Take { get; set; } = default!;

        protected override void OnInitialized()
        {
            Subscribe(Operation.Watch(PlateContains, Skip, Take, Strategy));
        }

        protected override void OnParametersSet()
        {
            Subscribe(Operation.Watch(PlateContains, Skip, Take, Strategy));
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class UseGetUserPreference : global::StrawberryShake.Razor.UseQuery<global::EvvaRex.UI.Blazor.GraphQL.IGetUserPreferenceResult>
    {
        [global::Microsoft.AspNetCore.Components.Inject]
        internal global::EvvaRex.UI.Blazor.GraphQL.GetUserPreferenceQuery Operation { get; set; } = default!;

        /// <summary>
        /// IdPreferencia defaults to 0 when omitted while PrefKey stays null. Both go to Watch in
        /// that order, ahead of Strategy.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.Parameter]
        public int IdPreferencia { get; set; } = default!;

        [global::Microsoft.AspNetCore.Components.Parameter]
        public string? PrefKey { get; set; }

        protected override void OnInitialized()
        {
            Subscribe(Operation.Watch(IdPreferencia, PrefKey, Strategy));
        }

        protected override void OnParametersSet()
        {
            Subscribe(Operation.Watch(IdPreferencia, PrefKey, Strategy));
        }
    }
}
