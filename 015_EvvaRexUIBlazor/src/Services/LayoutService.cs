/*
 * Holds shell-level UI state for a Blazor layout, such as the busy overlay, nav and menu bar
 * visibility, page title and icon, and floating action buttons. Each change is announced through
 * events that components subscribe to. Once Initialize hooks navigation, every location change
 * maps the path to a title through _routeTitles and pushes it with SetTitle. The service listens
 * to each floating button's PropertyChanged so an "IsGrowing" change reaches AnimateCallback, and
 * Dispose detaches both the navigation and button handlers. Reload refreshes authentication in the
 * background, rebuilds the NavMenuService options and then navigates.
 */
using System.ComponentModel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Contracts;
using EvvaRex.UI.Blazor.Models;

namespace EvvaRex.UI.Blazor.Services;

public class LayoutService : IDisposable
{
    /// <summary>
    /// Raised by Bussy and NotBussy with the current AwaitingMessage; NotBussy leaves the last
    /// message in place, so listeners should check State rather than the text.
    /// </summary>
    public event Action<string>? OnChange;
    /// <summary>
    /// Raised by nav show/hide and also by SetTitle and SetIcon, so title and icon changes reach
    /// listeners through this event.
    /// </summary>
    public event Action? OnHideChange;
    public event Action? OnShowFloating;
    public event Action? OnHideFloating;

    public event Action? OnMenu;

    public List<FloatingModel> FloatingButtons { get; set; } = new List<FloatingModel>();
    /// <summary>
    /// Receives the button whose IsGrowing property changed; while it is null, those changes are
    /// ignored.
    /// </summary>
    public Action<FloatingModel>? AnimateCallback { get; set; }
    private readonly NavMenuService _navMenuService;

    private readonly NavigationManager _navigationManager;
    private readonly IAuthService _authServiceClient;
    public string? AwaitingMessage { get; set; }
    /// <summary>
    /// True from Bussy until NotBussy.
    /// </summary>
    public bool State { get; set; }
    public bool Hide { get; set; }

    public string? Icon { get; set; }
    public string? Title { get; set; }

    public bool CollapseMenuBar { get; set; }

    // rutas → títulos. La coincidencia es por prefijo del path (case-insensitive), tomando la más específica.
    private static readonly Dictionary<string, string> _routeTitles =
        new(StringComparer.OrdinalIgnoreCase)
    {
        { "/login",                         "Ingreso / Validación de usuarios" },
        { "/logout",                        "Cerrando sesión" },
        { "/",                              "Inicio" },

        { "/gruposubicaciones",             "Grupos de ubicaciones" },
        { "/ubicacionselector",             "Seleccionar ubicación" },
        { "/selectorubicaciones",           "Seleccionar ubicación" },
        { "/preferencias",                  "Preferencias" },

        { "/parking",                       "Parqueadero" },
        { "/parking/check-in",              "Parqueadero — Ingreso" },
        { "/parking/exit",                  "Parqueadero — Salida" },
        { "/parking/session",               "Parqueadero — Sesiones abiertas" },
    };

    public LayoutService(
        NavMenuService navMenuService,
        NavigationManager navigationManager,
        IAuthService authServiceClient
    )
    {
        this._navMenuService = navMenuService;
        this._navigationManager = navigationManager;

        _authServiceClient = authServiceClient;
    }

    /// <summary>
    /// Subscribes to LocationChanged; call it once per instance, since each call adds another
    /// handler, and pair it with Dispose.
    /// </summary>
    public void Initialize()
    {
        _navigationManager.LocationChanged += OnLocationChanged;
    }
    private void OnLocationChanged(object? sender, LocationChangedEventArgs e)
    {
        // AbsolutePath drops the query and fragment; trimming the trailing slash lets "/parking/"
        // hit the "/parking" key, and the root "/" trims to empty, hence the reset below.
        var relativePath = new Uri(e.Location).AbsolutePath.TrimEnd('/');
        if (relativePath.Length == 0)
        {
            relativePath = "/";
        }
        // An exact match, case-insensitive through the dictionary comparer, wins and skips the
        // prefix scan.
        if (_routeTitles.TryGetValue(relativePath, out var titleRoot)) { SetTitle(titleRoot); return; }

        // Coincidencia por prefijo: "/parking/session/123" → "/parking/session".
        // Entre varios, tomamos el más largo (más específico).
        string? bestKey = null;
        foreach (var kv in _routeTitles)
        {
            // "/" is excluded because every path starts with it, so a path with no other matching
            // key leaves the previous title unchanged.
            if (relativePath.StartsWith(kv.Key, StringComparison.OrdinalIgnoreCase)
                && kv.Key != "/"
                && (bestKey is null || kv.Key.Length > bestKey.Length))
            {
                bestKey = kv.Key;
            }
        }
        if (bestKey is not null)
        {
            SetTitle(_routeTitles[bestKey]);
        }
    }
    public void HideMenuBar()
    {
        this.CollapseMenuBar = true;
        this.OnMenuChanged();
    }

    public void ShowMenuBar()
    {
        this.CollapseMenuBar = false;
        this.OnMenuChanged();
    }
    public void HideNav()
    {
        this.Hide = true;
        this.NotifyHideChanged();
    }

    public void ShowNav()
    {
        this.Hide = false;
        this.NotifyHideChanged();
    }
    /// <summary>
    /// Sets the message and State before raising OnChange once, so listeners read both values
    /// already updated.
    /// </summary>
    public void Bussy(string awaitingMessage = "Esperando ....")
    {
        this.AwaitingMessage = awaitingMessage;
        this.State = true;
        this.NotifyStateChanged();
    }

    public void SetIcon(string path)
    {
        this.Icon = path;
        this.NotifyHideChanged();
    }

    public void SetTitle(string title)
    {
        this.Title = title;
        this.NotifyHideChanged();
    }

    public void NotBussy()
    {
        this.State = false;
        this.NotifyStateChanged();
    }
    private void NotifyStateChanged() => OnChange?.Invoke(this.AwaitingMessage);
    private void NotifyHideChanged() => OnHideChange?.Invoke();
    private void OnMenuChanged() => OnMenu?.Invoke();
    /// <summary>
    /// Returns an empty string for a null asset instead of building an icon path.
    /// </summary>
    public string GetImageSrc(string? asset)
    {
        if (asset is null)
        {
            return string.Empty;
        }
        return AssetsExtensions.GetPath(AssetType.Icon, asset);
    }
    /// <summary>
    /// Returns at once; the work runs on Task.Run and its outcome shows only in the menu contents
    /// and the final navigation.
    /// </summary>
    public void Reload(string user, string page = "/")
    {
        Task.Run(async () =>
        {
            try
            {
                Validable validable = new();
                // The login is refreshed before Authenticated is asked, so the check sees the
                // refreshed session.
                await this._authServiceClient.RefreshLoginAsync();
                var authenticated = await this._authServiceClient.Authenticated();
                if (authenticated)
                {
                    var controlPanelResult = await this._authServiceClient.GetControlPanel();
                    if (controlPanelResult.IsValid)
                    {
                        var controlPanelResponse = controlPanelResult.GetResponseObject<ControlPanel>()!;
                        // Only the first group's options are used; a response with no groups
                        // throws in First(), and the catch then clears the menu.
                        this._navMenuService.ReplaceOptions(controlPanelResponse.Grupos.First().Opciones.ToList());
                    }
                }
                else
                {
                    // An unauthenticated user is sent to login with an empty menu, whatever page
                    // was requested.
                    page = "/login";
                    this._navMenuService.ReplaceOptions([]);
                }
            }
            catch (Exception)
            {
                this._navMenuService.ReplaceOptions([]);
            }
            finally
            {
                try
                {
                    // Runs in finally, so navigation happens after success, failed authentication
                    // and exceptions alike; a failure to navigate is swallowed.
                    this._navigationManager.NavigateTo(page, forceLoad: false, replace: false);
                }
                catch (Exception)
                {

                }
            }
        });
    }
    /// <summary>
    /// Moves the PropertyChanged handler from the old buttons to the new list, so only current
    /// buttons drive AnimateCallback; OnShowFloating is not raised here.
    /// </summary>
    public void ShowFloatingButton(List<FloatingModel> buttons)
{
        foreach (var  b in this.FloatingButtons)
        {
            b.PropertyChanged -= FloatingButtonAnimateChanged;
        }
        this.FloatingButtons = buttons;
        foreach (var  b in this.FloatingButtons)
        {
            b.PropertyChanged += FloatingButtonAnimateChanged;
        }
    }

    private void FloatingButtonAnimateChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Filters by property name, so only "IsGrowing" notifications reach the callback.
        if (e.PropertyName == "IsGrowing" && sender is FloatingModel model)
        {
            if (this.AnimateCallback != null)
            {
                this.AnimateCallback(model);
            }
        }
    }

    public void HideFloatingButton()
    {
        // Raised before the list is replaced, so handlers still see the old buttons.
        this.OnHideFloating?.Invoke();
        this.FloatingButtons = new List<FloatingModel>();
    }
    public void DisableFloating(int key)
    {
        // The first button with the key is used; an unknown key returns without raising
        // OnShowFloating, as in each key-based method below.
        var floatingButton = this.FloatingButtons.Where(x => x.Key == key).FirstOrDefault();
        if (floatingButton is null)
        {
            return;
        }

        floatingButton.Disabled = true;
        floatingButton.IsGrowing = false;
        this.OnShowFloating?.Invoke();
    }
    public void EnableFloating(FloatingModel newModel)
    {
        var floatingButton = this.FloatingButtons.Where(x => x.Key == newModel.Key).FirstOrDefault();
        if (floatingButton is null)
        {
            return;
        }

        floatingButton.Disabled = false;
        // Text and Icon keep their old values when the new model leaves them null, while
        // ButtonStyle is always copied from the new model.
        floatingButton.Text = newModel.Text ?? floatingButton.Text;
        floatingButton.Icon = newModel.Icon ?? floatingButton.Icon;
        floatingButton.ButtonStyle = newModel.ButtonStyle;
        this.OnShowFloating?.Invoke();
    }
    public void EnableFloating(int key, string? newName = null)
    {
        var floatingButton = this.FloatingButtons.Where(x => x.Key == key).FirstOrDefault();
        if (floatingButton is null)
        {
            return;
        }

        floatingButton.Disabled = false;
        if (newName is not null)
        {
            floatingButton.Text = newName;
        }
        this.OnShowFloating?.Invoke();
    }

    public void UpdateValidFloating(int key, bool isValid)
    {
        var floatingButton = this.FloatingButtons.Where(x => x.Key == key).FirstOrDefault();
        if (floatingButton is null)
        {
            return;
        }
        // For example, isValid false sets Disabled true; unlike EnableFloating, the text is never
        // touched.
        floatingButton.Disabled = !isValid;
        this.OnShowFloating?.Invoke();
    }

    /// <summary>
    /// Button handlers are removed from whichever list is current at disposal.
    /// </summary>
    public void Dispose()
    {
        this._navigationManager.LocationChanged -= OnLocationChanged;
        foreach (var  b in this.FloatingButtons)
        {
            b.PropertyChanged -= FloatingButtonAnimateChanged;
        }
    }
}
