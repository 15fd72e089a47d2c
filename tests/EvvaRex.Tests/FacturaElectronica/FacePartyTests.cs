/*
 * Checks that the tax representative party built from a test invoice is the acquirer. It expects
 * the acquirer's NIT as the identification value, its identification type mapped to a DIAN code
 * through the common info list, and its check digit as schemeID. Code and name are expected
 * trimmed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.FacturaElectronica;
using EvvaRex.Modelos.Shared.Transaccional;
using Xunit;

namespace EvvaRex.Tests.FacturaElectronica
{
    public class FacePartyTests
    {
        [Fact]
        public async Task Tax_representative_party_is_the_acquirer_with_dian_identification_code_and_check_digit()
        {
            var doc = FaceTestDoc.Invoice("800197268", "900373115", 100m, 119m);
            var tercero = doc.DocInfo.Terceros[0];
            tercero.IntIdTipoIdentificacion = 2;
            tercero.IntDigitoVerificacion = 1;
            tercero.StrNombreUsuario = "  Comprador SAS ";
            // The trade name is blank, so the expected party name is the trimmed user name.
            tercero.StrNombreComercial = " ";
            // Type 2 maps to a code with a trailing space; the expected schemeName is "31" without
            // it.
            doc.DocInfo.InfoComun = new FACEDocInfoComun
            {
                TiposIdentificacion = new List<Merlin_Terceros_Tipos_De_Identificacion>
                {
                    new Merlin_Terceros_Tipos_De_Identificacion { IntIdTipoIdentificacion = 1, StrCodigoDian = "13" },
                    new Merlin_Terceros_Tipos_De_Identificacion { IntIdTipoIdentificacion = 2, StrCodigoDian = "31 " },
                },
            };

            var party = await FaceFuncsGen.GetTaxRepresentativeParty(doc);

            var id = party.PartyIdentification[0].ID;
            Assert.Equal("900373115", id.Value);
            Assert.Equal("31", id.schemeName);
            Assert.Equal("1", id.schemeID);
            Assert.Equal("Comprador SAS", party.PartyName[0].Name.Value);
        }
    }
}
