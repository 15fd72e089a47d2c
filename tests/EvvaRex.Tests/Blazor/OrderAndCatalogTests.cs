/*
 * Checks, through the real services, how the order screen moves between stages, how the catalogue
 * cache is loaded and shared per tenant, and how the catalogue is searched. Each test builds a
 * TenantCatalogCache over a CatalogCacheStore with CacheFor, so caches made over one store for the
 * same tenant see the same catalogue state. Catalogue supplies three concepts and a sales ranking,
 * which the search and order tests read after storing it in a cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.UI.Blazor.Services;
using Radzen;
using Xunit;

namespace EvvaRex.Tests.Blazor
{
    /// <summary>The rules the order screen rests on: order stages, the per-tenant catalogue cache and its search.</summary>
    public class OrderAndCatalogTests
    {
        private static TenantCatalogCache CacheFor(CatalogCacheStore store, string tenant)
        {
            var auth = new CustomAuthStateProvider();
            // The tenant reaches the cache only through a token: the JSON payload is
            // Base64-encoded, its padding is trimmed, and it becomes the middle of three
            // dot-separated parts. The tenant text is used exactly as given, so a test can put
            // spaces around it.
            var payload = Convert.ToBase64String(Encoding.UTF8.GetBytes("{\"TenantId\":\"" + tenant + "\"}")).TrimEnd('=');
            auth.SetToken("e30." + payload + ".sig");
            return new TenantCatalogCache(store, new JwtTenantAccessor(auth));
        }

        /// <summary>
        /// Only concept 1 has an add-on tag. The ranking lists concept 3 before concept 1, and
        /// concept 2 has no ranking entry. The search and stage tests depend on exactly these
        /// values.
        /// </summary>
        private static EvvaRex_InMemoryCatalogAux Catalogue() => new EvvaRex_InMemoryCatalogAux
        {
            Items = new List<Merlin_vw_BR_ConceptosFacturacion>
            {
                new Merlin_vw_BR_ConceptosFacturacion { NumIdConcepto = 1, StrDescripcionConcepto = "Hamburguesa", SearchKey = "hamburguesa", IdTagAdiciones = 9 },
                new Merlin_vw_BR_ConceptosFacturacion { NumIdConcepto = 2, StrDescripcionConcepto = "Papas fritas", SearchKey = "papas fritas" },
                new Merlin_vw_BR_ConceptosFacturacion { NumIdConcepto = 3, StrDescripcionConcepto = "Limonada", SearchKey = "limonada" }
            },
            EstadisticasVentas = new List<EstadisticasVentasItem>
            {
                new EstadisticasVentasItem { NumIdConcepto = 3, Orden = 1 },
                new EstadisticasVentasItem { NumIdConcepto = 1, Orden = 2 }
            }
        };

        [Fact]
        public async Task Catalogue_is_loaded_once_per_tenant_and_shared_by_its_circuits()
        {
            // Every cache below is made over this one store, which is what lets them share a
            // single load.
            var store = new CatalogCacheStore();
            var first = CacheFor(store, "acme");
            var loads = 0;
            var release = new TaskCompletionSource();
            // The load counts its runs and waits on release before storing, so the second
            // BeginLoad below happens while the first load is still in flight.
            Func<Task> load = async () => { loads++; await release.Task; first.Store(Catalogue()); };

            first.BeginLoad(load);
            // A second cache for the same tenant, written with surrounding spaces, finds the load
            // already running and starts none of its own, which is why loads ends at 1.
            CacheFor(store, " acme ").BeginLoad(load);
            release.SetResult();
            await first.WaitForLoadAsync();

            Assert.Equal(1, loads);
            Assert.True(CacheFor(store, "acme").IsLoaded);
            // A cache for another tenant over the same store stays unloaded.
            Assert.False(CacheFor(store, "other").IsLoaded);

            // ResetLoad clears the shared entry, so even a newly built cache for the tenant
            // reports not loaded.
            first.ResetLoad();
            Assert.False(CacheFor(store, "acme").IsLoaded);
        }

        [Fact]
        public void Empty_load_is_reported_as_failed()
        {
            var cache = CacheFor(new CatalogCacheStore(), "acme");

            // The load finishes without calling Store. Because the task is already complete, the
            // Failed state and its error are visible right after BeginLoad returns, with no await.
            cache.BeginLoad(() => Task.CompletedTask);

            Assert.Equal(CatalogLoadState.Failed, cache.LoadState);
            Assert.NotNull(cache.LoadError);
        }

        [Fact]
        public void Search_matches_the_text_and_an_empty_text_gives_the_best_sellers_in_order()
        {
            var cache = CacheFor(new CatalogCacheStore(), "acme");
            cache.Store(Catalogue());
            var catalog = new CatalogService(null, cache);

            // The text 'papas' matches the search key 'papas fritas', so only concept 2 comes
            // back.
            Assert.Equal(new decimal[] { 2 }, catalog.GetConceptsByFilterText("papas").Select(c => c.NumIdConcepto));
            // Empty text returns the ranked concepts by Orden: concept 3 (Orden 1), then concept 1
            // (Orden 2). Concept 2 is unranked and is left out.
            Assert.Equal(new decimal[] { 3, 1 }, catalog.GetConceptsByFilterText("").Select(c => c.NumIdConcepto));
        }

        [Fact]
        public async Task Order_stages_follow_the_item_being_edited()
        {
            var cache = CacheFor(new CatalogCacheStore(), "acme");
            cache.Store(Catalogue());
            // OrderService gets a catalogue service over the stored catalogue so that the stage
            // checks can read each concept's add-on tag.
            var orders = new OrderService(null, new VldHelperService(new NotificationService()), new CatalogService(null, cache), null, null);
            var hamburguesa = new DocumentoDetalleBase { NumIdTransaccion = 10, NumIdConcepto = 1 };
            var papas = new DocumentoDetalleBase { NumIdTransaccion = 11, NumIdConcepto = 2 };

            // An order with no details starts in SelectingItem.
            orders.SetOrder(new DocModel { Detalle = new System.Collections.ObjectModel.ObservableCollection<DocumentoDetalleBase>() });
            Assert.Equal(OrderStage.SelectingItem, orders.OrderStage);

            // An order that already has details starts in None instead.
            orders.SetOrder(new DocModel { Detalle = new System.Collections.ObjectModel.ObservableCollection<DocumentoDetalleBase> { hamburguesa, papas } });
            Assert.Equal(OrderStage.None, orders.OrderStage);

            // add-ons only for an item being edited whose concept has an add-on tag
            await orders.StartAddingAdicionAsync();
            // No detail is being edited yet, so asking for add-ons leaves the stage at None.
            Assert.Equal(OrderStage.None, orders.OrderStage);
            await orders.StartEditingDetailAsync(papas);
            await orders.StartAddingAdicionAsync();
            // Papas is being edited, but concept 2 has no add-on tag, so the stage stays
            // EditingItem.
            Assert.Equal(OrderStage.EditingItem, orders.OrderStage);

            await orders.StartEditingDetailAsync(hamburguesa);
            await orders.StartAddingAdicionAsync();
            // Concept 1 carries IdTagAdiciones 9, so editing the hamburger opens add-on selection.
            // Cancelling returns to EditingItem, not None.
            Assert.Equal(OrderStage.SelectingAdicion, orders.OrderStage);
            orders.CancelAddingAdicion();
            Assert.Equal(OrderStage.EditingItem, orders.OrderStage);

            // conditions only for an item with a condition group
            await orders.StartSelectingCondicionAsync();
            Assert.Equal(OrderStage.EditingItem, orders.OrderStage);
            // The group is set on the same detail object that is being edited, and the next call
            // sees it, so the service checks that detail's current value on each call.
            hamburguesa.IntIdGrupoCondiciones = 4;
            await orders.StartSelectingCondicionAsync();
            Assert.Equal(OrderStage.SelectingCondicion, orders.OrderStage);
        }
    }
}
