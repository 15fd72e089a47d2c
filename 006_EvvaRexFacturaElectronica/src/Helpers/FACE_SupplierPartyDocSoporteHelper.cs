/*
 * Builds the UBL supplier party for a support document from the third party whose contract id
 * matches the header's contract. GetSupplierParty assembles the name, identification, location,
 * tax scheme, legal entity and contact. For natural persons it then checks the required names
 * through EstadoValidar and adds a Person entry. GetPartyTaxsScheme and GetPartyLegalEntity each
 * return a one-item list, and the tax-scheme lookups run on a cloned Dapper context.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common;
using EvvaRex.Tools.Dapper;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UblSharp;
using UblSharp.CommonAggregateComponents;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_SupplierPartyDocSoporteHelper
    {
        public FACE_SupplierPartyDocSoporteHelper(IFaceDoc doc) { Documento = doc; }

        private IFaceDoc Documento { get; set; }

        public async Task<SupplierPartyType> GetSupplierParty()
        {
            // First throws InvalidOperationException when no third party has the header's contract
            // id. With duplicates, the first match is used.
            var tercero = Documento.DocInfo.Terceros.Where(x => x.NumIdContrato == Documento.DocInfo.EncabezadoDoc.NumIdContrato).First();
            // A blank or whitespace trade name becomes null, which leaves PartyName null instead
            // of an empty list.
            var nComercial = tercero.StrNombreComercial.IsNullOrEmptyOrWhiteSpace() ? null : tercero.StrNombreComercial.Trim();

            var partyName = nComercial == null ? null : new List<PartyNameType>()
            {
                new PartyNameType()
                {
                    Name = nComercial
                }
            };

            var partyIdentificationType = await FaceFuncs.GetPartyIdentificationType(Documento, tercero, Documento.Context);
            // First throws when the third party's geo code is missing from GeoUbicaciones.
            var geo = Documento.DocInfo.GeoUbicaciones.Where(x => x.StrCodigoGeo == tercero.StrCodigoGeo).First();

            var customer = new SupplierPartyType
            {
                AdditionalAccountID = new List<UblSharp.UnqualifiedDataTypes.IdentifierType>() { new UblSharp.UnqualifiedDataTypes.IdentifierType() { Value = tercero.IntTipoPersona.ToString().Trim() } },
                Party = new PartyType()
                {
                    PartyName = partyName,
                    PartyIdentification = new List<PartyIdentificationType>() { partyIdentificationType },
                    PhysicalLocation = new LocationType()
                    {
                        Address = await FACE_CalcsHelper.GetAddresType(Documento, tercero.StrCodigoGeo, tercero.StrDireccion, tercero.PostalZone)
                    },
                    PartyTaxScheme = await GetPartyTaxsScheme(tercero),
                    PartyLegalEntity = await GetPartyLegalEntity(tercero),
                    Contact = new ContactType()
                    {
                        Telephone = tercero.StrTelefono.Trim(),
                        ElectronicMail = tercero.StrEmail.IsNullOrEmptyOrWhiteSpace() ? null : tercero.StrEmail.Trim()
                    }
                }
            };


            // Only person type Natural gets Person data, and only when both required names are present.
            if (tercero.IntTipoPersona == (int)TipoPersona.Natural)
            {
                // Both checks run before the HasAnyError test, so a missing first name and a
                // missing last name are each reported. The last-name message names the party by
                // NIT and contract number.
                Documento.EstadoValidar.HandleError(tercero.PrimerNombre.IsNullOrEmptyOrWhiteSpace(), Errors.VALIDATING_Ter_PrimerNombreRazonSocialRequerido);
                Documento.EstadoValidar.HandleError(tercero.PrimerApellido.IsNullOrEmptyOrWhiteSpace(), Errors.VALIDATING_Ter_PrimerApellidoRequerido, new object[] { $"{tercero.StrNitUsuario.Trim()} ({tercero.NumContratoNumero})" });

                // Person is added only when neither of these two errors is present in
                // EstadoValidar, including any recorded earlier for this document.
                if (Documento.EstadoValidar.HasAnyError(new List<Error>() { Errors.VALIDATING_Ter_PrimerNombreRazonSocialRequerido, Errors.VALIDATING_Ter_PrimerApellidoRequerido }) == false)
                {
                    customer.Party.Person = new List<PersonType>()
                    {
                        new PersonType()
                        {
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
        /// Wraps the single legal-entity entry from FaceFuncs in the list shape that
        /// PartyLegalEntity expects.
        /// </summary>
        private async Task<List<PartyLegalEntityType>> GetPartyLegalEntity(Merlin_Contratos tercero)
        {
            var partyLegalEntityTypes = new List<PartyLegalEntityType>()
            {
                await FaceFuncs.GetPartyLegalEntityType(Documento, tercero, Documento.Context)
            };

            return partyLegalEntityTypes;
        }

        private async Task<List<PartyTaxSchemeType>> GetPartyTaxsScheme(Merlin_Contratos tercero)
        {
            // The clone is disposed when the using block ends, after every awaited lookup inside
            // it has finished. The tag and company-id lookups here use dpCx, not
            // Documento.Context.
            using (DapperContext dpCx = Cx.Clone(Documento.Context))
            {
                var vlrMonedaLocal = Documento.Totales.ValorTotal * Documento.DocInfo.EncabezadoDoc.NumValorTrm;
                var valorUvtMinimo = Documento.DocInfo.Empresa.FACE_CantUvtReportAdquirienteExportaciones * Documento.DocInfo.Empresa.FACE_ValorUVT;

                var tagTaxScheme = await tercero.GetTagByGroup(EvvaRexTagsGroups.FACE_TipoImpuestosClientes, dpCx);
                // TaxScheme stays null when the third party has no tag in
                // FACE_TipoImpuestosClientes. TaxTypeCode and CurrencyCode are always left null.
                UblSharp.CommonAggregateComponents.TaxSchemeType taxScheme = tagTaxScheme == null ? null : new UblSharp.CommonAggregateComponents.TaxSchemeType()
                {
                    ID = tagTaxScheme.Codigo.Trim(),
                    Name = tagTaxScheme.NombreTag.Trim(),
                    TaxTypeCode = null,
                    CurrencyCode = null
                };

                var partyTax = new List<PartyTaxSchemeType>
                {
                    new PartyTaxSchemeType()
                    {
                        RegistrationName = tercero.StrNombreUsuario.Trim(),
                        CompanyID = await FaceFuncs.GetCompanyIDAsync(Documento, tercero, dpCx),
                        TaxLevelCode = new UblSharp.UnqualifiedDataTypes.CodeType()
                        {
                            Value = ListHelper.StringListToString(await tercero.GetTagCodesByGroup(EvvaRexTagsGroups.FACE_RESP_TRIBUTARIA, dpCx), false, "'", ";"),
                            listName = ListHelper.StringListToString(await tercero.GetTagCodesByGroup(EvvaRexTagsGroups.FACE_RegimenFiscal, dpCx), false, "'", ";")
                        },
                        RegistrationAddress = await FACE_CalcsHelper.GetAddresType(Documento, tercero.StrCodigoGeo, tercero.StrDireccion, tercero.PostalZone),
                        TaxScheme = taxScheme
                    }
                };

                return partyTax;
            }
        }
    }
}
