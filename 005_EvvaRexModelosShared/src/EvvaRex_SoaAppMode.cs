/*
 * Model for a mode entry: its id, a descriptive text and the logistics id it belongs to, each
 * stored through BaseModel's SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    public class EvvaRex_SoaAppMode: BaseModel
    {
        private int _idLogistica;
        public int IdLogistica { get => _idLogistica; set => SetProperty(ref _idLogistica, value); }

        private int _id;
        public int Id { get => _id; set => SetProperty(ref _id, value); }

        private string _descripcionModo;
        public string DescripcionModo { get => _descripcionModo; set => SetProperty(ref _descripcionModo, value); }
    }
}
