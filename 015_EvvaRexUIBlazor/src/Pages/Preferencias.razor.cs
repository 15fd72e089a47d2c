/*
 * Edits four integer UI preferences: the keyboard mode and the close behavior of the item,
 * addition and condition pickers. OnInitializedAsync reads each value from IUserPreferencesService
 * into a private field, and the render shows each field as a two-option vertical radio list. The
 * list's Value is bound to the field and ValueChanged to a handler, which updates the field and
 * then persists it, so every change is saved right away with no separate save step. The back
 * button delegates to NavigationReturn with the optional returnUrl query value.
 */
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.UI.Blazor.Services;
using EvvaRex.UI.Blazor.Components;
using Microsoft.AspNetCore.Components;
using Radzen;
using Radzen.Blazor;

namespace EvvaRex.UI.Blazor.Pages;

/// <summary>
/// Preferencias de UI del usuario (teclado y selectores).
/// </summary>
[Microsoft.AspNetCore.Components.Route("/preferencias")]
public class Preferencias : ComponentBase
{
    [Inject] private NavigationManager NavigationManager { get; set; } = default!;
    [Inject] private LayoutService LayoutService { get; set; } = default!;
    [Inject] private IUserPreferencesService UserPreferences { get; set; } = default!;

    /// <summary>
    /// In the keyboard radio list, 1 is the device keyboard and 0 the on-screen keyboard. The load
    /// fallback is also 1.
    /// </summary>
    private int keyboardMode = 1; // DeviceDefault
    /// <summary>0 = permanecer abierto, 1 = volver tras cada selección.</summary>
    private int pickerItemMode = 1; // AfterSelection
    /// <summary>
    /// Uses the same 0/1 meaning as pickerItemMode and also starts at 1.
    /// </summary>
    private int pickerAdicionMode = 1; // AfterSelection
    /// <summary>
    /// Conditions start as "stay open" (0), unlike items and additions. The load fallback is also
    /// 0, so an unset preference keeps this behavior.
    /// </summary>
    private int pickerCondicionMode = 0; // StayOpen

    /// <summary>
    /// Optional query value. It is only read in GoBack, where it is passed to
    /// NavigationReturn.NavigateBack.
    /// </summary>
    [Microsoft.AspNetCore.Components.SupplyParameterFromQuery(Name = "returnUrl")]
    public string? ReturnUrl { get; set; }

    /// <summary>
    /// Sets the layout title first, then awaits the four reads one after another. Each GetAsync
    /// fallback equals the field's initializer, so a preference with no stored value leaves the
    /// field unchanged. Because Blazor can render while these awaits are pending, the first render
    /// may briefly show the initializer values before the stored ones arrive.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        LayoutService.SetTitle("Preferencias");
        keyboardMode = await UserPreferences.GetAsync(PreferenciasUsuarioEnum.UiKeyboardMode, 1);
        pickerItemMode =
            await UserPreferences.GetAsync(PreferenciasUsuarioEnum.UiPickerCloseModeItem, 1);
        pickerAdicionMode =
            await UserPreferences.GetAsync(PreferenciasUsuarioEnum.UiPickerCloseModeAdiciones, 1);
        pickerCondicionMode =
            await UserPreferences.GetAsync(PreferenciasUsuarioEnum.UiPickerCloseModeCondiciones, 0);
    }

    /// <summary>
    /// Assigns the field before awaiting the save, so the re-render triggered by the event callback
    /// already shows the new choice. The stored value is whatever the radio list emits, which here
    /// is 0 or 1.
    /// </summary>
    private async Task OnKeyboardModeChangedAsync(int value)
    {
        keyboardMode = value;
        await UserPreferences.SetAsync(PreferenciasUsuarioEnum.UiKeyboardMode, value);
    }

    /// <summary>
    /// Same pattern as the keyboard handler, for the item picker preference key.
    /// </summary>
    private async Task OnPickerItemModeChangedAsync(int value)
    {
        pickerItemMode = value;
        await UserPreferences.SetAsync(PreferenciasUsuarioEnum.UiPickerCloseModeItem, value);
    }

    /// <summary>
    /// Same pattern, for the additions picker key.
    /// </summary>
    private async Task OnPickerAdicionModeChangedAsync(int value)
    {
        pickerAdicionMode = value;
        await UserPreferences.SetAsync(PreferenciasUsuarioEnum.UiPickerCloseModeAdiciones, value);
    }

    /// <summary>
    /// Same pattern, for the conditions picker key.
    /// </summary>
    private async Task OnPickerCondicionModeChangedAsync(int value)
    {
        pickerCondicionMode = value;
        await UserPreferences.SetAsync(PreferenciasUsuarioEnum.UiPickerCloseModeCondiciones, value);
    }

    /// <summary>
    /// Layout: a back header, then a "Teclado" fieldset and a "Selectores" fieldset with three
    /// labeled radio groups. The integer passed to each builder call is a sequence number that
    /// Blazor's diffing uses. Numbering restarts inside each nested ChildContent lambda, and each
    /// number must stay fixed for its position.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<RadzenStack>(0);
        __builder.AddAttribute(1, "Gap", "1.25rem");
        __builder.AddAttribute(2, "Style", "max-width: 32rem; margin: 0 auto; padding: 1rem;");
        __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<PageHeaderWithBack>(0);
            __builder2.AddAttribute(1, "Title", "Preferencias");
            __builder2.AddAttribute(2, "OnBack", EventCallback.Factory.Create(this, GoBack));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(3, "\r\n\r\n    ");
            __builder2.OpenComponent<RadzenFieldset>(4);
            __builder2.AddAttribute(5, "Text", "Teclado");
            __builder2.AddAttribute(6, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<RadzenStack>(0);
                __builder3.AddAttribute(1, "Gap", "0.5rem");
                __builder3.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<RadzenText>(0);
                    __builder4.AddAttribute(1, "TextStyle", TextStyle.Body2);
                    __builder4.AddAttribute(2, "Text", "Modo del teclado al buscar en el móvil");
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(3, "\r\n            ");
                    // Value plus ValueChanged form a one-way-in, callback-out binding to
                    // keyboardMode. The field only changes through OnKeyboardModeChangedAsync.
                    __builder4.OpenComponent<RadzenRadioButtonList<int>>(4);
                    __builder4.AddAttribute(5, "Value", keyboardMode);
                    __builder4.AddAttribute(6, "ValueChanged", (Microsoft.AspNetCore.Components.EventCallback<int>)EventCallback.Factory.Create<int>(this, OnKeyboardModeChangedAsync));
                    __builder4.AddAttribute(7, "Orientation", Orientation.Vertical);
                    // The Items fragment continues the enclosing sequence numbers (9 through 15)
                    // rather than restarting at 0.
                    __builder4.AddAttribute(8, "Items", (Microsoft.AspNetCore.Components.RenderFragment)(__builder5 =>
                    {
                        __builder5.OpenComponent<RadzenRadioButtonListItem<int>>(9);
                        __builder5.AddAttribute(10, "Text", "Teclado del dispositivo");
                        // Matches the keyboardMode initializer and load fallback, so this option
                        // is selected when nothing has been stored.
                        __builder5.AddAttribute(11, "Value", 1);
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(12, "\r\n                    ");
                        __builder5.OpenComponent<RadzenRadioButtonListItem<int>>(13);
                        __builder5.AddAttribute(14, "Text", "Teclado en pantalla");
                        __builder5.AddAttribute(15, "Value", 0);
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(16, "\r\n\r\n    ");
            __builder2.OpenComponent<RadzenFieldset>(17);
            __builder2.AddAttribute(18, "Text", "Selectores (pickers)");
            __builder2.AddAttribute(19, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<RadzenStack>(0);
                __builder3.AddAttribute(1, "Gap", "1rem");
                __builder3.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<RadzenText>(0);
                    __builder4.AddAttribute(1, "TextStyle", TextStyle.Body2);
                    __builder4.AddAttribute(2, "Text", "Comportamiento al elegir ítems, adiciones o condiciones en pantalla completa.");
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(3, "\r\n\r\n            ");
                    // Each picker group is its own stack of a subtitle and a radio list with
                    // identical options: 0 "Permanecer abierto" and 1 "Volver tras cada
                    // selección".
                    __builder4.OpenComponent<RadzenStack>(4);
                    __builder4.AddAttribute(5, "Gap", "0.35rem");
                    __builder4.AddAttribute(6, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder5 =>
                    {
                        __builder5.OpenComponent<RadzenText>(0);
                        __builder5.AddAttribute(1, "TextStyle", TextStyle.Subtitle2);
                        __builder5.AddAttribute(2, "Text", "Ítems del pedido");
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(3, "\r\n                ");
                        // Bound to pickerItemMode; changes are saved by
                        // OnPickerItemModeChangedAsync.
                        __builder5.OpenComponent<RadzenRadioButtonList<int>>(4);
                        __builder5.AddAttribute(5, "Value", pickerItemMode);
                        __builder5.AddAttribute(6, "ValueChanged", (Microsoft.AspNetCore.Components.EventCallback<int>)EventCallback.Factory.Create<int>(this, OnPickerItemModeChangedAsync));
                        __builder5.AddAttribute(7, "Orientation", Orientation.Vertical);
                        __builder5.AddAttribute(8, "Items", (Microsoft.AspNetCore.Components.RenderFragment)(__builder6 =>
                        {
                            __builder6.OpenComponent<RadzenRadioButtonListItem<int>>(9);
                            __builder6.AddAttribute(10, "Text", "Permanecer abierto");
                            __builder6.AddAttribute(11, "Value", 0);
                            __builder6.CloseComponent();
                            __builder6.AddMarkupContent(12, "\r\n                        ");
                            __builder6.OpenComponent<RadzenRadioButtonListItem<int>>(13);
                            __builder6.AddAttribute(14, "Text", "Volver tras cada selección");
                            __builder6.AddAttribute(15, "Value", 1);
                            __builder6.CloseComponent();
                        }));
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(16, "\r\n\r\n            ");
                    __builder4.OpenComponent<RadzenStack>(17);
                    __builder4.AddAttribute(18, "Gap", "0.35rem");
                    __builder4.AddAttribute(19, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder5 =>
                    {
                        __builder5.OpenComponent<RadzenText>(0);
                        __builder5.AddAttribute(1, "TextStyle", TextStyle.Subtitle2);
                        __builder5.AddAttribute(2, "Text", "Adiciones");
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(3, "\r\n                ");
                        // Bound to pickerAdicionMode; changes are saved by
                        // OnPickerAdicionModeChangedAsync.
                        __builder5.OpenComponent<RadzenRadioButtonList<int>>(4);
                        __builder5.AddAttribute(5, "Value", pickerAdicionMode);
                        __builder5.AddAttribute(6, "ValueChanged", (Microsoft.AspNetCore.Components.EventCallback<int>)EventCallback.Factory.Create<int>(this, OnPickerAdicionModeChangedAsync));
                        __builder5.AddAttribute(7, "Orientation", Orientation.Vertical);
                        __builder5.AddAttribute(8, "Items", (Microsoft.AspNetCore.Components.RenderFragment)(__builder6 =>
                        {
                            __builder6.OpenComponent<RadzenRadioButtonListItem<int>>(9);
                            __builder6.AddAttribute(10, "Text", "Permanecer abierto");
                            __builder6.AddAttribute(11, "Value", 0);
                            __builder6.CloseComponent();
                            __builder6.AddMarkupContent(12, "\r\n                        ");
                            __builder6.OpenComponent<RadzenRadioButtonListItem<int>>(13);
                            __builder6.AddAttribute(14, "Text", "Volver tras cada selección");
                            __builder6.AddAttribute(15, "Value", 1);
                            __builder6.CloseComponent();
                        }));
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(20, "\r\n\r\n            ");
                    __builder4.OpenComponent<RadzenStack>(21);
                    __builder4.AddAttribute(22, "Gap", "0.35rem");
                    __builder4.AddAttribute(23, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(__builder5 =>
                    {
                        __builder5.OpenComponent<RadzenText>(0);
                        __builder5.AddAttribute(1, "TextStyle", TextStyle.Subtitle2);
                        __builder5.AddAttribute(2, "Text", "Condiciones");
                        __builder5.CloseComponent();
                        __builder5.AddMarkupContent(3, "\r\n                ");
                        // Bound to pickerCondicionMode, whose default is 0, so "Permanecer
                        // abierto" is preselected when nothing is stored.
                        __builder5.OpenComponent<RadzenRadioButtonList<int>>(4);
                        __builder5.AddAttribute(5, "Value", pickerCondicionMode);
                        __builder5.AddAttribute(6, "ValueChanged", (Microsoft.AspNetCore.Components.EventCallback<int>)EventCallback.Factory.Create<int>(this, OnPickerCondicionModeChangedAsync));
                        __builder5.AddAttribute(7, "Orientation", Orientation.Vertical);
                        __builder5.AddAttribute(8, "Items", (Microsoft.AspNetCore.Components.RenderFragment)(__builder6 =>
                        {
                            __builder6.OpenComponent<RadzenRadioButtonListItem<int>>(9);
                            __builder6.AddAttribute(10, "Text", "Permanecer abierto");
                            __builder6.AddAttribute(11, "Value", 0);
                            __builder6.CloseComponent();
                            __builder6.AddMarkupContent(12, "\r\n                        ");
                            __builder6.OpenComponent<RadzenRadioButtonListItem<int>>(13);
                            __builder6.AddAttribute(14, "Text", "Volver tras cada selección");
                            __builder6.AddAttribute(15, "Value", 1);
                            __builder6.CloseComponent();
                        }));
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Unlike the parking pages, which always go to a fixed route, this passes the query's
    /// ReturnUrl together with the path /ubicacionselector to NavigationReturn.NavigateBack.
    /// </summary>
    private void GoBack() =>
        Services.NavigationReturn.NavigateBack(NavigationManager, ReturnUrl, "/ubicacionselector");
}
