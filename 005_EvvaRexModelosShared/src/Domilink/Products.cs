/*
 * Product model with price, stock, consent and media data. Its constructor creates empty
 * OrdersDetail and Media collections so both are usable on a new instance. Every property writes
 * through BaseModel's SetProperty, and the collection properties are virtual, so a derived type
 * can override them.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Domilink {
    public class Products : BaseModel {
        public Products() {
            // Without these lines a new product would expose null collections, and code adding
            // order details or media would fail until a collection was assigned.
            OrdersDetail = new ObservableCollection<OrdersDetail>();
            Media = new ObservableCollection<Media>();
        }
        decimal _Id;
        public decimal Id {
            get { return _Id; }
            set {
                SetProperty(ref _Id, value);
            }
        }
        private string _Name;
        public string Name {
            get {
                return _Name;
            }
            set {
                SetProperty(ref _Name, value);
            }
        }
        private string _Description;
        public string Description {
            get {
                return _Description;
            }
            set {
                SetProperty(ref _Description, value);
            }
        }
        /// <summary>
        /// Price is required and defaults to 0. RegularPrice is nullable, so a product may have no
        /// regular price at all. Nothing here compares the two.
        /// </summary>
        decimal _Price;
        public decimal Price {
            get { return _Price; }
            set {
                SetProperty(ref _Price, value);
            }
        }
        decimal? _RegularPrice;
        public decimal? RegularPrice {
            get { return _RegularPrice; }
            set {
                SetProperty(ref _RegularPrice, value);
            }
        }

        /// <summary>
        /// A single string that nothing here splits or parses; it is separate from the Media
        /// collection.
        /// </summary>
        private string _Images;
        public string Images {
            get {
                return _Images;
            }
            set {
                SetProperty(ref _Images, value);
            }
        }

        private string _Anotation;
        public string Anotation {
            get {
                return _Anotation;
            }
            set {
                SetProperty(ref _Anotation, value);
            }
        }
        /// <summary>
        /// Stock, RequiresInformedConsent and InformedConsentId are nullable, so null stays
        /// distinct from 0 or false. Nothing here requires an id when consent is true.
        /// </summary>
        decimal? _Stock;
        public decimal? Stock {
            get {
                return _Stock;
            }
            set {
                SetProperty(ref _Stock, value);
            }
        }
        bool? _RequiresInformedConsent;
        public bool? RequiresInformedConsent {
            get {
                return _RequiresInformedConsent;
            }
            set {
                SetProperty(ref _RequiresInformedConsent, value);
            }
        }
        decimal? _InformedConsentId;
        public decimal? InformedConsentId {
            get {
                return _InformedConsentId;
            }
            set {
                SetProperty(ref _InformedConsentId, value);
            }
        }

        /// <summary>
        /// Assigning a new collection replaces the one made by the constructor, and nothing here
        /// rejects null.
        /// </summary>
        ObservableCollection<OrdersDetail> _OrdersDetail;
        public virtual ObservableCollection<OrdersDetail> OrdersDetail {
            get {
                return _OrdersDetail;
            }
            set {
                SetProperty(ref _OrdersDetail, value);
            }
        }

        ObservableCollection<Media> _Media;
        public virtual ObservableCollection<Media> Media {
            get {
                return _Media;
            }
            set {
                SetProperty(ref _Media, value);
            }
        }
    }
}
