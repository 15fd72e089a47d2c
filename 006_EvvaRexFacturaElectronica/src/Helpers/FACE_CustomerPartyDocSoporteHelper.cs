/*
 * Builds the UBL customer party of a document from the issuing company's own data in
 * Documento.DocInfo.Empresa, not from a third party. GetCustomerParty resolves the fiscal
 * identifier type and the company's FACERegimenPersonas tag, then records a validation error on
 * Documento.EstadoValidar when that tag is missing or not an accepted supplier scheme. The party
 * is assembled afterwards whatever the outcome of that check. FACE_Totals is a separate holder of
 * eight decimal amounts that start at zero.
 */
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.FacturaElectronica.DianExtensions;

namespace EvvaRex.FacturaElectronica.Helpers
{
    /// <summary>
    /// Holds the IFaceDoc given to the constructor; every value GetCustomerParty emits comes from
    /// that document's DocInfo and Context.
    /// </summary>
    public class FACE_CustomerPartyDocSoporteHelper
    {
        public FACE_CustomerPartyDocSoporteHelper(IFaceDoc doc)
        {
            Documento = doc;
        }

        public IFaceDoc Documento { get; set; } = null;

        public async Task<CustomerPartyType> GetCustomerParty()
        {
            var geo = Documento.DocInfo.GeoUbicaciones.Where(x => x.StrCodigoGeo.Trim() == Documento.DocInfo.Empresa.StrCodigoGeo.Trim()).FirstOrDefault();

            // The resolved name is the schemeName of both CompanyID identifiers below, in the tax
            // scheme and in the legal entity.
            string tipoIdFiscal = await this.Documento.TipoIdentificadorFiscal(Documento.DocInfo.Empresa.IntIdTipoIdentificacion);

            // Only IntIdEmpresa is set, because this object serves solely as the key for the tag
            // lookup on the next step.
            var empresa = new Merlin_ParametrosEmpresa
            {
                IntIdEmpresa = Documento.DocInfo.Empresa.IntIdEmpresa
            };

            // The lookup runs on a clone of the document's context rather than on
            // Documento.Context itself.
            var tagTaxScheme = await empresa.GetTagByGroup(EvvaRexTagsGroups.FACERegimenPersonas, Cx.Clone(Documento.Context));
            // The first argument is the failure condition: true when no tag was found, or when its
            // IdTag, cast to EvvaRexTags, is not in FaceFuncs.SupplyerValidTaxSchemes.
            Documento.EstadoValidar.HandleError(
                tagTaxScheme == null || !FaceFuncs.SupplyerValidTaxSchemes.Contains((EvvaRexTags)tagTaxScheme.IdTag),
                    Modelos.Shared.Base.Errors.FACE_TipoDeImpuestos
            );

            // A null tag gives a null TaxScheme; a tag that failed the check above still produces
            // a scheme from its trimmed code and name.
            TaxSchemeType taxScheme = tagTaxScheme == null ? null :
                new TaxSchemeType()
                {
                    ID = tagTaxScheme.Codigo.Trim(),
                    Name = tagTaxScheme.NombreTag.Trim(),
                    TaxTypeCode = null,
                    CurrencyCode = null
                };

            // Picks the prefix of the document type whose IntIdDocumento matches the header. A
            // match is required, because the result is trimmed below with no null check.
            string prefijo = Documento.DocInfo.InfoComun.TiposDocumentos
                .Where(x => x.IntIdDocumento == Documento.DocInfo.EncabezadoDoc.IntIdDocumento)
                .Select(s => s.StrPrefijoDocumento)
                .FirstOrDefault();

            // PartyName is emitted only when FACE_TipoPersona is not "1" and NombreComercial is
            // not null. For example, a company with FACE_TipoPersona "1" gets no PartyName even if
            // it has a trade name.
            return new CustomerPartyType()
            {
                AdditionalAccountID = new List<IdentifierType>() {
                      new IdentifierType() {
                          schemeDataURI = "http://www.dian.gov.co",
                          Value = Documento.DocInfo.Empresa.FACE_TipoPersona.Trim()
                   }
                },
                Party = new PartyType()
                {
                    IndustryClassificationCode = new CodeType()
                    {
                        Value = Documento.DocInfo.Empresa.FACE_ActividadesEconomicas.Trim()
                    },

                    PartyName = Documento.DocInfo.Empresa.FACE_TipoPersona != "1" && Documento.DocInfo.Empresa.NombreComercial != null ?
                    new List<PartyNameType>() { new PartyNameType() { Name = Documento.DocInfo.Empresa.NombreComercial.Trim() } } : default,

                    PhysicalLocation = new LocationType()
                    {
                        Address = await Documento.GetAddresType(
                            Documento.DocInfo.Empresa.StrCodigoGeo,
                            Documento.DocInfo.Empresa.StrDireccion,
                            Documento.DocInfo.Empresa.FACE_PostalZone)
                    },
                    PartyTaxScheme = new List<PartyTaxSchemeType>()
                    {
                        new PartyTaxSchemeType()
                        {
                             // The same geo code and postal zone feed both addresses, but
                             // PhysicalLocation uses StrDireccion while RegistrationAddress uses
                             // DireccionFiscal. schemeID carries the verification digit as text.
                             RegistrationName = Documento.DocInfo.Empresa.StrRazonSocial.Trim(),
                             CompanyID = new IdentifierType()
                             {
                                 schemeAgencyID = Agencias.Dian.SchemeId,
                                 schemeAgencyName = Agencias.Dian.SchemeAgencyName,
                                 schemeID = Documento.DocInfo.Empresa.IntDigitoVerificacion.ToString().Trim(),
                                 schemeName = tipoIdFiscal,
                                 Value = Documento.DocInfo.Empresa.StrNit.Trim()
                             },
                             TaxLevelCode = new CodeType()
                             {
                                 listName = Documento.DocInfo.Empresa.FACE_RegimenFiscal.Trim(),
                                 Value = Documento.DocInfo.Empresa.FACE_ResponsabilidadFiscal.Trim()
                             },
                             RegistrationAddress = await Documento.GetAddresType(
                                Documento.DocInfo.Empresa.StrCodigoGeo,
                                Documento.DocInfo.Empresa.DireccionFiscal,
                                Documento.DocInfo.Empresa.FACE_PostalZone),
                             TaxScheme = taxScheme
                        }
                    },
                    PartyLegalEntity = new List<PartyLegalEntityType>()
                    {
                        new PartyLegalEntityType()
                        {
                            // The ?. on InfoSede short-circuits the whole chain, so a missing sede
                            // gives a null registry Name instead of reaching Trim. The scheme ID
                            // is the document-type prefix found above.
                            RegistrationName = Documento.DocInfo.Empresa.StrRazonSocial.Trim(),

                            CompanyID = new IdentifierType()
                            {
                                Value = Documento.DocInfo.Empresa.StrNit.Trim(),
                                schemeAgencyID = Agencias.Dian.SchemeId,
                                schemeAgencyName = Agencias.Dian.SchemeAgencyName,
                                schemeID = Documento.DocInfo.Empresa.IntDigitoVerificacion.ToString().Trim(),
                                schemeName = tipoIdFiscal,
                            },

                            CorporateRegistrationScheme = new CorporateRegistrationSchemeType()
                            {
                                ID = prefijo.Trim(),
                                Name = Documento.DocInfo.InfoSede?.RegistroMercantil.Trim()
                            }
                        }
                    },
                    Contact = new ContactType()
                    {
                        Name = Documento.DocInfo.Empresa.StrRazonSocial.Trim(),
                        Telephone = Documento.DocInfo.Empresa.Strtelefono.Trim(),
                        ElectronicMail = Documento.DocInfo.Empresa.Stremail.Trim()
                    }
                }
            };
        }
    }

    /// <summary>
    /// Plain container with no logic; each amount defaults to zero until a caller assigns it.
    /// </summary>
    public class FACE_Totals
    {
        public decimal LineExtensionAmount { get; set; } = 0;

        public decimal TaxExclusiveAmount { get; set; } = 0;

        public decimal TaxInclusiveAmount { get; set; } = 0;

        public decimal AllowanceTotalAmount { get; set; } = 0;

        public decimal ChargeTotalAmount { get; set; } = 0;

        public decimal PrePaidAmount { get; set; } = 0;

        public decimal PayableRoundingAmount { get; set; } = 0;

        public decimal PayableAmount { get; set; } = 0;
    }
}
