using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Bindable key/description pair for lists of small (short) option values.
    /// </summary>
    public class ShortEnumList : BaseModel
    {
        private short _Key;
        public short Key
        {
            get => _Key;
            set => SetProperty(ref _Key, value);
        }

        private string _Descripcion;
        public string Descripcion
        {
            get => _Descripcion;
            set => SetProperty(ref _Descripcion, value);
        }
    }
}
