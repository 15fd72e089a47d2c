/*
 * Builds the UBL supplier (issuing company) party from the company data on the wrapped IFaceDoc.
 * The company's tax-scheme tag is looked up through a Dapper context derived from the document's
 * context and checked against an accepted list; a missing or unaccepted tag records an
 * inconsistency but the party is still built, with a null tax scheme when no tag exists. The
 * fiscal identifier type is computed once and reused in both the tax-scheme and legal-entity
 * identifiers, and two address blocks are built from the same geo code and postal zone but
 * different street addresses.
 */
using EvvaRex.FacturaElectronica.DianExtensions;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_SupplierPartyHelper
    {
        /// <summary>
        /// Accepted tax-scheme tags for the supplier; the tag found for the company must be one of
        /// these or an inconsistency is recorded.
        /// </summary>
        private List<EvvaRexTags> SupplyerValidTaxSchemes { get; set; } = new List<EvvaRexTags>()
        {
            FACETiposdeimpuestos.Iva,
            FACETiposdeimpuestos.Ic,
            FACETiposdeimpuestos.Ica,
            FACETiposdeimpuestos.Inc,
            FACETiposdeimpuestos.Reteiva,
            FACETiposdeimpuestos.Retefuente,
            FACETiposdeimpuestos.Reteica,
            FACETiposdeimpuestos.Ftohorticultura,
            FACETiposdeimpuestos.Timbre,
            FACETiposdeimpuestos.Bolsas,
            FACETiposdeimpuestos.Incarbono,
            FACETiposdeimpuestos.Incombustibles,
            FACETiposdeimpuestos.SobretasaCombustibles,
            FACETiposdeimpuestos.Sordicom,
            FACETiposdeimpuestos.NoCausa,
        };

        public FACE_SupplierPartyHelper(IFaceDoc doc)
        {
            this.Documento = doc;
        }

        public IFaceDoc Documento { get; set; }

        public async Task<SupplierPartyType> GetSupplierParty()
        {
            var geo = Documento.DocInfo.GeoUbicaciones.Where(x => x.StrCodigoGeo.Trim() == Documento.DocInfo.Empresa.StrCodigoGeo.Trim()).FirstOrDefault();

            // Computed once because the same identifier type feeds the schemeName of both
            // CompanyID blocks below.
            var tipoIdFiscal = FACE_CalcsHelper.TipoIdentificadorFiscal(Documento, Documento.DocInfo.Empresa.IntIdTipoIdentificacion);

            // A bare company object carrying only the id, used as the key for the tag lookup.
            var empresa = new Merlin_ParametrosEmpresa() { IntIdEmpresa = Documento.DocInfo.Empresa.IntIdEmpresa };

            var tagTaxScheme = await empresa.GetTagByGroup(EvvaRexTagsGroups.ImpuestoPartidaArancelaria, ConnectionHelper.DapperContextFromEfFactory(Documento.Context));
            // This overload takes the failing condition as its first argument: the inconsistency
            // is added when the tag is missing or its IdTag is outside the accepted list, and
            // building continues either way.
            Documento.EstadoValidar.AddInconsistencia(
                tagTaxScheme is null || !SupplyerValidTaxSchemes.Contains((EvvaRexTags)tagTaxScheme.IdTag),
                 string.Empty,
                 Recursos.Lenguaje.Errores.FACE_TipoDeImpuestos);

            // With no tag the party's TaxScheme is null; an unaccepted tag is still emitted with
            // its code and name.
            TaxSchemeType taxScheme = tagTaxScheme is null ?
                                    null :
                                    new TaxSchemeType()
                                    {
                                        ID = tagTaxScheme.Codigo.Trim(),
                                        Name = tagTaxScheme.NombreTag.Trim(),
                                        TaxTypeCode = null,
                                        CurrencyCode = null
                                    };

            SupplierPartyType suppl = new SupplierPartyType();
            suppl.AdditionalAccountID = new List<IdentifierType>()
            {
                new IdentifierType()
                {
                    schemeDataURI = "http://www.dian.gov.co",
                    Value = Documento.DocInfo.Empresa.FACE_TipoPersona.Trim()
                }
            };
            suppl.Party = new PartyType();
            suppl.Party.IndustryClassificationCode = new CodeType()
            {
                Value = Documento.DocInfo.Empresa.FACE_ActividadesEconomicas.Trim()
            };
            // The commercial name is used only when the untrimmed person type is not "1" and the
            // name is non-null; for type "1" PartyName is null.
            suppl.Party.PartyName = Documento.DocInfo.Empresa.FACE_TipoPersona != "1" && Documento.DocInfo.Empresa.NombreComercial != null ?
                            new List<PartyNameType>() { new PartyNameType() { Name = Documento.DocInfo.Empresa.NombreComercial.Trim() } } :
                            null;

            // The physical location uses StrDireccion, while the registration address below uses
            // DireccionFiscal with the same geo code and postal zone.
            suppl.Party.PhysicalLocation = new LocationType()
            {
                Address = await FACE_CalcsHelper.GetAddresType(Documento, Documento.DocInfo.Empresa.StrCodigoGeo, Documento.DocInfo.Empresa.StrDireccion, Documento.DocInfo.Empresa.FACE_PostalZone)
            };
            suppl.Party.PartyTaxScheme = new List<PartyTaxSchemeType>() {
                new PartyTaxSchemeType
                {
                    // Trim is called on each of these company fields, so each must be non-null.
                    RegistrationName=Documento.DocInfo.Empresa.StrRazonSocial.Trim(),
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
                            Value = Documento.DocInfo.Empresa.FACE_ResponsabilidadFiscal.Trim(),
                        },
                    RegistrationAddress = await FACE_CalcsHelper.GetAddresType(Documento, Documento.DocInfo.Empresa.StrCodigoGeo, Documento.DocInfo.Empresa.DireccionFiscal, Documento.DocInfo.Empresa.FACE_PostalZone),
                    TaxScheme = taxScheme,
                }
            };

            suppl.Party.PartyLegalEntity = new List<PartyLegalEntityType>() {
                new PartyLegalEntityType()
                {
                    RegistrationName =Documento.DocInfo.Empresa.StrRazonSocial.Trim(),
                    CompanyID = new IdentifierType(){
                        Value = Documento.DocInfo.Empresa.StrNit.Trim(),
                        schemeAgencyID = Agencias.Dian.SchemeId,
                        schemeAgencyName = Agencias.Dian.SchemeAgencyName,
                        schemeID = Documento.DocInfo.Empresa.IntDigitoVerificacion.ToString().Trim(),
                        schemeName = tipoIdFiscal
                    },
                    CorporateRegistrationScheme = new UblSharp.CommonAggregateComponents.CorporateRegistrationSchemeType()
                    {
                        ID = Documento.DocInfo.TipoDocumento.StrPrefijoDocumento.Trim(),
                        Name = Documento.DocInfo.InfoSede?.RegistroMercantil.Trim(),
                    },
                }
            };

            // The contact reuses the legal name, and phone and email are trimmed, so both must be
            // non-null.
            suppl.Party.Contact = new ContactType()
            {
                Name = Documento.DocInfo.Empresa.StrRazonSocial.Trim(),
                Telephone = Documento.DocInfo.Empresa.Strtelefono.Trim(),
                ElectronicMail = Documento.DocInfo.Empresa.Stremail.Trim()
            };

            return suppl;
        }
    }
}
