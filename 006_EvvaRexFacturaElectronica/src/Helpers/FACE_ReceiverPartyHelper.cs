/*
 * Builds the UBL party of the receiving third party in two shapes, one for events and one for
 * attached documents. Both take the first entry of Documento.DocInfo.Terceros whose NumIdContrato
 * matches the document header, and both work inside a cloned DapperContext that is disposed when
 * the method ends. They differ in where the tax scheme comes from: the event version uses the
 * party's FACERegimenPersonas tag, while the attached-document version emits the IVA scheme only
 * when the party carries the IVA regime tag.
 */
using EvvaRex.Helpers;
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
    public class FACE_ReceiverPartyHelper
    {
        public FACE_ReceiverPartyHelper(IFaceDoc doc)
        {
            Documento = doc;
        }

        public IFaceDoc Documento { get; set; } = null;

        /// <summary>
        /// The event form adds schemeAgencyName and sets schemeVersionID to the party's
        /// IntTipoPersona. schemeName is fixed at "31", and the verification digit is requested
        /// with false, where the sender helper passes true.
        /// </summary>
        public async Task<PartyType> GetReceiverPartyEvento()
        {
            using DapperContext dpCx = Cx.Clone(Documento.Context);

            // First throws InvalidOperationException when no third party matches the header's
            // contract id.
            var tercero = Documento.DocInfo.Terceros.Where(x => x.NumIdContrato == Documento.DocInfo.EncabezadoDoc.NumIdContrato).First();

            // A missing tag leaves TaxScheme null instead of failing; no check against a list of
            // valid schemes is made here.
            var tag = await tercero.GetTagByGroup(EvvaRexTagsGroups.FACERegimenPersonas, dpCx);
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
                        RegistrationName = tercero.StrNombreUsuario.Trim(),
                        CompanyID = new IdentifierType
                        {
                            Value = tercero.StrNitUsuario.Trim(),
                            schemeAgencyID = Agencias.Dian.SchemeId,
                            schemeAgencyName = Agencias.Dian.SchemeAgencyName,
                            schemeID = await Documento.GetDigitoVerificacion(false),
                            schemeName = "31",
                            schemeVersionID = tercero.IntTipoPersona.ToString().Trim()
                        },
                        TaxScheme = taxScheme
                    },
                }
            };
        }

        /// <summary>
        /// The tax scheme comes from the static IVA tag info rather than a database tag, and only
        /// when IsTagged, run on Documento.Context and not the clone, finds the IVA regime tag on
        /// the party.
        /// </summary>
        public async Task<PartyType> GetReceiverPartyAttachedDocument()
        {
            using DapperContext dpCx = Cx.Clone(Documento.Context);

            var tercero = Documento.DocInfo.Terceros.Where(x => x.NumIdContrato == Documento.DocInfo.EncabezadoDoc.NumIdContrato).First();

            TaxSchemeType taxScheme = !tercero.IsTagged(Modelos.Shared.Enums.Tags.FACERegimenFiscal.ImpuestoSobreLasVentas_Iva, Documento.Context) ? null :
                new TaxSchemeType()
                {
                    ID = Modelos.Shared.Enums.Tags.FACETiposdeimpuestos.Iva.GetTagInfo().Codigo.Trim(),
                    Name = Modelos.Shared.Enums.Tags.FACETiposdeimpuestos.Iva.GetTagInfo().TagName.Trim(),
                    TaxTypeCode = null,
                    CurrencyCode = null
                };

            return new PartyType()
            {
                PartyTaxScheme = new List<PartyTaxSchemeType>()
                {
                    new PartyTaxSchemeType()
                    {
                        // TaxLevelCode folds the party's FACEResponsabilidadesFiscales tag codes
                        // into one string through ListHelper, with a fixed listName. This form has
                        // no schemeAgencyName or schemeVersionID.
                        RegistrationName = tercero.StrNombreUsuario.Trim(),
                        CompanyID = new IdentifierType
                        {
                            Value = tercero.StrNitUsuario.Trim(),
                            schemeAgencyID = Agencias.Dian.SchemeId,
                            schemeID = await Documento.GetDigitoVerificacion(false),
                            schemeName = "31"
                        },
                        TaxLevelCode = new CodeType()
                        {
                            Value = ListHelper.StringListToString(await tercero.GetTagCodesByGroup(EvvaRexTagsGroups.FACEResponsabilidadesFiscales, dpCx), false, "'", ";"),
                            listName = "No aplica"
                        },
                        TaxScheme = taxScheme
                    },
                }
            };
        }

    }
}
