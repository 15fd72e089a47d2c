/*
 * Bundles a file record with its active version and active path, as GetFileInfo fills it.
 */
using EvvaRex.Modelos.Archivos;

namespace EvvaRex.FileManager
{
    public class ManagerFileInfo
    {
        public Merlin_Versiones Version { get; set; }
        public Merlin_Archivos Archivo { get; set; }
        public Merlin_RutasActivas RutaActiva { get; set; }
    }

}
