/*
 * Holds the allowed POS documents and two button captions. The constructor starts the list empty
 * and sets the captions to "POS" and "Electronica".
 */
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Pos
{
    public class DocumentosPermitidosStruct
    {
        public DocumentosPermitidosStruct()
        {
            Documentos = new List<DocumentosPos>();
            EtiquetaBotonPOS = "POS";
            EtiquetaBotonElectronica = "Electronica";
        }
        public List<DocumentosPos> Documentos { get; set; }
        public string EtiquetaBotonPOS { get; set; }
        public string EtiquetaBotonElectronica { get; set; }
    }
}
