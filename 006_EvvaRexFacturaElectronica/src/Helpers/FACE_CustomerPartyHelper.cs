/*
 * Builds the UBL customer (buyer) party for an electronic document from the contract whose
 * NumIdContrato matches the document header. GetCustomerParty assembles the identification,
 * address, contact, legal entity and tax scheme blocks. It calls the two private builders, and it
 * calls FACE_CalcsHelper for the fiscal identifier scheme name and the address. Natural persons
 * also get a Person block, but only after their first name and first surname pass validation in
 * the document's EstadoValidar. Data comes from the IFaceDoc given to the constructor, and tax
 * tags are read through Dapper contexts built from its Context.
 */
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Tools.Dapper;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.FacturaElectronica.DianExtensions;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_CustomerPartyHelper
    {

        public FACE_CustomerPartyHelper(IFaceDoc doc)
        {
            Documento = doc;

        }

        /// <summary>
        /// Shared by every builder in this class: supplies the DocInfo lookups, the validation
        /// state and the EF context used for tag queries.
        /// </summary>
        private IFaceDoc Documento { get; set; }

        public async Task<CustomerPartyType> GetCustomerParty()
        {
            // First throws if no entry in DocInfo.Terceros carries the header's NumIdContrato;
            // when several match, the earliest in the list is used.
            var tercero = Documento.DocInfo.Terceros.Where(x => x.NumIdContrato == Documento.DocInfo.EncabezadoDoc.NumIdContrato).First();
            // A trade name that is blank after trimming becomes null, which leaves PartyName null
            // instead of a one-item list holding an empty name.
            string nComercial = tercero.StrNombreComercial.Trim().IsNullOrEmptyOrWhiteSpace() ? null : tercero.StrNombreComercial.Trim();
            var partyName = nComercial == null ? null : new List<PartyNameType>
            {
                new PartyNameType {Name = nComercial}
            };

            var geo = Documento.DocInfo.GeoUbicaciones.Where(x => x.StrCodigoGeo == tercero.StrCodigoGeo).First();
            
            var customer = new CustomerPartyType
            {
                AdditionalAccountID = new List<IdentifierType>
                {
                    new IdentifierType{
                    // The person type is sent as the text of its integer value, so 1 becomes "1".
                    Value = tercero.IntTipoPersona.ToString().Trim(),
                    }
                },

                Party = new PartyType
                {
                    PartyName = partyName,

                    PartyIdentification = new List<PartyIdentificationType>
                    {
                        new PartyIdentificationType{
                            // The same NIT, scheme name and verification digit (as schemeID) are
                            // repeated in the legal entity and tax scheme blocks, so a change here
                            // should be matched there.
                            ID = new IdentifierType {
                                Value = tercero.StrNitUsuario.Trim(),
                                schemeName = FACE_CalcsHelper.TipoIdentificadorFiscal(Documento, tercero.IntIdTipoIdentificacion),
                                schemeID = tercero.IntDigitoVerificacion.ToString().Trim(),
                            }
                        }
                    },

                    PhysicalLocation = new LocationType
                    {
                        Address = await FACE_CalcsHelper.GetAddresType(Documento, tercero.StrCodigoGeo, tercero.StrDireccion, tercero.PostalZone)
                    },

                    PartyTaxScheme = await GetPartyTaxsScheme(tercero),

                    PartyLegalEntity = GetPartyLegalEntity(tercero),

                    Contact = new ContactType
                    {
                        Telephone = tercero.StrTelefono.Trim(),
                        ElectronicMail = tercero.StrEmail.IsNullOrEmptyOrWhiteSpace() ? null : tercero.StrEmail.Trim(),
                    }
                }
            };

            // Only natural persons get a Person element. Both name checks run first, so each
            // missing part is recorded as its own error. The block is then built only when
            // HasAnyError reports neither of those two errors in the validation state.
            if (tercero.IntTipoPersona == (int)TipoPersona.Natural)
            {

                Documento.EstadoValidar.HandleError((tercero.PrimerNombre.IsNullOrEmptyOrWhiteSpace()), Modelos.Shared.Base.Errors.VALIDATING_Ter_PrimerNombreRazonSocialRequerido);
                Documento.EstadoValidar.HandleError((tercero.PrimerApellido.IsNullOrEmptyOrWhiteSpace()), Modelos.Shared.Base.Errors.VALIDATING_Ter_PrimerApellidoRequerido);

                if (!Documento.EstadoValidar.HasAnyError(new List<Modelos.Shared.Base.Error> { Modelos.Shared.Base.Errors.VALIDATING_Ter_PrimerNombreRazonSocialRequerido, Modelos.Shared.Base.Errors.VALIDATING_Ter_PrimerApellidoRequerido }))
                {

                    customer.Party.Person = new List<PersonType>
                    {
                    new PersonType()
                    {
                        // Given and family names join the first and second parts with a space, and
                        // a null second part adds nothing: "Ana" plus "María" gives "Ana María",
                        // while "Ana" with no second name gives "Ana ".
                        ID = tercero.StrNitUsuario.Trim(),
                        FirstName = tercero.PrimerNombre.Trim() + " " + tercero.SegundoNombre?.Trim(),
                        FamilyName = tercero.PrimerApellido.Trim() + " " + tercero.SegundoApellido?.Trim(),

                        ResidenceAddress = await FACE_CalcsHelper.GetAddresType(Documento, tercero.StrCodigoGeo, tercero.StrDireccion, tercero.PostalZone)
                    }
                    };

                }

            }

            return customer;
        }



        /// <summary>
        /// Returns a one-item list naming the contract holder by StrNombreUsuario. The NIT is the
        /// CompanyID value, tagged with the DIAN agency identifiers, and the verification digit is
        /// its schemeID.
        /// </summary>
        private List<PartyLegalEntityType> GetPartyLegalEntity(Merlin_Contratos tercero)
        {

            List<PartyLegalEntityType> entities = new List<PartyLegalEntityType>();
            entities.Add(new PartyLegalEntityType
            {
                RegistrationName = tercero.StrNombreUsuario.Trim(),
                CompanyID = new IdentifierType
                {
                    schemeID = tercero.IntDigitoVerificacion.ToString().Trim(),
                    schemeAgencyID = DianExtensions.Agencias.Dian.SchemeId,
                    schemeAgencyName = DianExtensions.Agencias.Dian.SchemeAgencyName,
                    schemeName = FACE_CalcsHelper.TipoIdentificadorFiscal(Documento, tercero.IntIdTipoIdentificacion),
                    Value = tercero.StrNitUsuario.Trim()
                }
            });

            return entities;

        }

        /// <summary>
        /// Builds the single PartyTaxScheme entry. The fiscal regime tag becomes TaxScheme, the
        /// responsibility and regime-type tag codes fill TaxLevelCode, and the address is rebuilt
        /// from the same inputs as the physical location.
        /// </summary>
        private async Task<List<PartyTaxSchemeType>> GetPartyTaxsScheme(Merlin_Contratos tercero)
        {
            // dpCx serves the tag-code queries below and is disposed when the method returns.
            using (DapperContext dpCx = ConnectionHelper.DapperContextFromEfFactory(Documento.Context))
            {

                decimal vlrMonedaLocal = Documento.Totales.ValorTotal * Documento.DocInfo.EncabezadoDoc.NumValorTrm;
                decimal valorUvtMinimo = Documento.DocInfo.Empresa.FACE_CantUvtReportAdquirienteExportaciones * Documento.DocInfo.Empresa.FACE_ValorUVT;

                var tagTaxScheme
                    = await tercero.GetTagByGroup(EvvaRexTagsGroups.FACE_RegimenFiscal, ConnectionHelper.DapperContextFromEfFactory(Documento.Context));

                // When the contract has no tag in the fiscal regime group, TaxScheme stays null
                // rather than carrying empty codes.
                var taxScheme = tagTaxScheme == null ? null : new TaxSchemeType
                {
                    ID = tagTaxScheme.Codigo.Trim(),
                    Name = tagTaxScheme.NombreTag.Trim(),
                    TaxTypeCode = null,
                    CurrencyCode = null
                };


                // RegistrationName here is the full user name, as in the legal entity block.
                List<PartyTaxSchemeType> partyTax = new List<PartyTaxSchemeType>();
                // TaxLevelCode.Value carries the contract's fiscal responsibility tag codes and
                // listName carries its regime type codes, each list flattened by
                // StringListToString(false).
                partyTax.Add(new PartyTaxSchemeType
                {
                    RegistrationName = tercero.StrNombreUsuario.Trim(),
                    CompanyID = new IdentifierType
                    {
                        Value = tercero.StrNitUsuario.Trim(),
                        schemeAgencyID = Agencias.Dian.SchemeId,
                        schemeAgencyName = Agencias.Dian.SchemeAgencyName,
                        schemeID = tercero.IntDigitoVerificacion.ToString().Trim(),
                        schemeName = FACE_CalcsHelper.TipoIdentificadorFiscal(Documento, tercero.IntIdTipoIdentificacion),
                    },
                    TaxLevelCode = new CodeType
                    {
                        Value = (await tercero.GetTagCodesByGroup(EvvaRexTagsGroups.FACE_ResponsabilidadFiscal, dpCx)).StringListToString(false),
                        listName = (await tercero.GetTagCodesByGroup(EvvaRexTagsGroups.FACE_TipoRegimen, dpCx)).StringListToString(false)
                    },
                    RegistrationAddress = await FACE_CalcsHelper.GetAddresType(Documento, tercero.StrCodigoGeo, tercero.StrDireccion, tercero.PostalZone),
                    TaxScheme = taxScheme
                });

                return partyTax;
            }
        }

    }
}
