/*
 * Entity linking one file to a client record. ArchivoIntIdArchivo carries the file id,
 * ClienteIntIdCliente the client id and BitActualizado a per-link flag, while two navigation
 * properties reach the Merlin_Archivos and Merlin_Estacion rows; this type is the element of the
 * collections both of those classes hold.
 */
namespace EvvaRex.Modelos.Shared.Archivos
{
    using EvvaRex.Modelos.Shared.Base;

    public partial class Merlin_ArchivoXCliente : BaseModel
    {
        private string _archivoIntIdArchivo;
        private string _clienteIntIdCliente;
        private bool _bitActualizado;
        private Merlin_Archivos _merlin_Archivos;
        private Merlin_Estacion _merlin_Estacion;

        public string ArchivoIntIdArchivo { get => _archivoIntIdArchivo; set => SetProperty(ref _archivoIntIdArchivo, value); }
        public string ClienteIntIdCliente { get => _clienteIntIdCliente; set => SetProperty(ref _clienteIntIdCliente, value); }
        public bool BitActualizado { get => _bitActualizado; set => SetProperty(ref _bitActualizado, value); }
        public virtual Merlin_Archivos Merlin_Archivos { get => _merlin_Archivos; set => SetProperty(ref _merlin_Archivos, value); }
        public virtual Merlin_Estacion Merlin_Estacion { get => _merlin_Estacion; set => SetProperty(ref _merlin_Estacion, value); }
    }
}
