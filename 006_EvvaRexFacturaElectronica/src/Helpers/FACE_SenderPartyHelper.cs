/*
 * Builds the UBL party of the issuing company as sender, in an attached-document shape and an
 * event shape. Both methods look up the company's FACERegimenPersonas tag directly on
 * Documento.Context, with no cloned context, and leave TaxScheme null when the tag is missing. The
 * fiscal responsibility comes from the company's FACE_ResponsabilidadFiscal field with a fixed
 * listName. The verification digit is requested with true. Only the event shape adds
 * schemeAgencyName and schemeVersionID.
 */
using EvvaRex.Common;
using System.Collections.Generic;
using System.Threading.Tasks;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.FacturaElectronica.DianExtensions;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_SenderPartyHelper
    {
        public FACE_SenderPartyHelper(IFaceDoc doc)
        {
            Documento = doc;
        }
        /// <summary>
        /// Private, unlike the other party helpers, so only the constructor can set the document.
        /// </summary>
        private IFaceDoc Documento { get; set; } = null;

        /// <summary>
        /// No accepted-scheme validation happens here: any tag found becomes the TaxScheme, unlike
        /// the customer-party helper, which records an error for schemes outside its accepted set.
        /// </summary>
        public async Task<PartyType> GetSenderPartyAttachedDocument()
        {

            // Only the company id is filled in, because the object serves just as the key for the
            // tag lookup.
            var empresa = new Merlin_ParametrosEmpresa { IntIdEmpresa = this.Documento.DocInfo.Empresa.IntIdEmpresa };

            var tag = await empresa.GetTagByGroup(EvvaRexTagsGroups.FACERegimenPersonas, this.Documento.Context);
            TaxSchemeType taxScheme = tag == null ? null :
                new TaxSchemeType()
                {
                    ID = tag.Codigo.Trim(),
                    Name = tag.NombreTag.Trim(),
                    TaxTypeCode = null,
                    CurrencyCode = null
                };

            return new PartyType()
            {
                PartyTaxScheme = new List<PartyTaxSchemeType>()
                {
                    new PartyTaxSchemeType()
                    {
                        RegistrationName = this.Documento.DocInfo.Empresa.StrRazonSocial.Trim(),
                        CompanyID = new IdentifierType
                        {
                            Value = this.Documento.DocInfo.Empresa.StrNit.Trim(),
                            schemeAgencyID = Agencias.Dian.SchemeId,
                            schemeID = await this.Documento.GetDigitoVerificacion(true),
                            schemeName = "31"
                        },
                        TaxLevelCode = new CodeType()
                        {
                            listName = "No aplica",
                            Value = this.Documento.DocInfo.Empresa.FACE_ResponsabilidadFiscal.Trim(),
                        },
                        TaxScheme = taxScheme
                    },
                }
            };
        }
        /// <summary>
        /// Same lookup and fields as GetSenderPartyAttachedDocument, plus schemeAgencyName.
        /// schemeVersionID is set to FACE_TipoPersona as stored, untrimmed, whereas the other
        /// string fields here are trimmed.
        /// </summary>
        public async Task<PartyType> GetSenderPartyEvento()
        {
            var empresa = new Merlin_ParametrosEmpresa { IntIdEmpresa = this.Documento.DocInfo.Empresa.IntIdEmpresa };

            var tag = await empresa.GetTagByGroup(EvvaRexTagsGroups.FACERegimenPersonas, this.Documento.Context);
            TaxSchemeType taxScheme = tag == null ? null :
                new TaxSchemeType()
                {
                    ID = tag.Codigo.Trim(),
                    Name = tag.NombreTag.Trim(),
                    TaxTypeCode = null,
                    CurrencyCode = null
                };

            return new PartyType()
            {
                PartyTaxScheme = new List<PartyTaxSchemeType>()
                {
                    new PartyTaxSchemeType()
                    {
                        // schemeName is the fixed "31" rather than a resolved identifier type.
                        RegistrationName = this.Documento.DocInfo.Empresa.StrRazonSocial.Trim(),
                        CompanyID = new IdentifierType
                        {
                            Value = this.Documento.DocInfo.Empresa.StrNit.Trim(),
                            schemeAgencyID = Agencias.Dian.SchemeId,
                            schemeAgencyName = Agencias.Dian.SchemeAgencyName,
                            schemeID = await this.Documento.GetDigitoVerificacion(true),
                            schemeName = "31",
                            schemeVersionID = this.Documento.DocInfo.Empresa.FACE_TipoPersona
                        },
                        TaxLevelCode = new CodeType()
                        {
                            listName = "No aplica",
                            Value = this.Documento.DocInfo.Empresa.FACE_ResponsabilidadFiscal.Trim(),
                        },
                        TaxScheme = taxScheme
                    },
                }
            };
        }
    }

}
