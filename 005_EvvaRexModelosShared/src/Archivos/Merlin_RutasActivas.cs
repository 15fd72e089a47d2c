/*
 * Data model linking a Merlin file to an active route: the file id, an active file id, the route
 * text and the related Merlin_Archivos. Both ids are strings, and every setter reports its change
 * through BaseModel.SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Archivos
{
    public class Merlin_RutasActivas : BaseModel
    {
        private string _intIdArchivo;
        private string _intIdArchivoActivo;
        private string _strRutaActiva;
        private Merlin_Archivos _merlin_Archivos;

        public string IntIdArchivo
        {
            get
            {
                return _intIdArchivo;
            }
            set
            {
                SetProperty(ref _intIdArchivo, value, nameof(IntIdArchivo));
            }
        }

        public string IntIdArchivoActivo
        {
            get
            {
                return _intIdArchivoActivo;
            }
            set
            {
                SetProperty(ref _intIdArchivoActivo, value, nameof(IntIdArchivoActivo));
            }
        }

        public string StrRutaActiva
        {
            get
            {
                return _strRutaActiva;
            }
            set
            {
                SetProperty(ref _strRutaActiva, value, nameof(StrRutaActiva));
            }
        }

        /// <summary>
        /// Navigation to the file record; nothing in this class keeps it in step with IntIdArchivo.
        /// </summary>
        public virtual Merlin_Archivos Merlin_Archivos
        {
            get
            {
                return _merlin_Archivos;
            }
            set
            {
                SetProperty(ref _merlin_Archivos, value, nameof(Merlin_Archivos));
            }
        }
    }
}
