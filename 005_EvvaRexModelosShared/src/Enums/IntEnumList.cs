/*
 * Pairs an integer key with a description; both values are written through BaseModel.SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Enums
{
    public class IntEnumList : BaseModel
    {
        public IntEnumList()
        {

        }

        /// <summary>
        /// Assigns through the properties rather than the fields, so SetProperty runs for both
        /// values during construction.
        /// </summary>
        public IntEnumList(int key, string descripcion)
        {
            Key = key;
            Descripcion = descripcion;
        }

        private int _Key;
        public int Key
        {

            get
            {
                return _Key;
            }
            set
            {
                SetProperty(ref _Key, value);
            }
        }

        private string _Descripcion;
        public string Descripcion
        {
            get { return _Descripcion; }
            set
            {
                SetProperty(ref _Descripcion, value);
            }

        }
    }
}
