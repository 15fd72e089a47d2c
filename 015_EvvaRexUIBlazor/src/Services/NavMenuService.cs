/*
 * Holds the navigation menu options in one private list, exposes it read-only, and raises OnChange
 * after each change so menu components re-render. LayoutService.Reload replaces the options
 * wholesale, while single items are added or removed individually.
 */
using EvvaRex.Modelos.Shared.AppServices;

namespace EvvaRex.UI.Blazor.Services;

public class NavMenuService
{
    public event Action? OnChange;

    public ControlPanelOption LastOptionVisited { get; set; } = null!;

    private readonly List<ControlPanelOption> menuItems = new();

    public IReadOnlyList<ControlPanelOption> MenuItems => menuItems;

    // Reemplaza todas las opciones con las nuevas
    public void ReplaceOptions(List<ControlPanelOption> options)
    {
        // Items are removed from a snapshot, keeping the same list instance behind MenuItems;
        // OnChange fires once, after the new options are added.
        foreach (var option in menuItems.ToList())
        {
            menuItems.Remove(option);
        }
        menuItems.AddRange(options);
        NotifyStateChanged();
    }
    public void AddMenuItem(ControlPanelOption item)
    {
        menuItems.Add(item);
        NotifyStateChanged();
    }

    // Eliminar opción desde el cliente
    public void RemoveMenuItem(ControlPanelOption item)
    {
        // Matches by Idopcion rather than by reference; with no match, no event is raised.
        var itemEncontrado = menuItems.Where(x => x.Idopcion == item.Idopcion).FirstOrDefault();
        if (itemEncontrado is not null)
        {
            menuItems.Remove(itemEncontrado);
            NotifyStateChanged();
        }
    }

    // Notificar a los componentes que hay cambios
    private void NotifyStateChanged() => OnChange?.Invoke();

    public string GetImageSrcByPath(string path)
    {
        // The Path comparison is exact and case-sensitive; with no match, an empty string is
        // returned.
        var menu = this.menuItems.Where(x => x.Path == path).FirstOrDefault();
        if (menu is not null)
        {
            return AssetsExtensions.GetPath(AssetType.Icon, menu.Asset);
        }
        return string.Empty;
    }
}
