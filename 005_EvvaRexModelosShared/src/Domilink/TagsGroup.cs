/*
 * Group of tags, with an id, a description and a Tags collection that the constructor creates
 * empty.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Domilink {
    public class TagsGroup : BaseModel {
        public TagsGroup() {
            this.Tags = new ObservableCollection<Tags>();
        }

        int _Id;
        public int Id {
            get { return _Id; }
            set {
                SetProperty(ref _Id, value);
            }
        }

        string _Description;
        public string Description {
            get { return _Description; }
            set {
                SetProperty(ref _Description, value);
            }
        }

        /// <summary>
        /// Adding a Tags item here does not set that tag's GroupId or TagsGroup; the two sides of
        /// the link are kept by whoever fills them.
        /// </summary>
        ObservableCollection<Tags> _Tags;
        public virtual ObservableCollection<Tags> Tags {
            get {
                return _Tags;
            }
            set {
                SetProperty(ref _Tags, value);
            }
        }
    }
}
