/*
 * Holds plain settings for a flat-file route: destination, file, format name, separator and text
 * qualifier.
 */
using System;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    public class RutaPlano
    {
        public String m_destino { get; set; }
        public String m_archivo { get; set; }
        public String FrmNombre { get; set; }
        public String FrmSeparador { get; set; }
        public String FrmCalificadorTexto { get; set; }
    }
}
