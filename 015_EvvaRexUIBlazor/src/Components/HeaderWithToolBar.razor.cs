/*
 * Renders a page header as a Radzen card whose background class comes from Color and Shade. When
 * there are toolbar commands or a back callback, the card holds a two-column grid. The left column
 * shows the header text in capitals, and the right column holds an optional back button and a
 * toolbar built from Commands. Otherwise it renders a flat, text-variant card with the header text
 * in body style. The frames are written by hand with RenderTreeBuilder rather than from markup.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;
using EvvaRex.UI.Blazor.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.UI.Blazor.Components
{
    public class HeaderWithToolBar : ComponentBase
    {
        [Parameter]
        public EventCallback OnBack { get; set; }
        [Parameter]
        public ThemeColor Color { get; set; }
        [Parameter]
        public string HeaderText { get; set; } = string.Empty;
        [Parameter]
        public List<ToolBarCommand> Commands { get; set; } = new List<ToolBarCommand>();
        [Parameter]
        public Shade Shade { get; set; } = Shade.Default;
        [Parameter]
        public int? ToolBarSize { get; set; } = 3;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A null Commands list counts the same as an empty one, so the toolbar is skipped
            // rather than failing on Any().
            bool hasCommands = Commands != null && Commands.Any();

            // Either a command or a bound OnBack handler selects the grid layout. For example,
            // zero commands and no OnBack fall through to the plain card below.
            if (hasCommands || OnBack.HasDelegate)
            {
                // The toolbar is built as a fragment up front so the card can embed it as a
                // column's child content. It only renders when hasCommands is true.
                RenderFragment toolBarContent = toolBarBuilder =>
                {
                    toolBarBuilder.OpenComponent<ToolBarComp>(23);
                    toolBarBuilder.AddComponentParameter(24, "Commands", Commands);
                    toolBarBuilder.AddComponentParameter(25, "Orientation", Orientation.Horizontal);
                    toolBarBuilder.AddComponentParameter(26, "Size", ButtonSize.Small);
                    toolBarBuilder.AddComponentParameter(27, "Gap", "0.25rem");
                    toolBarBuilder.AddComponentParameter(28, "Style", "margin:0;");
                    toolBarBuilder.CloseComponent();
                };

                RenderFragment cardContent = content =>
                {
                    content.OpenElement(3, "div");
                    content.AddAttribute(4, "class", "grid2Col");

                    content.OpenElement(5, "div");
                    content.AddAttribute(6, "class", "col-left");
                    content.OpenElement(7, "strong");
                    content.OpenComponent<RadzenText>(8);
                    // Only this layout uppercases the header text. The plain layout below shows
                    // HeaderText as given.
                    content.AddComponentParameter(9, "Text", HeaderText.ToUpperInvariant());
                    content.AddComponentParameter(10, "TextStyle", TextStyle.DisplayH6);
                    content.CloseComponent();
                    content.CloseElement();
                    content.CloseElement();

                    // Plain whitespace markup between the two columns.
                    content.AddMarkupContent(11, "\r\n            ");

                    content.OpenElement(12, "div");
                    content.AddAttribute(13, "class", "col-right");
                    if (OnBack.HasDelegate)
                    {
                        content.OpenComponent<RadzenButton>(14);
                        content.AddComponentParameter(15, "Icon", "arrow_back");
                        content.AddComponentParameter(16, "ButtonStyle", UiNavigation.BackButtonStyle);
                        content.AddComponentParameter(17, "Size", UiNavigation.BackButtonSize);
                        content.AddComponentParameter(18, "title", "Volver");
                        // Wraps the parameterless OnBack so it can be the button's MouseEventArgs
                        // click callback, with this component as receiver.
                        content.AddComponentParameter(19, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OnBack));
                        content.CloseComponent();
                    }
                    if (hasCommands)
                    {
                        content.OpenComponent<RadzenColumn>(20);
                        content.AddComponentParameter(21, "Style", "flex:0 0 auto; display:flex; justify-content:flex-end;");
                        // ChildContent is passed as an attribute holding the toolbar fragment,
                        // which the column renders inside itself.
                        content.AddAttribute(22, "ChildContent", toolBarContent);
                        content.CloseComponent();
                    }
                    content.CloseElement();

                    content.CloseElement();
                };

                builder.OpenComponent<RadzenCard>(0);
                // The same Color and Shade mapping is used in both layouts, so only the layout
                // differs between them.
                builder.AddComponentParameter(1, "class", ThemeColorExtensions.ToBackgroundClass(Color, Shade));
                builder.AddAttribute(2, "ChildContent", cardContent);
                builder.CloseComponent();
                // Returning here keeps the plain card from rendering as well.
                return;
            }

            // Sequence numbers here start at 29, after the grid branch's 0–28. The two layouts
            // therefore never share numbers, and Blazor's diffing does not match frames across
            // them.
            RenderFragment plainContent = content =>
            {
                content.OpenElement(34, "strong");
                content.OpenComponent<RadzenText>(35);
                content.AddComponentParameter(36, "Text", HeaderText);
                content.AddComponentParameter(37, "TextStyle", TextStyle.Body1);
                content.CloseComponent();
                content.CloseElement();
            };

            builder.OpenComponent<RadzenCard>(29);
            builder.AddComponentParameter(30, "Variant", Variant.Text);
            builder.AddComponentParameter(31, "Style", "width:100%;padding:5px 0.5rem;");
            builder.AddComponentParameter(32, "class", ThemeColorExtensions.ToBackgroundClass(Color, Shade));
            builder.AddAttribute(33, "ChildContent", plainContent);
            builder.CloseComponent();
        }
    }
}
