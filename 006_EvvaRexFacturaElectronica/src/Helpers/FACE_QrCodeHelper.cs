/*
 * Builds a document's QR content. The URL is the environment's base URL plus the UUID. The text
 * has eleven labelled fields, one per line, and the image is rendered with QRCoder at
 * error-correction level Q. GetQrText stores the chosen format in QrFormat, which QrParm reads, so
 * QrParm depends on that field being set first.
 */
using System.Drawing;
using System.Threading.Tasks;
using EvvaRex.FacturaElectronica.Enums;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_QrCodeHelper
    {

        public FACE_QrCodeHelper(IFaceDoc doc)
        {
            Documento = doc;
        }

        FACE_QrFormat QrFormat { get; set; }

        IFaceDoc Documento { get; set; }
        /// <summary>
        /// Production uses FACE_UrlBaseQrCode; any other environment uses the habilitación base. A
        /// non-null documentBaseUUID replaces the document's own UUID, and Trim only removes spaces
        /// at the two ends of the result.
        /// </summary>
        public string GetQrCodeUrl(string documentBaseUUID = null)
        {
            var UrlBase =

                Documento.Ambiente ==
                Modelos.Shared.Enums.Ambiente.Produccion
                ? Documento.DocInfo.Empresa.FACE_UrlBaseQrCode
                : Documento.DocInfo.Empresa.FACE_UrlBaseQrCodeHabilitacion
                ;

            var qrUrl = UrlBase +
            (
            documentBaseUUID ?? Documento.UUID
            );

            return qrUrl.Trim();
        }

        /// <summary>
        /// Collects the fields from the document, FaceFuncsGen and FACE_CalcsHelper, awaiting the
        /// ones that are async, and joins them in a fixed order.
        /// </summary>
        public async Task<string> GetQrText(FACE_QrFormat format = Enums.FACE_QrFormat.Url)
        {
            QrFormat = format;

            string NumFac = Documento.IdDocumentoFACE;
            string FecFac = FaceFuncsGen.FechaDocumento(Documento);
            string HorFac = FaceFuncsGen.HoraDocumento(Documento);
            string NitFac = await FACE_CalcsHelper.NitFacturador(Documento);
            string DocAdq = FACE_CalcsHelper.NitAdquiriente(Documento);
            string ValFac = FACE_CalcsHelper.ValorItemsFactura(Documento);
            string ValIva = await FACE_CalcsHelper.ValorIva(Documento);
            string ValOtroIm = await FACE_CalcsHelper.ValorImpuestosQueNoSonIVA(Documento);
            string ValTolFac = FACE_CalcsHelper.ValotTotalDocumento(Documento);
            string CUFE = Documento.UUID;
            // This always uses the document's own UUID, with no override.
            string URL = GetQrCodeUrl();


            // Lines are separated by "\n", and there is no newline after the last field.
            var qrText =
            QrParm("NumFac", NumFac) + "\n" +
            QrParm("FecFac", FecFac) + "\n" +
            QrParm("HorFac", HorFac) + "\n" +
            QrParm("NitFac", NitFac) + "\n" +
            QrParm("DocAdq", DocAdq) + "\n" +
            QrParm("ValFac", ValFac) + "\n" +
            QrParm("ValIva", ValIva) + "\n" +
            QrParm("ValOtroIm", ValOtroIm) + "\n" +
            QrParm("ValTolFac", ValTolFac) + "\n" +
            QrParm("CUFE", CUFE) + "\n" +
            QrParm("URL", URL)
            ;

            return qrText;
        }

        /// <summary>
        /// The Url format gives "NumFac=ABC1" and the Text format gives "NumFac: ABC1"; any other
        /// format value returns an empty string.
        /// </summary>
        private string QrParm(string fName, string value)
        {
            var newValue = string.Empty;
            switch (QrFormat)
            {
                case FACE_QrFormat.Url:
                    newValue = $"{fName}={value.Trim()}";
                    break;
                case FACE_QrFormat.Text:
                    newValue = $"{fName}: {value.Trim()}";
                    break;
            }
            return newValue;
        }

        /// <summary>
        /// Retorna el código QR como imagen, lo crea a partir del texto del QR, sin embargo estaba, se puede pasar un texto alterno para el QR, que no se usa.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public async Task<Bitmap> GetQrCodeImage(string text = null)
        {
            var qrGenerator = new QRCoder.QRCodeGenerator();
            // An explicit text is encoded as given; otherwise the default QR text is built in the
            // Text format, not the Url format.
            var qrCodeData = qrGenerator.CreateQrCode(text ?? await GetQrText(FACE_QrFormat.Text), QRCoder.QRCodeGenerator.ECCLevel.Q);
            var qrCode = new QRCoder.QRCode(qrCodeData);
            var qrCodeImage = qrCode.GetGraphic(2); // 2 es el tamaño del QR
            return qrCodeImage;
        }

    }
}
