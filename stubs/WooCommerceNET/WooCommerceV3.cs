// Stands in for WooCommerceNET.WooCommerce.v3 of the WooCommerceNET package (not served): the
// WooCommerce REST v3 resources (products, categories, orders, customers) the code reads and writes,
// called through RestAPI at the shop's wp-json/wc/v3/ URL.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WooCommerceNET.WooCommerce.v3
{
    public class WCObject
    {
        public WCObject(RestAPI api)
        {
            Product = new WCItem<Product>(api, "products");
            Category = new WCItem<ProductCategory>(api, "products/categories");
            Order = new WCItem<Order>(api, "orders");
            Customer = new WCItem<Customer>(api, "customers");
        }

        public WCItem<Product> Product { get; }
        public WCItem<ProductCategory> Category { get; }
        public WCItem<Order> Order { get; }
        public WCItem<Customer> Customer { get; }
    }

    /// <summary>One REST resource: GET/POST/PUT/DELETE on its endpoint.</summary>
    public class WCItem<T>
    {
        private readonly RestAPI api;
        private readonly string endpoint;

        public WCItem(RestAPI api, string endpoint)
        {
            this.api = api;
            this.endpoint = endpoint;
        }

        public Task<T> Get(int id) => api.GetAsync<T>($"{endpoint}/{id}");

        /// <summary>One page of the list; parms are the query (page, per_page, status, ...).</summary>
        public Task<List<T>> GetAll(Dictionary<string, string> parms = null) => api.GetAsync<List<T>>(endpoint, parms);

        public Task<T> Add(T item) => api.PostAsync<T>(endpoint, item);

        public Task<T> Update(int id, T item) => api.PutAsync<T>($"{endpoint}/{id}", item);

        public Task<T> Delete(int id, bool force = false) =>
            api.DeleteAsync<T>($"{endpoint}/{id}", new Dictionary<string, string> { ["force"] = force ? "true" : "false" });
    }

    public class Product
    {
        public int? id { get; set; }
        public string name { get; set; }
        public string sku { get; set; }
        public string description { get; set; }
        /// <summary>Prices travel as strings; an empty sale_price removes the sale.</summary>
        public string regular_price { get; set; }
        public string sale_price { get; set; }
        public List<ProductCategoryLine> categories { get; set; }
        public List<ProductImage> images { get; set; }
    }

    public class ProductCategoryLine
    {
        public int? id { get; set; }
        public string name { get; set; }
    }

    public class ProductImage
    {
        public int? id { get; set; }
        public string src { get; set; }
        public string name { get; set; }
    }

    public class ProductCategory
    {
        public int? id { get; set; }
        public string name { get; set; }
        public int? parent { get; set; }
    }

    public class Order
    {
        public int? id { get; set; }
        public string status { get; set; }
        public int? customer_id { get; set; }
        public OrderAddress billing { get; set; }
        public OrderAddress shipping { get; set; }
        public List<OrderLineItem> line_items { get; set; }
        public List<OrderShippingLine> shipping_lines { get; set; }
    }

    public class OrderAddress
    {
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string address_1 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string postcode { get; set; }
        public string country { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
    }

    public class OrderLineItem
    {
        public int? product_id { get; set; }
        public string name { get; set; }
        public string sku { get; set; }
        public decimal? quantity { get; set; }
        public decimal? price { get; set; }
    }

    public class OrderShippingLine
    {
        public string method_title { get; set; }
        public string total { get; set; }
    }

    public class Customer
    {
        public int? id { get; set; }
        public string email { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public OrderAddress billing { get; set; }
        public OrderAddress shipping { get; set; }
    }
}
