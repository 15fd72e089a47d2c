/*
 * Computes the document's CUFE by joining, in a fixed order, the invoice number, date, time, item
 * total, three fixed tax codes each followed by its amount, document total, issuer and acquirer
 * identifiers, technical key and environment code, then hashing the text with SHA-384.
 * GetCufeIdentifier wraps that hash in a UBL identifier with the profile execution id and the
 * algorithm name. Any exception is recorded as an inconsistency on the document and yields null.
 */
using EvvaRex.FacturaElectronica.Enums;
using System;
using System.Threading.Tasks;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_CufeHelper
    {
        public FACE_CufeHelper(IFaceDoc doc)
        {
            Documento = doc;
        }
        private IFaceDoc Documento { get; set; }

        //https://facturaelectronica.dian.gov.co/implementacion/Anexo_tecnico_documentos_electronicos_DIAN_Versi%C3%B3n_1_7_.pdf

        public async Task<string> GetCufe()
        {
            try
            {
                // Awaited first, so the tax-consolidation step has finished before any tax amount
                // below is read.
                await FACE_CalcsHelper.ConsolidarImpuestosCUFE(Documento);

                const string s = "";
                var NumFac = Documento.IdDocumentoFACE;
                var FecFac = FaceFuncsGen.FechaDocumento(Documento, "-");
                var HorFac = FaceFuncsGen.HoraDocumento(Documento);
                var ValFac = FACE_CalcsHelper.ValorItemsFactura(Documento);
                var CodImp1 = "01";
                var ValImp1 = await FACE_CalcsHelper.ValorIva(Documento);
                var CodImp2 = "04";
                var ValImp2 = await FACE_CalcsHelper.ValorImpuestoNacionalAlConsumo(Documento);
                var CodImp3 = "03";
                var ValImp3 = await FACE_CalcsHelper.ValorImpuestoICA(Documento);
                var ValTot = FACE_CalcsHelper.ValotTotalDocumento(Documento);
                var NitFE = await FACE_CalcsHelper.NitFacturador(Documento);
                var NumAdq = FACE_CalcsHelper.NitAdquiriente(Documento);
                // The technical key is left out for contingency invoices and when the document has
                // no resolution; otherwise its trimmed value is used.
                var ClTec = Documento.TipoDocumento == FACE_TipoDocumento.ContingenceInvoice ? string.Empty : Documento.DocInfo.Resolucion == null ? string.Empty : Documento.DocInfo.Resolucion.ClaveTecnica.Trim() + s;
                // The environment enum's integer value, as text, ends the string.
                var TipoAmbiente = ((int)Documento.Ambiente).ToString().Trim();

                // Field order and each field's text form feed the hash directly, so changing
                // either changes the resulting CUFE.
                string cufe = NumFac + s + FecFac + s + HorFac + s + ValFac + s + CodImp1 + s + ValImp1 + s + CodImp2 + s + ValImp2 + s + CodImp3 + s + ValImp3 + s + ValTot + s + NitFE + s + NumAdq + s + ClTec + TipoAmbiente;
                var cufeSha384 = FACE_CalcsHelper.GetSHA384(cufe);
                // Runs only after hashing; if it throws, the computed hash is dropped and null is
                // returned.
                await FACE_CalcsHelper.UpdateUUID(Documento);
                return cufeSha384;
            }
            catch (Exception ex)
            {
                Documento.EstadoValidar.AddInconsistencia("", $"{nameof(FACE_CufeHelper)}.{nameof(GetCufe)}", ex);
            }
            return null;
        }

        public async Task<IdentifierType> GetCufeIdentifier()
        {
            // When GetCufe fails, Value is null while schemeID and schemeName are still set.
            var uuidPropiedad = new IdentifierType { Value = await GetCufe(), schemeID = FaceFuncsGen.GetProfileExecutionID(Documento), schemeName = UUIDAlgoritm };
            return uuidPropiedad;
        }

        /// <summary>
        /// Static, so a change applies to the identifiers of every instance.
        /// </summary>
        public static string UUIDAlgoritm { get; set; } = "CUFE-SHA384";

    }
}
