using System.Threading.Tasks;
using EvvaRex.FacturaElectronica.Helpers;
using UblSharp.CommonAggregateComponents;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncsGen
    {
        /// <summary>The acquirer as tax representative party (FACE_TaxRepresentativePartyHelper).</summary>
        public static Task<PartyType> GetTaxRepresentativeParty(IFaceDoc doc) => Task.FromResult(new FACE_TaxRepresentativePartyHelper(doc).GetTaxRepresentativeParty());

        /// <summary>DIAN's code of an identification type (FACE_CalcsHelper.TipoIdentificadorFiscal).</summary>
        public static Task<string> TipoIdentificadorFiscal(this IFaceDoc doc, int idTipoIdentificacion) => Task.FromResult(FACE_CalcsHelper.TipoIdentificadorFiscal(doc, idTipoIdentificacion));
    }
}
