/*
 * Keeps the selected location with its orders and a view mode as shared UI state, raising
 * OnUbicacionChanged after each change so components can re-render. Locations and new orders are
 * fetched through a LoaderRegistry keyed by an int id, and Refresh reloads the current location by
 * its table id. Orders whose DocInfo.EsDummie is set count as unconfirmed, which blocks adding
 * orders and invoicing.
 */
using BlazorPro.BlazorSize;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.UI.Blazor.Components.Abh;
using EvvaRex.UI.Blazor.GraphQL;
using StrawberryShake;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace EvvaRex.UI.Blazor.Services
{
    public class UbicacionService : IUbicacionService
    {
        public UbicacionService(VldHelperService vldHelperService)
        {
            this.vldHelperService = vldHelperService;
            Registry = new LoaderRegistry();
        }

        private VldHelperService vldHelperService;
        public LoaderRegistry Registry { get; }

        public event Action OnUbicacionChanged;
        public DetalleUbicacion CurrentUbicacion { get; private set; }
        public ViewModeUbicacion ModoOperacion { get; private set; }

        public void SetViewMode(ViewModeUbicacion modo)
        {
            ModoOperacion = modo;
            NotifyStateChanged();
        }
        /// <summary>
        /// Loading a location always returns the view to Resumen, whatever mode was set before.
        /// </summary>
        public void Initialize(DetalleUbicacion detalle)
        {
            CurrentUbicacion = detalle;
            ModoOperacion = ViewModeUbicacion.Resumen; 
            NotifyStateChanged();
        }
        /// <summary>
        /// True unless an order with this id exists and is flagged EsDummie; with no location
        /// loaded, or an unknown id, it returns true.
        /// </summary>
        public bool IsOrderConfirmed(string orderId)
        {
            var ubicacion = CurrentUbicacion;
            return !(ubicacion?.Pedidos.Any(x => x.IdDoc == orderId && x.DocInfo.EsDummie) == true);

        }

        private void NotifyStateChanged() => OnUbicacionChanged?.Invoke();
        public async Task LoadUbicacionAsync(int ubicacionId)
        {
            // A null result keeps the current location and raises no change event.
            var loaded =  await this.Registry.GetAsync<DetalleUbicacion, int>(ubicacionId);
            if (loaded != null)
                Initialize(loaded);
        }
        public async Task Refresh()
        {
            if (CurrentUbicacion != null)
            {
                await LoadUbicacionAsync(CurrentUbicacion.Ubicacion.IntIdMesa);
                NotifyStateChanged();
            }
        }
        /// <summary>
        /// With no location loaded the comparison is null == true, so it warns and returns false;
        /// an empty order list passes because All is true on no items.
        /// </summary>
        public bool CanAddNewOrder()
        {
            if (CurrentUbicacion?.Pedidos.All(p => !(p.DocInfo.EsDummie)) == true)
                return true;

            this.vldHelperService?.NotificarAdvertencia(Errors.ABH_UbicacionConPedidosSinConfirmar, duration: 6000);
            return false;
        }
        /// <summary>
        /// Invoicing needs a loaded location with orders, all of them confirmed.
        /// </summary>
        public bool CanInvoice()
            => CurrentUbicacion?.Pedidos.Count > 0 && CurrentUbicacion.Pedidos.All(p => !p.DocInfo.EsDummie);

        public void RefreshOrder(DocModel order)
        {
            if (CurrentUbicacion == null) 
                return;

            // Buscamos el índice del pedido actual
            var existing = CurrentUbicacion.Pedidos.FindIndex(p => p.IdDoc == order.IdDoc); 

            // An order not already in the list is ignored and raises no event.
            if (existing >= 0)
            {
                CurrentUbicacion.Pedidos[existing] = order;
                NotifyStateChanged();
            }
        }
        public async Task<DocModel?> CreateNewOrderAsync(int idMesa)
        {
            if (!CanAddNewOrder())
                return null;

            var nuevo = await this.Registry.GetAsync<DocModel, int>(idMesa);

            // The new order is added locally only when a location is loaded; it is returned either
            // way.
            if(nuevo != null && CurrentUbicacion != null)
            {
                this.CurrentUbicacion.Pedidos.Add(nuevo); // actualizo el resumen en UI
                // Re-sorted newest first by document date so the latest order comes first; the
                // list is replaced, not sorted in place.
                this.CurrentUbicacion.Pedidos = this.CurrentUbicacion.Pedidos.OrderByDescending(o => o.DocInfo.DatFechaDocumento).ToList();
            }
            return nuevo;
        }
    }
}
