/*
 * Renders the side navigation as a Radzen panel menu with fixed routes, a catalog entry, an
 * optional install entry, and either login or logout. Entries with a Value are handled in code by
 * OnMenuClick, while entries with a Path navigate by themselves; either way, the parent is told
 * through OnNavigate. Catalog load state and authentication changes arrive as events subscribed at
 * initialization, and each one triggers a re-render. After the first render, the component
 * registers itself with the page script so it learns when app installation becomes possible.
 * Dispose removes both subscriptions and releases that script reference.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using EvvaRex.Modelos.Shared.Contracts;
using EvvaRex.UI.Blazor.Services;
using Radzen;
using Radzen.Blazor;

namespace EvvaRex.UI.Blazor.Components.Layout;

public class AppNavSidebar : ComponentBase, IDisposable
{
    [Parameter] public bool SidebarExpanded { get; set; }
    [Parameter] public EventCallback OnNavigate { get; set; }

    /// <summary>
    /// OnMenuClick matches these values with an ordinal comparison. Any clicked item without one of
    /// them falls through to OnNavigate.
    /// </summary>
    private const string CatalogMenuValue = "catalog";
    private const string LogoutMenuValue = "logout";
    private const string InstallAppMenuValue = "install-app";

    [Inject] private IJSRuntime JS { get; set; } = null!;
    [Inject] private AuthenticationStateProvider AuthenticationStateProvider { get; set; } = null!;
    [Inject] private IAuthService AuthService { get; set; } = null!;
    [Inject] private VldHelperService VldHelperService { get; set; } = null!;
    [Inject] private ICatalogService CatalogService { get; set; } = null!;
    [Inject] private ICatalogCache CatalogCache { get; set; } = null!;
    [Inject] private NavigationManager NavigationManager { get; set; } = null!;

    private bool isAuthenticated;
    private bool pwaInstallAvailable;
    /// <summary>
    /// Created once after the first render and disposed in Dispose. The script uses it to call
    /// OnInstallAvailabilityChanged.
    /// </summary>
    private DotNetObjectReference<AppNavSidebar>? pwaInstallDotNetRef;

    /// <summary>
    /// Shape of the object returned by the install prompt script call; only Outcome is read.
    /// </summary>
    private sealed class InstallPromptResult
    {
        public string? Outcome { get; set; }
    }

    private string PreferenciasPath => NavigationReturn.BuildPreferenciasPath(NavigationManager);

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<RadzenPanelMenu>(0);
        builder.AddComponentParameter(1, "Click", EventCallback.Factory.Create<MenuItemEventArgs>(this, OnMenuClick));
        builder.AddComponentParameter(2, "ShowArrow", false);
        builder.AddComponentParameter(3, "Style", "width: 100%;");
        // A collapsed sidebar shows icons only, and an expanded one shows icon and text.
        builder.AddComponentParameter(4, "DisplayStyle", SidebarExpanded ? MenuItemDisplayStyle.IconAndText : MenuItemDisplayStyle.Icon);
        builder.AddComponentParameter(5, "ChildContent", (RenderFragment)BuildMenuItems);
        builder.CloseComponent();
    }

    private void BuildMenuItems(RenderTreeBuilder menu)
    {
        menu.OpenComponent<RadzenPanelMenuItem>(0);
        menu.AddComponentParameter(1, "Text", "Mesas");
        menu.AddComponentParameter(2, "Icon", "table_restaurant");
        menu.AddComponentParameter(3, "Path", "/ubicacionselector");
        menu.CloseComponent();

        menu.OpenComponent<RadzenPanelMenuItem>(4);
        menu.AddComponentParameter(5, "Text", "Parqueadero");
        menu.AddComponentParameter(6, "Icon", "local_parking");
        menu.AddComponentParameter(7, "Path", "/parking");
        menu.CloseComponent();

        menu.OpenComponent<RadzenPanelMenuItem>(8);
        menu.AddComponentParameter(9, "Text", CatalogMenuText);
        menu.AddComponentParameter(10, "Icon", CatalogMenuIcon);
        menu.AddComponentParameter(11, "Value", (object)CatalogMenuValue);
        menu.CloseComponent();

        menu.OpenComponent<RadzenPanelMenuItem>(12);
        menu.AddComponentParameter(13, "Text", "Preferencias");
        menu.AddComponentParameter(14, "Icon", "settings");
        menu.AddComponentParameter(15, "Path", PreferenciasPath);
        menu.CloseComponent();

        // The optional and mutually exclusive items use their own sequence numbers, so the render
        // diff can tell them apart when these flags change.
        if (pwaInstallAvailable)
        {
            menu.OpenComponent<RadzenPanelMenuItem>(16);
            menu.AddComponentParameter(17, "Text", "Instalar app");
            menu.AddComponentParameter(18, "Icon", "install_mobile");
            menu.AddComponentParameter(19, "Value", (object)InstallAppMenuValue);
            menu.CloseComponent();
        }

        if (isAuthenticated)
        {
            menu.OpenComponent<RadzenPanelMenuItem>(20);
            menu.AddComponentParameter(21, "Text", "Salir");
            menu.AddComponentParameter(22, "Icon", "logout");
            menu.AddComponentParameter(23, "Value", (object)LogoutMenuValue);
            menu.CloseComponent();
        }
        else
        {
            menu.OpenComponent<RadzenPanelMenuItem>(24);
            menu.AddComponentParameter(25, "Text", "Entrar");
            menu.AddComponentParameter(26, "Icon", "login");
            menu.AddComponentParameter(27, "Path", "/login");
            menu.CloseComponent();
        }
    }

    protected override async Task OnInitializedAsync()
    {
        CatalogCache.LoadStateChanged += OnCatalogLoadStateChanged;
        AuthenticationStateProvider.AuthenticationStateChanged += OnAuthenticationStateChanged;
        await UpdateAuthStateAsync();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Script interop runs only once, after the first render. The explicit StateHasChanged is
        // needed because setting the flag here does not trigger a render by itself.
        if (!firstRender) return;

        pwaInstallDotNetRef = DotNetObjectReference.Create(this);
        await JS.InvokeVoidAsync("evvarexPwa.init", pwaInstallDotNetRef);
        pwaInstallAvailable = await JS.InvokeAsync<bool>("evvarexPwa.isInstallAvailable");
        StateHasChanged();
    }

    [JSInvokable]
    public void OnInstallAvailabilityChanged(bool available)
    {
        // Called from script, possibly outside the renderer's context, so the re-render is
        // marshalled through InvokeAsync and not awaited.
        pwaInstallAvailable = available;
        _ = InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Text and icon follow the cache's load state on every render. Any state not listed gets the
    /// plain label and the default icon.
    /// </summary>
    private string CatalogMenuText => CatalogCache.LoadState switch
    {
        CatalogLoadState.Loading => "Catálogo (cargando...)",
        CatalogLoadState.Loaded => "Catálogo (listo)",
        CatalogLoadState.Failed => "Catálogo (error)",
        _ => "Catálogo"
    };

    private string CatalogMenuIcon => CatalogCache.LoadState switch
    {
        CatalogLoadState.Loading => "hourglass_top",
        CatalogLoadState.Loaded => "inventory",
        CatalogLoadState.Failed => "error_outline",
        _ => "inventory_2"
    };

    private async Task OnMenuClick(MenuItemEventArgs args)
    {
        // A null Value gives null here and matches none of the constants.
        if (string.Equals(args.Value?.ToString(), CatalogMenuValue, StringComparison.Ordinal))
        {
            await OnCatalogMenuClickAsync();
            return;
        }

        if (string.Equals(args.Value?.ToString(), LogoutMenuValue, StringComparison.Ordinal))
        {
            await OnLogoutAsync();
            return;
        }

        if (string.Equals(args.Value?.ToString(), InstallAppMenuValue, StringComparison.Ordinal))
        {
            await OnInstallAppClickAsync();
            return;
        }

        if (OnNavigate.HasDelegate)
            await OnNavigate.InvokeAsync();
    }

    private async Task OnInstallAppClickAsync()
    {
        try
        {
            var result = await JS.InvokeAsync<InstallPromptResult?>("evvarexPwa.promptInstall");

            // Any outcome other than accepted or dismissed, including a null result, is reported
            // as installation not being available in this browser.
            if (result?.Outcome == "accepted")
            {
                VldHelperService.NotificarAdvertencia("Aplicación instalada.", 6000, null);
            }
            else if (result?.Outcome == "dismissed")
            {
                VldHelperService.NotificarAdvertencia("Instalación cancelada.", 6000, null);
            }
            else
            {
                VldHelperService.NotificarAdvertencia("Instalación no disponible en este navegador.", 6000, null);
            }
        }
        catch (Exception ex)
        {
            VldHelperService.NotificarError(ex);
        }
        finally
        {
            // Runs even when the prompt throws, so the parent is told of the click in every case.
            if (OnNavigate.HasDelegate)
                await OnNavigate.InvokeAsync();
        }
    }

    private async Task OnLogoutAsync()
    {
        try
        {
            await AuthService.LogoutAsync();
        }
        catch (Exception ex)
        {
            VldHelperService.NotificarError(ex);
        }
        finally
        {
            // Placed in finally so a failing logout still sends the user to the login page.
            // forceLoad reloads the whole app instead of making an in-app route change.
            NavigationManager.NavigateTo("/login", forceLoad: true);
            if (OnNavigate.HasDelegate)
                await OnNavigate.InvokeAsync();
        }
    }

    /// <summary>
    /// Declared async void because the event expects a void handler. It waits for the new state and
    /// then reads it again through UpdateAuthStateAsync.
    /// </summary>
    private async void OnAuthenticationStateChanged(Task<AuthenticationState> authenticationStateTask)
    {
        await authenticationStateTask;
        await UpdateAuthStateAsync();
    }

    private async Task UpdateAuthStateAsync()
    {
        var authState = await AuthenticationStateProvider.GetAuthenticationStateAsync();
        isAuthenticated = authState.User.Identity?.IsAuthenticated ?? false;
        // Goes through InvokeAsync because this method is also reached from the authentication
        // event, which may not run on the renderer's context.
        await InvokeAsync(StateHasChanged);
    }

    private async Task OnCatalogMenuClickAsync()
    {
        // Without a tenant id, only a warning is shown and no reload is started.
        if (string.IsNullOrEmpty(CatalogCache.CurrentTenantId))
        {
            VldHelperService.NotificarAdvertencia("Inicie sesión para cargar el catálogo.", 6000, null);
            return;
        }

        var msg = CatalogCache.LoadState switch
        {
            CatalogLoadState.Loading => "Recargando catálogo...",
            CatalogLoadState.Loaded => "Recargando catálogo...",
            CatalogLoadState.Failed => "Reintentando cargar el catálogo...",
            _ => "Carga del catálogo iniciada en segundo plano."
        };
        VldHelperService.NotificarAdvertencia(msg, 6000, null);

        // Started without awaiting so OnNavigate fires at once. ReloadCatalogAsync reports its own
        // errors, and the menu label updates through the load state event.
        _ = ReloadCatalogAsync();
        if (OnNavigate.HasDelegate)
            await OnNavigate.InvokeAsync();
    }

    private async Task ReloadCatalogAsync()
    {
        try
        {
            await CatalogService.RefreshAsync();
        }
        catch (Exception ex)
        {
            VldHelperService.NotificarError(ex);
        }
    }

    private void OnCatalogLoadStateChanged()
    {
        // The cache event may fire outside the renderer's context, so the re-render goes through
        // InvokeAsync.
        InvokeAsync(StateHasChanged);
    }

    public void Dispose()
    {
        // Unsubscribing stops the services from calling into this component after it is disposed.
        CatalogCache.LoadStateChanged -= OnCatalogLoadStateChanged;
        AuthenticationStateProvider.AuthenticationStateChanged -= OnAuthenticationStateChanged;
        pwaInstallDotNetRef?.Dispose();
    }
}
