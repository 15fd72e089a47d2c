/*
 * Row of the Merlin_vw_VersionesXArchivosPesada set that puts a file's path and name next to one
 * version's content, both as BinFisico bytes and as a Base64File string, with the version number,
 * the file's active version number and the AlmacenadoDotNet flag. Loading this set pulls the
 * binary content with every row, unlike Merlin_vw_ArchivosExtenciones, which carries no content.
 */
namespace EvvaRex.Modelos.Archivos
{
    using EvvaRex.Modelos.Shared.Base;

    public partial class Merlin_vw_VersionesXArchivosPesada : BaseModel
    {
        private string _strRuta;
        private string _strNombre;
        private byte[] _binFisico;
        private string _intIdArchivo;
        private decimal _intIdVersionActiva;
        private double _intIdVersion;
        private bool _almacenadoDotNet;
        private string _base64File;

        public string StrRuta { get => _strRuta; set => SetProperty(ref _strRuta, value); }
        public string StrNombre { get => _strNombre; set => SetProperty(ref _strNombre, value); }
        public byte[] BinFisico { get => _binFisico; set => SetProperty(ref _binFisico, value); }
        public string IntIdArchivo { get => _intIdArchivo; set => SetProperty(ref _intIdArchivo, value); }
        public decimal IntIdVersionActiva { get => _intIdVersionActiva; set => SetProperty(ref _intIdVersionActiva, value); }
        public double IntIdVersion { get => _intIdVersion; set => SetProperty(ref _intIdVersion, value); }
        public bool AlmacenadoDotNet { get => _almacenadoDotNet; set => SetProperty(ref _almacenadoDotNet, value); }
        public string Base64File { get => _base64File; set => SetProperty(ref _base64File, value); }
    }
}
