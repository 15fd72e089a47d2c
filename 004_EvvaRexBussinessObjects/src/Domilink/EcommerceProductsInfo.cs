/*
 * Groups a product list and a category list into one object; each list is null until assigned and
 * is replaced whole through the inherited SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.Generic;

namespace EvvaRex.BussinessObjects.Domilink
{
    public class EcommerceProductsInfo : BaseModel
    {
        private List<EcommerceProduct> _Productos;
        public List<EcommerceProduct> Productos
        {
            get { return _Productos; }
            set => SetProperty(ref _Productos, value);
        }

        /// <summary>
        /// Held apart from each product's own Categorias; nothing in this class links the two.
        /// </summary>
        private List<EcommerceCategory> _Categorias;
        public List<EcommerceCategory> Categorias
        {
            get { return _Categorias; }
            set => SetProperty(ref _Categorias, value);
        }
    }
}
