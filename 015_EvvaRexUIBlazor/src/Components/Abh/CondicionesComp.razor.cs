/*
 * Shows the conditions and comments block for the order detail held by the order service. The
 * block lists the conditions already attached to the detail and, below them, up to five of the
 * most-used conditions for its concept that are not attached yet. Until the first render has
 * finished, the catalog is loaded and the component has subscribed to order changes, only a
 * processing indicator is drawn. RefreshState decides whether the block appears at all and
 * rebuilds both lists, and each child callback or order-change event recomputes them from the
 * service data before re-rendering. Text edits are saved through the order service, and the item's
 * text is restored when the save fails.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.UI.Blazor.Services;
using Radzen;
using Radzen.Blazor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.UI.Blazor.Components.Abh
{
    /// <summary>
    /// Disposable so that the OnOrderChanged subscription added after the first render is removed
    /// when the component is torn down.
    /// </summary>
    public class CondicionesComp : ComponentBase, IDisposable
    {
        [Inject] private VldHelperService VldHelperService { get; set; }
        [Inject] private IOrderService OrderService { get; set; }
        [Inject] private ICatalogService CatalogService { get; set; }
        /// <summary>
        /// Only sets the card's background class; the divider and header colors are fixed in the
        /// render code.
        /// </summary>
        [Parameter] public ThemeColor Color { get; set; } = ThemeColor.Warning;

        /// <summary>
        /// Catalog items whose ids appear in the current detail's conditions, kept in catalog
        /// order; the list is replaced on each refresh, never edited in place.
        /// </summary>
        private List<Merlin_BR_Condiciones_Item> condicionesSeleccionadas = new();
        /// <summary>
        /// Frequently used conditions for the detail's concept that are not selected yet; it can
        /// hold fewer than five items.
        /// </summary>
        private List<Merlin_BR_Condiciones_Item> top5Condiciones = new();

        /// <summary>
        /// Starts true so the first render shows only ProcesandoComp; it is cleared once, after the
        /// catalog load in OnAfterRenderAsync.
        /// </summary>
        private bool loading = true;
        /// <summary>
        /// False hides the whole block; RefreshState sets it from the concept's two condition group
        /// ids.
        /// </summary>
        private bool manejaCondiciones = false;

        /// <summary>
        /// Both lists are only read here, so a change to them shows up only after StateHasChanged
        /// or an event callback re-render.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (loading)
            {
                builder.OpenComponent<ProcesandoComp>(0);
                builder.CloseComponent();
                return;
            }

            // A detail whose concept handles conditions but whose own IntIdGrupoCondiciones is
            // null still gets past this check with both lists emptied, so the header and the
            // no-selection text are shown.
            if (!manejaCondiciones) return;

            builder.OpenComponent<RzDivider>(1);
            builder.AddComponentParameter(2, "Margin", "0.25rem 0");
            builder.AddComponentParameter(3, "Thickness", "2px");
            builder.AddComponentParameter(4, "Color", ThemeColor.Primary);
            builder.CloseComponent();

            builder.OpenComponent<HeaderWithToolBar>(6);
            builder.AddComponentParameter(7, "HeaderText", "Condiciones/Comentarios");
            builder.AddComponentParameter(8, "Color", ThemeColor.Success);
            builder.AddComponentParameter(9, "Shade", Shade.Lighter);
            builder.AddComponentParameter(10, "Commands", GetHeaderCommands());
            builder.CloseComponent();

            builder.OpenComponent<RadzenCard>(11);
            builder.AddComponentParameter(12, "Style", "width:100%;max-width:100%;min-width:0;box-sizing:border-box;");
            builder.AddComponentParameter(13, "class", Color.ToBackgroundClass(Shade.Lighter));
            builder.AddAttribute(14, "ChildContent", (RenderFragment)(cardBuilder =>
            {
                cardBuilder.OpenComponent<RadzenStack>(15);
                cardBuilder.AddComponentParameter(16, "Gap", "1rem");
                cardBuilder.AddComponentParameter(17, "Style", "width:100%;min-width:0;box-sizing:border-box;");
                cardBuilder.AddAttribute(18, "ChildContent", (RenderFragment)(stackBuilder =>
                {
                    // Condiciones ya seleccionadas en el detalle
                    if (condicionesSeleccionadas.Any())
                    {
                        stackBuilder.OpenComponent<RadzenStack>(19);
                        stackBuilder.AddComponentParameter(20, "Gap", "0.5rem");
                        stackBuilder.AddComponentParameter(21, "Orientation", Orientation.Horizontal);
                        stackBuilder.AddAttribute(22, "ChildContent", (RenderFragment)(titleBuilder =>
                        {
                            titleBuilder.OpenComponent<RadzenIcon>(23);
                            titleBuilder.AddComponentParameter(24, "Icon", "approval_delegation");
                            titleBuilder.CloseComponent();
                            titleBuilder.OpenComponent<RadzenText>(26);
                            titleBuilder.AddComponentParameter(27, "TextStyle", TextStyle.Subtitle2);
                            titleBuilder.AddComponentParameter(28, "Text", "Condiciones seleccionadas");
                            titleBuilder.CloseComponent();
                        }));
                        stackBuilder.CloseComponent();

                        stackBuilder.OpenComponent<RadzenStack>(30);
                        stackBuilder.AddComponentParameter(31, "Orientation", Orientation.Horizontal);
                        stackBuilder.AddComponentParameter(32, "Wrap", FlexWrap.Wrap);
                        stackBuilder.AddComponentParameter(33, "Gap", "0.5rem");
                        stackBuilder.AddAttribute(34, "ChildContent", (RenderFragment)(listBuilder =>
                        {
                            // The sequence numbers inside the loop stay fixed per source position,
                            // as the render tree diff expects, so every entry reuses 35 to 40.
                            foreach (var condicion in condicionesSeleccionadas)
                            {
                                listBuilder.OpenComponent<CondicionComp>(35);
                                listBuilder.AddComponentParameter(36, "Condicion", condicion);
                                listBuilder.AddComponentParameter(37, "IsSelected", true);
                                // Both lists wire the same handlers, so a toggle or delete from
                                // either list refreshes both lists.
                                listBuilder.AddComponentParameter(38, "OnToggled", EventCallback.Factory.Create(this, OnCondicionToggled));
                                listBuilder.AddComponentParameter(39, "OnDeleted", EventCallback.Factory.Create<Merlin_BR_Condiciones_Item>(this, EliminarCondicionLocal));
                                // The lambda captures this iteration's loop variable, so each
                                // child's text change updates its own item.
                                listBuilder.AddComponentParameter(40, "OnTextChanged", EventCallback.Factory.Create<string>(this, nuevoTexto => ActualizarTextoCondicion(condicion, nuevoTexto)));
                                listBuilder.CloseComponent();
                            }
                        }));
                        stackBuilder.CloseComponent();
                    }
                    else
                    {
                        stackBuilder.OpenComponent<RadzenText>(41);
                        stackBuilder.AddComponentParameter(42, "TextStyle", TextStyle.H5);
                        stackBuilder.AddComponentParameter(43, "Text", "No hay condiciones seleccionadas");
                        stackBuilder.CloseComponent();
                    }

                    // Condiciones más usadas para el concepto
                    if (top5Condiciones.Any())
                    {
                        stackBuilder.OpenComponent<RadzenStack>(44);
                        stackBuilder.AddComponentParameter(45, "Orientation", Orientation.Horizontal);
                        stackBuilder.AddComponentParameter(46, "Gap", "0.5rem");
                        stackBuilder.AddAttribute(47, "ChildContent", (RenderFragment)(titleBuilder =>
                        {
                            titleBuilder.OpenComponent<RadzenIcon>(48);
                            titleBuilder.AddComponentParameter(49, "Icon", "favorite");
                            titleBuilder.CloseComponent();
                            titleBuilder.OpenComponent<RadzenText>(51);
                            titleBuilder.AddComponentParameter(52, "Text", "Condicioens mas usadas");
                            titleBuilder.AddComponentParameter(53, "TextStyle", TextStyle.Subtitle2);
                            titleBuilder.CloseComponent();
                        }));
                        stackBuilder.CloseComponent();

                        stackBuilder.OpenComponent<RadzenStack>(55);
                        stackBuilder.AddComponentParameter(56, "Orientation", Orientation.Horizontal);
                        stackBuilder.AddComponentParameter(57, "Wrap", FlexWrap.Wrap);
                        stackBuilder.AddComponentParameter(58, "Gap", "0.5rem");
                        stackBuilder.AddAttribute(59, "ChildContent", (RenderFragment)(listBuilder =>
                        {
                            foreach (var condicion in top5Condiciones)
                            {
                                listBuilder.OpenComponent<CondicionComp>(60);
                                listBuilder.AddComponentParameter(61, "Condicion", condicion);
                                listBuilder.AddComponentParameter(62, "IsSelected", false);
                                listBuilder.AddComponentParameter(63, "OnToggled", EventCallback.Factory.Create(this, OnCondicionToggled));
                                listBuilder.AddComponentParameter(64, "OnDeleted", EventCallback.Factory.Create<Merlin_BR_Condiciones_Item>(this, EliminarCondicionLocal));
                                listBuilder.AddComponentParameter(65, "OnTextChanged", EventCallback.Factory.Create<string>(this, nuevoTexto => ActualizarTextoCondicion(condicion, nuevoTexto)));
                                listBuilder.CloseComponent();
                            }
                        }));
                        stackBuilder.CloseComponent();
                    }
                }));
                cardBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Runs its body once. The catalog must be loaded before RefreshState looks up concepts and
        /// conditions in it, and only after that is the loading flag cleared and a second render
        /// requested.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // 1. Asegurar catálogo cargado
                await CatalogService.EnsureLoadedAsync();

                // 2. Suscribirse y cargar estado inicial
                OrderService.OnOrderChanged += HandleOrderChanged;
                RefreshState();

                // 3. Terminar carga
                loading = false;
                StateHasChanged();
            }
        }

        /// <summary>
        /// The service may raise the event outside the renderer's context, so the refresh and
        /// re-render are queued through InvokeAsync; the returned task is not awaited.
        /// </summary>
        private void HandleOrderChanged()
        {
            // Usar InvokeAsync si HandleOrderChanged puede ser llamado desde otros hilos/circuitos
            InvokeAsync(() =>
            {
                RefreshState();
                StateHasChanged();
            });
        }

        /// <summary>Recalcula todas las variables del componente según el detalle actual</summary>
        private void RefreshState()
        {
            // Example: with no current detail the block disappears. With a concept that has only
            // IntIdGrupoCondicionesDelGrupo and a detail whose IntIdGrupoCondiciones is null, the
            // block shows with both lists empty. Otherwise the selection is rebuilt before the top
            // list.
            var detalle = OrderService.CurrentDetail;
            if (detalle is null)
            {
                manejaCondiciones = false;
                return;
            }

            var concepto = CatalogService.GetConceptById(detalle.NumIdConcepto);
            manejaCondiciones = concepto is not null &&
                                (concepto.IntIdGrupoCondiciones.HasValue || concepto.IntIdGrupoCondicionesDelGrupo.HasValue);

            if (!manejaCondiciones || detalle.IntIdGrupoCondiciones is null)
            {
                condicionesSeleccionadas = new();
                top5Condiciones = new();
                return;
            }

            // The order matters because PrepararTop5 reads condicionesSeleccionadas to leave out
            // items that are already selected.
            RefreshSelectionFromDetail();
            PrepararTop5();
        }

        /// <summary>
        /// Maps the detail's condition ids back to catalog items. Ids missing from the catalog are
        /// dropped, and a null detail, null Condiciones or null catalog list gives an empty
        /// selection.
        /// </summary>
        private void RefreshSelectionFromDetail()
        {
            // Asegurarse que Condiciones no sea null
            var selectedIds = OrderService.CurrentDetail?.Condiciones?.Select(c => c.IntIdCondicion).ToHashSet() ?? new HashSet<int>();
            condicionesSeleccionadas = (CatalogService.Condiciones ?? new List<Merlin_BR_Condiciones_Item>())
                                      .Where(c => selectedIds.Contains(c.IntIdCondicion))
                                      .ToList();
        }

        /// <summary>
        /// Example: stats for the concept are A 9 uses, B 7, C 5, D 3, E 2 and F 1, so Take(5)
        /// keeps A to E. If B is selected, the result is A, C, D and E, four items listed in
        /// catalog order rather than by use count.
        /// </summary>
        private void PrepararTop5()
        {
            top5Condiciones = new List<Merlin_BR_Condiciones_Item>();
            // Asegurarse que CurrentDetail y EstadisticasCondiciones no sean null
            if (OrderService.CurrentDetail is null || CatalogService.EstadisticasCondiciones is null) return;

            decimal idConcepto = OrderService.CurrentDetail.NumIdConcepto;
            var selectedIds = condicionesSeleccionadas.Select(c => c.IntIdCondicion).ToHashSet();

            // OrderByDescending is stable, so statistics with equal counts keep their source order
            // when Take(5) cuts the list.
            var estadisticasTop = CatalogService.EstadisticasCondiciones
                                  .Where(e => e.NumIdConcepto == idConcepto)
                                  .OrderByDescending(e => e.VecesUsada)
                                  .Take(5);

            // Duplicate statistic rows for one condition collapse here, which can also leave fewer
            // than five ids.
            var top5Ids = estadisticasTop.Select(e => e.IntIdCondicion).ToHashSet();

            top5Condiciones = (CatalogService.Condiciones ?? new List<Merlin_BR_Condiciones_Item>())
                              .Where(c => top5Ids.Contains(c.IntIdCondicion) &&
                                          !selectedIds.Contains(c.IntIdCondicion))
                              .ToList();
        }

        /// <summary>
        /// Callback ejecutado cada vez que un hijo modifica su estado.
        /// Recalcula la selección y redibuja el componente completo.
        /// </summary>
        private void OnCondicionToggled()
        {
            // Re-reads OrderService.CurrentDetail, so the lists change only if the detail's
            // Condiciones changed before this callback ran.
            RefreshSelectionFromDetail();
            PrepararTop5();
            StateHasChanged();
        }

        /// <summary>
        /// Elimina una condición de la caché del catálogo y recalcula el estado.
        /// </summary>
        private void EliminarCondicionLocal(Merlin_BR_Condiciones_Item condicion)
        {
            // Both lists are rebuilt from CatalogService.Condiciones after this call, so they
            // reflect the cache as the removal left it.
            CatalogService.RemoveCondicionFromCache(condicion);
            RefreshSelectionFromDetail();
            PrepararTop5();
            StateHasChanged();
        }

        /// <summary>
        /// The item is changed in place before the save is awaited, so the new text shows wherever
        /// this instance is rendered while the call runs. On a null or invalid result the text
        /// reverts to StrCondicionOriginal, and the error is reported with the result, or with the
        /// item when there is no result. The callback targets this component, so it re-renders
        /// after the task ends without an explicit StateHasChanged.
        /// </summary>
        private async Task ActualizarTextoCondicion(Merlin_BR_Condiciones_Item condicion, string nuevoTexto)
        {
            condicion.StrCondicion = nuevoTexto;

            var result = await OrderService.UpdateCondicionAsync(condicion);

            if (result is null || !result.IsValid)
            {
                condicion.StrCondicion = condicion.StrCondicionOriginal;
                VldHelperService.NotificarError(result ?? condicion, 6000);
            }
        }

        #region Command
        /// <summary>
        /// Built anew on every render. The add command only starts the selection through the order
        /// service, and nothing here refreshes the lists.
        /// </summary>
        private List<ToolBarCommand> GetHeaderCommands() =>
        new()
        {
            new ToolBarCommand("add", ButtonStyle.Success,
                               () => OrderService.StartSelectingCondicionAsync())
        };
        #endregion

        /// <summary>
        /// Removing a handler that was never added, as when the component is disposed before its
        /// first render finishes, does nothing.
        /// </summary>
        public void Dispose()
        {
            OrderService.OnOrderChanged -= HandleOrderChanged;
        }
    }
}
