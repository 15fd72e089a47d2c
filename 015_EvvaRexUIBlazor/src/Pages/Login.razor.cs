/*
 * Renders the login page as a two-column card: a brand panel with logo and welcome text, and a
 * panel holding the login form. The form binds to one shared LoginRequest whose fields are edited
 * in place by the text boxes. After the first render the page fills in the last-used tenant from
 * local storage and the workstation name from the interop service, then redraws. On submit it
 * calls the auth service and handles three outcomes: a successful login saves the tenant and
 * navigates away, a failed login shows an inline alert, and an exception shows a notification
 * toast.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Options;
using EvvaRex.UI.Blazor.Components.Layout;
using EvvaRex.UI.Blazor.Services;
using EvvaRex.UI.Blazor.Models;
using Microsoft.JSInterop;
using EvvaRex.Modelos.Shared.Contracts;
using EvvaRex.Modelos.Shared.Auth;
using EvvaRex.Modelos.Shared.AppServices;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace EvvaRex.UI.Blazor.Pages
{
    [Route("/login")]
    [Layout(typeof(LoginLayout))]
    public class Login:ComponentBase
    {
        /// <summary>
        /// Form model shared by the template form, the text-box bindings and the first-render
        /// hydration. Its TenantId and MachineName may be set in code before the user types
        /// anything.
        /// </summary>
        LoginRequest loginRequest = new LoginRequest();
        /// <summary>
        /// Null or empty means no alert is drawn. OnLogin clears it before each attempt and sets it
        /// from a failed response.
        /// </summary>
        string? errorMessage = null;
        /// <summary>
        /// False until HydrateOperatorStationAsync runs after the first render, so the workstation
        /// field is hidden on the initial render.
        /// </summary>
        private bool showMachineNameField;

        [Inject]
        private IInteropService InteropService { get; set; }

        [Inject]
        private ICatalogService CatalogService { get; set; }

        [Inject]
        private NotificationService NotificationService { get; set; }

        [Inject]
        private LayoutService LayoutService { get; set; }

        [Inject]
        private IProtectedLocalStorageService LocalStorage { get; set; }

        [Inject]
        private NavigationManager NavigationManager { get; set; }

        [Inject]
        private IAuthService AuthService { get; set; }

        /// <summary>
        /// Recomputed on every render, combining the dark primary background class with the padding
        /// classes.
        /// </summary>
        private string brandPanelClass =>
            ThemeColor.Primary.ToBackgroundClass(Shade.Dark) + " rz-p-6 rz-p-8";

        /// <summary>
        /// Sequence numbers restart at 0 inside each child-content lambda because every
        /// RenderFragment gets its own builder scope. Blazor diffs by these numbers, so they must
        /// stay constant per call site.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenRow>(0);
            builder.AddAttribute(1, "Gap", "0");
            builder.AddAttribute(2, "class", "rz-my-4 rz-mx-auto rz-border-radius-6 rz-shadow-10");
            builder.AddAttribute(3, "Style", "width: 100%; max-width: 52rem; overflow: hidden;");
            // The row holds two columns, each full width on small screens (Size 12) and half width
            // from the medium breakpoint (SizeMD 6).
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(row =>
            {
                row.OpenComponent<RadzenColumn>(0);
                row.AddAttribute(1, "Size", (int?)12);
                row.AddAttribute(2, "SizeMD", (int?)6);
                row.AddAttribute(3, "class", brandPanelClass);
                row.AddAttribute(4, "Style", "min-height: 12rem;");
                // Method groups are passed directly as RenderFragment, since BuildBrandPanel and
                // BuildLoginPanel match the RenderTreeBuilder delegate signature.
                row.AddAttribute(5, "ChildContent", (RenderFragment)BuildBrandPanel);
                row.CloseComponent();

                row.OpenComponent<RadzenColumn>(6);
                row.AddAttribute(7, "Size", (int?)12);
                row.AddAttribute(8, "SizeMD", (int?)6);
                row.AddAttribute(9, "class", "rz-background-color-base-100 rz-p-6 rz-p-8");
                row.AddAttribute(10, "ChildContent", (RenderFragment)BuildLoginPanel);
                row.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void BuildBrandPanel(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenStack>(0);
            builder.AddAttribute(1, "AlignItems", AlignItems.Center);
            builder.AddAttribute(2, "JustifyContent", JustifyContent.Center);
            builder.AddAttribute(3, "Gap", "0.75rem");
            builder.AddAttribute(4, "Style", "min-height: 100%;");
            builder.AddAttribute(5, "class", ThemeColor.Primary.ToTextClass(Shade.Darker));
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<RadzenImage>(0);
                stack.AddAttribute(1, "Path", AssetsExtensions.GetPath(AssetsEnum.Logo));
                stack.AddAttribute(2, "Style", "max-height: 5rem;");
                stack.AddAttribute(3, "AlternateText", "EvvaRex");
                stack.CloseComponent();

                stack.OpenElement(4, "strong");
                stack.OpenComponent<RadzenText>(5);
                stack.AddAttribute(6, "Text", "Bienvenido");
                stack.AddAttribute(7, "TextAlign", TextAlign.Center);
                stack.AddAttribute(8, "TextStyle", TextStyle.H4);
                stack.CloseComponent();
                stack.CloseElement();

                stack.OpenComponent<RadzenText>(9);
                stack.AddAttribute(10, "Text", "Ingreso / Validación de usuarios");
                stack.AddAttribute(11, "TextStyle", TextStyle.Body1);
                stack.AddAttribute(12, "TextAlign", TextAlign.Center);
                stack.AddAttribute(13, "class", ThemeColor.Secondary.ToTextClass(Shade.Default));
                stack.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void BuildLoginPanel(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenStack>(0);
            builder.AddAttribute(1, "Gap", "1.25rem");
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<RadzenText>(0);
                stack.AddAttribute(1, "Text", "Ingrese su usuario y contraseña");
                stack.AddAttribute(2, "TextStyle", TextStyle.H5);
                stack.CloseComponent();

                // The alert takes sequence numbers 3–8 even when it is skipped. This lets the form
                // keep its fixed number 9, so the form is not rebuilt when the alert appears or
                // disappears.
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    stack.OpenComponent<RadzenAlert>(3);
                    stack.AddAttribute(4, "AlertStyle", AlertStyle.Danger);
                    stack.AddAttribute(5, "Variant", Variant.Flat);
                    stack.AddAttribute(6, "Shade", Shade.Dark);
                    stack.AddAttribute(7, "AllowClose", false);
                    stack.AddAttribute(8, "ChildContent", (RenderFragment)(alert => alert.AddContent(0, errorMessage)));
                    stack.CloseComponent();
                }

                stack.OpenComponent<RadzenTemplateForm<LoginRequest>>(9);
                stack.AddAttribute(10, "Data", loginRequest);
                // Creating the callback with this as receiver makes Blazor re-render this
                // component after OnLogin finishes, which is how a new errorMessage becomes
                // visible without an explicit StateHasChanged.
                stack.AddAttribute(11, "Submit", EventCallback.Factory.Create<LoginRequest>(this, OnLogin));
                stack.AddAttribute(12, "id", "login-form");
                // The EditContext parameter is ignored; the lambda just returns BuildFormFields as
                // the fragment for any context.
                stack.AddAttribute(13, "ChildContent", (RenderFragment<EditContext>)(context => BuildFormFields));
                stack.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void BuildFormFields(RenderTreeBuilder builder)
        {
            builder.OpenComponent<RadzenStack>(0);
            builder.AddAttribute(1, "Gap", "1rem");
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(fields =>
            {
                fields.OpenComponent<RadzenFormField>(0);
                fields.AddAttribute(1, "Text", "Nit/Cédula del propietario.");
                fields.AddAttribute(2, "Variant", Variant.Text);
                fields.AddAttribute(3, "Style", "width: 100%;");
                fields.AddAttribute(4, "ChildContent", (RenderFragment)(field =>
                {
                    field.OpenComponent<RadzenTextBox>(0);
                    // Name must match the validator's Component string below ("TenantId"), because
                    // the required validator finds its target input by that name.
                    field.AddAttribute(1, "Name", "TenantId");
                    field.AddAttribute(2, "Style", "width: 100%;");
                    field.AddAttribute(3, "autocomplete", "organization");
                    field.AddAttribute(4, "Value", loginRequest.TenantId);
                    field.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { loginRequest.TenantId = value; }));
                    // ValueExpression tells the edit context which model property this input maps
                    // to, so validation state is tracked per field.
                    field.AddAttribute(6, "ValueExpression", (Expression<Func<string>>)(() => loginRequest.TenantId));
                    field.CloseComponent();
                }));
                fields.AddAttribute(5, "Helper", (RenderFragment)(helper =>
                {
                    helper.OpenComponent<RadzenRequiredValidator>(0);
                    helper.AddAttribute(1, "Component", "TenantId");
                    helper.AddAttribute(2, "Text", "Campo obligatorio");
                    helper.CloseComponent();
                }));
                fields.CloseComponent();

                fields.OpenComponent<RadzenFormField>(6);
                fields.AddAttribute(7, "Text", "Usuario");
                fields.AddAttribute(8, "Variant", Variant.Text);
                fields.AddAttribute(9, "Style", "width: 100%;");
                fields.AddAttribute(10, "ChildContent", (RenderFragment)(field =>
                {
                    field.OpenComponent<RadzenTextBox>(0);
                    field.AddAttribute(1, "Name", "Username");
                    field.AddAttribute(2, "Style", "width: 100%;");
                    field.AddAttribute(3, "autocomplete", "username");
                    field.AddAttribute(4, "Value", loginRequest.UserName);
                    field.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { loginRequest.UserName = value; }));
                    field.AddAttribute(6, "ValueExpression", (Expression<Func<string>>)(() => loginRequest.UserName));
                    field.CloseComponent();
                }));
                fields.AddAttribute(11, "Helper", (RenderFragment)(helper =>
                {
                    helper.OpenComponent<RadzenRequiredValidator>(0);
                    helper.AddAttribute(1, "Component", "Username");
                    helper.AddAttribute(2, "Text", "Campo obligatorio");
                    helper.CloseComponent();
                }));
                fields.CloseComponent();

                fields.OpenComponent<RadzenFormField>(12);
                fields.AddAttribute(13, "Text", "Clave");
                fields.AddAttribute(14, "Variant", Variant.Text);
                fields.AddAttribute(15, "Style", "width: 100%;");
                fields.AddAttribute(16, "ChildContent", (RenderFragment)(field =>
                {
                    field.OpenComponent<RadzenPassword>(0);
                    field.AddAttribute(1, "Name", "Password");
                    field.AddAttribute(2, "Style", "width: 100%;");
                    field.AddAttribute(3, "autocomplete", "current-password");
                    field.AddAttribute(4, "Value", loginRequest.Password);
                    field.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { loginRequest.Password = value; }));
                    field.AddAttribute(6, "ValueExpression", (Expression<Func<string>>)(() => loginRequest.Password));
                    field.CloseComponent();
                }));
                fields.AddAttribute(17, "Helper", (RenderFragment)(helper =>
                {
                    helper.OpenComponent<RadzenRequiredValidator>(0);
                    helper.AddAttribute(1, "Component", "Password");
                    helper.AddAttribute(2, "Text", "Campo obligatorio");
                    helper.CloseComponent();
                }));
                fields.CloseComponent();

                // The workstation field uses fixed sequence numbers 18–22, so the submit button
                // keeps 23 whether or not the field is present.
                if (showMachineNameField)
                {
                    fields.OpenComponent<RadzenFormField>(18);
                    fields.AddAttribute(19, "Text", "Nombre del puesto de trabajo");
                    fields.AddAttribute(20, "Variant", Variant.Text);
                    fields.AddAttribute(21, "Style", "width: 100%;");
                    fields.AddAttribute(22, "ChildContent", (RenderFragment)(field =>
                    {
                        field.OpenComponent<RadzenTextBox>(0);
                        field.AddAttribute(1, "Value", loginRequest.MachineName);
                        field.AddAttribute(2, "Name", "MachineName");
                        // Read-only with no ValueChanged, so MachineName can only come from
                        // HydrateOperatorStationAsync and the user cannot edit it.
                        field.AddAttribute(3, "ReadOnly", true);
                        field.AddAttribute(4, "Style", "width: 100%;");
                        field.CloseComponent();
                    }));
                    fields.CloseComponent();
                }

                fields.OpenComponent<RadzenButton>(23);
                // Submit type means clicking triggers the template form's validation and then its
                // Submit callback, OnLogin.
                fields.AddAttribute(24, "ButtonType", ButtonType.Submit);
                fields.AddAttribute(25, "Text", "Entrar");
                fields.AddAttribute(26, "ButtonStyle", ButtonStyle.Primary);
                fields.AddAttribute(27, "Shade", Shade.Dark);
                fields.AddAttribute(28, "Size", ButtonSize.Medium);
                fields.AddAttribute(29, "Style", "width: 100%;");
                fields.AddAttribute(30, "class", "rz-mt-2");
                fields.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// After the first render, loads the last tenant from local storage and the workstation name.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs once. Later renders caused by typing or the login attempt skip the storage read
            // and the workstation lookup.
            if (firstRender)
            {
                // Reads the key that OnLogin writes after a successful login, so a returning user
                // sees their previous tenant pre-filled. A missing or empty value leaves TenantId
                // untouched.
                var lastTenant = await LocalStorage.GetItemAsync<string>("lastTenantId");
                if (!string.IsNullOrEmpty(lastTenant))
                    loginRequest.TenantId = lastTenant;

                await HydrateOperatorStationAsync();
                // Needed because changes made inside OnAfterRenderAsync do not trigger a re-render
                // on their own; without it the restored tenant and the workstation field would
                // stay hidden.
                StateHasChanged();
            }
        }

        /// <summary>Takes the workstation name from the H10 print agent, or UNKNOWN when it is not available.</summary>
        private async Task HydrateOperatorStationAsync()
        {
            // Set before any await, so the field shows on the next render even if the lookup falls
            // back to UNKNOWN.
            showMachineNameField = true;

            if (await InteropService.IsH10PrintAgentAvailableAsync())
            {
                var cfg = await InteropService.GetH10TerminalConfigAsync();
                // Covers a null config, a null name and a blank name alike. For example, a device
                // name of "  CAJA-01 " is stored as "CAJA-01", while "   " falls through to
                // UNKNOWN.
                if (!string.IsNullOrWhiteSpace(cfg?.DeviceName))
                {
                    loginRequest.MachineName = cfg.DeviceName.Trim();
                    return;
                }
            }

            // Reached when the agent is not available or no usable device name was returned.
            loginRequest.MachineName = "UNKNOWN";

        }

        /// <summary>
        /// Handles the login process when the user submits the login form.
        /// </summary>
        /// <param name="args">The login request containing username and password.</param>
        private async Task OnLogin(LoginRequest args)
        {
            // Puts the layout into its busy state with a waiting message; the finally block clears
            // it on every path, including the early return after success.
            LayoutService.Bussy("Esperando ....");
            try
            {
                errorMessage = null;
                // The response decides the outcome: Success leads to navigation, otherwise its
                // ErrorMessage is shown inline.
                var response = await AuthService.LoginAsync(args);
                if (response.Success)
                {
                    // Persists the tenant so OnAfterRenderAsync can restore it on the next visit.
                    await LocalStorage.SetItemAsync("lastTenantId", args.TenantId);
                    // Starts catalog preloading before leaving the page; the call is not awaited
                    // here.
                    CatalogService.StartPreloadIfNeeded();
                    NavigationManager.NavigateTo("/ubicacionselector");
                    return;
                }
                // Shown by the alert in BuildLoginPanel on the re-render that follows the submit
                // callback.
                errorMessage = response.ErrorMessage;
            }
            catch (Exception ex)
            {
                // Clears the busy state and waits 100 ms before raising the toast. The toast uses
                // the exception message as its summary and stays for 5000 ms.
                LayoutService.NotBussy();
                await Task.Delay(100);
                NotificationService.Notify( new NotificationMessage()
                {
                    Severity=NotificationSeverity.Error,
                    Summary=ex.Message,
                    Detail= string.Empty,
                    Duration=5000

                });
            }
            finally

            {
                LayoutService.NotBussy();
            }
        }
    }
}
