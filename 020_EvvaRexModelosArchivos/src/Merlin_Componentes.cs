/*
 * Entity for a component attached to one file version, holding its integer id, a name and its raw
 * bytes in BinFisicoComp. IntIdArchivoComp and IntIdVersionComp use the same types as
 * Merlin_Versiones' IntIdArchivo (string) and IntIdVersion (double), and the Merlin_Versiones
 * navigation reaches that version row, whose Merlin_Componentes collection holds this type.
 */
namespace EvvaRex.Modelos.Archivos
{
    using EvvaRex.Modelos.Shared.Base;

    public partial class Merlin_Componentes : BaseModel
    {
        private int _intIdComponente;
        private string _intIdArchivoComp;
        private double _intIdVersionComp;
        private byte[] _binFisicoComp;
        private string _strNombreComp;
        private Merlin_Versiones _merlin_Versiones;

        public int IntIdComponente { get => _intIdComponente; set => SetProperty(ref _intIdComponente, value); }
        public string IntIdArchivoComp { get => _intIdArchivoComp; set => SetProperty(ref _intIdArchivoComp, value); }
        public double IntIdVersionComp { get => _intIdVersionComp; set => SetProperty(ref _intIdVersionComp, value); }
        public byte[] BinFisicoComp { get => _binFisicoComp; set => SetProperty(ref _binFisicoComp, value); }
        public string StrNombreComp { get => _strNombreComp; set => SetProperty(ref _strNombreComp, value); }
        public virtual Merlin_Versiones Merlin_Versiones { get => _merlin_Versiones; set => SetProperty(ref _merlin_Versiones, value); }
    }
}
