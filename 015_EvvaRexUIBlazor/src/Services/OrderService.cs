using Microsoft.JSInterop;
using Radzen;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.AppServices;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.UI.Blazor.Services;

/// <summary>
/// Servicio para gestionar el estado de una comanda
/// </summary>
public class OrderService : IOrderService
{
    private readonly DialogService dialogService;
    private readonly VldHelperService vldHelperService;
    private readonly ICatalogService catalogService;
    private readonly IUserPreferencesService userPreferencesService;
    private readonly IComandaPrintService comandaPrintService;

    /// <summary>
    /// Constructor del servicio de orden
    /// </summary>
    /// <param name="dialogService">Servicio de diálogos</param>
    /// <param name="vldHelperService">Servicio de validaciones</param>
    /// <param name="catalogService">Servicio de catálogo</param>
    /// <param name="userPreferencesService">Preferencias de usuario</param>
    public OrderService(DialogService? dialogService, VldHelperService vldHelperService, ICatalogService catalogService, IUserPreferencesService userPreferencesService, IComandaPrintService comandaPrintService)
    {
        // The dialog service may be null; every use of it goes through a null-conditional call.
        this.dialogService = dialogService!;
        this.vldHelperService = vldHelperService;
        this.catalogService = catalogService;
        this.userPreferencesService = userPreferencesService;
        this.comandaPrintService = comandaPrintService;
        Registry = new LoaderRegistry();
    }

    #region Eventos

    /// <summary>
    /// Evento que se dispara cuando la orden cambia
    /// </summary>
    public event Action? OnOrderChanged;

    #endregion

    #region Propiedades

    /// <summary>
    /// Obtiene o establece el estado actual de carga de la orden
    /// </summary>
    public OrderStage OrderStage { get; set; }

    /// <summary>
    /// Obtiene la orden actual
    /// </summary>
    public DocModel? CurrentOrder { get; private set; }

    /// <summary>
    /// Item actual que se está editando
    /// </summary>
    public DocumentoDetalleBase? CurrentDetail { get; private set; }

    /// <summary>
    /// Registro de loader para la API global
    /// </summary>
    public LoaderRegistry Registry { get; }
    #endregion

    #region Métodos Públicos

    /// <summary>
    /// Carga una orden desde el servidor
    /// </summary>
    /// <param name="documentId">Id del documento a cargar</param>
    public async Task LoadOrderAsync(string documentId, int idUbcacion)
    {
        // The add-on picker state is reset before the order is replaced, so it cannot carry over
        // from the previous order.
        ClearAdicionPickerState();
        CurrentOrder = await Registry.GetAsync<DocModel, string, int>(documentId, idUbcacion);
        // An empty order opens the product picker directly; an order with items starts with no
        // picker open. The loader's empty stand-in order has no Detalle list.
        OrderStage = (CurrentOrder.Detalle?.Count ?? 0) == 0 ? OrderStage.SelectingItem : OrderStage.None;
        NotifyStateChanged();
    }

    /// <summary>
    /// Establece manualmente una orden existente (usado cuando la orden se carga sin Registry)
    /// </summary>
    /// <param name="order">Orden a establecer</param>
    public void SetOrder(DocModel order)
    {
        ClearAdicionPickerState();
        CurrentOrder = order;
        OrderStage = CurrentOrder.Detalle.Count == 0 ? OrderStage.SelectingItem : OrderStage.None;
        NotifyStateChanged();
    }


    /// <summary>
    /// Inicia el modo de agregar un nuevo detalle
    /// </summary>
    public Task StartAddingDetailAsync()
    {
        ClearAdicionPickerState();
        OrderStage = OrderStage.SelectingItem;
        NotifyStateChanged();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Inicia el modo de agregar una adición al ítem actual de la orden
    /// </summary>
    public Task StartAddingAdicionAsync()
    {
        // The add-on picker can only be opened while an item is being edited.
        if (CurrentDetail == null || OrderStage != OrderStage.EditingItem)
            return Task.CompletedTask;

        var conceptOfDetail = catalogService.GetConceptById(CurrentDetail.NumIdConcepto);
        // A concept with no add-on tag, or one missing from the catalogue, accepts no add-ons.
        if (conceptOfDetail == null || conceptOfDetail.IdTagAdiciones.IsZeroOrNull())
            return Task.CompletedTask; //No se admiten agregar adiciones a las adiciones, solo a los items de primer nivel

        OrderStage = OrderStage.SelectingAdicion;
        NotifyStateChanged();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Cancela el modo de selección de adición y regresa a la edición del ítem
    /// </summary>
    public void CancelAddingAdicion()
    {
        if (OrderStage != OrderStage.SelectingAdicion)
            return;

        OrderStage = OrderStage.EditingItem;
        NotifyStateChanged();
    }

    /// <summary>
    /// Inicia el modo selección de condiciones  de la orden
    /// </summary>
    public Task StartSelectingCondicionAsync()
    {
        if (CurrentDetail == null || OrderStage != OrderStage.EditingItem)
            return Task.CompletedTask;

        // A detail with no condition group accepts no conditions.
        if(CurrentDetail.IntIdGrupoCondiciones == null)
            return Task.CompletedTask; //El item no admite condiciones ni personalizaciones
        
        OrderStage = OrderStage.SelectingCondicion;
        NotifyStateChanged();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Cancela el modo de selección de condiciones
    /// </summary>
    public void CancelSelectingCondicion()
    {
        if (OrderStage != OrderStage.SelectingCondicion)
            return;

        OrderStage = OrderStage.EditingItem;
        NotifyStateChanged();
    }

    private async Task<bool> ReturnsAfterEachPickerCloseAsync(PreferenciasUsuarioEnum preference, UiPickerCloseMode defaultMode)
    {
        // The preference is stored as an int. Any value other than Return counts as staying in the
        // picker.
        var raw = await userPreferencesService.GetAsync<int>(preference, (int)defaultMode);
        return raw == (int)UiPickerCloseMode.ReturnAfterEach;
    }

    /// <summary>
    /// Agrega una adición a un ítem existente de la orden
    /// </summary>
    public async Task<bool> AddAdicionAsync(
    DocumentoDetalleBase parent,
    Merlin_vw_BR_ConceptosFacturacion concepto,
    decimal quantity = 1)
    {
        if (CurrentOrder == null || parent == null)
            return false;

        // Solo permitir si el padre pertenece a la orden y es de primer nivel (no es una adición)
        if (!parent.NumIdtransaccionParent.IsZeroOrNull()) // si NumIdtransaccionParent tiene valor → es adición
            return false;

        // The parent must be the detail being edited, because the new add-on is linked to
        // CurrentDetail's transaction id.
        if (CurrentDetail == null || CurrentDetail.NumIdTransaccion != parent.NumIdTransaccion)
            return false;

        // Validar que el padre admita adiciones
        var parentConcept = catalogService.Items?.FirstOrDefault(x => x.NumIdConcepto == parent.NumIdConcepto);
        if (parentConcept?.IdTagAdiciones == null || parentConcept.IdTagAdiciones == 0)
            return false;

        // Validar que el concepto enviado sea válido para el tag de adiciones del padre
        var allowed = catalogService.GetConceptsByTag(parentConcept.IdTagAdiciones.Value);
        // Only concepts listed under the parent's add-on tag may be attached to it.
        if (!allowed.Any(c => c.NumIdConcepto == concepto.NumIdConcepto))
            return false;

        // Quantities below 1, including 0 and negatives, are rejected before any backend call.
        if (quantity < 1m)
            return false;

        try
        {
            // Passing the parent's transaction id makes the loaded detail an add-on of that
            // parent.
            var newDetail = await Registry.GetAsync<DocumentoDetalleBase, Merlin_vw_BR_ConceptosFacturacion, decimal?>(concepto, CurrentDetail.NumIdTransaccion);
            if (newDetail == null)
                throw new Exception("No se pudo cargar el detalle del producto seleccionado.");

            // An invalid detail is reported and the screen leaves the picker; nothing is added to
            // the order.
            if (!newDetail.IsValid)
            {
                vldHelperService.NotificarError(newDetail);
                OrderStage = OrderStage.None;
                return false;
            }

            // An add-on is stored in both the parent's list and the order's list.
            // RemoveDetailAsync removes it from both.
            CurrentDetail.Adiciones ??= [];
            CurrentDetail.Adiciones.Add(newDetail);
            CurrentOrder.Detalle.Add(newDetail);

            // This preference defaults to Return, which goes back to editing the item. Any other
            // value keeps the add-on picker open for the next add-on.
            if (await ReturnsAfterEachPickerCloseAsync(PreferenciasUsuarioEnum.UiPickerCloseModeAdiciones, UiPickerCloseMode.ReturnAfterEach))
                OrderStage = OrderStage.EditingItem;
            else
                OrderStage = OrderStage.SelectingAdicion;

            return true;
        }
        catch (Exception ex)
        {
            dialogService?.Alert(ex.Message, "Error", new AlertOptions() { OkButtonText = "Aceptar" });
            return false;
        }
        finally
        {
            // Runs on success, on validation failure and on exception alike, so subscribers are
            // always notified.
            ClearAdicionPickerState(); // en éxito y error
            NotifyStateChanged();
        }
    }

    #region Métodos para la adición de un nuevo elemento a la orden y eliminación de uno existente
    /// <summary>
    /// Agrega un detalle a la orden actual
    /// </summary>
    public async Task AddDetailAsync(object item)
    {
        if (CurrentOrder == null)
            return;

        if (item is Merlin_vw_BR_ConceptosFacturacion concepto)
        {
            try
            {
                var newDetail = await Registry.GetAsync<DocumentoDetalleBase, Merlin_vw_BR_ConceptosFacturacion, decimal?>(concepto, null);
                if (newDetail == null)
                    throw new Exception("No se pudo cargar el detalle del producto seleccionado.");

                if (!newDetail.IsValid)
                {
                    vldHelperService.NotificarError(newDetail);
                    OrderStage = OrderStage.None;
                    return;
                }

                CurrentOrder.Detalle.Add(newDetail);
                CurrentDetail = newDetail;

                // With Return the new product opens for editing; otherwise the product picker
                // stays open for the next product. CurrentDetail is the new product either way.
                if (await ReturnsAfterEachPickerCloseAsync(PreferenciasUsuarioEnum.UiPickerCloseModeItem, UiPickerCloseMode.ReturnAfterEach))
                    OrderStage = OrderStage.EditingItem;
                else
                    OrderStage = OrderStage.SelectingItem;
            }
            catch (Exception ex)
            {
                dialogService?.Alert(ex.Message, "Error", new AlertOptions() { OkButtonText = "Aceptar" });
            }
            finally
            {
                ClearAdicionPickerState();
            }
        }

        // Notifies even when the item is not a catalogue concept, in which case nothing else
        // changes.
        NotifyStateChanged();
    }

    /// <summary>
    /// Inicia la edición de un detalle existente
    /// </summary>
    public Task StartEditingDetailAsync(DocumentoDetalleBase item)
    {
        if (CurrentOrder == null)
        {
            dialogService?.Alert(Errors.DOCUMENTO_TransaccionNoExiste.Descripcion, "Error", new AlertOptions() { OkButtonText = "Aceptar" });
            return Task.CompletedTask;
        }

        ClearAdicionPickerState();

        //Ubicar el detalle padre al editar
        if (!item.NumIdtransaccionParent.IsZeroOrNull()) // es adición → mostrar padre
        {
            var parent = CurrentOrder.Detalle?.FirstOrDefault(d => d.NumIdTransaccion == item.NumIdtransaccionParent!.Value);
            CurrentDetail = parent ?? CurrentOrder.Detalle.Where(x => x.NumIdTransaccion == item.NumIdTransaccion)
                                                      .FirstOrDefault() ?? item;
        }
        else
        {
            // Prefers the instance held in the order, so edits change the order's own object.
            CurrentDetail = CurrentOrder.Detalle.Where(x => x.NumIdTransaccion == item.NumIdTransaccion)
                                                .FirstOrDefault() ?? item;
        }

        OrderStage = OrderStage.EditingItem;
        NotifyStateChanged();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Cancela la edición del ítem actual
    /// </summary>
    public void CancelEditingDetail()
    {
        if (OrderStage != OrderStage.EditingItem)
            return;

        ClearAdicionPickerState();
        OrderStage = OrderStage.None;
        NotifyStateChanged();
    }

    /// <summary>
    /// Carga el detalle del ítem  y pasa a edición
    /// </summary>
    public async Task EditDetailAsync(DocumentoDetalleBase item)
    {
        if (CurrentOrder != null && item is DocumentoDetalleBase detalle)
        {
            ClearAdicionPickerState();

            var detailModel = await Registry.GetAsync<DocumentoDetalleBase, DocumentoDetalleBase>(item);
            //Verificar que sea valida y que se obtuvo
            if (detailModel == null || !detailModel.IsValid)
            {
                NotifyStateChanged();
                return;
            }

            // An add-on returns to editing its parent. A top-level item leaves the stage at None
            // and does not change CurrentDetail.
            if (!item.NumIdtransaccionParent.IsZeroOrNull())
            {
                var parent = CurrentOrder.Detalle?.FirstOrDefault(d => d.NumIdTransaccion == item.NumIdtransaccionParent.Value);
                CurrentDetail = parent ?? item;
                OrderStage = OrderStage.EditingItem;
            }
            else
            {
                OrderStage = OrderStage.None;
            }

            NotifyStateChanged();
        }
    }

    /// <summary>
    /// Elimina un detalle de la órden
    /// </summary>
    public async Task RemoveDetailAsync(object item)
    {
        ClearAdicionPickerState();
        if (item is not DocumentoDetalleBase det || CurrentOrder == null)
            return;

        // 1. Verificar que exista (AL IGUAL que en compras)
        var exists = await Registry.GetAsync<AppServicesResponse, DocumentoDetalleBase>(det);
        // A detail the backend reports as not existing still counts as removable, so a detail
        // never saved can be dropped locally.
        if (exists != null && (exists.IsValid || exists.HasError(Errors.GENERAL_RegistroDocNoExiste)))
        {
            // 2. Si existe o no se encontró en backend, eliminar localmente
            if (det.NumIdtransaccionParent.IsZeroOrNull())
            {
                // Es un detalle principal, eliminarlo directamente
                CurrentOrder.Detalle.Remove(det);
            }
            else
            {
                // Es una adición, buscar y eliminar de la lista de adiciones del padre
                var parent = CurrentOrder.Detalle.Where(x => x.NumIdTransaccion == det.NumIdtransaccionParent!.Value).FirstOrDefault();
                var adicionToRemove = parent?.Adiciones?.Where(x => x.NumIdTransaccion == det.NumIdTransaccion).FirstOrDefault();

                if (adicionToRemove != null && parent != null)
                {
                    parent.Adiciones!.Remove(adicionToRemove);
                }

                // También remover del detalle principal si está ahí
                var detailInOrder = CurrentOrder.Detalle.FirstOrDefault(d => d.NumIdTransaccion == det.NumIdTransaccion);
                if (detailInOrder != null)
                {
                    CurrentOrder.Detalle.Remove(detailInOrder);
                }
            }
        }
        else
        {
            vldHelperService?.NotificarError(exists?.EstadoValidar.ToString() ?? string.Empty);
        }

        // 3. Manejar estado post-eliminación
        if (exists != null && (exists.IsValid || exists.HasError(Errors.GENERAL_RegistroDocNoExiste)))
        {
            if (!det.NumIdtransaccionParent.IsZeroOrNull())
            {
                // After removing an add-on, editing goes back to its parent if the parent is still
                // in the order; otherwise the screen leaves editing.
                var parent = CurrentOrder.Detalle.FirstOrDefault(d => d.NumIdTransaccion == det.NumIdtransaccionParent!.Value);
                if (parent != null)
                {
                    CurrentDetail = parent;
                    OrderStage = OrderStage.EditingItem;
                }
                else
                {
                    OrderStage = OrderStage.None;
                }
            }
            else
            {
                OrderStage = OrderStage.None;
            }
        }

        NotifyStateChanged();
    }

    /// <summary>
    /// Cancela la adición de un nuevo detalle
    /// </summary>
    public void CancelAddingDetail()
    {
        ClearAdicionPickerState();
        CurrentDetail = null;
        OrderStage = OrderStage.None;
        NotifyStateChanged();
    }
    #endregion


    /// <summary>
    /// Guarda la orden actual
    /// </summary>
    public async Task SaveOrderAsync()
    {
        await Task.Delay(1);
        ClearAdicionPickerState();
        OrderStage = OrderStage.None;
        NotifyStateChanged();
    }

    /// <summary>
    /// Confirma la orden actual
    /// </summary>
    public async Task ConfirmOrderAsync()
    {
        if (CurrentOrder == null)
            return;

        var result = await Registry.GetAsync<InfoUbicacion, DocModel>(CurrentOrder);

        // A null result gives no notification at all.
        if(result !=null && result.IsValid)
        {
            vldHelperService.NotificarOk($"Comanda {CurrentOrder.DocInfo.NumDocumentonumero} Confirmada");
            NotifyStateChanged();
            // This call is not awaited, so confirmation returns right away. The print status
            // refreshes in the background, and any failure there never reaches the caller.
            _ = RefreshComandaPrintAfterConfirmAsync();
        }
        else if (result != null)
            vldHelperService.NotificarError(result);
    }

    /// <summary>
    /// Solicita la impresión térmica de la comanda por IdDoc y refresca el estado visible.
    /// </summary>
    public async Task PrintComandaAsync(PrintVersionOptions printVersion, string idDoc)
    {
        if (idDoc.IsNullOrEmptyOrWhiteSpace())
        {
            vldHelperService.NotificarError(Errors.DOCUMENTO_DocumentoNoExiste.Descripcion);
            return;
        }

        // Only one local print per idDoc runs at a time. If another print holds it, a warning
        // names who is printing when known, and nothing is released because nothing was begun.
        if (!comandaPrintService.TryBeginLocalPrint(idDoc))
        {
            var printingBy = comandaPrintService.GetPrintingBy(idDoc);
            var message = string.IsNullOrWhiteSpace(printingBy)
                ? "La comanda se está imprimiendo."
                : $"Imprimiendo: {printingBy}";
            vldHelperService.NotificarAdvertencia(message);
            return;
        }

        try
        {
            if (string.IsNullOrWhiteSpace(idDoc))
            {
                vldHelperService.NotificarError(Errors.DOCUMENTO_TransaccionNoExiste.Descripcion);
                return;
            }

            var result = await Registry.GetAsync<EstadoProceso, string, PrintVersionOptions>(idDoc, printVersion);
            if (result == null)
                return;

            if (result.IsValid)
            {
                vldHelperService.NotificarOk($"Imprimir: Comanda {idDoc}");
            }
            else
            {
                vldHelperService.NotificarError(result.ToString());
            }

            await RefreshComandaPrintAsync();
        }
        finally
        {
            // Releases the local print on every path once TryBeginLocalPrint succeeded, including
            // early returns and exceptions.
            comandaPrintService.EndLocalPrint(idDoc);
        }
    }

    private async Task RefreshComandaPrintAsync()
    {
        if (!comandaPrintService.IsInitialized)
            await comandaPrintService.InitializeAsync();
        else
            await comandaPrintService.RefreshAsync();
    }

    private async Task RefreshComandaPrintAfterConfirmAsync()
    {
        // Refreshes 2 s after confirming and again 3 s later (5 s in total), giving the print
        // status time to change. Only the first refresh can initialize the print service.
        await Task.Delay(2000);
        await RefreshComandaPrintAsync();

        await Task.Delay(3000);
        await comandaPrintService.RefreshAsync();
    }
    /// <summary>
    /// Elimina la orden actual completa (anular)
    /// </summary>
    public async Task DeleteOrderAsync()
    {
        if (CurrentOrder == null)
            return;

        var result = await Registry.GetAsync<DocModel, DocModel>(CurrentOrder);
            
        if(result.IsValid)
        {
            vldHelperService.NotificarOk($"Comanda {CurrentOrder.DocInfo.NumDocumentonumero} Anulado");
            // Limpiar la referencia al documento eliminado
            CurrentOrder = null!;
            NotifyStateChanged();
        }
        else
            vldHelperService.NotificarError(result);
    }

    /// <summary>
    /// Limpia la orden actual
    /// </summary>
    public Task ClearOrderAsync()
    {
        ClearAdicionPickerState();
        CurrentOrder = null;
        NotifyStateChanged();
        return Task.CompletedTask;
    }
    #endregion

    #region Métodos de condiciones (llamados desde  Condiciones.razor)
        /// <summary>
        /// Agrega la condición al detalle actual
        /// </summary>
        /// <param name="condicion"></param>
    public async Task AddCondicionToDetalleAsync(Merlin_BR_Condiciones_x_Pedido? condicion)
    {
        //Primero se carga la condición para darle contexto con los valores de la BD(tabla de condiciones) y despues se agrega la relacion al producto
        var item = await Registry.GetAsync<Merlin_BR_Condiciones_x_Pedido, Merlin_BR_Condiciones_x_Pedido>(condicion!);
        if (item == null) return;

        //Tiene que cargar el valor de lista para mostrar en el input de selección
        item.Merlin_BR_Condiciones_Item = catalogService.Condiciones
            .Where(c => c.IntIdCondicion == condicion!.IntIdCondicion).FirstOrDefault(); // buscar en la lista la condición correspondiente
            
        // Without a current detail, the condition is loaded but attached to nothing.
        CurrentDetail?.Condiciones?.Add(item);

        // Conditions default to Stay. The picker is left only when the preference says Return and
        // the condition picker is still the current stage.
        if (OrderStage == OrderStage.SelectingCondicion && await ReturnsAfterEachPickerCloseAsync(PreferenciasUsuarioEnum.UiPickerCloseModeCondiciones, UiPickerCloseMode.StayOpen))
            OrderStage = OrderStage.EditingItem;

        NotifyStateChanged();
    }
    /// <summary>
    /// Elimina la condición del detalle actual
    /// </summary>
    /// <param name="condicion"></param>
    public async Task RemoveCondicionFromDetalleAsync(Merlin_BR_Condiciones_x_Pedido? condicion)
    {
        var condicionEliminada = await Registry.GetAsync<bool, Merlin_BR_Condiciones_x_Pedido>(condicion!);
        // The local copy is removed only after the server confirms the deletion.
        if (condicionEliminada)
        {
            var condicionToRemove = CurrentDetail?.Condiciones?.FirstOrDefault
                (c => c.IntIdCondicion == condicion!.IntIdCondicion
                && c.NumIdTransaccion == condicion.NumIdTransaccion);
            if (condicionToRemove is not null)
            {
                CurrentDetail?.Condiciones.Remove(condicionToRemove);
            }
        }
        NotifyStateChanged();
    }
        
        /// <summary>
        /// Agrega la condición al catalogo del servidor
        /// </summary>
        /// <param name="condicion"></param>
        /// <returns>Devuelve la condición devuelta por el servidor</returns>
    public async Task<Merlin_BR_Condiciones_Item?> AddCondicionAsync(Merlin_BR_Condiciones_Item? condicion)
    {
        var item = await Registry.GetAsync<Merlin_BR_Condiciones_Item, Merlin_BR_Condiciones_Item>(CondicionOperation.Add, condicion!);
        // Subscribers are notified only for a valid result, but the item is returned either way so
        // the caller can read its validation state.
        if (item != null && item.IsValid)
        {
            NotifyStateChanged();
        }
     
        return item;
    }
    /// <summary>
    /// Actualiza la condición en el catalogo del servidor
    /// </summary>
    /// <param name="condicion"></param>
    /// <returns>Devuelve la condición devuelta por el servidor</returns>
    public async Task<Merlin_BR_Condiciones_Item?> UpdateCondicionAsync(Merlin_BR_Condiciones_Item? condicion)
    {
        var item = await Registry.GetAsync<Merlin_BR_Condiciones_Item, Merlin_BR_Condiciones_Item>(CondicionOperation.Update, condicion!);
        if (item != null && item.IsValid)
        {
            NotifyStateChanged();
        }
        return item;
    }

    /// <summary>
    /// Elimina la condición del catalogo del servidor
    /// </summary>
    /// <param name="condicion"></param>
    /// <returns>Devuelve la condición devuelta por el servidor</returns>
    public async Task<Merlin_BR_Condiciones_Item?> RemoveCondicionAsync(Merlin_BR_Condiciones_Item? condicion)
    {
        var item = await Registry.GetAsync<Merlin_BR_Condiciones_Item, Merlin_BR_Condiciones_Item>(CondicionOperation.Remove, condicion!);
        if (item != null &&item.IsValid)
        {
            NotifyStateChanged();
        }
        return item;
    }
    #endregion

    #region Métodos Privados

    /// <summary>
    /// Obtiene el total de la orden actual
    /// </summary>
    /// <returns>Total de la orden</returns>
    public decimal GetOrderTotal()
    {
        return 0.0m;
    }

    /// <summary>
    /// Limpia el estado local del buscador de adiciones (respuesta al salir del stage de adición).
    /// </summary>
    private void ClearAdicionPickerState()
    {
    }

    /// <summary>
    /// Notifica a los suscriptores que el estado cambió
    /// </summary>
    private void NotifyStateChanged() => OnOrderChanged?.Invoke();

    #endregion
}
