/*
 * Shows a parking menu with three clickable cards that go to the check-in, exit and open-session
 * routes, plus a status card that reports whether the print agent answers and offers a test print
 * and a test barcode. BuildRenderTree reads three fields, agentAvailable, agentStatusChecking and
 * agentTestBusy, to pick the status badge and to turn the two test buttons on or off.
 * OnInitializedAsync fills those fields by asking the injected interop service whether the agent
 * is available. Each test handler sets the busy flag, calls the interop service, reports the
 * outcome through the notification service and then checks the agent status again. Navigation goes
 * through the injected NavigationManager, and all text shown to the user is in Spanish.
 */
#pragma warning disable 1591

namespace EvvaRex.UI.Blazor.Components.Parking
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
#nullable restore
#line 1 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\_Imports.razor"
using System.Net.Http;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\_Imports.razor"
using System.Net.Http.Json;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\_Imports.razor"
using Microsoft.AspNetCore.Components.Forms;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\_Imports.razor"
using Microsoft.AspNetCore.Components.Routing;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\_Imports.razor"
using Microsoft.AspNetCore.Components.Web;

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\_Imports.razor"
using static Microsoft.AspNetCore.Components.Web.RenderMode;

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\_Imports.razor"
using Microsoft.AspNetCore.Components.Web.Virtualization;

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\_Imports.razor"
using BlazorPro.BlazorSize;

#line default
#line hidden
#nullable disable
#nullable restore
#line 9 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\_Imports.razor"
using Microsoft.JSInterop;

#line default
#line hidden
#nullable disable
#nullable restore
#line 10 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\_Imports.razor"
using Radzen;

#line default
#line hidden
#nullable disable
#nullable restore
#line 11 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\_Imports.razor"
using Radzen.Blazor;

#line default
#line hidden
#nullable disable
#nullable restore
#line 12 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\_Imports.razor"

#line default
#line hidden
#nullable disable
#nullable restore
#line 13 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\_Imports.razor"
using EvvaRex.UI.Blazor;

#line default
#line hidden
#nullable disable
#nullable restore
#line 14 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\_Imports.razor"
using EvvaRex.UI.Blazor.Models;

#line default
#line hidden
#nullable disable
#nullable restore
#line 15 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\_Imports.razor"
using EvvaRex.UI.Blazor.Services;

#line default
#line hidden
#nullable disable
#nullable restore
#line 16 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\_Imports.razor"
using EvvaRex.UI.Blazor.Components;

#line default
#line hidden
#nullable disable
#nullable restore
#line 18 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"

#line default
#line hidden
#nullable disable
    /// <summary>
    /// Derives from ComponentBase, so rendering, parameter handling and the async lifecycle around
    /// OnInitializedAsync and event callbacks come from the framework. The class itself adds the
    /// render tree, three state fields, the handlers and three injected services.
    /// </summary>
    public class ParkingHubComp : Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// Builds the whole UI on every render: an outer vertical stack holding a caption, three
        /// navigation cards and one status card. The integer passed to each builder call is a
        /// sequence number that Blazor uses to match frames between renders when diffing. These
        /// numbers must stay unique and in ascending source order within this method, because
        /// reusing or reordering them can make the diff update the wrong element. The only branch
        /// is the three-way badge choice further down.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The outer stack caps its width at 28rem and centers itself with auto side margins,
            // so on wide screens the menu stays a narrow column.
            __builder.OpenComponent<global::Radzen.Blazor.RadzenStack>(0);
            __builder.AddComponentParameter(1, "Gap", (object)("0.5rem"));
            __builder.AddComponentParameter(2, "Style", (object)("max-width: 28rem; margin: 0 auto; padding: 0.5rem 0;"));
            // Child content is passed as RenderFragment lambdas. Each nested builder, __builder2
            // through __builder5, renders one level deeper but shares the single sequence-number
            // space of this method.
            __builder.AddAttribute(3, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<global::Radzen.Blazor.RadzenText>(4);
                __builder2.AddComponentParameter(5, "TextStyle", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.Blazor.TextStyle>(
#nullable restore
#line 5 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                  TextStyle.Body2

#line default
#line hidden
#nullable disable
            )));
                // The caption "Seleccione una operación" (select an operation) sits above the
                // cards.
                __builder2.AddComponentParameter(6, "Text", (object)("Seleccione una operación"));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(7, "\r\n\r\n    ");
                // First navigation card. The pointer cursor is set because the whole card carries
                // the click handler; there is no separate button inside it.
                __builder2.OpenComponent<global::Radzen.Blazor.RadzenCard>(8);
                __builder2.AddComponentParameter(9, "Style", (object)("cursor: pointer;"));
                // The callback is created with this component as receiver, so the framework
                // renders the component after the handler runs. The lambda sends the user to the
                // check-in route through NavigateTo. The handler is passed under the lowercase
                // name onclick.
                __builder2.AddComponentParameter(10, "onclick", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
#line 12 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                     () => NavigateTo("/parking/check-in")

#line default
#line hidden
#nullable disable
            )));
                __builder2.AddAttribute(11, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    // Horizontal row with the icon on the left and the title and description
                    // stacked on the right, vertically centered with a 1rem gap. The other two
                    // navigation cards repeat this layout with a different icon, icon style and
                    // text.
                    __builder3.OpenComponent<global::Radzen.Blazor.RadzenStack>(12);
                    __builder3.AddComponentParameter(13, "Orientation", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.Orientation>(
#nullable restore
#line 13 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                              Orientation.Horizontal

#line default
#line hidden
#nullable disable
                    )));
                    __builder3.AddComponentParameter(14, "AlignItems", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.AlignItems>(
#nullable restore
#line 13 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                                             AlignItems.Center

#line default
#line hidden
#nullable disable
                    )));
                    __builder3.AddComponentParameter(15, "Gap", (object)("1rem"));
                    __builder3.AddAttribute(16, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        // The icon name "login" in Primary style; the 2rem font size on the next
                        // lines sets the icon size.
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenIcon>(17);
                        __builder4.AddComponentParameter(18, "Icon", (object)("login"));
                        __builder4.AddComponentParameter(19, "IconStyle", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<global::Radzen.IconStyle>>(
#nullable restore
#line 14 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                      IconStyle.Primary

#line default
#line hidden
#nullable disable
                        )));
                        __builder4.AddComponentParameter(20, "Style", (object)("font-size: 2rem;"));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(21, "\r\n            ");
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenStack>(22);
                        __builder4.AddComponentParameter(23, "Gap", (object)("0.25rem"));
                        __builder4.AddAttribute(24, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            __builder5.OpenComponent<global::Radzen.Blazor.RadzenText>(25);
                            __builder5.AddComponentParameter(26, "TextStyle", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.Blazor.TextStyle>(
#nullable restore
#line 16 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                            TextStyle.Subtitle1

#line default
#line hidden
#nullable disable
                            )));
                            // The title "Ingreso" (entry). The description below mentions
                            // registering the vehicle and issuing a ticket.
                            __builder5.AddComponentParameter(27, "Text", (object)("Ingreso"));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(28, "\r\n                ");
                            __builder5.OpenComponent<global::Radzen.Blazor.RadzenText>(29);
                            __builder5.AddComponentParameter(30, "TextStyle", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.Blazor.TextStyle>(
#nullable restore
#line 17 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                            TextStyle.Body2

#line default
#line hidden
#nullable disable
                            )));
                            __builder5.AddComponentParameter(31, "Text", (object)("Registrar vehículo y emitir tiquete"));
                            __builder5.CloseComponent();
                        }
                        ));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(32, "\r\n\r\n    ");
                // The second card has the same structure as the first but routes to the exit page
                // and uses the "logout" icon in Success style.
                __builder2.OpenComponent<global::Radzen.Blazor.RadzenCard>(33);
                __builder2.AddComponentParameter(34, "Style", (object)("cursor: pointer;"));
                // Sends the user to the exit route, the same way as the first card.
                __builder2.AddComponentParameter(35, "onclick", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
#line 28 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                     () => NavigateTo("/parking/exit")

#line default
#line hidden
#nullable disable
            )));
                __builder2.AddAttribute(36, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<global::Radzen.Blazor.RadzenStack>(37);
                    __builder3.AddComponentParameter(38, "Orientation", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.Orientation>(
#nullable restore
#line 29 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                              Orientation.Horizontal

#line default
#line hidden
#nullable disable
                    )));
                    __builder3.AddComponentParameter(39, "AlignItems", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.AlignItems>(
#nullable restore
#line 29 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                                             AlignItems.Center

#line default
#line hidden
#nullable disable
                    )));
                    __builder3.AddComponentParameter(40, "Gap", (object)("1rem"));
                    __builder3.AddAttribute(41, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenIcon>(42);
                        __builder4.AddComponentParameter(43, "Icon", (object)("logout"));
                        __builder4.AddComponentParameter(44, "IconStyle", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<global::Radzen.IconStyle>>(
#nullable restore
#line 30 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                      IconStyle.Success

#line default
#line hidden
#nullable disable
                        )));
                        __builder4.AddComponentParameter(45, "Style", (object)("font-size: 2rem;"));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(46, "\r\n            ");
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenStack>(47);
                        __builder4.AddComponentParameter(48, "Gap", (object)("0.25rem"));
                        __builder4.AddAttribute(49, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            __builder5.OpenComponent<global::Radzen.Blazor.RadzenText>(50);
                            __builder5.AddComponentParameter(51, "TextStyle", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.Blazor.TextStyle>(
#nullable restore
#line 32 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                            TextStyle.Subtitle1

#line default
#line hidden
#nullable disable
                            )));
                            // The title "Salida" (exit). The description below mentions validating
                            // the stay, charging and releasing.
                            __builder5.AddComponentParameter(52, "Text", (object)("Salida"));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(53, "\r\n                ");
                            __builder5.OpenComponent<global::Radzen.Blazor.RadzenText>(54);
                            __builder5.AddComponentParameter(55, "TextStyle", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.Blazor.TextStyle>(
#nullable restore
#line 33 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                            TextStyle.Body2

#line default
#line hidden
#nullable disable
                            )));
                            __builder5.AddComponentParameter(56, "Text", (object)("Validar estancia, cobro y liberación"));
                            __builder5.CloseComponent();
                        }
                        ));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(57, "\r\n\r\n    ");
                // The third card routes to the open-sessions page and uses the
                // "format_list_bulleted" icon in Info style.
                __builder2.OpenComponent<global::Radzen.Blazor.RadzenCard>(58);
                __builder2.AddComponentParameter(59, "Style", (object)("cursor: pointer;"));
                // Sends the user to the session route, the same way as the other two cards.
                __builder2.AddComponentParameter(60, "onclick", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
#line 44 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                     () => NavigateTo("/parking/session")

#line default
#line hidden
#nullable disable
            )));
                __builder2.AddAttribute(61, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<global::Radzen.Blazor.RadzenStack>(62);
                    __builder3.AddComponentParameter(63, "Orientation", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.Orientation>(
#nullable restore
#line 45 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                              Orientation.Horizontal

#line default
#line hidden
#nullable disable
                    )));
                    __builder3.AddComponentParameter(64, "AlignItems", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.AlignItems>(
#nullable restore
#line 45 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                                             AlignItems.Center

#line default
#line hidden
#nullable disable
                    )));
                    __builder3.AddComponentParameter(65, "Gap", (object)("1rem"));
                    __builder3.AddAttribute(66, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenIcon>(67);
                        __builder4.AddComponentParameter(68, "Icon", (object)("format_list_bulleted"));
                        __builder4.AddComponentParameter(69, "IconStyle", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<global::Radzen.IconStyle>>(
#nullable restore
#line 46 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                      IconStyle.Info

#line default
#line hidden
#nullable disable
                        )));
                        __builder4.AddComponentParameter(70, "Style", (object)("font-size: 2rem;"));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(71, "\r\n            ");
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenStack>(72);
                        __builder4.AddComponentParameter(73, "Gap", (object)("0.25rem"));
                        __builder4.AddAttribute(74, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            __builder5.OpenComponent<global::Radzen.Blazor.RadzenText>(75);
                            __builder5.AddComponentParameter(76, "TextStyle", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.Blazor.TextStyle>(
#nullable restore
#line 48 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                            TextStyle.Subtitle1

#line default
#line hidden
#nullable disable
                            )));
                            __builder5.AddComponentParameter(77, "Text", (object)("Sesiones abiertas"));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(78, "\r\n                ");
                            __builder5.OpenComponent<global::Radzen.Blazor.RadzenText>(79);
                            __builder5.AddComponentParameter(80, "TextStyle", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.Blazor.TextStyle>(
#nullable restore
#line 49 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                            TextStyle.Body2

#line default
#line hidden
#nullable disable
                            )));
                            __builder5.AddComponentParameter(81, "Text", (object)("Ver estancias activas en el parqueadero"));
                            __builder5.CloseComponent();
                        }
                        ));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(82, "\r\n\r\n    ");
                // The status card uses the Flat variant and has no click handler of its own, so
                // only its buttons respond to clicks.
                __builder2.OpenComponent<global::Radzen.Blazor.RadzenCard>(83);
                __builder2.AddComponentParameter(84, "Variant", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.Variant>(
#nullable restore
#line 53 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                 Variant.Flat

#line default
#line hidden
#nullable disable
                )));
                __builder2.AddComponentParameter(85, "Style", (object)("margin-top: 0.5rem;"));
                __builder2.AddAttribute(86, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<global::Radzen.Blazor.RadzenStack>(87);
                    __builder3.AddComponentParameter(88, "Gap", (object)("0.5rem"));
                    __builder3.AddAttribute(89, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        // First row of the status card: printer icon, status badge and help
                        // button, laid out horizontally with a 0.35rem gap.
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenStack>(90);
                        __builder4.AddComponentParameter(91, "Orientation", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.Orientation>(
#nullable restore
#line 55 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                              Orientation.Horizontal

#line default
#line hidden
#nullable disable
                        )));
                        __builder4.AddComponentParameter(92, "AlignItems", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.AlignItems>(
#nullable restore
#line 55 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                                                 AlignItems.Center

#line default
#line hidden
#nullable disable
                        )));
                        __builder4.AddComponentParameter(93, "Gap", (object)("0.35rem"));
                        __builder4.AddAttribute(94, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            __builder5.OpenComponent<global::Radzen.Blazor.RadzenIcon>(95);
                            __builder5.AddComponentParameter(96, "Icon", (object)("print"));
                            __builder5.AddComponentParameter(97, "IconStyle", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Nullable<global::Radzen.IconStyle>>(
#nullable restore
#line 56 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                      IconStyle.Secondary

#line default
#line hidden
#nullable disable
                            )));
                            __builder5.CloseComponent();
#nullable restore
#line 57 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                     // Badge choice: while a status check is pending it shows an ellipsis.
                     // Otherwise it shows "Agente OK" only when agentAvailable is exactly true,
                     // and "Sin agente" for both false and null. Each branch uses its own sequence
                     // numbers (98 to 100, 101 to 103, 104 to 106), so switching branches replaces
                     // the badge in the diff. Example: if the first check throws before assigning,
                     // agentAvailable stays null and the badge reads "Sin agente" once checking
                     // clears.
                     if (agentStatusChecking)
                    {

#line default
#line hidden
#nullable disable
                            // Light badge with an ellipsis. It is what the first render shows,
                            // because agentStatusChecking starts as true.
                            __builder5.OpenComponent<global::Radzen.Blazor.RadzenBadge>(98);
                            __builder5.AddComponentParameter(99, "BadgeStyle", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.BadgeStyle>(
#nullable restore
#line 58 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                             BadgeStyle.Light

#line default
#line hidden
#nullable disable
                            )));
                            __builder5.AddComponentParameter(100, "Text", (object)("…"));
                            __builder5.CloseComponent();
#nullable restore
#line 59 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                    }
                    else if (agentAvailable == true)
                    {

#line default
#line hidden
#nullable disable
                            // Success badge, reached only when the last completed check stored
                            // true.
                            __builder5.OpenComponent<global::Radzen.Blazor.RadzenBadge>(101);
                            __builder5.AddComponentParameter(102, "BadgeStyle", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.BadgeStyle>(
#nullable restore
#line 60 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                             BadgeStyle.Success

#line default
#line hidden
#nullable disable
                            )));
                            __builder5.AddComponentParameter(103, "Text", (object)("Agente OK"));
                            __builder5.CloseComponent();
#nullable restore
#line 61 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                    }
                    else
                    {

#line default
#line hidden
#nullable disable
                            // Warning badge, shown for both false and null once no check is
                            // pending.
                            __builder5.OpenComponent<global::Radzen.Blazor.RadzenBadge>(104);
                            __builder5.AddComponentParameter(105, "BadgeStyle", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.BadgeStyle>(
#nullable restore
#line 62 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                             BadgeStyle.Warning

#line default
#line hidden
#nullable disable
                            )));
                            __builder5.AddComponentParameter(106, "Text", (object)("Sin agente"));
                            __builder5.CloseComponent();
#nullable restore
#line 63 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                    }

#line default
#line hidden
#nullable disable
                            // Small help button in the text variant with the class pn-help-btn.
                            // Its title and aria-label give it a name, since it shows only an
                            // icon.
                            __builder5.OpenComponent<global::Radzen.Blazor.RadzenButton>(107);
                            __builder5.AddComponentParameter(108, "Icon", (object)("help_outline"));
                            __builder5.AddComponentParameter(109, "ButtonStyle", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.ButtonStyle>(
#nullable restore
#line 65 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                      ButtonStyle.Light

#line default
#line hidden
#nullable disable
                            )));
                            __builder5.AddComponentParameter(110, "Variant", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.Variant>(
#nullable restore
#line 65 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                                               Variant.Text

#line default
#line hidden
#nullable disable
                            )));
                            __builder5.AddComponentParameter(111, "class", (object)("pn-help-btn"));
                            __builder5.AddComponentParameter(112, "Size", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.ButtonSize>(
#nullable restore
#line 66 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                      ButtonSize.Small

#line default
#line hidden
#nullable disable
                            )));
                            // The click calls ShowPrinterHelp, which only shows an informational
                            // notification and changes no field.
                            __builder5.AddComponentParameter(113, "Click", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
#line 64 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                           ShowPrinterHelp

#line default
#line hidden
#nullable disable
                )));
                            __builder5.AddComponentParameter(114, "title", (object)("Ayuda impresora"));
                            __builder5.AddComponentParameter(115, "aria-label", (object)("Ayuda impresora"));
                            __builder5.CloseComponent();
                        }
                        ));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(116, "\r\n\r\n            ");
                        // Second row: the two test buttons span the full width and share it
                        // equally through flex: 1 on each.
                        __builder4.OpenComponent<global::Radzen.Blazor.RadzenStack>(117);
                        __builder4.AddComponentParameter(118, "Orientation", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.Orientation>(
#nullable restore
#line 68 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                              Orientation.Horizontal

#line default
#line hidden
#nullable disable
                        )));
                        __builder4.AddComponentParameter(119, "Gap", (object)("0.35rem"));
                        __builder4.AddComponentParameter(120, "Style", (object)("width: 100%;"));
                        __builder4.AddAttribute(121, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                            __builder5.OpenComponent<global::Radzen.Blazor.RadzenButton>(122);
                            __builder5.AddComponentParameter(123, "Text", (object)("Probar impresión"));
                            __builder5.AddComponentParameter(124, "Icon", (object)("print"));
                            __builder5.AddComponentParameter(125, "ButtonStyle", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.ButtonStyle>(
#nullable restore
#line 69 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                      ButtonStyle.Light

#line default
#line hidden
#nullable disable
                            )));
                            __builder5.AddComponentParameter(126, "Variant", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.Variant>(
#nullable restore
#line 69 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                                               Variant.Text

#line default
#line hidden
#nullable disable
                            )));
                            // The click runs TestAgentPrintAsync. Because the handler returns a
                            // Task, the framework renders once when it first awaits and again when
                            // it finishes. That first render is what lets the disabled state below
                            // appear while the call is running.
                            __builder5.AddComponentParameter(127, "Click", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
#line 70 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                           TestAgentPrintAsync

#line default
#line hidden
#nullable disable
                )));
                            // Disabled while either test is running or a status check is pending,
                            // so a second test cannot be started from this button during an
                            // ongoing one. Both flags are set inside the handlers.
                            __builder5.AddComponentParameter(128, "Disabled", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(
#nullable restore
#line 71 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                  agentTestBusy || agentStatusChecking

#line default
#line hidden
#nullable disable
                            )));
                            __builder5.AddComponentParameter(129, "Style", (object)("flex: 1;"));
                            __builder5.CloseComponent();
                            __builder5.AddMarkupContent(130, "\r\n                ");
                            __builder5.OpenComponent<global::Radzen.Blazor.RadzenButton>(131);
                            __builder5.AddComponentParameter(132, "Text", (object)("Código barras"));
                            __builder5.AddComponentParameter(133, "Icon", (object)("qr_code_scanner"));
                            __builder5.AddComponentParameter(134, "ButtonStyle", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.ButtonStyle>(
#nullable restore
#line 73 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                      ButtonStyle.Light

#line default
#line hidden
#nullable disable
                            )));
                            __builder5.AddComponentParameter(135, "Variant", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.Variant>(
#nullable restore
#line 73 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                                                   Variant.Text

#line default
#line hidden
#nullable disable
                            )));
                            __builder5.AddComponentParameter(136, "Click", (object)(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
#line 74 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                           TestAgentBarcodeAsync

#line default
#line hidden
#nullable disable
                )));
                            // Same disable rule as the print button. Because agentTestBusy is
                            // shared, running either test disables both buttons.
                            __builder5.AddComponentParameter(137, "Disabled", (object)(global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(
#nullable restore
#line 75 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
                                  agentTestBusy || agentStatusChecking

#line default
#line hidden
#nullable disable
                            )));
                            __builder5.AddComponentParameter(138, "Style", (object)("flex: 1;"));
                            __builder5.CloseComponent();
                        }
                        ));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }
        #pragma warning restore 1998
#nullable restore
#line 83 "I:\PROJECTS\EVVAREX\EvvaRex.UI.Blazor\Components\Parking\ParkingHubComp.razor"
       /// <summary>
       /// Three-state agent flag: null until a check result is stored, then the true or false
       /// returned by the interop service. The badge treats null the same as false.
       /// </summary>
       private bool? agentAvailable;
    /// <summary>
    /// Starts as true so the first render, which can happen before OnInitializedAsync finishes,
    /// already shows the checking badge and disabled test buttons instead of briefly showing "Sin
    /// agente".
    /// </summary>
    private bool agentStatusChecking = true;
    /// <summary>
    /// Set for the whole run of either test handler, including its status refresh at the end, and
    /// cleared in that handler's finally block.
    /// </summary>
    private bool agentTestBusy;

    /// <summary>
    /// Shows an informational notification telling the user to open the print app on the device. It
    /// also says that without the agent, check-in falls back to printing from the browser. No field
    /// changes.
    /// </summary>
    private void ShowPrinterHelp()
    {
        // Duration is in milliseconds: 6000 keeps the notice on screen for six seconds.
        NotificationService.Notify(new NotificationMessage
        {
            Severity = NotificationSeverity.Info,
            Summary = "Impresora integrada",
            Detail = "Abra EvvaRex Impresión en el H10. Sin agente, el ingreso usa impresión del navegador.",
            Duration = 6000
        });
    }

    /// <summary>
    /// Reporting helper shared by both test handlers. It maps the success flag to Success or
    /// Warning severity and shows the message for five seconds.
    /// </summary>
    private void NotifyAgentTestResult(string? message, bool success)
    {
        // A null, empty or whitespace message produces no notification. The print test never
        // reaches this branch, because it replaces blank results first. The barcode test can: a
        // reply whose Ok is not true and whose Detail is an empty string passes through the ??
        // unchanged and is dropped here.
        if (string.IsNullOrWhiteSpace(message))
        {
            return;
        }

        // Only severity and detail vary. The summary is always "Prueba de impresión" (print test),
        // so the barcode test is reported under the same heading.
        NotificationService.Notify(new NotificationMessage
        {
            Severity = success ? NotificationSeverity.Success : NotificationSeverity.Warning,
            Summary = "Prueba de impresión",
            Detail = message,
            Duration = 5000
        });
    }

    /// <summary>
    /// Runs once when the component is initialized. If the await does not complete synchronously,
    /// the framework renders once with the checking state and again after the task completes.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        // An exception from the status check propagates out of initialization, but the finally
        // block in RefreshAgentStatusAsync clears the checking flag first.
        await RefreshAgentStatusAsync();
    }

    /// <summary>
    /// Marks a check as pending, asks the interop service whether the agent is available, and
    /// clears the pending mark even if the call fails. It does not trigger a render itself. The new
    /// state appears in the render that follows the calling lifecycle method or event handler.
    /// </summary>
    private async Task RefreshAgentStatusAsync()
    {
        // Already true on the first call. On calls after a test it marks the check as pending
        // again while the await runs.
        agentStatusChecking = true;
        try
        {
            // If the call throws, agentAvailable keeps its previous value. A failed re-check after
            // a test therefore leaves the last known badge in place instead of resetting it.
            agentAvailable = await InteropService.IsH10PrintAgentAvailableAsync();
        }
        finally
        {
            // Clearing in finally means a failed check does not leave the test buttons, which are
            // disabled while checking, disabled for good.
            agentStatusChecking = false;
        }
    }

    /// <summary>
    /// Sends a test print through the interop service, classifies the reply text, shows the result
    /// and then checks availability again. agentTestBusy covers the whole sequence.
    /// </summary>
    private async Task TestAgentPrintAsync()
    {
        agentTestBusy = true;
        try
        {
            // The result is free text from the agent. Success is inferred from its wording below,
            // not from a status code.
            var result = await InteropService.TestH10AgentPrintHelloAsync();
            if (string.IsNullOrWhiteSpace(result))
            {
                // A null or blank reply is replaced with a fixed message so a notification is
                // always shown. That message contains neither keyword checked below, so it is
                // reported as a warning.
                result = "Sin respuesta del agente H10.";
            }
            // Success when the text contains "enviada" or "revise", ignoring case. Example:
            // "Impresión ENVIADA" matches the first keyword and gives Success severity. "Sin
            // respuesta del agente H10." matches neither and gives Warning. Any other wording from
            // the agent counts as failure.
            var success = result.Contains("enviada", StringComparison.OrdinalIgnoreCase)
                          || result.Contains("revise", StringComparison.OrdinalIgnoreCase);
            // The message passed here is never blank, so NotifyAgentTestResult always shows it.
            NotifyAgentTestResult(result, success);
            // Checking again after the test updates the badge to reflect whether the agent still
            // answers. It runs inside the try, so agentTestBusy stays set until the refresh
            // finishes too.
            await RefreshAgentStatusAsync();
        }
        finally
        {
            // Cleared in finally so an exception from the print call or from the refresh does not
            // leave both test buttons disabled.
            agentTestBusy = false;
        }
    }

    /// <summary>
    /// Sends a fixed test barcode value through the interop service. It judges the outcome by the
    /// reply's Ok flag instead of matching text.
    /// </summary>
    private async Task TestAgentBarcodeAsync()
    {
        agentTestBusy = true;
        try
        {
            // The reply may be null; the lines below handle that with null-conditional access.
            var result = await InteropService.PrintH10BarcodeAsync("0000000001");
            // Uses the fixed success text only when Ok is exactly true. Otherwise it uses the
            // agent's Detail, or a fixed rejection text when the reply or its Detail is null.
            // Example: a null reply yields "El agente rechazó el código de barras." with Warning
            // severity. A reply with Ok false and Detail "sin papel" yields "sin papel" as a
            // warning.
            var message = result?.Ok == true
                ? "Código de barras de prueba enviado."
                : result?.Detail ?? "El agente rechazó el código de barras.";
            // The success flag uses the same Ok == true test, so a null reply or an Ok of false
            // both count as failure.
            NotifyAgentTestResult(message, result?.Ok == true);
            // The status check runs after every barcode test, as it does after the print test, and
            // stays inside the try so the busy flag covers it.
            await RefreshAgentStatusAsync();
        }
        finally
        {
            // Cleared in finally so a failing barcode call or refresh does not leave the buttons
            // disabled.
            agentTestBusy = false;
        }
    }

    /// <summary>
    /// Called by all three card click handlers with fixed paths that start with /parking/. It
    /// passes the path through unchanged.
    /// </summary>
    private void NavigateTo(string path)
    {
        // NavigationManager resolves the path against the app's base URI and performs client-side
        // navigation to that route.
        NavigationManager.NavigateTo(path);
    }

#line default
#line hidden
#nullable disable
        /// <summary>
        /// Supplies the notifications for the help button and both test results. The framework sets
        /// it through Inject before OnInitializedAsync runs.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private NotificationService NotificationService { get; set; }
        /// <summary>
        /// Source of every agent call: the availability check, the test print and the test barcode.
        /// The framework sets it before initialization.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private IInteropService InteropService { get; set; }
        /// <summary>
        /// Used only by NavigateTo for the three card routes, and set by the framework before
        /// initialization.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private NavigationManager NavigationManager { get; set; }
    }
}
#pragma warning restore 1591
