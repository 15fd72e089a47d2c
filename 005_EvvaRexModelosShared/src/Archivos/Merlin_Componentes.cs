/*
 * Data model for one component of a Merlin file version: ids, raw bytes and a name, plus a link
 * back to the owning Merlin_Versiones. Every setter goes through BaseModel.SetProperty and passes
 * the property name explicitly.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Archivos
{
    public class Merlin_Componentes : BaseModel
    {
        private int _intIdComponente;
        /// <summary>
        /// Despite its prefix, this id is held as a string.
        /// </summary>
        private string _intIdArchivoComp;
        /// <summary>
        /// Held as a double, so version values are compared using floating-point equality.
        /// </summary>
        private double _intIdVersionComp;
        /// <summary>
        /// The byte array is held by reference, so changing its contents in place does not go
        /// through the setter.
        /// </summary>
        private byte[] _binFisicoComp;
        private string _strNombreComp;
        private Merlin_Versiones _merlin_Versiones;

        public int IntIdComponente
        {
            get
            {
                return _intIdComponente;
            }
            set
            {
                SetProperty(ref _intIdComponente, value, nameof(IntIdComponente));
            }
        }

        public string IntIdArchivoComp
        {
            get
            {
                return _intIdArchivoComp;
            }
            set
            {
                SetProperty(ref _intIdArchivoComp, value, nameof(IntIdArchivoComp));
            }
        }

        public double IntIdVersionComp
        {
            get
            {
                return _intIdVersionComp;
            }
            set
            {
                SetProperty(ref _intIdVersionComp, value, nameof(IntIdVersionComp));
            }
        }

        public byte[] BinFisicoComp
        {
            get
            {
                return _binFisicoComp;
            }
            set
            {
                SetProperty(ref _binFisicoComp, value, nameof(BinFisicoComp));
            }
        }

        public string StrNombreComp
        {
            get
            {
                return _strNombreComp;
            }
            set
            {
                SetProperty(ref _strNombreComp, value, nameof(StrNombreComp));
            }
        }

        /// <summary>
        /// Navigation to the owning version; nothing in this class keeps it in step with
        /// IntIdVersionComp or IntIdArchivoComp.
        /// </summary>
        public virtual Merlin_Versiones Merlin_Versiones
        {
            get
            {
                return _merlin_Versiones;
            }
            set
            {
                SetProperty(ref _merlin_Versiones, value, nameof(Merlin_Versiones));
            }
        }
    }
}
