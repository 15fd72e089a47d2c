using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica
{
    /// <summary>
    /// The pieces of the document builders that the other FaceFuncsGen files call: the POS sale data
    /// of the equivalent document, the payable rounding, the order reference and the health copay of a line.
    /// </summary>
    public static partial class FaceFuncsGen
    {
        /// <summary>
        /// Name of the municipality where the register of the document's first cash movement stands:
        /// the sede whose register it is (the document's own sede first), else the company's geo code.
        /// Without a name in the loaded locations, the geo code itself.
        /// </summary>
        private static async Task<string> GetMunicipioDeCaja(this IFaceDoc doc)
        {
            int? idCaja = doc.DocInfo.MovCaja?.FirstOrDefault()?.IntIdCaja;
            EvvaRex_Sedes sede = doc.DocInfo.InfoSede;
            if (idCaja.HasValue && sede?.CajaDeLaSede != idCaja)
            {
                int caja = idCaja.Value;
                using (var dpCx = Cx.Clone(doc.Context))
                {
                    sede = await dpCx.Select<EvvaRex_Sedes>().WithNoLock()
                        .Where(x => x.CajaDeLaSede == caja)
                        .FirstOrDefaultAsync() ?? doc.DocInfo.InfoSede;
                }
            }
            string codigoGeo = (string.IsNullOrWhiteSpace(sede?.CodigoGeo) ? doc.DocInfo.Empresa.StrCodigoGeo : sede.CodigoGeo)?.Trim();
            string municipio = doc.DocInfo.GeoUbicaciones?
                .FirstOrDefault(x => x.StrCodigoGeo?.Trim() == codigoGeo)?.StrNombregeografico?.Trim();
            return string.IsNullOrEmpty(municipio) ? codigoGeo : municipio;
        }

        /// <summary>
        /// The cashier: the person linked to the user who recorded the first cash movement (else the
        /// user who generated the document), or that user name when no person is linked.
        /// </summary>
        private static async Task<string> GetUsuarioDeCaja(this IFaceDoc doc)
        {
            string usuario = doc.DocInfo.MovCaja?.FirstOrDefault()?.StrUsuario?.Trim();
            if (string.IsNullOrEmpty(usuario))
                usuario = doc.DocInfo.EncabezadoDoc.StrUsuarioGenera?.Trim();
            if (string.IsNullOrEmpty(usuario))
                return string.Empty;
            decimal? idTercero = await TerceroFuncs.SystemUserHasPerson(usuario, doc.Context);
            if (idTercero.HasValue)
            {
                var persona = await TerceroFuncs.GetByIdAsync(idTercero.Value, doc.Context);
                if (!string.IsNullOrWhiteSpace(persona?.StrNombreUsuario))
                    return persona.StrNombreUsuario.Trim();
            }
            return usuario;
        }

        /// <summary>
        /// Subtotal of the POS sale before taxes: items plus freight less commercial discounts, rounded
        /// to the document's digits and written with a '.' separator (e.g. "1234.50").
        /// </summary>
        private static string GetSubTotalPuntoVenta(this IFaceDoc doc)
        {
            decimal subTotal = doc.Totales.ValorItems + doc.Totales.Fletes - doc.Totales.ValorDescuentosComerciales;
            return Math.Round(subTotal, doc.DecimalDigits, MidpointRounding.AwayFromZero).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// PayableRoundingAmount: the shortfall or surplus the document engine left as rounding to the
        /// peso (EngineTotals.AjusteAlPeso), rounded to the document's digits.
        /// </summary>
        private static decimal ObtenerValorRedondeoFaltanteSobrante(IFaceDoc doc)
        {
            return Math.Round(doc.Totales.AjusteAlPeso, doc.DecimalDigits, MidpointRounding.AwayFromZero);
        }

        /// <summary>Without a stored order: the buyer's purchase reference of the header, or none.</summary>
        private static OrderReferenceType OrderReferenceSinPedido(this IFaceDoc doc)
        {
            var c = new OrderReferenceContext { doc = doc };
            return GetOrderReferenceCompras(ref c);
        }

        /// <summary>
        /// With a stored order: its id is the buyer's purchase order number when the order carries one,
        /// else the order's document id; the issue date is the order's date.
        /// </summary>
        private static OrderReferenceType OrderReferenceConPedido(Merlin_MovimientoDocumentos_Pedidos_Enc pedido)
        {
            string id = string.IsNullOrWhiteSpace(pedido.StrOrdenCompraTercero) ? pedido.StrIdDocumento : pedido.StrOrdenCompraTercero;
            return new OrderReferenceType
            {
                ID = new IdentifierType { Value = id?.Trim() },
                IssueDate = pedido.DatFechaPedido
            };
        }

        /// <summary>The commercial discount of a line (GetAllowanceChargeDescuentosItems).</summary>
        private static void AddDiscountFromMovimiento(IFaceDoc doc, Merlin_Movimientos det, List<AllowanceChargeType> chargeTypes)
        {
            var c = new AllowanceChargeItemContext { doc = doc, det = det, chargeTypes = chargeTypes };
            GetAllowanceChargeDescuentosItems(ref c);
        }

        /// <summary>
        /// The moderator fee (copay) of a health invoice's line: the header's SaludValorCopago spread
        /// over the lines by their value, rounded to the document's digits, the remainder on the last
        /// line (the rule 004's CarteraFuncs spreads deductions by). Sent as an allowance. Other
        /// documents, or no copay, add nothing.
        /// </summary>
        private static void AddModeradorasFromMovimiento(IFaceDoc doc, Merlin_Movimientos det, List<AllowanceChargeType> chargeTypes)
        {
            decimal copago = doc.DocInfo.EncabezadoDoc.SaludValorCopago ?? 0;
            if (doc.TipoDocumento != FACE_TipoDocumento.FacturaSalud || copago <= 0)
                return;
            var lineas = doc.DocInfo.Detalle.Where(d => !(d.NumCantidad == 0 && d.NumValor == 0)).ToList();
            decimal total = lineas.Sum(s => s.NumValor);
            if (total == 0 || !lineas.Contains(det))
                return;
            decimal valor = lineas.Last() == det
                ? copago - lineas.Take(lineas.Count - 1).Sum(s => Math.Round(s.NumValor * copago / total, doc.DecimalDigits, MidpointRounding.AwayFromZero))
                : Math.Round(det.NumValor * copago / total, doc.DecimalDigits, MidpointRounding.AwayFromZero);
            if (valor == 0)
                return;
            chargeTypes.Add(new AllowanceChargeType
            {
                ID = new IdentifierType { Value = (++doc.AllowanceLineNumber).ToString() },
                ChargeIndicator = new IndicatorType { Value = false },
                AllowanceChargeReason = new List<TextType> { "Cuota moderadora / copago" },
                MultiplierFactorNumeric = det.NumValor == 0 ? 0 : Math.Round(valor / det.NumValor, 4),
                Amount = new AmountType { currencyID = doc.Currency, Value = valor },
                BaseAmount = new AmountType { currencyID = doc.Currency, Value = det.NumValor }
            });
        }

        /// <summary>
        /// A percentage tax of a line in local currency: its base converted at the document's TRM and
        /// the tax worked again on that base at its own rate, both rounded to the context's decimals.
        /// ConvertirDetalle then puts any rounding left over on the line's value.
        /// </summary>
        private static void ProcesarImpuesto(Merlin_Movimientos_Impuestos imp, ref ConversionContext c, Merlin_Movimientos det, Merlin_ConceptosFacturacion itemImp, decimal valorEsperado)
        {
            imp.NumValor = ParteEnteraAplicarTRM(imp.NumValor, ref c);
            imp.NumValorImpuesto = Math.Round(imp.NumValor * imp.NumTasa / 100, c.decimalPlaces);
            imp.BaseImpuestoMonedaLocal = imp.NumValor;
            imp.ValorImpuestoMonedaLocal = imp.NumValorImpuesto;
        }
        /// <summary>
        /// The time of day followed by the zone's UTC offset, as DIAN writes the document's time
        /// (HorFac): 10:53:10 in Bogotá gives "10:53:10-05:00".
        /// </summary>
        private static string HoraConZonaHoraria(DateTime fecha, string timeZone)
        {
            TimeSpan offset = TimeZoneInfo.FindSystemTimeZoneById(timeZone).GetUtcOffset(fecha);
            return fecha.ToString("HH:mm:ss", CultureInfo.InvariantCulture)
                + (offset < TimeSpan.Zero ? "-" : "+") + offset.ToString(@"hh\:mm", CultureInfo.InvariantCulture);
        }
    }
}
