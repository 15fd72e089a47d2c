/*
 * Declares the contract an e-commerce connector implements: a service availability check, product
 * update and delete, order retrieval and update, customer lookup, category creation,
 * PublicarEmparejamiento, and queued image downloads tracked through Progreso,
 * CantidadImagenesDescargar and DownLoadingImages. Every Task-returning member takes the
 * DapperContext it should use, so each call gets its connection from the caller.
 */
using Newtonsoft.Json;
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Threading.Tasks;
using WooCommerceNET.WooCommerce.v3;

namespace EvvaRex.BussinessObjects.Domilink
{
    public interface IEcommerceIntegration
    {
        ProgresoTarea Progreso { get; set; }
        Task<bool> IsServiceAvailable(DapperContext context);
        decimal CantidadImagenesDescargar { get; set; }
        Task UpdateProduct(Merlin_ConceptosFacturacion item, Merlin_ListaPreciosdetalle precio, bool incluirImagenes, DapperContext context);
        Task DeleteProduct(int id, DapperContext context);
        /// <summary>
        /// The restart flag is optional and is false for callers that omit it.
        /// </summary>
        void ProgramarDescaga(EcommerceProduct product, bool restart = false);
        void IniciarDescargas();
        Task<List<ECommerceOrder>> GetNewOrders(DapperContext context);
        Task UpdatePurchaseOrder(string idDocumento, DapperContext context);
        Task<EcommerceProductsInfo> GetProductsInfo(DapperContext context);
        Task<ECommerceOrder> GetPurchaceOrder(int orderId, DapperContext context);
        Task PublicarEmparejamiento(EcommerceProductsInfo info, DapperContext context);
        Task<ECommerceCustomer> GetCustomer(int id, DapperContext context);
        Task<int> CreateCategory(EvvaRex_Tags tag, DapperContext context);
        bool DownLoadingImages { get; set; }
    }
}
