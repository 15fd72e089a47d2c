/*
 * Tag model that belongs to a group and lists its TagsXEntidad links. The constructor creates an
 * empty link collection, so it is non-null on a new instance.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Domilink {
    public class Tags : BaseModel {
        public Tags() {
            this.TagsXEntidad = new ObservableCollection<TagsXEntidad>();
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
        /// GroupId and TagsGroup are set independently. Nothing here keeps GroupId equal to
        /// TagsGroup.Id, and TagsGroup stays null until assigned.
        /// </summary>
        int _GroupId;
        public int GroupId {
            get { return _GroupId; }
            set {
                SetProperty(ref _GroupId, value);
            }
        }

        TagsGroup _TagsGroup;
        public virtual TagsGroup TagsGroup {
            get { return _TagsGroup; }
            set {
                SetProperty(ref _TagsGroup, value);
            }
        }

        /// <summary>
        /// Virtual like TagsGroup, so a derived type can override it. Adding items raises the
        /// collection's CollectionChanged event.
        /// </summary>
        ObservableCollection<TagsXEntidad> _TagsXEntidad;
        public virtual ObservableCollection<TagsXEntidad> TagsXEntidad {
            get {
                return _TagsXEntidad;
            }
            set {
                SetProperty(ref _TagsXEntidad, value);
            }
        }
    }
}
