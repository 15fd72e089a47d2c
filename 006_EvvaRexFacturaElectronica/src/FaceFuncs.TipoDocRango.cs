using System.Threading.Tasks;
using EvvaRex.FacturaElectronica.DianFaceService;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// The document type that ActualizarRangos creates for a DIAN numbering range whose prefix
        /// has none yet: the range's prefix and numbers, with the first number issued being the
        /// range's first. A range with a technical key is an electronic invoice's; one without is a
        /// support document's (as FaceFuncs.Scopes' NumberingRangeMapper names them).
        /// </summary>
        public static Task<Merlin_TiposDocumentos> GetTipoDocFromRango(NumberRangeResponse rango)
        {
            return Task.FromResult(new Merlin_TiposDocumentos
            {
                StrPrefijoDocumento = rango.Prefix,
                StrNombreDocumento = rango.TechnicalKey == null ? Labels.FACE_DocumentoSoporte : Labels.FACE_FacturaDeVentaElectronica,
                StrPiePagina = string.Empty,
                NumConsecutivoInicial = rango.FromNumber,
                NumConsecutivoActual = rango.FromNumber - 1,
                NumConsecutivoMaximo = rango.ToNumber,
                BitRequiereResolucion = true
            });
        }
    }
}
