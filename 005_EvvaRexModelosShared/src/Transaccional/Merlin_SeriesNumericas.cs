using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// A numbering series of documents, found by its description when a purchase sheet names it.
    /// </summary>
    public class Merlin_SeriesNumericas : BaseModel
    {
        private int _NumIdSerieNumerica;
        public int NumIdSerieNumerica { get => _NumIdSerieNumerica; set => SetProperty(ref _NumIdSerieNumerica, value); }

        private string _StrDescripcion;
        public string StrDescripcion { get => _StrDescripcion; set => SetProperty(ref _StrDescripcion, value); }
    }
}
