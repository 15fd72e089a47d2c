/*
 * Renders an on-screen keyboard: a grid of key buttons that append, delete or add spaces to a
 * text, plus an optional input row with a text box, a clear button and two buttons supplied by the
 * caller. The text lives either in the caller's bound Value, mirrored locally, or in an internal
 * field, and every key press or text box edit ends in SetDisplay. After the first render, the
 * component checks the viewport width through the resize listener and reads the stored keyboard
 * preference. On a phone set to the native keyboard, it hides the grid, then scrolls the text box
 * into view and focuses it through JS interop. Resize and preference-change events re-run that
 * decision, and disposal unsubscribes from both.
 */
using BlazorPro.BlazorSize;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.UI.Blazor.Services;

namespace EvvaRex.UI.Blazor.Components
{
    /// <summary>
    /// Both disposal paths remove the same two event subscriptions, so it does not matter which one
    /// the framework calls.
    /// </summary>
    public class KeyBoardComp : ComponentBase, IAsyncDisposable, IDisposable
    {
        /// <summary>
        /// Supplies the stored keyboard-mode preference and raises PreferenceChanged, which is
        /// subscribed once in EnsureInitializedAsync.
        /// </summary>
        [Inject]
        private IUserPreferencesService UserPreferences { get; set; } = null!;

        /// <summary>
        /// Answers the phone-width media query and raises OnResized; _isPhone stays false until the
        /// first query completes after the first render.
        /// </summary>
        [Inject]
        private IResizeListener ResizeListener { get; set; } = null!;

        /// <summary>
        /// Used for the page-side scroll function and for running the focus-retry script.
        /// </summary>
        [Inject]
        private IJSRuntime JS { get; set; } = null!;

        /// <summary>
        /// Rendered in its own title row above everything else, and only when not null.
        /// </summary>
        [Parameter] 
        public RenderFragment? TitleContent { get; set; }

        /// <summary>
        /// Muestra o oculta el textbox y el botón de limpiar.
        /// </summary>
        [Parameter]
        public bool ShowTextBox { get; set; }

        /// <summary>
        /// Controla si se muestran los dígitos (1-0).
        /// </summary>
        [Parameter] 
        public bool ShowDigits { get; set; } = true;

        /// <summary>
        /// Forzar el modo de entrada. Si es nulo, el modo lo decide la preferencia de usuario
        /// (Teclado en el dispositivo / Teclado en pantalla), aunque en Desktop o Numericos se vuelve OnScreen.
        /// </summary>
        [Parameter]
        public KeyboardUiMode? UiMode { get; set; }

        /// <summary>
        /// Fila en la que se renderizan los botones del InputRow
        /// (textbox, botones de limpiar/confirmación, primario y secundario).
        /// Por defecto se muestra arriba del grid.
        /// </summary>
        [Parameter]
        public InputRowPosition InputRow { get; set; } = InputRowPosition.Top;

        /// <summary>
        /// Read only when ValueChanged has a delegate; OnParametersSet copies it into _valueShadow,
        /// with null treated as an empty string.
        /// </summary>
        [Parameter] 
        public string? Value { get; set; }

        /// <summary>
        /// Whether this has a delegate decides where Display reads and writes: the bound shadow or
        /// the internal field.
        /// </summary>
        [Parameter] 
        public EventCallback<string> ValueChanged { get; set; }

        /// <summary>
        /// Switches the grid to the numeric rows, forces the on-screen mode, turns off the device
        /// keyboard and makes OnButtonClick ignore any key other than digits, "." and "&lt;".
        /// </summary>
        [Parameter] 
        public bool NumericOnly { get; set; } = false;

        /// <summary>
        /// Ignored when NumericOnly is set; Spanish differs from English only by the extra Ñ key at
        /// the end of the third row.
        /// </summary>
        [Parameter] 
        public KeyboardLayout Layout { get; set; } = KeyboardLayout.English;

        /// <summary>
        /// Receives the same result text that "=" writes into Display, including "Error" for
        /// division by zero.
        /// </summary>
        [Parameter] 
        public EventCallback<string> OnResult { get; set; }

        /// <summary>
        /// Icono del botón primario del InputRow. Obligatorio en la práctica:
        /// si no se indica o no hay ningún <see cref="OnPrimaryButtonClick"/> suscrito,
        /// el botón no se renderiza.
        /// </summary>
        [Parameter]
        public string? PrimaryButtonIcon { get; set; }

        /// <summary>
        /// Estilo visual del botón primario del InputRow.
        /// </summary>
        [Parameter]
        public ButtonStyle PrimaryButtonStyle { get; set; } = ButtonStyle.Primary;

        /// <summary>
        /// Deshabilita el botón primario del InputRow.
        /// </summary>
        [Parameter]
        public bool PrimaryButtonDisabled { get; set; }

        /// <summary>
        /// Acción que se ejecuta al pulsar el botón primario del InputRow.
        /// </summary>
        [Parameter]
        public EventCallback OnPrimaryButtonClick { get; set; }

        /// <summary>
        /// Icono del botón secundario del InputRow. Obligatorio en la práctica igual que el primario.
        /// </summary>
        [Parameter]
        public string? SecondaryButtonIcon { get; set; }

        /// <summary>
        /// Estilo visual del botón secundario del InputRow. Por defecto <see cref="ButtonStyle.Light"/>.
        /// </summary>
        [Parameter]
        public ButtonStyle SecondaryButtonStyle { get; set; } = ButtonStyle.Light;

        /// <summary>
        /// Deshabilita el botón secundario del InputRow.
        /// </summary>
        [Parameter]
        public bool SecondaryButtonDisabled { get; set; }

        /// <summary>
        /// Acción que se ejecuta al pulsar el botón secundario del InputRow.
        /// </summary>
        [Parameter]
        public EventCallback OnSecondaryButtonClick { get; set; }

        /// <summary>
        /// Since ShowClearButton mirrors ShowTextBox, the row shows whenever the text box is on or
        /// either caller button has both an icon and a listener.
        /// </summary>
        private bool ShowInputRow => ShowTextBox || ShowPrimaryButton || ShowSecondaryButton || ShowClearButton;

        // Botón primario: visible sólo si hay icono configurado y algún listener suscrito.
        private bool ShowPrimaryButton => !string.IsNullOrEmpty(PrimaryButtonIcon) && OnPrimaryButtonClick.HasDelegate;

        // Botón secundario: visible sólo si hay icono configurado y algún listener suscrito.
        private bool ShowSecondaryButton => !string.IsNullOrEmpty(SecondaryButtonIcon) && OnSecondaryButtonClick.HasDelegate;

        // Limpiar depende de ShowTextBox.
        private bool ShowClearButton => ShowTextBox;

        // ---------------------------------------------------------------------
        // Modo de captura (preferencia de usuario)
        // ---------------------------------------------------------------------

        /// <summary>
        /// Modo de captura efectivo del textbox.
        /// Móvil y tablet: la preferencia guardada en <see cref="PreferenciasUsuarioEnum.UiKeyboardMode"/>
        /// decide si el estándar es <see cref="KeyboardUiMode.Device"/> u <see cref="KeyboardUiMode.OnScreen"/>.
        /// Escritorio y numéricos: siempre <see cref="KeyboardUiMode.OnScreen"/>.
        /// </summary>
        private KeyboardUiMode EffectiveMode
        {
            // Checks run in priority order: an explicit UiMode wins even on desktop, then
            // NumericOnly and non-phone widths force OnScreen, and only a phone with neither
            // override uses the stored preference. For example, a phone with no UiMode,
            // NumericOnly false and a stored Device gives Device.
            get
            {
                if (UiMode.HasValue) return UiMode.Value;
                if (NumericOnly) return KeyboardUiMode.OnScreen;
                if (!_isPhone) return KeyboardUiMode.OnScreen;
                return _storedMode;
            }
        }

        /// <summary>
        /// True cuando el textbox es editable y la entrada viene del teclado del dispositivo
        /// (mobile/tablet con preferencia TecladoMovil = Device).
        /// En esta combinación el grid táctil se oculta y, al interactuar con los botones,
        /// se hace scroll a su posición y se le da el foco al input del textbox.
        /// </summary>
        private bool UsesDeviceKeyboard
        {
            get
            {
                // All four conditions must hold, so a forced UiMode of Device on a desktop width
                // still yields false and keeps the text box read-only until it is focused.
                return ShowTextBox
                    && !NumericOnly
                    && _isPhone
                    && EffectiveMode == KeyboardUiMode.Device;
            }
        }

        /// <summary>
        /// Mostrar grid táctil. En Device mode (mobile/tablet con
        /// preferencia Device) el grid se oculta porque la entrada se hace por el teclado nativo.
        /// </summary>
        private bool ShowKeyGrid => NumericOnly || !_isPhone || EffectiveMode == KeyboardUiMode.OnScreen;

        // En modo Device el textbox es editable; en el resto, sólo mientras tiene el foco.
        private bool TextBoxReadOnly => !UsesDeviceKeyboard && _textBoxReadOnly;

        /// <summary>
        /// Texto mostrado y manipulado por el componente.
        /// Con binding (<see cref="ValueChanged"/>): delega en <see cref="Value"/>.
        /// Sin binding: el componente conserva su texto interno.
        /// </summary>
        private string Display
        {
            // With binding, reads return _valueShadow rather than Value, so consecutive key
            // presses append to the latest text before the parent has passed the new Value back.
            get => ValueChanged.HasDelegate ? _valueShadow : _internalDisplay;
            set => SetDisplay(value);
        }

        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so the id is unique per instance and
        /// safe to embed in the quoted focus script.
        /// </summary>
        private readonly string _containerDomId = $"kb-{Guid.NewGuid():N}";
        /// <summary>
        /// Captured during rendering and passed to the scroll function; it is only valid after the
        /// first render.
        /// </summary>
        private ElementReference _containerRef;
        /// <summary>
        /// Holds the text when no ValueChanged delegate is bound.
        /// </summary>
        private string _internalDisplay = string.Empty;
        /// <summary>
        /// Local copy of the bound Value, updated both by SetDisplay and by OnParametersSet.
        /// </summary>
        private string _valueShadow = string.Empty;

        // Textbox is readonly even on mobile/desk to prevent native keyboard
        private bool _textBoxReadOnly = true;
        /// <summary>
        /// True when the viewport matches the phone media query; refreshed on init and on each
        /// resize.
        /// </summary>
        private bool _isPhone;
        /// <summary>
        /// Guards EnsureInitializedAsync so the phone query, preference load and event subscription
        /// run once, even though both the first render and ScrollToViewportAsync call it.
        /// </summary>
        private bool _preferenceLoaded;
        /// <summary>
        /// Default matches the fallback in LoadPreferenceAsync and the default value requested from
        /// the preference store.
        /// </summary>
        private KeyboardUiMode _storedMode = KeyboardUiMode.Device;
        /// <summary>
        /// Asks the next OnAfterRenderAsync to focus the text box after a preference change
        /// switched to device mode.
        /// </summary>
        private bool _pendingDeviceKeyboardFocus;
        /// <summary>
        /// Set when device mode becomes active, so focusing waits for the render that actually
        /// shows the editable text box without the grid.
        /// </summary>
        private bool _awaitingDeviceKeyboardLayout;

        /// <summary>
        /// NumericOnly takes precedence over Layout.
        /// </summary>
        private string[][] ActiveRows => NumericOnly
            ? RowsNumeric
            : (Layout == KeyboardLayout.Spanish ? RowsEs : RowsEn);

        // Los botones fijos (<, _SP2_) están al final de la última fila:
        // ocultar los dígitos sólo elimina la primera fila.
        private IEnumerable<string[]> VisibleRows => ShowDigits ? ActiveRows : ActiveRows.Skip(1);

        /// <summary>
        /// Together with _firstValue, read by the "=" branch of OnButtonClick, which uses both and
        /// then resets them to null.
        /// </summary>
        private string? _operator = null;
        private double? _firstValue = null;

        /// <summary>
        /// Every layout keeps the digits in row 0 so VisibleRows can drop them with Skip(1);
        /// "_SP2_" is the double-width space key and "&lt;" is backspace.
        /// </summary>
        private static readonly string[][] RowsEn = new[]
        {
            new[] { "1","2","3","4","5","6","7","8","9","0" },
            new[] { "Q","W","E","R","T","Y","U","I","O","P" },
            new[] { "A","S","D","F","G","H","J","K","L" },
            new[] { "Z","X","C","V","B","N","M","_SP2_","<" }
        };

        private static readonly string[][] RowsEs = new[]
        {
            new[] { "1","2","3","4","5","6","7","8","9","0" },
            new[] { "Q","W","E","R","T","Y","U","I","O","P" },
            new[] { "A","S","D","F","G","H","J","K","L","Ñ" },
            new[] { "Z","X","C","V","B","N","M","_SP2_","<" }
        };

        /// <summary>
        /// With ShowDigits off, only the "." and "&lt;" row remains.
        /// </summary>
        private static readonly string[][] RowsNumeric = new[]
        {
            new[] { "1","2","3","4","5","6","7","8","9","0" },
            new[] { ".", "<" }
        };

        /// <summary>
        /// Selects between RowsEn and RowsSpanish-style rows in ActiveRows.
        /// </summary>
        public enum KeyboardLayout { English, Spanish }
        /// <summary>
        /// Compared against EffectiveMode; the stored preference maps 0 to OnScreen and any other
        /// value to Device.
        /// </summary>
        public enum KeyboardUiMode
        {
            /// <summary>
            /// Grid de botones táctiles propio. Permite captura por teclado físico y por el grid.
            /// </summary>
            OnScreen,

            /// <summary>
            /// Teclado del dispositivo (nativo). El grid no se muestra; el textbox es editable y
            /// se hace scroll + focus al interactuar con los botones del InputRow.
            /// </summary>
            Device
        }

        /// <summary>
        /// The layout depends on _isPhone, which is unknown until JS interop is available after the
        /// first render, so device-keyboard focusing takes an extra render cycle.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Subscribed here instead of at initialization so the handler is only attached
                // once the component has rendered; disposal detaches it.
                ResizeListener.OnResized += WindowResized;
                await EnsureInitializedAsync();
                if (UsesDeviceKeyboard)
                {
                    // This re-render applies the now-known phone state, which hides the grid and
                    // makes the text box editable; the focus happens in the following after-render
                    // pass, once that markup exists.
                    _awaitingDeviceKeyboardLayout = true;
                    await InvokeAsync(StateHasChanged);
                }
                return;
            }

            // Handles the render requested on the first render or by a preference change.
            // Returning here keeps one render from focusing twice, because a preference change
            // sets both flags.
            if (_awaitingDeviceKeyboardLayout && UsesDeviceKeyboard)
            {
                _awaitingDeviceKeyboardLayout = false;
                await FocusDeviceKeyboardAsync();
                return;
            }

            // Fallback for a pending focus whose layout flag was already cleared; also rechecks
            // UsesDeviceKeyboard in case the mode changed in between.
            if (_pendingDeviceKeyboardFocus && UsesDeviceKeyboard)
            {
                _pendingDeviceKeyboardFocus = false;
                await FocusDeviceKeyboardAsync();
            }
        }

        /// <summary>
        /// The phone state must be known before the preference matters, because EffectiveMode
        /// ignores the stored mode on non-phone widths.
        /// </summary>
        private async Task EnsureInitializedAsync()
        {
            if (_preferenceLoaded) return;

            await UpdateIsPhoneAsync();
            await LoadPreferenceAsync();
            // Subscribed before the flag is set; the flag then keeps any later call from
            // subscribing again.
            UserPreferences.PreferenceChanged += OnUserPreferenceChanged;
            _preferenceLoaded = true;
        }

        /// <summary>
        /// Runs as an async void event handler, so the catch below keeps exceptions from escaping
        /// to a caller that cannot observe them.
        /// </summary>
        private async void OnUserPreferenceChanged(PreferenciasUsuarioEnum preference)
        {
            // A forced UiMode makes the stored preference irrelevant, and other preference keys do
            // not affect this component.
            if (preference != PreferenciasUsuarioEnum.UiKeyboardMode || UiMode.HasValue) return;

            try
            {
                // Comparing with the previous mode skips the re-render when the stored value did
                // not actually change.
                var previousMode = _storedMode;
                await LoadPreferenceAsync();
                if (previousMode == _storedMode) return;

                // Focus is requested only when the new mode will really use the device keyboard;
                // both flags get the same value so the focus waits for the re-render below.
                _pendingDeviceKeyboardFocus = _storedMode == KeyboardUiMode.Device && _isPhone && ShowTextBox && !NumericOnly;
                _awaitingDeviceKeyboardLayout = _pendingDeviceKeyboardFocus;
                await InvokeAsync(StateHasChanged);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirrors the bound Value into the shadow on every parameter update; without binding,
        /// Value is ignored and the internal text is kept.
        /// </summary>
        protected override void OnParametersSet()
        {
            if (ValueChanged.HasDelegate)
            {
                var incoming = Value ?? string.Empty;
                if (incoming != _valueShadow)
                {
                    _valueShadow = incoming;
                }
            }
        }

        /// <summary>
        /// Lleva el teclado a la vista. En modo Device además le da el foco al textbox.
        /// </summary>
        public async Task ScrollToViewportAsync()
        {
            // Can run before the first render finishes, so initialization is forced here; in that
            // case the container reference may not be captured yet.
            await EnsureInitializedAsync();
            // Device mode needs focus as well as scrolling so the native keyboard opens; other
            // modes only scroll the container into view.
            if (UsesDeviceKeyboard)
            {
                await FocusDeviceKeyboardAsync();
            }
            else
            {
                await ScrollIntoViewNowAsync();
            }
        }

        /// <summary>
        /// The sequence numbers are fixed per branch, so the diff stays stable when buttons appear
        /// or disappear. Elements render in a fixed order: primary, secondary, text box, clear.
        /// </summary>
        private RenderFragment InputRowFragment(bool isBottom) => __builder =>
        {
            var rowClass = isBottom ? "kb-input-row kb-input-row-bottom" : "kb-input-row";
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", rowClass);
            // Stops clicks inside the input row from bubbling to any click handler on an ancestor
            // element.
            __builder.AddAttribute(2, "onclick:stopPropagation", true);

            if (ShowPrimaryButton)
            {
                __builder.OpenComponent<RadzenButton>(3);
                __builder.AddAttribute(4, "Icon", PrimaryButtonIcon);
                __builder.AddAttribute(5, "ButtonStyle", PrimaryButtonStyle);
                __builder.AddAttribute(6, "Size", ButtonSize.Medium);
                __builder.AddAttribute(7, "Disabled", PrimaryButtonDisabled);
                __builder.AddAttribute(8, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, HandlePrimaryButtonClick));
                __builder.CloseComponent();
            }

            if (ShowSecondaryButton)
            {
                __builder.OpenComponent<RadzenButton>(9);
                __builder.AddAttribute(10, "Icon", SecondaryButtonIcon);
                __builder.AddAttribute(11, "ButtonStyle", SecondaryButtonStyle);
                __builder.AddAttribute(12, "Size", ButtonSize.Medium);
                __builder.AddAttribute(13, "Disabled", SecondaryButtonDisabled);
                __builder.AddAttribute(14, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSecondaryButtonClick));
                __builder.CloseComponent();
            }

            // The wrapper div handles focusin and focusout because those events bubble up from the
            // inner input element.
            if (ShowTextBox)
            {
                __builder.OpenElement(15, "div");
                __builder.AddAttribute(16, "class", "kb-textbox-wrap");
                __builder.AddAttribute(17, "onfocusin", EventCallback.Factory.Create<FocusEventArgs>(this, OnTextBoxFocus));
                __builder.AddAttribute(18, "onfocusout", EventCallback.Factory.Create<FocusEventArgs>(this, OnTextBoxBlur));
                __builder.OpenComponent<RadzenTextBox>(19);
                __builder.AddAttribute(20, "Value", Display);
                __builder.AddAttribute(21, "ValueChanged", EventCallback.Factory.Create<string>(this, OnTextBoxValueChanged));
                // Radzen's Immediate binds on each input instead of on change, so typing on a
                // physical or native keyboard updates Display on every keystroke.
                __builder.AddAttribute(22, "Immediate", true);
                // Read-only unless device mode is active or the wrapper currently holds focus,
                // which keeps the native keyboard from opening when the grid is used.
                __builder.AddAttribute(23, "ReadOnly", TextBoxReadOnly);
                __builder.AddAttribute(24, "Style", "width:100%; font-size:24px;");
                __builder.AddAttribute(25, "class", "kb-textbox");
                __builder.CloseComponent();
                __builder.CloseElement();
            }

            if (ShowClearButton)
            {
                __builder.OpenComponent<RadzenButton>(26);
                __builder.AddAttribute(27, "Icon", "delete_sweep");
                __builder.AddAttribute(28, "ButtonStyle", ButtonStyle.Light);
                __builder.AddAttribute(29, "Size", ButtonSize.Medium);
                __builder.AddAttribute(30, "title", "Limpiar");
                __builder.AddAttribute(31, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ClearAsync));
                __builder.CloseComponent();
            }

            __builder.CloseElement();
        };

        /// <summary>
        /// Async void handler; exceptions are caught so none escape the event invocation.
        /// </summary>
        private async void WindowResized(object? sender, BrowserWindowSize window)
        {
            try
            {
                var wasPhone = _isPhone;
                await UpdateIsPhoneAsync();
                // Only a change of phone state alters the layout, so other resizes cause no
                // re-render.
                if (wasPhone != _isPhone)
                {
                    await InvokeAsync(StateHasChanged);
                }
            }
            catch
            {
            }
        }

        private async Task UpdateIsPhoneAsync()
        {
            // A width up to 767.98px counts as a phone.
            _isPhone = await ResizeListener.MatchMedia("(max-width: 767.98px)");
        }

        private async Task LoadPreferenceAsync()
        {
            try
            {
                // Asks for an int with a default of 1, so a missing value maps to Device.
                var stored = await UserPreferences.GetAsync<int>(PreferenciasUsuarioEnum.UiKeyboardMode, 1, null);
                _storedMode = stored == 0 ? KeyboardUiMode.OnScreen : KeyboardUiMode.Device;
            }
            catch
            {
                // A failed read falls back to Device, the same as a missing preference.
                _storedMode = KeyboardUiMode.Device;
            }
        }

        private async Task FocusDeviceKeyboardAsync()
        {
            // The text box must be rendered for the script to find an input inside the container.
            if (!UsesDeviceKeyboard || !ShowTextBox) return;

            try
            {
                // Scrolls before focusing so the input is on screen when the native keyboard
                // opens.
                await ScrollIntoViewNowAsync();
                await FocusInputWithRetryAsync();
            }
            catch (JSDisconnectedException)
            {
            }
        }

        /// <summary>
        /// The script looks for the first non-hidden input inside this instance's container. It
        /// clears readOnly, because the rendered ReadOnly may not have reached the DOM yet, then
        /// focuses the input and retries every 50 ms while the input is missing or focus did not
        /// stick. After 20 attempts, about one second, it gives up silently.
        /// </summary>
        private async Task FocusInputWithRetryAsync()
        {
            var script =
                "\r\n            (function() {\r\n" +
                "                var containerId = '" + _containerDomId + "';\r\n" +
                "                var maxAttempts = 20;\r\n" +
                "                var delayMs = 50;\r\n" +
                "                var attempts = 0;\r\n" +
                "                function tryFocus() {\r\n" +
                "                    var container = document.getElementById(containerId);\r\n" +
                "                    var input = container && container.querySelector('input:not([type=hidden])');\r\n" +
                "                    if (input) {\r\n" +
                "                        input.readOnly = false;\r\n" +
                "                        input.focus({ preventScroll: false });\r\n" +
                "                        if (document.activeElement !== input && attempts < maxAttempts) {\r\n" +
                "                            attempts++;\r\n" +
                "                            window.setTimeout(tryFocus, delayMs);\r\n" +
                "                            return;\r\n" +
                "                        }\r\n" +
                "                        return;\r\n" +
                "                    }\r\n" +
                "                    if (++attempts < maxAttempts) {\r\n" +
                "                        window.setTimeout(tryFocus, delayMs);\r\n" +
                "                    }\r\n" +
                "                }\r\n" +
                "                window.setTimeout(tryFocus, 0);\r\n" +
                "            })();";

            // The call returns as soon as the script schedules its first attempt; focusing
            // finishes later in the browser and any failure is never reported back.
            await JS.InvokeVoidAsync("eval", script);
        }

        /// <summary>
        /// With scrollFirst false, it focuses without scrolling; ClearAsync passes true.
        /// </summary>
        private async Task OpenDeviceKeyboardAsync(bool scrollFirst = true)
        {
            if (!UsesDeviceKeyboard || !ShowTextBox) return;

            if (scrollFirst)
            {
                await FocusDeviceKeyboardAsync();
            }
            else
            {
                await FocusInputWithRetryAsync();
            }
        }

        /// <summary>
        /// Outside device mode, the text box becomes editable only while focused, so a physical
        /// keyboard can type into it while the grid stays the default input.
        /// </summary>
        private void OnTextBoxFocus(FocusEventArgs args)
        {
            if (!UsesDeviceKeyboard)
            {
                SetTextBoxReadOnly(false);
            }
        }

        private void OnTextBoxBlur(FocusEventArgs args)
        {
            if (!UsesDeviceKeyboard)
            {
                SetTextBoxReadOnly(true);
            }
        }

        /// <summary>
        /// The early return avoids a re-render when focus events repeat the current state.
        /// </summary>
        private void SetTextBoxReadOnly(bool readOnly)
        {
            if (_textBoxReadOnly == readOnly) return;

            _textBoxReadOnly = readOnly;
            StateHasChanged();
        }

        /// <summary>
        /// In device mode, clicking the clear button takes focus away from the input, so focus is
        /// restored to keep the native keyboard open.
        /// </summary>
        private async Task ClearAsync()
        {
            await SetDisplayAndNotifyAsync(string.Empty);
            if (UsesDeviceKeyboard)
            {
                await OpenDeviceKeyboardAsync(true);
            }
        }

        /// <summary>
        /// A null value from the text box becomes an empty string before it is stored.
        /// </summary>
        private async Task OnTextBoxValueChanged(string value)
        {
            await SetDisplayAndNotifyAsync(value ?? string.Empty);
        }

        /// <summary>
        /// The button only renders when a delegate exists, and the same check applies here before
        /// invoking it.
        /// </summary>
        private async Task HandlePrimaryButtonClick(MouseEventArgs args)
        {
            if (OnPrimaryButtonClick.HasDelegate)
            {
                await OnPrimaryButtonClick.InvokeAsync();
            }
        }

        private async Task HandleSecondaryButtonClick(MouseEventArgs args)
        {
            if (OnSecondaryButtonClick.HasDelegate)
            {
                await OnSecondaryButtonClick.InvokeAsync();
            }
        }

        /// <summary>
        /// With binding, the shadow is updated first and ValueChanged is fired without awaiting, so
        /// Display returns the new text at once. Without binding, only the internal field changes.
        /// </summary>
        private void SetDisplay(string? value)
        {
            var text = value ?? string.Empty;
            if (ValueChanged.HasDelegate)
            {
                _valueShadow = text;
                ValueChanged.InvokeAsync(text);
                return;
            }

            _internalDisplay = text;
        }

        /// <summary>
        /// Every text change made by the component goes through here, so the component re-renders
        /// even when no parent re-renders it.
        /// </summary>
        private async Task SetDisplayAndNotifyAsync(string text)
        {
            SetDisplay(text);
            await InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Calls a page-side function with the container reference; a lost JS connection is
        /// ignored.
        /// </summary>
        private async Task ScrollIntoViewNowAsync()
        {
            try
            {
                await JS.InvokeVoidAsync("lanretixScroll.scrollIntoView", _containerRef);
            }
            catch (JSDisconnectedException)
            {
            }
        }

        /// <summary>
        /// Removing a handler that was never added is a no-op for C# events, so disposing before
        /// the first render still works.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            UserPreferences.PreferenceChanged -= OnUserPreferenceChanged;
            ResizeListener.OnResized -= WindowResized;
            await ValueTask.CompletedTask;
        }

        /// <summary>
        /// Same unsubscription as DisposeAsync, for disposal paths that call the synchronous
        /// method.
        /// </summary>
        public void Dispose()
        {
            UserPreferences.PreferenceChanged -= OnUserPreferenceChanged;
            ResizeListener.OnResized -= WindowResized;
        }

        /// <summary>
        /// Maps the key codes to display glyphs; both " " and "_SP2_" show the space symbol, and
        /// any other key shows its own text.
        /// </summary>
        private static string GetLabel(string value) => value switch
        {
            "<" => "⌫",
            " " => "⎵",
            "_SP2_" => "⎵",
            _ => value
        };

        /// <summary>
        /// Key handling order: backspace first, then digits and ".", and any remaining key only
        /// when NumericOnly is off.
        /// </summary>
        private async Task OnButtonClick(string value)
        {
            if (value == "<")
            {
                var current = Display;
                // A length of 0 or 1 leaves an empty string; for example "AB" becomes "A".
                var trimmed = current.Length <= 1 ? string.Empty : current.Substring(0, current.Length - 1);
                await SetDisplayAndNotifyAsync(trimmed);
            }
            else if (double.TryParse(value, out _) || value == ".")
            {
                await SetDisplayAndNotifyAsync(Display + value);
            }
            else if (!NumericOnly)
            {
                // "=" computes only when a first value and an operator are both set. It parses
                // Display as the second operand, writes the result, sends it to OnResult and then
                // clears both fields.
                if (value == "=")
                {
                    if (_firstValue.HasValue && _operator != null)
                    {
                        // double.Parse throws if Display is not a number.
                        double secondValue = double.Parse(Display);
                        string result = _operator switch
                        {
                            "+" => (_firstValue + secondValue).ToString(),
                            "-" => (_firstValue - secondValue).ToString(),
                            "*" => (_firstValue * secondValue).ToString(),
                            "/" => secondValue != 0 ? (_firstValue / secondValue).ToString() : "Error",
                            _ => Display
                        };

                        await SetDisplayAndNotifyAsync(result);
                        if (OnResult.HasDelegate)
                        {
                            await OnResult.InvokeAsync(result);
                        }

                        _operator = null;
                        _firstValue = null;
                    }
                }
                else if (value == " " || value == "_SP2_")
                {
                    // Both space codes insert a single space character, even though "_SP2_" is
                    // drawn as a double-width key.
                    await SetDisplayAndNotifyAsync(Display + " ");
                }
                else
                {
                    await SetDisplayAndNotifyAsync(Display + value);
                }
            }
        }

        /// <summary>
        /// Builds the component markup in this order: a style block, then the container with its
        /// unique id and captured reference, an optional title row, the input row at the top, the
        /// key grid, and the input row at the bottom.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.AddMarkupContent(0, "<style>\r\n    .kb-title-row {\r\n        display: flex;\r\n        align-items: center;\r\n        gap: 0.25rem;\r\n        margin-bottom: 0.35rem;\r\n    }\r\n\r\n    .kb-title-content {\r\n        flex: 1 1 auto;\r\n        min-width: 0;\r\n    }\r\n</style>\r\n\r\n");
            __builder.OpenElement(1, "div");
            __builder.AddAttribute(2, "class", "kb-container");
            // The focus-retry script finds this instance's input through this id.
            __builder.AddAttribute(3, "id", _containerDomId);
            // Captures the container reference used by ScrollIntoViewNowAsync.
            __builder.AddElementReferenceCapture(4, (__value) => {
                _containerRef = __value;
            }
            );
            if (TitleContent != null)
            {
                __builder.OpenElement(5, "div");
                __builder.AddAttribute(6, "class", "kb-title kb-title-row");
                __builder.OpenElement(7, "div");
                __builder.AddAttribute(8, "class", "kb-title-content");
                __builder.AddContent(9, TitleContent);
                __builder.CloseElement();
                __builder.CloseElement();
            }
            // The input row renders either above or below the grid, never both, depending on
            // InputRow.
            if (ShowInputRow && InputRow == InputRowPosition.Top)
            {
                __builder.AddContent(10, InputRowFragment(false));
            }
            if (ShowKeyGrid)
            {
                // Each row is padded to 10 columns. For example, the English third row has 9 keys
                // and gets one spacer, the last letter row counts 7 + 2 + 1 = 10 and gets none,
                // and the numeric "." and "<" row gets 8.
                foreach (var row in VisibleRows)
                {
                    __builder.OpenElement(11, "div");
                    __builder.AddAttribute(12, "class", "kb-row");
                    var cols = 0;
                    foreach (string btn in row)
                    {
                        // The space key counts as two columns for the padding below.
                        if (btn == "_SP2_")
                        {
                            __builder.OpenComponent<Radzen.Blazor.RadzenButton>(13);
                            __builder.AddComponentParameter(14, "Text", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(GetLabel(btn)));
                            __builder.AddComponentParameter(15, "Click", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => OnButtonClick(btn))));
                            __builder.AddComponentParameter(16, "class", (object)"kb-btn kb-btn-wide");
                            __builder.CloseComponent();
                            cols += 2;
                        }
                        else if (btn == "<")
                        {
                            // Backspace renders as a plain button styled with Radzen's classes and
                            // counts as one column.
                            __builder.OpenElement(17, "button");
                            __builder.AddAttribute(18, "class", "rz-button rz-button-md rz-variant-filled rz-primary kb-btn");
                            __builder.AddAttribute(19, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => OnButtonClick(btn)));
                            __builder.AddContent(20, GetLabel(btn));
                            __builder.CloseElement();
                            cols++;
                        }
                        else
                        {
                            __builder.OpenComponent<Radzen.Blazor.RadzenButton>(21);
                            __builder.AddComponentParameter(22, "Text", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(GetLabel(btn)));
                            __builder.AddComponentParameter(23, "Click", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, () => OnButtonClick(btn))));
                            __builder.AddComponentParameter(24, "class", (object)"kb-btn");
                            __builder.CloseComponent();
                            cols++;
                        }
                    }
                    // Rows already at or above 10 columns skip this loop, so no spacer is added.
                    for (int i = cols; i < 10; i++)
                    {
                        __builder.AddMarkupContent(25, "<div class=\"kb-spacer\"></div>");
                    }
                    __builder.CloseElement();
                }
            }
            if (ShowInputRow && InputRow == InputRowPosition.Bottom)
            {
                __builder.AddContent(26, InputRowFragment(true));
            }
            __builder.CloseElement();
        }
    }
}
