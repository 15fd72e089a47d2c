/*
 * Runs the page for one location (ubicacion) given by the route id. On first render it attaches
 * event handlers, registers async loader delegates in the ubicacion and order services'
 * registries, and loads the location. Each loader wraps one AbhService call between
 * LayoutService.Bussy and NotBussy and stores the raw response in lastResponse. Each loader also
 * catches exceptions and returns a fallback value: null, an empty model, false, or a response
 * carrying the exception. Location, order and catalog events rebuild the layout title or
 * re-render, and Dispose detaches all three handlers. Creating an order requires the catalog cache
 * to be loaded.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.UI.Blazor.Components.Abh;
using EvvaRex.Modelos.Shared.Contracts;
using EvvaRex.UI.Blazor.Services;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;
using EvvaRex.UI.Blazor.Components;


namespace EvvaRex.UI.Blazor.Pages;
[Route("/ubicacion/{ubicacionId}")]
public partial class Ubicacion : ComponentBase, IDisposable
{
    /// <summary>
    /// The route segment as text. It is parsed with int.TryParse; a non-numeric value skips loading
    /// the location and the two change subscriptions, but the page still leaves its loading state.
    /// </summary>
    [Parameter] public string UbicacionId { get; set; }

    /// <summary>
    /// Setup runs once, on the first render. Loaders are registered before the location is loaded,
    /// so the registries already hold them when LoadUbicacionAsync runs.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            CatalogCache.LoadStateChanged += OnCatalogLoadStateChanged;
            RegisterLoaders();
            if (int.TryParse(UbicacionId, out int id))
            {
                this.LayoutService.Bussy("Esperando ....");
                await UbicacionService.LoadUbicacionAsync(id);
                // These handlers are attached only after the initial load completes, so the title
                // for that load comes from the UpdateAbhPageTitle call below rather than from an
                // event.
                UbicacionService.OnUbicacionChanged += OnUbicacionChanged;
                OrderService.OnOrderChanged += OnOrderChanged;
                this.LayoutService.NotBussy();
            }

            // Also runs when the id did not parse; the title is then built from whatever the
            // services currently hold, with a null mesa name if no location is loaded.
            UpdateAbhPageTitle();
            loading = false;
            // OnAfterRenderAsync does not schedule another render by itself, so this explicit call
            // is what shows the page once loading is false.
            StateHasChanged();
        }
    }

    private void OnUbicacionChanged()
    {
        UpdateAbhPageTitle();
        StateHasChanged();
    }

    private void OnOrderChanged()
    {
        UpdateAbhPageTitle();
        StateHasChanged();
    }

    /// <summary>
    /// The title combines the location's mesa name, the operation mode and the order stage. The
    /// current detail's concept description is passed only in the Cocina and Cobrar stages; in
    /// every other stage null is passed.
    /// </summary>
    private void UpdateAbhPageTitle()
    {
        var mesa = UbicacionService.CurrentUbicacion?.Ubicacion?.StrNombreMesa;
        LayoutService.SetTitle(AbhPageTitleBuilder.Build(
            mesa,
            UbicacionService.ModoOperacion,
            OrderService.OrderStage,
            OrderService.OrderStage is OrderStage.Cocina or OrderStage.Cobrar
                ? OrderService.CurrentDetail?.StrDescripcionConcepto
                : null));
    }

    /// <summary>
    /// Removes the same three handlers attached on first render; the ubicacion and order handlers
    /// are removed here even when the id never parsed and they were never attached.
    /// </summary>
    public void Dispose()
    {
        CatalogCache.LoadStateChanged -= OnCatalogLoadStateChanged;
        UbicacionService.OnUbicacionChanged -= OnUbicacionChanged;
        OrderService.OnOrderChanged -= OnOrderChanged;
    }

    private void OnCatalogLoadStateChanged()
    {
        // InvokeAsync runs StateHasChanged on the component's dispatcher, so the catalog event can
        // be raised from any thread; the returned task is discarded.
        _ = InvokeAsync(StateHasChanged);
    }

    private void RegisterLoaders()
    {
        // Loads the location detail by numeric id. It returns null when the response is missing or
        // invalid; an exception is reported to the user and also yields null.
        UbicacionService.Registry.Register<DetalleUbicacion, int>(async (id) =>
        {
            try
            {
                this.LayoutService.Bussy("Esperando ....");
                var response = await AbhService.GetDetalleUbicacionAsync(id);
                lastResponse = response;
                return response != null && response.IsValid ? response.Data : null;
            }
            catch (Exception ex)
            {
                this.VldHelperService.NotificarError(ex, 10000, "Error");
                return null;
            }
            finally
            {
                this.LayoutService.NotBussy();
            }
        });

        // Loads one order by document id and location id. The result is never null because it
        // starts as an empty DocModel, so a null response returns that empty order. A valid order
        // is pushed into UbicacionService via RefreshOrder, and an invalid one is reported. An
        // exception is recorded on whichever model order holds at that moment and is not shown to
        // the user.
        OrderService.Registry.Register<DocModel, string, int>(async (idDoc, idUbicacion) =>
        {
            DocModel order = new DocModel();
            try
            {
                this.LayoutService.Bussy("Esperando ....");
                var response = await AbhService.GetOrderByIdAsync(idDoc, idUbicacion);
                lastResponse = response;
                if (response != null)
                {
                    // A response with null Data is replaced by an empty order carrying the
                    // response's errors, so the IsValid check below reports them.
                    order = response.Data ?? new DocModel { EstadoValidar = response.EstadoValidar };
                    if (order.IsValid)
                    {
                        UbicacionService.RefreshOrder(order);
                    }
                    else
                    {
                        this.VldHelperService.NotificarError(order);
                    }
                }
            }
            catch (Exception ex)
            {
                order.EstadoValidar.AddInconsistencia(ex);
            }
            finally
            {
                this.LayoutService.NotBussy();
            }

            return order;
        });

        // Creates an order for a location id. Unlike the other loaders, a missing or invalid
        // response or an exception returns an empty DocModel instead of null, and nothing is
        // reported.
        UbicacionService.Registry.Register<DocModel, int>(async (UbicacionId) =>
        {
            try
            {
                this.LayoutService.Bussy("Esperando ....");
                var response = await AbhService.AddOrder(UbicacionId);
                lastResponse = response;
                return response != null && response.IsValid ? response.Data : new DocModel();
            }
            catch (Exception)
            {
                return new DocModel();
            }
            finally
            {
                this.LayoutService.NotBussy();
            }
        });

        // Adds one concept to the current order with a fixed quantity of 1. Bussy is called before
        // the try, but NotBussy still runs in finally for anything thrown inside it.
        OrderService.Registry.Register<DocumentoDetalleBase, Merlin_vw_BR_ConceptosFacturacion, decimal?>(async (concepto, parentId) =>
        {
            const int cantidad = 1;

            this.LayoutService.Bussy("Esperando ....");
            DocumentoDetalleBase addedItem = new DocumentoDetalleBase();
            try
            {
                // StrIdDocumento is null when there is no current order. A parentId of 0m or null
                // both leave NumIdtransaccionParent null, while 12m links the new item to
                // transaction 12.
                var model = new ItemModel
                {
                    DetalleBase = new DocumentoDetalleBase
                    {
                        StrIdDocumento = OrderService.CurrentOrder?.DocInfo?.StrIdDocumento,
                        NumIdConcepto = concepto.NumIdConcepto,
                        NumCantidadDigitada = cantidad,
                        NumIdtransaccionParent = parentId.IsZeroOrNull() ? null : parentId
                    }
                };

                lastResponse = await AbhService.AddItemToOrder(model);
                if (lastResponse != null && lastResponse.IsValid)
                {
                    // The cast assumes AddItemToOrder returns an
                    // AppServicesResponse<DocumentoDetalleBase>. If it returns another type, the
                    // InvalidCastException is caught below and recorded on the empty item.
                    addedItem = ((AppServicesResponse<DocumentoDetalleBase>)lastResponse).Data!;
                }
            }
            catch (Exception ex)
            {
                // On an exception the caller gets a fresh DocumentoDetalleBase whose EstadoValidar
                // carries it. An invalid response returns an empty item with no error added.
                addedItem.EstadoValidar.AddInconsistencia(ex);
            }
            finally
            {
                this.LayoutService.NotBussy();
            }

            return addedItem;
        });

        // Sends an edited detail line. The response and its Data are checked separately: an
        // invalid response and an invalid returned detail are each reported and yield null, so a
        // non-null result is a detail that passed IsValid.
        OrderService.Registry.Register<DocumentoDetalleBase, DocumentoDetalleBase>(async (detalle) =>
        {
            try
            {
                this.LayoutService.Bussy("Esperando ....");
                var model = new ItemModel
                {
                    DetalleBase = detalle
                };

                var response = await AbhService.EditItemFromOrder(model);
                lastResponse = response;
                if (response == null || !response.IsValid)
                {
                    this.VldHelperService.NotificarError(response!, 6000);
                    return null;
                }

                if (response.Data == null || !response.Data.IsValid)
                {
                    this.VldHelperService.NotificarError(response.Data!, 6000);
                    return null;
                }

                return response.Data;
            }
            catch (Exception ex)
            {
                this.VldHelperService.NotificarError(ex, 10000, "Error");
                return null;
            }
            finally
            {
                this.LayoutService.NotBussy();
            }
        });

        // Removes a detail line on the server and, only when that succeeds, from the current
        // order's local Detalle collection too. Both paths return lastResponse, which is null if
        // the service returned null.
        OrderService.Registry.Register<AppServicesResponse, DocumentoDetalleBase>(async (detalle) =>
        {
            try
            {
                this.LayoutService.Bussy("Esperando ....");
                var model = new ItemModel
                {
                    DetalleBase = detalle
                };

                lastResponse = await AbhService.RemoveItemFromOrder(model);
                if (lastResponse != null && lastResponse.IsValid)
                {
                    OrderService.CurrentOrder?.Detalle?.Remove(detalle);
                    return lastResponse;
                }

                return lastResponse;
            }
            catch (Exception ex)
            {
                // On an exception this returns a response carrying the exception, so the removal
                // is not reported as accepted.
                return new AppServicesResponse(ex);
            }
            finally
            {
                this.LayoutService.NotBussy();
            }
        });

        // Confirms the order and returns the resulting location info. A missing or invalid
        // response gives null, and an exception also gives null without any notification.
        OrderService.Registry.Register<InfoUbicacion, DocModel>(async (docModel) =>
        {
            try
            {
                this.LayoutService.Bussy("Esperando ....");
                var response = await AbhService.ConfirmOrderAsync(docModel);
                lastResponse = response;
                return response != null && response.IsValid ? response.Data : null;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                this.LayoutService.NotBussy();
            }
        });

        // Cancels the order, following the same null-on-failure rule and silent exception handling
        // as confirmation.
        OrderService.Registry.Register<DocModel, DocModel>(async (docModel) =>
        {
            try
            {
                this.LayoutService.Bussy("Esperando ....");
                var response = await AbhService.CancelOrderAsync(docModel);
                lastResponse = response;
                return response != null && response.IsValid ? response.Data : null;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                this.LayoutService.NotBussy();
            }
        });

        // Sends a print request for a document id with the given print options. It returns the
        // process state, or null on failure, and reports exceptions.
        OrderService.Registry.Register<EstadoProceso, string?, PrintVersionOptions>(async (idDocumento, printVersion) =>
        {
            try
            {
                this.LayoutService.Bussy("Esperando ....");
                var response = await AbhService.ImprimirComandaAbhAsync(idDocumento, printVersion);
                lastResponse = response;
                return response != null && response.IsValid ? response.Data : null;
            }
            catch (Exception ex)
            {
                this.VldHelperService.NotificarError(ex, 10000, "Error");
                return null;
            }
            finally
            {
                this.LayoutService.NotBussy();
            }
        });

        RegisterCondicionLoaders();
    }

    /// <summary>
    /// Each condition loader wraps one AbhService call in the busy indicator, keeps the response in
    /// lastResponse and returns null (or false) on a missing or invalid response. Each reports an
    /// exception before returning that fallback.
    /// </summary>
    private void RegisterCondicionLoaders()
    {
        OrderService.Registry.Register<Merlin_BR_Condiciones_x_Pedido, Merlin_BR_Condiciones_x_Pedido>(async (condicion) =>
        {
            try
            {
                this.LayoutService.Bussy("Esperando ....");
                var response = await AbhService.AddCondicionToDetalleAsync(condicion);
                lastResponse = response;
                return response != null && response.IsValid ? response.Data : null;
            }
            catch (Exception ex)
            {
                this.VldHelperService.NotificarError(ex, 10000, "Error");
                return null;
            }
            finally
            {
                this.LayoutService.NotBussy();
            }
        });

        // Returns true only when the response exists, is valid and its Data is true.
        OrderService.Registry.Register<bool, Merlin_BR_Condiciones_x_Pedido>(async (condicion) =>
        {
            try
            {
                this.LayoutService.Bussy("Esperando ....");
                var response = await AbhService.RemoveCondicionFromDetalleAsync(condicion);
                lastResponse = response;
                return response != null && response.IsValid && response.Data;
            }
            catch (Exception ex)
            {
                this.VldHelperService.NotificarError(ex, 10000, "Error");
                return false;
            }
            finally
            {
                this.LayoutService.NotBussy();
            }
        });

        // These three registrations share the same result and argument types, so the
        // CondicionOperation key (Add, Update, Remove) is what tells them apart in the registry.
        OrderService.Registry.Register<Merlin_BR_Condiciones_Item, Merlin_BR_Condiciones_Item>(CondicionOperation.Add, async (condicion) =>
        {
            try
            {
                this.LayoutService.Bussy("Esperando ....");
                var response = await AbhService.AddCondicionAsync(condicion);
                lastResponse = response;
                return response != null && response.IsValid ? response.Data : null;
            }
            catch (Exception ex)
            {
                this.VldHelperService.NotificarError(ex, 10000, "Error");
                return null;
            }
            finally
            {
                this.LayoutService.NotBussy();
            }
        });

        OrderService.Registry.Register<Merlin_BR_Condiciones_Item, Merlin_BR_Condiciones_Item>(CondicionOperation.Update, async (condicion) =>
        {
            try
            {
                this.LayoutService.Bussy("Esperando ....");
                var response = await AbhService.UpdateCondicionAsync(condicion);
                lastResponse = response;
                return response != null && response.IsValid ? response.Data : null;
            }
            catch (Exception ex)
            {
                this.VldHelperService.NotificarError(ex, 10000, "Error");
                return null;
            }
            finally
            {
                this.LayoutService.NotBussy();
            }
        });

        OrderService.Registry.Register<Merlin_BR_Condiciones_Item, Merlin_BR_Condiciones_Item>(CondicionOperation.Remove, async (condicion) =>
        {
            try
            {
                this.LayoutService.Bussy("Esperando ....");
                var response = await AbhService.RemoveCondicionAsync(condicion);
                lastResponse = response;
                return response != null && response.IsValid ? response.Data : null;
            }
            catch (Exception ex)
            {
                this.VldHelperService.NotificarError(ex, 10000, "Error");
                return null;
            }
            finally
            {
                this.LayoutService.NotBussy();
            }
        });
    }

    /// <summary>
    /// Refuses to create an order until the catalog cache is loaded: it warns, starts a preload if
    /// one is needed, and returns so the user can retry. When a location is loaded, the order is
    /// created for its mesa id. A returned order becomes the current order and the view switches to
    /// Pedido.
    /// </summary>
    private async Task AddNewOrder()
    {
        if (!CatalogCache.IsLoaded)
        {
            NotifyCatalogNotReady();
            CatalogService.StartPreloadIfNeeded();
            return;
        }

        if (UbicacionService.CurrentUbicacion != null)
        {
            var newOrder = await UbicacionService.CreateNewOrderAsync(UbicacionService.CurrentUbicacion.Ubicacion.IntIdMesa);
            if (newOrder != null)
            {
                OrderService.SetOrder(newOrder);
                UbicacionService.SetViewMode(ViewModeUbicacion.Pedido);
            }
        }
    }

    /// <summary>
    /// Reloads the current location and returns to the Resumen view; does nothing when no location
    /// is loaded.
    /// </summary>
    private async Task RefreshUbicacion()
    {
        if (UbicacionService.CurrentUbicacion != null)
        {
            await UbicacionService.Refresh();
            UbicacionService.SetViewMode(ViewModeUbicacion.Resumen);
        }
    }

    private void GoBack()
    {
        // The two false arguments mean no forced full page load and no replacement of the current
        // history entry.
        NavigationManager.NavigateTo("/ubicacionselector", false, false);
    }
    
    /// <summary>
    /// Builds the toolbar for the Resumen view in this order: back, add (only when the service
    /// allows a new order), refresh.
    /// </summary>
    private List<ToolBarCommand> GetResumenCommands()
    {
        var commands = new List<ToolBarCommand>();

        void AddAddNewOrder()
        {
            if (UbicacionService.CanAddNewOrder())
            {
                // Inside this branch CanAddNewOrder has just returned true. Unless it changes
                // between the two calls, the button is disabled only while the catalog isn't
                // loaded, and it is still shown while disabled.
                var disabled = !UbicacionService.CanAddNewOrder() || !CatalogCache.IsLoaded;
                commands.Add(new ToolBarCommand("add", ButtonStyle.Success, AddNewOrder, disabled));
            }
        }

        commands.Add(ToolBarCommand.Back(GoBack));
        AddAddNewOrder();
        commands.Add(new ToolBarCommand("refresh", ButtonStyle.Info, RefreshUbicacion));

        return commands;
    }

    private void NotifyCatalogNotReady()
    {
        // A catalog that is still loading gets a warning that tables can be browsed meanwhile. Any
        // other state that is not loaded gets the generic could-not-load message.
        if (CatalogCache.LoadState == CatalogLoadState.Loading)
        {
            VldHelperService.NotificarAdvertencia(
                "El catálogo aún se está cargando. Puede consultar mesas mientras tanto.");
            return;
        }

        VldHelperService.NotificarAdvertencia(Errors.ABH_NoSePudoCargarElCatalogENMemoria);
    }


    #region Propiedades
    [Inject]
    private VldHelperService VldHelperService { get; set; }
    [Inject]
    private NavigationManager NavigationManager { get; set; }
    [Inject]
    private LayoutService LayoutService { get; set; }
    [Inject]
    private ICatalogCache CatalogCache { get; set; }
    [Inject]
    private ICatalogService CatalogService { get; set; }
    [Inject]
    private IOrderService OrderService { get; set; }
    [Inject]
    private IUbicacionService UbicacionService { get; set; }
    [Inject]
    private IAbhService AbhService { get; set; }
    /// <summary>
    /// Starts true and is cleared once first-render setup finishes, whether or not the id parsed.
    /// </summary>
    private bool loading = true;
    private string selectedOrderId;
    private List<object> orderDetails;
    /// <summary>
    /// Starts as a valid empty response, so it reads as valid before any loader runs. Each loader
    /// overwrites it with the latest raw service response, which can be null.
    /// </summary>
    private AppServicesResponse lastResponse = new AppServicesResponse { IsValid = true};

    #endregion
}
