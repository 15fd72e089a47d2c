/*
 * Builds the UBL tax-representative party from the third party whose contract id matches the
 * document header's contract. The party holds one fiscal identification, with verification digit
 * and identifier type, and one name, preferring the commercial name over the user name.
 */
using EvvaRex.FacturaElectronica.DianExtensions;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Collections.Generic;
using System.Linq;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_TaxRepresentativePartyHelper
    {
        public FACE_TaxRepresentativePartyHelper(IFaceDoc doc)
        {
            this.Documento = doc;
        }

        public IFaceDoc Documento { get; set; }

        public PartyType GetTaxRepresentativeParty()
        {
            // First throws when no third party matches the header's contract id.
            var sede = Documento.DocInfo.Terceros.Where(x => x.NumIdContrato == Documento.DocInfo.EncabezadoDoc.NumIdContrato).First();

            // Whitespace-only names also count as missing, so a commercial name of "   " falls
            // back to the trimmed StrNombreUsuario.
            var nombre = string.IsNullOrEmpty(sede.StrNombreComercial) || string.IsNullOrWhiteSpace(sede.StrNombreComercial) ?
                                    sede.StrNombreUsuario.Trim() :
                                    sede.StrNombreComercial.Trim();

            var Transaction = new PartyType
            {
                PartyIdentification = new List<PartyIdentificationType>()
                {
                    new PartyIdentificationType()
                    {
                        // schemeID carries the verification digit and schemeName the fiscal
                        // identifier type derived from the third party's identification type.
                        ID = new IdentifierType()
                        {
                            schemeName = FACE_CalcsHelper.TipoIdentificadorFiscal(Documento, sede.IntIdTipoIdentificacion),
                            schemeAgencyName = Agencias.Dian.SchemeAgencyName,
                            schemeAgencyID = Agencias.Dian.SchemeId,
                            schemeID = sede.IntDigitoVerificacion.ToString().Trim(),
                            Value = sede.StrNitUsuario.Trim()
                        }
                    }
                },
                PartyName = new List<PartyNameType>()
                {
                    new PartyNameType()
                    {
                        Name = nombre
                    }
                }
            };
            return Transaction;
        }
    }
}
