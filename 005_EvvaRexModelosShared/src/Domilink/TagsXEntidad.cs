/*
 * Link record tying a tag to an entity identified by Tipo and the string IdEntidad, through TagId
 * and the Tags reference.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared.Domilink {
    public class TagsXEntidad : BaseModel {
        decimal _Id;
        public decimal Id {
            get { return _Id; }
            set {
                SetProperty(ref _Id, value);
            }
        }

        int _Tipo;
        public int Tipo {
            get { return _Tipo; }
            set {
                SetProperty(ref _Tipo, value);
            }
        }

        /// <summary>
        /// Kept as a string, with no check against Tipo.
        /// </summary>
        string _IdEntidad;
        public string IdEntidad {
            get { return _IdEntidad; }
            set {
                SetProperty(ref _IdEntidad, value);
            }
        }

        /// <summary>
        /// TagId and Tags are set separately. Nothing here keeps TagId equal to Tags.Id, and Tags
        /// stays null until assigned.
        /// </summary>
        int _TagId;
        public int TagId {
            get { return _TagId; }
            set {
                SetProperty(ref _TagId, value);
            }
        }

        Tags _Tags;
        public virtual Tags Tags {
            get { return _Tags; }
            set {
                SetProperty(ref _Tags, value);
            }
        }
    }
}
