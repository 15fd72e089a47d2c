/*
 * Models one online-store product with its name, SKU, two prices, categories and images, paired
 * with an ItemLocal entry of type Merlin_ConceptosFacturacion, a sync flag and a sync status. Each
 * property keeps its value in a private field and sends every write through the inherited
 * SetProperty, so code should assign the property rather than the field to keep whatever
 * SetProperty does. No field has an initializer, so the collections and object references start
 * out null.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace EvvaRex.BussinessObjects.Domilink
{
    public class EcommerceProduct : BaseModel
    {
       

        private int _Id;
        public int Id
        {
            get { return _Id; }
            set => SetProperty(ref _Id, value);
        }

        private string _Nombre;
        public string Nombre
        {
            get { return _Nombre; }
            set => SetProperty(ref _Nombre, value);
        }

        private string _Sku;
        public string Sku
        {
            get { return _Sku; }
            set => SetProperty(ref _Sku, value);
        }

        /// <summary>
        /// Categorias uses ObservableCollection while Imagenes uses List, so only this collection
        /// can report added and removed items to listeners.
        /// </summary>
        private ObservableCollection<EcommerceCategory> _Categorias;
        public ObservableCollection<EcommerceCategory> Categorias
        {
            get { return _Categorias; }
            set => SetProperty(ref _Categorias, value);
        }


        private decimal _Precio;
        public decimal Precio
        {
            get { return _Precio; }
            set => SetProperty(ref _Precio, value);
        }

        private decimal _PrecioRegular;
        public decimal PrecioRegular
        {
            get { return _PrecioRegular; }
            set => SetProperty(ref _PrecioRegular, value);
        }

        /// <summary>
        /// Kept and returned as assigned, with no link in this class to Sku or Nombre.
        /// </summary>
        private IEasySearchParms _BuscarItem;
        public IEasySearchParms BuscarItem
        {
            get { return _BuscarItem; }
            set => SetProperty(ref _BuscarItem, value);
        }


        private Merlin_ConceptosFacturacion _ItemLocal;
        public Merlin_ConceptosFacturacion ItemLocal
        {
            get { return _ItemLocal; }
            set => SetProperty(ref _ItemLocal, value);
        }

        /// <summary>
        /// Stays false until something sets it.
        /// </summary>
        private bool _SePuedeSincronizar;
        public bool SePuedeSincronizar
        {
            get { return _SePuedeSincronizar; }
            set => SetProperty(ref _SePuedeSincronizar, value);
        }

        private List<ECommerceImage> _Imagenes;
        public List<ECommerceImage> Imagenes
        {
            get { return _Imagenes; }
            set => SetProperty(ref _Imagenes, value);
        }

        private ECommerceSyncStatus _Estado;
        public ECommerceSyncStatus Estado
        {
            get { return _Estado; }
            set => SetProperty(ref _Estado, value);
        }


    }
}
