/*
 * Wraps a Merlin_Archivos record together with a display flag (Mostrar) and a free-text info
 * string. Each of the three setters assigns through the base class's SetProperty instead of
 * writing the field directly, so any change handling in BaseModelPrimario applies to all three
 * alike.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Archivos;

namespace EvvaRex.Administrativo.BO.Connectors
{
    public class ArchivoConnector : BaseModelPrimario
    {
        private Merlin_Archivos _Archivo;
        public Merlin_Archivos Archivo
        {
            get { return _Archivo; }
            set { SetProperty(ref _Archivo, value); }
        }

        private bool _Mostrar;
        public bool Mostrar
        {
            get { return _Mostrar; }
            set { SetProperty(ref _Mostrar , value); }
        }

        private string _InfoArchivo;
        public string InfoArchivo
        {
            get { return _InfoArchivo; }
            set { SetProperty(ref _InfoArchivo , value); }
        }
    }
}
