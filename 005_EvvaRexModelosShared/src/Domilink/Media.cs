/*
 * Media item of the Domilink model: a name, a URL, content held as a base64 string, and the
 * products that use it. As in the other Domilink models, every property writes through
 * SetProperty. The constructor makes Products an empty collection, so it is not null on a new
 * instance.
 */
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Domilink
{
    public class Media : BaseModel
    {
        private decimal _Id;
        public decimal Id
        {
            get
            {
                return _Id;
            }
            set
            {
                SetProperty(ref _Id, value);
            }
        }

        private string _Name;
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                SetProperty(ref _Name, value);
            }
        }

        private string _Url;
        public string Url
        {
            get
            {
                return _Url;
            }
            set
            {
                SetProperty(ref _Url, value);
            }
        }

        /// <summary>
        /// Content as base64 text. Decoding it to bytes is left to the code that reads it.
        /// </summary>
        private string _B64Content;
        public string B64Content
        {
            get
            {
                return _B64Content;
            }
            set
            {
                SetProperty(ref _B64Content, value);
            }
        }

        private ObservableCollection<Products> _Products;
        public virtual ObservableCollection<Products> Products
        {
            get
            {
                return _Products;
            }
            set
            {
                SetProperty(ref _Products, value);
            }
        }

        public Media()
        {
            Products = new ObservableCollection<Products>();
        }
    }
}
