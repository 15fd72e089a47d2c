using System;
using System.Linq;
using System.Xml;
using Dapper;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Threading.Tasks;
using EvvaRex.Common.Extensions;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Modelos.Shared.Base;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;
using EvvaRex.Recursos.Lenguaje;
using Formatting = System.Xml.Formatting;

#nullable enable

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncsGen
    {
        #region GetUUID

        /// <summary>
        /// tag is always null here, so both schemeID and Value always come from the
        /// FACE_VersionDocumento tag code. GetTagCode is awaited twice, once for each property.
        /// </summary>
        private static async Task<IdentifierType> GetCUFEVersionDoc(IFaceDoc doc)
        {
            EvvaRex_Tags? tag = null;

            var version = new IdentifierType
            {
                schemeID = tag?.Codigo.Trim() ?? await TagExtensions.GetTagCode(EvvaRexTags.FACE_VersionDocumento, doc.Context),
                Value = tag?.Codigo.Trim() ?? await TagExtensions.GetTagCode(EvvaRexTags.FACE_VersionDocumento, doc.Context),
            };

            return version;
        }

        private static async Task<IdentifierType> GetCUFETipoOperacion(IFaceDoc doc)
        {
            // Only document types in DocumentosEquivalentesOperacionUnica get an operation type.
            // For any other type the result is null, and no inconsistency is recorded.
            if (DocumentosEquivalentesOperacionUnica.Contains(doc.TipoDocumento) == false)
                return null;

            var tag = await GetTagsFaceAmbienteDocumento(doc, EvvaRexTagsGroups.FACETipoOperacion);

            // When the tag is missing, GetTagsFaceAmbienteDocumento has already recorded an error,
            // and this method returns null. So the POS default on the next lines is never used,
            // because the tag is not null when it is reached.
            if (tag is null)
                return null;

            var tiponoperacion = new IdentifierType
            {
                Value = tag?.Codigo.Trim() ?? await TagExtensions.GetTagCode(Tags.FACETipoOperacionDocequivalentePOS.Estandar, doc.Context)
            };

            return tiponoperacion;
        }

        private static async Task<IdentifierType> GetCUDTTipoOperacion(IFaceDoc doc)
        {
            // Unlike the invoice version, a missing tag is recorded as an error but still falls
            // back to the code for a debit note that references an electronic invoice, so a value
            // is always returned.
            var tag = await GetTagsFaceAmbienteDocumento(doc, EvvaRexTagsGroups.FACETipoOperacion);

            var tiponoperacion = new IdentifierType
            {
                Value = tag?.Codigo.Trim() ?? await TagExtensions.GetTagCode(Tags.FACE_TipoOperacionNotaDebito.NotaDebitoQueReferenciaUnaFacturaElectronica, doc.Context)
            };

            return tiponoperacion;
        }
        private static async Task<IdentifierType> GetCUDETipoOperacion(IFaceDoc doc)
        {
            var tag = await GetTagsFaceAmbienteDocumento(doc, EvvaRexTagsGroups.UBL_TipoDeOperacion);

            var tiponoperacion = new IdentifierType
            {
                Value = tag?.Codigo.Trim() ?? await TagExtensions.GetTagCode(EvvaRexTags.UBL_TipoDeOperacion_Estandar, doc.Context)
            };

            return tiponoperacion;
        }

        private static async Task<IdentifierType> GetTipoOperacionContrato(IFaceDoc doc)
        {
            // The tag is read from the contract in the document header, not from the document
            // itself. A missing tag records an error, and then the standard contract operation
            // code is used.
            var tag = await GetTagsFace(doc, EvvaRexTagsGroups.FACETipoOperacionContrato);

            var tiponoperacion = new IdentifierType
            {
                Value = tag?.Codigo.Trim() ?? await TagExtensions.GetTagCode(EvvaRexTags.FACETipoOperacionContrato_Estandar, doc.Context)
            };

            return tiponoperacion;
        }

        private static async Task<IdentifierType> GetCUFETipoNotaCredito(IFaceDoc doc)
        {
            var tag = await GetTagsFaceAmbienteDocumento(doc, EvvaRexTagsGroups.FACETipoOperacionNotaCredito);

            var tiponoperacion = new IdentifierType
            {
                Value = tag?.Codigo.Trim() ?? await TagExtensions.GetTagCode(Tags.FACE_TipoOperacionNotaCredito.NotaCreditoQueReferenciaUnaFacturaElectronica, doc.Context)
            };

            return tiponoperacion;
        }

        /// <summary>
        /// Looks up a tag of the given group on the document's contract, which is identified by
        /// NumIdContrato. info carries the parameters of the ADMINISTRATIVO_Etiquetar task, so the
        /// inconsistency can point to the screen where the tag is set. The connection is cloned
        /// from doc.Context and disposed when the method returns.
        /// </summary>
        private static async Task<EvvaRex_Tags?> GetTagsFace(IFaceDoc doc, EvvaRexTagsGroups tipoEtiqueta)
        {
            var ter = new Merlin_Contratos
            {
                NumIdContrato = doc.DocInfo.EncabezadoDoc.NumIdContrato
            };

            var info = new MerlinTaskInfo(Labels.TAGS_Titulo)
            {
                TaskId = "ADMINISTRATIVO_Etiquetar",
                Parameters = new()
                {
                    ter.TagIdEntidad.ToString(),
                    ter.TagTipoEntidad.ToString(),
                    ((int)tipoEtiqueta).ToString()
                }
            };

            using var dpCx = Cx.Clone(doc.Context);
            var tag = await TagExtensions.GetTagByGroup(ter, tipoEtiqueta, dpCx);

            if (tag is null)
                doc.EstadoValidar.AddInconsistencia("", $"{Errores.FACE_DocumentoSinEtiquetaTipoOperacion} {doc.DocInfo.EncabezadoDoc.StrIdDocumento} ", TipoInconsistencia.Error, GrupoInconsistencias.Unknown, null, new[] { info });

            return tag;
        }

        /// <summary>
        /// Same as GetTagsFace, but the tagged entity is the billing movement header identified by
        /// doc.StrIdDocumento. The error text always names a missing operation type tag, whatever
        /// group was asked for.
        /// </summary>
        private static async Task<EvvaRex_Tags?> GetTagsFaceAmbienteDocumento(IFaceDoc doc, EvvaRexTagsGroups tipoEtiqueta)
        {
            using var dpCx = Cx.Clone(doc.Context);
            var docEnc = new Merlin_MovimientoDocumentosFacturacion_Enc
            {
                StrIdDocumento = doc.StrIdDocumento,
            };

            var info = new MerlinTaskInfo(Labels.TAGS_Titulo)
            {
                TaskId = "ADMINISTRATIVO_Etiquetar",
                Parameters = new()
                {
                    docEnc.TagIdEntidad.ToString(),
                    docEnc.TagTipoEntidad.ToString(),
                    ((int)tipoEtiqueta).ToString()
                }
            };

            var tag = await TagExtensions.GetTagByGroup(docEnc, tipoEtiqueta, dpCx);

            if (tag is null)
                doc.EstadoValidar.AddInconsistencia("", $"{Errores.FACE_DocumentoSinEtiquetaTipoOperacion} {doc.DocInfo.EncabezadoDoc.StrIdDocumento} ", TipoInconsistencia.Error, GrupoInconsistencias.Unknown, null, new[] { info });

            return tag;
        }

        /// <summary>
        /// Wraps a computed code: schemeID is the profile execution ID and schemeName is the
        /// algorithm label passed in.
        /// </summary>
        private static IdentifierType GetUUIDIdentifier(IFaceDoc doc, string uuid, string algorithm)
        {
            var identificador = new IdentifierType
            {
                Value = uuid,
                schemeID = GetProfileExecutionID(doc),
                schemeName = algorithm,
            };

            return identificador;
        }

        /// <summary>
        /// variables FE003
        /// </summary>
        private static async Task<string?> CalcularUUID(IFaceDoc doc)
        {
            // res is taken before the try block; if no resolution matches, it is null, and only
            // ClTec depends on it.
            var res = doc.DocInfo.InfoComun.Resoluciones
                .Where(x => x.IntIdResolucion == doc.DocInfo.EncabezadoDoc.IntIdResolucion).FirstOrDefault();
            try
            {
                /*
                 CUFE SHA384(
                */
                await FACE_CalcsHelper.ConsolidarImpuestosCUFE(doc);

                string s = "";
                //    +NumFac SE - Número de la factura electrónica
                string NumFac = doc.IdDocumentoFACE;


                /*
                + FecFac SE - Corresponde a la fecha de generación de la factura en el formato AAAA-MM-DD
                */
                string FecFac = FechaDocumento(doc, "-");

                /*
                    +HorFac SE - Corresponde a la hora de generación de la factura en el formato HH:mm:ss hhmm,
                        considerando el huso horario de donde se genera la factura.
                */
                string HorFac = HoraDocumento(doc);

                /*
                    + ValFac SE - Corresponde a la suma del valor bruto asociado a la operación,
                    es decir, la sumatoria de todos los campos LineExtensionAmount
                */
                string ValFac = FACE_CalcsHelper.ValorItemsFactura(doc);

                /*
                 + codImp1 - 01 IVA - Código del tipo de impuesto
                */
                string CodImp1 = "01";
                string ValImp1 = await FACE_CalcsHelper.ValorIva(doc);

                string CodImp2 = "04";
                string ValImp2 = await FACE_CalcsHelper.ValorImpuestoNacionalAlConsumo(doc);

                string CodImp3 = "03";
                string ValImp3 = await FACE_CalcsHelper.ValorImpuestoICA(doc);

                /*
                 ValTot SE - Corresponde al valor total de la factura, de acuerdo con el tipo de factura seleccionado,
                 es decir, corresponde al campo LegalMonetaryTotal/PayableAmount
                */
                string ValTot = FACE_CalcsHelper.ValotTotalDocumento(doc);

                /*
                 +NitOFE - Identificación del obligado a facturar electrónicamente que genera la factura dentro del Grupo económico
                */

                string NitFE = await FACE_CalcsHelper.NitFacturador(doc);




                /*
                 +NumAdq - DE - Identificación del adquirente
                 */
                string NumAdq = FACE_CalcsHelper.NitAdquiriente(doc);

                /*
                 +ClTec - Clave técnica
                 información suministrada por la  DIAN en el documento del proveedor tecnológico durante
                 el proceso de certificación
                 */

                string ClTec = doc.TipoDocumento == FACE_TipoDocumento.SupportingDocument ? string.Empty : (res?.ClaveTecnica.Trim() + s);

                // Amibente
                string TipoAmbiente = ((int)doc.Ambiente).ToString().Trim();

                // Field order and the absence of separators are part of the code: s is empty, so
                // the fields are joined end to end, and moving or dropping any field gives a
                // different hash. The technical key and the environment code are joined with no s
                // between them, and for a SupportingDocument the technical key is empty, so the
                // environment code follows NumAdq directly. If no resolution matches the header,
                // res is null and ClTec becomes just s.
                string cufe = NumFac + s + FecFac + s + HorFac + s + ValFac + s + CodImp1 + s + ValImp1 + s + CodImp2 + s + ValImp2 + s + CodImp3 + s + ValImp3 + s + ValTot + s + NitFE + s + NumAdq + s + ClTec + TipoAmbiente;

                string cufeSha384 = GetSHA384(cufe);

                // UpdateUUID runs only after the hash is computed. Whatever exception it raises is
                // caught below, so the method returns null even though the hash already exists.
                await FACE_CalcsHelper.UpdateUUID(doc);

                return cufeSha384;

            }
            catch (Exception ex)
            {
                // Any failure is recorded as an inconsistency and the method returns null. Callers
                // must handle a null code.
                doc.EstadoValidar.AddInconsistencia("", "GetUUID.GetCufe", ex, TipoInconsistencia.Error, GrupoInconsistencias.Unknown);
            }

            return null;
        }

    private static async Task<string?> CalcularUUIDVersion2(IFaceDoc doc)
        {
            var res = doc.DocInfo.InfoComun.Resoluciones
                .Where(x => x.IntIdResolucion == doc.DocInfo.EncabezadoDoc.IntIdResolucion).FirstOrDefault();
            // The same steps as CalcularUUID; if one fails, the error is recorded and null is
            // returned.
            try
            {
                await FACE_CalcsHelper.ConsolidarImpuestosCUFE(doc);

                string s = "";

                //+NumFac SE - Número de la factura electrónica
                string NumFac = doc.IdDocumentoFACE;

                /*
                 + FecFac SE - Corresponde a la fecha de generación de la factura en el formato AAAA-MM-DD
                */
                string FecFac = FechaDocumento(doc, "-");

                /*
                 +HorFac SE - Corresponde a la hora de generación de la factura en el formato HH:mm:ss hhmm,
                 considerando el huso horario de donde se genera la factura.
                */
                string HorFac = HoraDocumento(doc);

                /*
                 + ValFac SE - Corresponde a la suma del valor bruto asociado a la operación,
                 es decir, la sumatoria de todos los campos LineExtensionAmount
                */
                string ValFac = FACE_CalcsHelper.ValorItemsFactura(doc);

                /*
                  + codImp1 - 01 IVA - Código del tipo de impuesto
                */
                string CodImp1 = "01";
                string ValImp1 = await FACE_CalcsHelper.ValorIva(doc);

                string CodImp2 = "04";
                string ValImp2 = await FACE_CalcsHelper.ValorImpuestoNacionalAlConsumo(doc);

                string CodImp3 = "03";
                string ValImp3 = await FACE_CalcsHelper.ValorImpuestoICA(doc);

                /*
                 ValTot SE - Corresponde al valor total de la factura, de acuerdo con el tipo de factura seleccionado,
                 es decir, corresponde al campo LegalMonetaryTotal/PayableAmount
                */
                string ValTot = FACE_CalcsHelper.ValotTotalDocumento(doc);

                /*
                 +NitOFE - Identificación del obligado a facturar electrónicamente que genera la factura dentro del Grupo económico
                */

                string NitFE = await FACE_CalcsHelper.NitFacturador(doc);

                /*
                 +NumAdq - DE - Identificación del adquirente
                 */
                string NumAdq = FACE_CalcsHelper.NitAdquiriente(doc);

                /*
                 +SoftwarePin
                 La clave de estar debe ser asignada por la DIAN, previa solicitud de habilitación al servicio de facturación electrónica, 
                 por parte del facturador electrónico o proveedor tecnológico
                 */

                string SoftwarePin = GetSoftwarePin(doc);

                // Amibente
                string TipoAmbiente = ((int)doc.Ambiente).ToString().Trim();

                // The string has the same layout as in CalcularUUID, except that the software PIN
                // takes the place of the resolution's technical key. It is used for every document
                // type, so supporting documents also include the PIN.
                string cufe = NumFac + s + FecFac + s + HorFac + s + ValFac + s + CodImp1 + s + ValImp1 + s + CodImp2 + s + ValImp2 + s + CodImp3 + s + ValImp3 + s + ValTot + s + NitFE + s + NumAdq + s + SoftwarePin + TipoAmbiente;

                string cufeSha384 = GetSHA384(cufe);

                await FACE_CalcsHelper.UpdateUUID(doc);

                return cufeSha384;

            }
            catch (Exception ex)
            {
                doc.EstadoValidar.AddInconsistencia("", "GetUUID.GetCufe", ex, TipoInconsistencia.Error, GrupoInconsistencias.Unknown);
            }

            return null;
        }

        private static async Task<string?> CalcularNotaDebCUFE(IFaceDoc doc)
        {
            await FACE_CalcsHelper.ConsolidarImpuestosCUFE(doc);

            string s = "";
            //    +NumFac SE - Número de la factura electrónica
            string NumCr = doc.IdDocumentoFACE;


            /*
            + FecFac SE - Corresponde a la fecha de generación de la factura en el formato AAAA-MM-DD
            */
            string FecCr = FechaDocumento(doc, "-");

            /*
                +HorFac SE - Corresponde a la hora de generación de la factura en el formato HH:mm:ss hhmm,
                    considerando el huso horario de donde se genera la factura.
            */
            string HorCr = HoraDocumento(doc);

            /*
                + ValFac SE - Corresponde a la suma del valor bruto asociado a la operación,
                es decir, la sumatoria de todos los campos LineExtensionAmount
            */
            string VaCRL = FACE_CalcsHelper.ValorItemsFactura(doc);

            /*
             + codImp1 - 01 IVA - Código del tipo de impuesto
            */
            string CodImp1 = "01";
            string Valimp1 = await FACE_CalcsHelper.ValorIva(doc);

            string CodImp2 = "04";
            string ValImp2 = await FACE_CalcsHelper.ValorImpuestoNacionalAlConsumo(doc);

            string CodImp3 = "03";
            string ValImp3 = await FACE_CalcsHelper.ValorImpuestoICA(doc);

            /*
             ValTot SE - Corresponde al valor total de la factura, de acuerdo con el tipo de factura seleccionado,
             es decir, corresponde al campo LegalMonetaryTotal/PayableAmount
            */
            string ValTot = FACE_CalcsHelper.ValotTotalDocumento(doc);

            /*
             +NitOFE - Identificación del obligado a facturar electrónicamente que genera la factura dentro del Grupo económico
            */

            string NitOFE = await FACE_CalcsHelper.NitFacturador(doc);

            /*
             +NumAdq - DE - Identificación del adquirente
             */
            string NumAdq = FACE_CalcsHelper.NitAdquiriente(doc);

            /*
             +SoftwarePin
             La clave de estar debe ser asignada por la DIAN, previa solicitud de habilitación al servicio de facturación electrónica, 
             por parte del facturador electrónico o proveedor tecnológico
             */

            string SoftwarePin = GetSoftwarePin(doc);

            // Amibente
            string TipoAmbient = ((int)doc.Ambiente).ToString().Trim();

            // The debit note code is built like CalcularUUIDVersion2: the software PIN and then
            // the environment code. Unlike the other calculators it has no try/catch, so an
            // exception from any helper goes to the caller instead of being recorded as an
            // inconsistency.
            string CUDE = NumCr + s + FecCr + s + HorCr + s + VaCRL + s + CodImp1 + s + Valimp1 + s + CodImp2 + s + ValImp2 + s + CodImp3 + s + ValImp3 + s + ValTot + s + NitOFE + s + NumAdq + s + SoftwarePin + TipoAmbient;

            string CudeSha384 = GetSHA384(CUDE);

            await FACE_CalcsHelper.UpdateUUID(doc);

            return CudeSha384;
        }

        private static async Task<string> GetCufeReferenceAttach(IFaceDoc doc, bool participante, Evento evento, string? docReferencia, string? docReferencedType)
        {
            //FE005 ReferenceAttachmentType con cufe

            string s = "";

            string nDocum = doc.IdDocumentoFACE;

            string fechaF = FechaDocumento(doc, "-");

            string horEmi = HoraDocumento(doc);

            string nitOFe = await FACE_CalcsHelper.NitFacturador(doc);

            string nitAdq = FACE_CalcsHelper.NitAdquiriente(doc);

            string respCode = evento.ResponseCode;

            string docRefer = docReferencia is null ? "" : docReferencia;

            string docTypeCode = docReferencedType is null ? "" : docReferencedType;

            //La clave de estar debe ser asignada por la DIAN, previa solicitud de habilitación al servicio de facturación electrónica, 
            //por parte del facturador electrónico o proveedor tecnológico

            string? softPin = participante ? GetSoftwarePin(doc) : string.Empty;

            // The event response code carries no amounts or taxes. It joins number, date, time,
            // issuer, buyer, response code, referenced document and referenced type, then the
            // software PIN only when participante is true. A null docReferencia or
            // docReferencedType becomes an empty field, so that field adds nothing to the string.
            string cufe = nDocum + s + fechaF + s + horEmi + s + nitOFe + s + nitAdq + s + respCode + s + docRefer + s + docTypeCode + softPin;

            string cufeSha384 = GetSHA384(cufe);

            return cufeSha384;
        }

        private static async Task<string?> ObtenerCuds(IFaceDoc doc)
        {
            try
            {
                // The taxes are consolidated before ValorIva is read, the same as in the invoice
                // calculators.
                await FACE_CalcsHelper.ConsolidarImpuestosCUFE(doc);

                string s = "";

                //    +NumFac SE - Número de la factura electrónica
                string NumFac = doc.IdDocumentoFACE;


                /*
                + FecFac SE - Corresponde a la fecha de generación de la factura en el formato AAAA-MM-DD
                */
                string FecFac = FechaDocumento(doc, "-");

                /*
                    +HorFac SE - Corresponde a la hora de generación de la factura en el formato HH:mm:ss hhmm,
                        considerando el huso horario de donde se genera la factura.
                */
                string HorFac = HoraDocumento(doc);

                /*
                    + ValFac SE - Corresponde a la suma del valor bruto asociado a la operación,
                    es decir, la sumatoria de todos los campos LineExtensionAmount
                */
                string ValFac = FACE_CalcsHelper.ValorItemsFactura(doc);

                /*
                 + codImp1 - 01 IVA - Código del tipo de impuesto
                */
                string CodImp1 = "01";
                string ValImp1 = await FACE_CalcsHelper.ValorIva(doc);

                /*
                 ValTot SE - Corresponde al valor total de la factura, de acuerdo con el tipo de factura seleccionado,
                 es decir, corresponde al campo LegalMonetaryTotal/PayableAmount
                */
                string ValTot = FACE_CalcsHelper.ValotTotalDocumento(doc);

                /*
                 +NumAdq - DE - Identificación del adquirente
                 */
                string NumAdq = FACE_CalcsHelper.NitAdquiriente(doc);

                string NitFE = await FACE_CalcsHelper.NitFacturador(doc);

                /*
                 +SoftwarePin
                 La clave de estar debe ser asignada por la DIAN, previa solicitud de habilitación al servicio de facturación electrónica, 
                 por parte del facturador electrónico o proveedor tecnológico
                 */

                string SoftwarePin = GetSoftwarePin(doc);

                // Amibente
                string TipoAmbiente = ((int)doc.Ambiente).ToString().Trim();

                // The support document code uses only the VAT pair, with no 04 or 03 entries. The
                // buyer goes before the issuer, the reverse of the other methods, and an s is
                // written between SoftwarePin and TipoAmbiente; because s is empty this makes no
                // difference to the string.
                string cuds = NumFac + s + FecFac + s + HorFac + s + ValFac + s + CodImp1 + s + ValImp1 + s + ValTot + s + NumAdq + s + NitFE + s + SoftwarePin + s + TipoAmbiente;

                string cufeSha384 = GetSHA384(cuds);

                // UpdateUUID runs after hashing; if it fails, the error is recorded and null is
                // returned.
                await FACE_CalcsHelper.UpdateUUID(doc);

                return cufeSha384;

            }
            catch (Exception ex)
            {
                doc.EstadoValidar.AddInconsistencia("", "GetUUID.GetCuds", ex, TipoInconsistencia.Error, GrupoInconsistencias.Unknown);
            }

            return null;
        }

        #endregion

    }
}
