/*
 * Plain holder for a document id, a document name and a zip file name.
 */
namespace EvvaRex.FacturaElectronica.Enums
{
    public class FACE_DocNames
    {
        public string IdDocumento { get; set; }
        public string DocName { get; set; }
        public string ZipName { get; set; }
    }
}
