/*
 * Entity tying a file id to an active-file id and the active path string in StrRutaActiva, with a
 * navigation back to the Merlin_Archivos row, whose own Merlin_RutasActivas property is a single
 * reference rather than a collection.
 */
namespace EvvaRex.Modelos.Archivos
{
    using EvvaRex.Modelos.Shared.Base;

    public partial class Merlin_RutasActivas : BaseModel
    {
        private string _intIdArchivo;
        private string _intIdArchivoActivo;
        private string _strRutaActiva;
        private Merlin_Archivos _merlin_Archivos;

        public string IntIdArchivo { get => _intIdArchivo; set => SetProperty(ref _intIdArchivo, value); }
        public string IntIdArchivoActivo { get => _intIdArchivoActivo; set => SetProperty(ref _intIdArchivoActivo, value); }
        public string StrRutaActiva { get => _strRutaActiva; set => SetProperty(ref _strRutaActiva, value); }

        public virtual Merlin_Archivos Merlin_Archivos { get => _merlin_Archivos; set => SetProperty(ref _merlin_Archivos, value); }
    }
}
