using EvvaRex.FacturaElectronica.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects.DataRepository.Tags;

namespace EvvaRex.FacturaElectronica.Helpers
{
    /// <summary>
    /// Values the DIAN documents and their CUFE/CUDE/QR strings are built from: document totals and
    /// taxes as DIAN writes them (two decimals, point separator), the issuer's and acquirer's
    /// identification, the NIT check digit and the SHA-384 hash.
    /// </summary>
    public static partial class FACE_CalcsHelper
    {
        public const string CodigoIva = "01";
        public const string CodigoIca = "03";
        public const string CodigoImpuestoNacionalAlConsumo = "04";

        /// <summary>Amount as DIAN writes it in CUFE/CUDE and QR strings: rounded half away from zero to two decimals, with a point.</summary>
        public static string FormatoValor(decimal value) => Math.Round(value, 2, MidpointRounding.AwayFromZero).ToString("0.00", CultureInfo.InvariantCulture);

        /// <summary>
        /// Groups the document's tax lines by DIAN tax code into ImpuestosCUFE, one entry per code with
        /// the summed base and value.
        /// </summary>
        public static Task ConsolidarImpuestosCUFE(IFaceDoc doc)
        {
            doc.ImpuestosCUFE = (doc.ImpuestosTotales ?? new List<RubroImpuesto>())
                .GroupBy(x => x.RubroCUFE)
                .OrderBy(g => g.Key)
                .Select(g => new RubroImpuesto
                {
                    RubroCUFE = g.Key,
                    BaseImpuesto = g.Sum(x => x.BaseImpuesto),
                    ValorImpuesto = g.Sum(x => x.ValorImpuesto),
                    ValorCUFE = FormatoValor(g.Sum(x => x.ValorImpuesto)),
                }).ToList();
            return Task.CompletedTask;
        }

        /// <summary>Sum of the lines' LineExtensionAmount (the document's item value).</summary>
        public static string ValorItemsFactura(IFaceDoc doc) => FormatoValor(doc.Totales.ValorItems);

        /// <summary>The document total (LegalMonetaryTotal/PayableAmount).</summary>
        public static string ValotTotalDocumento(IFaceDoc doc) => FormatoValor(doc.Totales.ValorTotal);

        public static Task<string> ValorIva(IFaceDoc doc) => Task.FromResult(ValorImpuesto(doc, CodigoIva));
        public static Task<string> ValorImpuestoNacionalAlConsumo(IFaceDoc doc) => Task.FromResult(ValorImpuesto(doc, CodigoImpuestoNacionalAlConsumo));
        public static Task<string> ValorImpuestoICA(IFaceDoc doc) => Task.FromResult(ValorImpuesto(doc, CodigoIca));

        /// <summary>Every tax but IVA, summed (the QR's ValOtroIm).</summary>
        public static Task<string> ValorImpuestosQueNoSonIVA(IFaceDoc doc) =>
            Task.FromResult(FormatoValor((doc.ImpuestosCUFE ?? new List<RubroImpuesto>()).Where(x => x.RubroCUFE != CodigoIva).Sum(x => x.ValorImpuesto)));

        private static string ValorImpuesto(IFaceDoc doc, string codigo) =>
            FormatoValor((doc.ImpuestosCUFE ?? new List<RubroImpuesto>()).Where(x => x.RubroCUFE == codigo).Sum(x => x.ValorImpuesto));

        /// <summary>The issuer's NIT, digits only and without its check digit.</summary>
        public static Task<string> NitFacturador(this IFaceDoc doc) => Task.FromResult(SoloNumero(doc.DocInfo.Empresa.StrNit));

        /// <summary>The acquirer's identification: the document's contract (NumIdContrato of the header).</summary>
        public static string NitAdquiriente(IFaceDoc doc)
        {
            var tercero = doc.DocInfo.Terceros.First(x => x.NumIdContrato == doc.DocInfo.EncabezadoDoc.NumIdContrato);
            return SoloNumero(tercero.StrNitUsuario);
        }

        /// <summary>The check digit of the issuer's NIT, or of the acquirer's when emisor is false.</summary>
        public static async Task<string> GetDigitoVerificacion(this IFaceDoc doc, bool emisor = true) =>
            DigitoVerificacion(emisor ? await NitFacturador(doc) : NitAdquiriente(doc)).ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// DIAN's NIT check digit: the digits, from the right, are weighted 3, 7, 13, 17, 19, 23, 29, 37,
        /// 41, 43, 47, 53, 59, 67, 71; the sum modulo 11 gives the digit itself when it is 0 or 1, else
        /// 11 less it.
        /// </summary>
        public static int DigitoVerificacion(string nit)
        {
            int[] pesos = { 3, 7, 13, 17, 19, 23, 29, 37, 41, 43, 47, 53, 59, 67, 71 };
            string digitos = SoloNumero(nit);
            if (digitos.Length == 0 || digitos.Length > pesos.Length) throw new ArgumentException(nameof(nit));
            int suma = 0;
            for (int i = 0; i < digitos.Length; i++)
            {
                suma += (digitos[digitos.Length - 1 - i] - '0') * pesos[i];
            }
            int residuo = suma % 11;
            return residuo > 1 ? 11 - residuo : residuo;
        }

        /// <summary>The part before a check digit separator ("-"), digits only.</summary>
        private static string SoloNumero(string nit)
        {
            string s = (nit ?? string.Empty).Trim();
            int guion = s.IndexOf('-');
            if (guion >= 0) s = s.Substring(0, guion);
            return new string(s.Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// A UBL address from a location of the document (DocInfo.GeoUbicaciones, by its geographic code):
        /// municipality code and name, department, country (ISO 3166), the street line and the postal zone.
        /// </summary>
        public static Task<AddressType> GetAddresType(this IFaceDoc doc, string codigoGeo, string direccion, string postalZone)
        {
            var geo = doc.DocInfo.GeoUbicaciones.First(x => x.StrCodigoGeo.Trim() == codigoGeo.Trim());
            return Task.FromResult(new AddressType
            {
                ID = geo.StrCodigoGeo.Trim(),
                CityName = geo.StrNombregeografico?.Trim(),
                PostalZone = postalZone?.Trim(),
                CountrySubentity = geo.DeptoNombre?.Trim(),
                CountrySubentityCode = geo.DeptoCodigo?.Trim(),
                AddressLine = new List<AddressLineType> { new AddressLineType { Line = direccion?.Trim() } },
                Country = new CountryType { IdentificationCode = geo.PaisIso3166?.Trim(), Name = new NameType { Value = geo.PaisNombre?.Trim(), languageID = "es" } },
            });
        }

        /// <summary>SHA-384 of the UTF-8 text, as lowercase hexadecimal (CUFE, CUDE, CUNE, software security code).</summary>
        public static string GetSHA384(string text) => BitConverter.ToString(SHA384.Create().ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLowerInvariant();

        /// <summary>The text split into entries of at most maxLength characters, the length DIAN allows for one element.</summary>
        public static List<TextType> StringToTextType(string text, int maxLength)
        {
            var notas = new List<TextType>();
            for (int i = 0; i < (text ?? string.Empty).Length; i += maxLength)
            {
                notas.Add(new TextType { Value = text.Substring(i, Math.Min(maxLength, text.Length - i)) });
            }
            return notas;
        }
            /// <summary>
        /// DIAN's code of an identification type (Merlin_Terceros_Tipos_De_Identificacion.StrCodigoDian), from the
        /// document's shared lookups.
        /// </summary>
        public static string TipoIdentificadorFiscal(IFaceDoc doc, int idTipoIdentificacion) =>
            doc.DocInfo.InfoComun.TiposIdentificacion.First(x => x.IntIdTipoIdentificacion == idTipoIdentificacion).StrCodigoDian?.Trim();

        /// <summary>The unit-of-measure tag (group FACEUnidadesdemedida) of the unit of the line's item.</summary>
        public static async Task<EvvaRex_Tags> GetTagUM(IFaceDoc doc, Merlin_Movimientos line)
        {
            var item = doc.DocInfo.InfoComun.Items.First(x => x.NumIdConcepto == line.NumIdConcepto);
            var um = doc.DocInfo.InfoComun.UnidaesDeMedida.FirstOrDefault(x => x.IntIdUM == item.IntIdUM);
            return um == null ? null : await um.GetTagByGroup(EvvaRexTagsGroups.FACEUnidadesdemedida_23, doc.Context);
        }

        /// <summary>
        /// Fills ImpuestosTotales from the document's tax lines (not the withholdings): one entry per tax type and rate,
        /// with the summed base, value and quantity, the DIAN tax code (tag of group FACETiposdeimpuestos of the tax
        /// concept) and, for fixed-value taxes, the unit of measure of the taxed line.
        /// </summary>
        public static async Task TotalizarImpuestos(IFaceDoc doc)
        {
            var totales = new List<RubroImpuesto>();
            foreach (var imp in doc.DocInfo.Impuestos ?? new List<Merlin_Movimientos_Impuestos>())
            {
                var concepto = doc.DocInfo.InfoComun.Items.First(x => x.NumIdConcepto == imp.NumIdConcepto_Impuesto);
                if (concepto.BitEsretencion == true) continue;
                int tipo = concepto.IntIdTipoImpuesto ?? 0;
                var rubro = totales.FirstOrDefault(x => x.TipoImpuesto == tipo && x.Porcentaje == imp.NumTasa);
                if (rubro == null)
                {
                    var tag = await concepto.GetTagByGroup(EvvaRexTagsGroups.FACETiposdeimpuestos_11, doc.Context);
                    var linea = doc.DocInfo.Detalle?.FirstOrDefault(x => x.NumIdTransaccion == imp.NumIdTransaccion);
                    rubro = new RubroImpuesto
                    {
                        TipoImpuesto = tipo,
                        Porcentaje = imp.NumTasa,
                        RubroCUFE = tag?.Codigo?.Trim(),
                        Tag = tag == null ? null : new TagInfo { TagId = (int)tag.IdTag, TagName = tag.NombreTag, Codigo = tag.Codigo },
                        TagUnidadMedida = linea == null ? null : await GetTagUM(doc, linea),
                    };
                    totales.Add(rubro);
                }
                rubro.BaseImpuesto += imp.NumValor;
                rubro.ValorImpuesto += imp.NumValorImpuesto;
                rubro.Cantidad += doc.DocInfo.Detalle?.FirstOrDefault(x => x.NumIdTransaccion == imp.NumIdTransaccion)?.NumCantidad ?? 0;
            }
            doc.ImpuestosTotales = totales;
        }

        /// <summary>Writes the document's UUID (CUFE/CUDE) on its send-queue row and on the invoice header.</summary>
        public static async Task UpdateUUID(IFaceDoc doc)
        {
            if (string.IsNullOrWhiteSpace(doc.UUID) || doc.Context == null) return;
            await doc.Context.ExecuteAsync("update EvvaRex_FACE_SendQueue set UUID = @UUID where StrIdDocumento = @StrIdDocumento", new { doc.UUID, doc.StrIdDocumento });
            await doc.Context.ExecuteAsync("update Merlin_MovimientoDocumentosFacturacion_Enc set FaceUUID = @UUID where StrIdDocumento = @StrIdDocumento", new { doc.UUID, doc.StrIdDocumento });
        }
    }
}
