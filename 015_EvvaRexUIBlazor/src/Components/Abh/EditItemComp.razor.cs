/*
 * Renders an editor for one order line. While catalogs load it shows a busy indicator; after that
 * it shows a form bound to Item through an EditContext. The form has a header with the quantity,
 * the description and back, delete and save commands, then a numeric quantity input with minus and
 * plus buttons, then the conditions and additions subcomponents. OnParametersSetAsync builds or
 * replaces the EditContext and awaits the catalog load before clearing the loading flag. Each
 * field change the EditContext reports, from the input or from ChangeQuantity, is recorded on Item
 * through AddToUpdateList. Save, delete and back hand Item to the parent's callbacks, and Dispose
 * detaches the field-change handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.UI.Blazor.Services;
using Radzen;
using Radzen.Blazor;

namespace EvvaRex.UI.Blazor.Components.Abh
{
    /// <summary>
    /// Implements IDisposable because it subscribes to the EditContext's OnFieldChanged and must
    /// remove that handler when the component goes away.
    /// </summary>
    public class EditItemComp : ComponentBase, IDisposable
    {
        /// <summary>
        /// Starts as an empty instance, so rendering does not hit a null before the parent supplies
        /// one. A parent can still pass null, and every method checks for that.
        /// </summary>
        [Parameter]
        public DocumentoDetalleBase Item { get; set; } = new DocumentoDetalleBase();
        /// <summary>
        /// All lines of the order. GetAdicionesDelPadre reads it to pick the children of Item, and
        /// a null value is treated as an empty list.
        /// </summary>
        [Parameter]
        public IEnumerable<DocumentoDetalleBase>? OrderLines { get; set; }

        /// <summary>
        /// Receives Item when save is pressed. The same callback is also handed to AdicionesComp,
        /// so additions are saved through the parent's handler.
        /// </summary>
        [Parameter]
        public EventCallback<DocumentoDetalleBase> OnSave { get; set; }
		/// <summary>
		/// Receives Item only after the user confirms the deletion dialog. It is also forwarded to
		/// AdicionesComp.
		/// </summary>
		[Parameter]
		public EventCallback<DocumentoDetalleBase> OnDelete { get; set; }
		/// <summary>
		/// Invoked by the back command; nothing else happens on cancel.
		/// </summary>
		[Parameter]
        public EventCallback OnCancel { get; set; }
        /// <summary>
        /// EnsureLoadedAsync is awaited on every parameter set, before the loading flag is cleared.
        /// </summary>
        [Inject]
        private ICatalogService CatalogService { get; set; }
        [Inject]
        private VldHelperService VldHelperService { get; set; }

        [Inject]
        private DialogService DialogService { get; set; }
        /// <summary>
        /// True until the first OnParametersSetAsync finishes, and while true only ProcesandoComp
        /// renders. It is never set back to true, so later parameter sets keep the form on screen
        /// while catalogs are rechecked.
        /// </summary>
        private bool loading = true;

        /// <summary>
        /// Tied to the current Item instance. It is replaced when the parent passes a different
        /// instance, and the handler moves from the old context to the new one.
        /// </summary>
        EditContext? editContext;

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            if (loading)
            {
                __builder.OpenComponent<ProcesandoComp>(0);
                __builder.CloseComponent();
            }
            else
            {
                // Once loading is over, a null Item renders nothing at all.
                if (Item is not null)
                {
                    // The form gets both Data and the EditContext built in OnParametersSetAsync,
                    // so field changes inside it raise this component's OnFieldChanged.
                    __builder.OpenComponent<global::Radzen.Blazor.RadzenTemplateForm<DocumentoDetalleBase>>(1);
                    __builder.AddComponentParameter(2, "Data", (object)Item);
                    __builder.AddComponentParameter(3, "EditContext", (object)editContext);
                    __builder.AddComponentParameter(4, "Style", (object)"width:100%;max-width:100%;min-width:0;box-sizing:border-box;");
                    __builder.AddAttribute(5, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Forms.EditContext>)((context) => (__builder2) => {
                        __builder2.OpenComponent<global::Radzen.Blazor.RadzenStack>(6);
                        __builder2.AddComponentParameter(7, "Gap", (object)"0rem;");
                        __builder2.AddAttribute(8, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                            __builder3.OpenComponent<global::Radzen.Blazor.RadzenCard>(9);
                            __builder3.AddComponentParameter(10, "Variant", (object)global::Radzen.Variant.Outlined);
                            __builder3.AddComponentParameter(11, "Style", (object)"width:100%;padding:5px 1rem;");
                            __builder3.AddComponentParameter(12, "class", (object)"rz-background-color-danger-lighter rz-color-on-danger-lighter");
                            __builder3.AddAttribute(13, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                                __builder4.OpenElement(14, "div");
                                __builder4.AddAttribute(15, "class", "grid2Col");
                                __builder4.OpenElement(16, "div");
                                __builder4.AddAttribute(17, "class", "col-left");
                                __builder4.OpenComponent<global::Radzen.Blazor.RadzenStack>(18);
                                __builder4.AddComponentParameter(19, "Orientation", (object)global::Radzen.Orientation.Horizontal);
                                __builder4.AddComponentParameter(20, "AlignItems", (object)global::Radzen.AlignItems.Center);
                                __builder4.AddAttribute(21, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) => {
                                    __builder5.OpenComponent<global::Radzen.Blazor.RadzenText>(22);
                                    // The header quantity uses the same F format as the input, so
                                    // both show the same digits; a null quantity shows as 0 here.
                                    __builder5.AddComponentParameter(23, "Text", (object)GetCantidad());
                                    __builder5.AddComponentParameter(24, "TextStyle", (object)global::Radzen.Blazor.TextStyle.H3);
                                    __builder5.AddComponentParameter(25, "Style", (object)"margin-right:1rem;");
                                    __builder5.CloseComponent();
                                    __builder5.AddMarkupContent(26, "\r\n                                ");
                                    __builder5.OpenElement(27, "strong");
                                    __builder5.OpenComponent<global::Radzen.Blazor.RadzenText>(28);
                                    __builder5.AddComponentParameter(29, "Text", (object)Item.StrDescripcionConcepto);
                                    __builder5.AddComponentParameter(30, "TextStyle", (object)global::Radzen.Blazor.TextStyle.H6);
                                    __builder5.CloseComponent();
                                    __builder5.CloseElement();
                                }));
                                __builder4.CloseComponent();
                                __builder4.CloseElement();
                                __builder4.AddMarkupContent(31, "\r\n                        ");
                                __builder4.OpenElement(32, "div");
                                __builder4.AddAttribute(33, "class", "col-right");
                                __builder4.OpenComponent<global::EvvaRex.UI.Blazor.Components.ToolBarComp>(34);
                                // Rebuilt on each render, so the commands always capture the
                                // current Item.
                                __builder4.AddComponentParameter(35, "Commands", (object)GetMainCommands());
                                __builder4.AddComponentParameter(36, "Orientation", (object)global::Radzen.Orientation.Horizontal);
                                __builder4.AddComponentParameter(37, "Size", (object)global::Radzen.ButtonSize.Medium);
                                __builder4.AddComponentParameter(38, "Gap", (object)"1rem");
                                __builder4.AddComponentParameter(39, "Style", (object)"margin: 0.5rem;");
                                __builder4.CloseComponent();
                                __builder4.CloseElement();
                                __builder4.CloseElement();
                            }));
                            __builder3.CloseComponent();
                            __builder3.AddMarkupContent(40, "\r\n                ");
                            __builder3.OpenComponent<global::EvvaRex.UI.Blazor.Components.RzDivider>(41);
                            __builder3.AddComponentParameter(42, "Margin", (object)"0.25rem 0");
                            __builder3.AddComponentParameter(43, "Thickness", (object)"2px");
                            __builder3.AddComponentParameter(44, "Color", (object)global::EvvaRex.UI.Blazor.Services.ThemeColor.Primary);
                            __builder3.CloseComponent();
                            __builder3.AddMarkupContent(45, "\r\n                ");
                            __builder3.OpenComponent<global::Radzen.Blazor.RadzenCard>(46);
                            __builder3.AddComponentParameter(47, "Variant", (object)global::Radzen.Variant.Outlined);
                            __builder3.AddComponentParameter(48, "Style", (object)"width:100%;padding:5px 1rem;");
                            __builder3.AddComponentParameter(49, "class", (object)"rz-background-color-warning-lighter rz-color-on-warning-lighter");
                            __builder3.AddAttribute(50, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                                __builder4.OpenElement(51, "div");
                                __builder4.AddAttribute(52, "class", "grid2Col");
                                __builder4.OpenElement(53, "div");
                                __builder4.AddAttribute(54, "class", "col-left");
                                __builder4.OpenElement(55, "div");
                                __builder4.AddAttribute(56, "class", "grid2Col");
                                __builder4.OpenElement(57, "div");
                                __builder4.AddAttribute(58, "class", "col-left");
                                __builder4.OpenComponent<global::Radzen.Blazor.RadzenText>(59);
                                __builder4.AddComponentParameter(60, "Text", (object)"Cantidad");
                                __builder4.AddComponentParameter(61, "TextStyle", (object)global::Radzen.Blazor.TextStyle.Body1);
                                __builder4.CloseComponent();
                                __builder4.CloseElement();
                                __builder4.AddMarkupContent(62, "\r\n                                ");
                                __builder4.OpenElement(63, "div");
                                __builder4.AddAttribute(64, "class", "col-right");
                                __builder4.OpenComponent<global::Radzen.Blazor.RadzenNumeric<decimal?>>(65);
                                // Min 1 matches the floor of 1 that ChangeQuantity applies to the
                                // buttons.
                                __builder4.AddComponentParameter(66, "Min", (object)(decimal?)(1));
                                __builder4.AddComponentParameter(67, "Style", (object)"min-width:0; max-width:11rem;width:100%");
                                // Same format as the header quantity. With 3 decimal places, 5
                                // shows as 5.000 in both places.
                                __builder4.AddComponentParameter(68, "Format", (object)GetFormat());
                                __builder4.AddComponentParameter(69, "InputAttributes", (object)(new Dictionary<string, object>
                                {
                                    ["aria-label"] = "enter value"
                                }));
                                __builder4.AddComponentParameter(70, "Value", (object)Item.NumCantidadDigitada);
                                __builder4.AddComponentParameter(71, "ValueChanged", (object)Microsoft.AspNetCore.Components.EventCallback.Factory.Create<decimal?>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, (__value) => Item.NumCantidadDigitada = __value, Item.NumCantidadDigitada)));
                                // ValueExpression identifies the bound field as
                                // NumCantidadDigitada on Item. That is the field name reported for
                                // edits made in this input.
                                __builder4.AddComponentParameter(72, "ValueExpression", (object)(System.Linq.Expressions.Expression<Func<decimal?>>)(() => Item.NumCantidadDigitada));
                                __builder4.CloseComponent();
                                __builder4.CloseElement();
                                __builder4.CloseElement();
                                __builder4.CloseElement();
                                __builder4.AddMarkupContent(73, "\r\n                        ");
                                __builder4.OpenElement(74, "div");
                                __builder4.AddAttribute(75, "class", "col-right");
                                __builder4.OpenComponent<global::EvvaRex.UI.Blazor.Components.ToolBarComp>(76);
                                // Evaluated on each render, so the minus button's disabled state
                                // follows the current quantity.
                                __builder4.AddComponentParameter(77, "Commands", (object)GetCantidadCommands());
                                __builder4.AddComponentParameter(78, "Orientation", (object)global::Radzen.Orientation.Horizontal);
                                __builder4.AddComponentParameter(79, "Gap", (object)"1rem");
                                __builder4.AddComponentParameter(80, "Style", (object)"margin: 0.5rem;");
                                __builder4.CloseComponent();
                                __builder4.CloseElement();
                                __builder4.CloseElement();
                            }));
                            __builder3.CloseComponent();
                            __builder3.AddMarkupContent(81, "\r\n                ");
                            __builder3.OpenComponent<global::EvvaRex.UI.Blazor.Components.Abh.CondicionesComp>(82);
                            __builder3.CloseComponent();
                            __builder3.AddMarkupContent(83, "\r\n                ");
                            __builder3.OpenComponent<global::EvvaRex.UI.Blazor.Components.Abh.AdicionesComp>(84);
                            // Both callbacks pass straight through, so additions use the same
                            // parent handlers as this line.
                            __builder3.AddComponentParameter(85, "OnSave", (object)Microsoft.AspNetCore.Components.EventCallback.Factory.Create<DocumentoDetalleBase>(this, OnSave));
                            __builder3.AddComponentParameter(86, "OnDelete", (object)Microsoft.AspNetCore.Components.EventCallback.Factory.Create<DocumentoDetalleBase>(this, OnDelete));
                            __builder3.CloseComponent();
                        }));
                        __builder2.CloseComponent();
                    }));
                    __builder.CloseComponent();
                }
            }
        }
        /// <summary>
        /// Returns the lines whose parent transaction id equals Item's transaction id, ordered by
        /// their own id. For example, with Item id 10 and lines {id 12 parent 10, id 11 parent 10,
        /// id 13 parent 9, id 14 no parent}, it yields 11 then 12.
        /// </summary>
        private IEnumerable<DocumentoDetalleBase> GetAdicionesDelPadre()
        {

            if (Item is null) return Enumerable.Empty<DocumentoDetalleBase>();

            // Lines without a parent id are skipped by the HasValue test, and a null OrderLines
            // gives an empty result.
            return (OrderLines ?? Enumerable.Empty<DocumentoDetalleBase>())
                .Where(d => d.NumIdtransaccionParent.HasValue
                            && d.NumIdtransaccionParent.Value == Item.NumIdTransaccion)
                .OrderBy(d => d.NumIdTransaccion);
        }
        /// <summary>
        /// Runs every time the parent sets parameters, not just the first time. For that reason it
        /// both reuses and rebuilds the EditContext.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            // If Item is null on the first pass, loading is never cleared and the busy indicator
            // stays.
            if (Item is null) return;

            // Asegura que exista un EditContext para el Item actual
            if (editContext == null || editContext.Model != Item)
            {
                // Unsubscribe first so the handler is not left attached to a context that is no
                // longer rendered.
                if (editContext != null)
                    editContext.OnFieldChanged -= OnFieldChanged;

                editContext = new EditContext(Item);
                editContext.OnFieldChanged += OnFieldChanged;
            }


            // Cargar catálogos
            await CatalogService.EnsureLoadedAsync();

            // Reached only after the catalog load returns. If EnsureLoadedAsync throws, this line
            // is skipped and the busy indicator remains.
            loading = false;
        }
        /// <summary>
        /// Records the changed property name on Item. This is how both input edits and
        /// ChangeQuantity mark NumCantidadDigitada as modified for the later save.
        /// </summary>
        private void OnFieldChanged(object sender, FieldChangedEventArgs e)
        {
            if (this.Item is not null)
            {
                    Item!.AddToUpdateList(e.FieldIdentifier.FieldName);
            }
        }
        /// <summary>
        /// With no parent handler the back button does nothing.
        /// </summary>
        private async Task CancelEditAsync()
        {
            if (OnCancel.HasDelegate)
            {
                await OnCancel.InvokeAsync();
            }
        }

        /// <summary>
        /// Hands Item, with the field names it has collected, to the parent. A null Item or a
        /// missing handler makes the button do nothing.
        /// </summary>
        private async Task SaveAndCloseAsync()
        {

            if (Item is not null)
            {
                // persistimos los cambios
                if (OnSave.HasDelegate)
                {
                    await OnSave.InvokeAsync(Item);
                }
            }
        }
		private async Task DeleteItem()
		{

			if (Item is not null)
			{
				// Any dialog result other than true stops here, so a dismissed dialog does not
				// delete.
				if (await DialogService.Confirm(
						message: $"Seguro quieres eliminar {Item.StrDescripcionConcepto}?",
						title: "Confirm") != true)
				{ return; }

				if (OnDelete.HasDelegate)
				{
					await OnDelete.InvokeAsync(Item);
				}
			}
		}
		/// <summary>
		/// Toolbar order is back, delete, save. Each command calls one of the async handlers above.
		/// </summary>
		private List<ToolBarCommand> GetMainCommands() => [
				ToolBarCommand.Back(CancelEditAsync),
				new ToolBarCommand("delete", ButtonStyle.Danger, DeleteItem),
				new ToolBarCommand("save", ButtonStyle.Success, SaveAndCloseAsync)
			];

		/// <summary>
		/// F followed by the line's decimal places; for example 2 gives F2, so 123 shows as
		/// 123.00.
		/// </summary>
		private string GetFormat()
		{
			return $"F{Item.QuantityDecimalPlaces}";
		}
		/// <summary>
		/// A null quantity becomes 0 before formatting, so with 2 decimal places the header shows
		/// 0.00.
		/// </summary>
		private string GetCantidad()
		{
			return Item.NumCantidadDigitada.GetValueOrDefault()
				.ToString(GetFormat());
		}
		/// <summary>
		/// Adds adjustment to the quantity, treating null as 1, and never goes below 1. From 3 with
		/// -1 it gives 2. From null with +1 it gives 2. From 1 with -1 it gives Max(1, 0) = 1,
		/// equal to current, so nothing changes.
		/// </summary>
		private void ChangeQuantity(decimal adjustment)
		{
			if (Item is null) return;

			var current = Item.NumCantidadDigitada ?? 1m;
			const decimal minStep = 1m;
			var newValue = Math.Max(minStep, current + adjustment);

			// Only a real change notifies, so pressing minus at 1 does not add the field to the
			// update list.
			if (newValue != current)
			{
				Item.NumCantidadDigitada = newValue;
				// Needed because this assignment bypasses the input. The notification reaches
				// OnFieldChanged, which records the field on Item.
				editContext?.NotifyFieldChanged(new FieldIdentifier(Item, nameof(Item.NumCantidadDigitada)));
				// Re-renders so the header quantity, the input and the minus button's disabled
				// state show the new value.
				StateHasChanged();
			}
		}
        /// <summary>
        /// Minus is disabled when the quantity is 1 or less. With a null quantity the comparison is
        /// false, so minus is enabled, but ChangeQuantity treats null as 1 and leaves it unchanged.
        /// </summary>
        private List<ToolBarCommand> GetCantidadCommands() => 
			[
				new ToolBarCommand("exposure_neg_1", ButtonStyle.Warning, ()=>ChangeQuantity(-1), Item.NumCantidadDigitada <= 1),
				new ToolBarCommand("exposure_plus_1", ButtonStyle.Success, ()=>ChangeQuantity(1))
				];
		/// <summary>
		/// Removes the handler from whichever context was created last; earlier contexts were
		/// already detached when replaced.
		/// </summary>
		public void Dispose()
        {
            if (editContext != null)
            {
                editContext.OnFieldChanged -= OnFieldChanged;
            }
        }
    }
}
