/*
 * Computes the tax records of one document line: fixed-value and percentage taxes (with or without
 * commercial discount), sales and purchase eligibility checks, loading the taxes set up for an
 * item and module, currency rounding and final line totalization. The methods share state through
 * an InfoCalculoImpuesto object: they read the current tax, the calculation base and the line, and
 * write adjusted bases, discounts and tax values back into it and into the line. Later steps see
 * those changes. TotalizarRegistro works on the values left by the calculation methods: it rounds,
 * reconciles base plus taxes to an expected total, applies DiaSinIva, and then fills the unit and
 * transaction-currency values. AddImpuestoDirecto bypasses the calculation and sets a tax record
 * from the given figures.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Calcula un impuesto con un valor fijo.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="impuesto"></param>
        private static async Task CalculoValorFijoConDescuentos(InfoCalculoImpuesto info, IImpuestos impuesto)
        {
            // The fixed tax is the per-unit amount times the calculation quantity, and a typed
            // price of zero gives no tax. Example: 500 × 3 units = 1500.
            impuesto.NumValorImpuesto = info.Detalle.NumValorFacturacionDigitado == decimal.Zero
                ? decimal.Zero
                : info.ImpuestoActual.NumValorImpuesto * info.CantidadBaseCalculoImpuesto;
            // Fixed taxes carry no percentage base, so NumValor is zero and NumTasa holds the
            // fixed amount instead of a rate.
            impuesto.NumValor = decimal.Zero;
            impuesto.NumTasa = info.ImpuestoActual.NumValorImpuesto;
            
            // When the parameter BitNoCalcularImpuestosSobreObsequios is false, the gift tax is
            // the unit amount times the gift quantity. Example: 500 × 2 gifts = 1000.
            impuesto
                .NumValorImpuestoObsequios = await Cache.GetParmAsync<bool>("BitNoCalcularImpuestosSobreObsequios", info.Document.Context)
                    ? decimal.Zero
                    : info.ImpuestoActual.NumValorImpuesto*info.Detalle.NumCantidadObsequio;

            // The total discount rate is used as a fraction multiplied against the base.
            var porcDescto = GetTasaDescuentoTotal(info);
            var baseDescuento = info.ValorBaseCalculo;
            
            // Only the discount base is rounded to the currency here; the discount value below is
            // stored unrounded.
            info.Detalle.NumBaseDescuentoComercial = await AjustarAMoneda(info, baseDescuento);
            // When tax is included in the price, the sum of every tax already on the line is taken
            // off the base before the discount is applied. Example: base 10000, taxes 1500, rate
            // 0.1 gives 850. When tax is not included, 10000 × 0.1 gives 1000.
            info.Detalle.NumValorDescuentoComercial =
                info.ImpuestoIncluidoEnElPrecio
                    ? (info.ValorBaseCalculo - info.Detalle.Impuestos.Sum(s => s.NumValorImpuesto))*porcDescto
                    : info.ValorBaseCalculo*porcDescto;
        }

        /// <summary>
        /// calcula el impuesto con valor fijo sin descuentos
        /// </summary>
        /// <param name="info"></param>
        /// <param name="impuesto"></param>
        private static async Task CalculoValorFijoSinDescuentos(InfoCalculoImpuesto info, IImpuestos impuesto)
        {
            // An error is recorded when a price-included fixed tax exceeds the typed price, with
            // both amounts as message arguments. This method's own code still goes on to compute
            // the tax afterwards.
            info.Detalle.EstadoValidar.HandleError(
                info.ImpuestoIncluidoEnElPrecio &&
                info.ImpuestoActual.NumValorImpuesto > info.Detalle.NumValorFacturacionDigitado,
                Errors.IMPUESTOS_ItemImpuestoValorFijoConPrecioVentaMenor,
                new object[]
                {
                    info.Detalle.NumValorFacturacionDigitado,
                    info.ImpuestoActual.NumValorImpuesto
                },
                TipoInconsistencia.Error,
                null,
                true);

            impuesto.NumValorImpuesto = info.Detalle.NumValorFacturacionDigitado == decimal.Zero
                ? decimal.Zero
                : info.ImpuestoActual.NumValorImpuesto * info.CantidadBaseCalculoImpuesto;
            impuesto.NumValor = decimal.Zero;
            impuesto.NumTasa = info.ImpuestoActual.NumValorImpuesto;
            impuesto
                .NumValorImpuestoObsequios = await Cache.GetParmAsync<bool>("BitNoCalcularImpuestosSobreObsequios", info.Document.Context)
                    ? decimal.Zero
                    : info.ImpuestoActual.NumValorImpuesto*info.Detalle.NumCantidadObsequio;
        }

        /// <summary>
        /// Calcula un impuesto que se debe calcular por porcentaje
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private static async Task CalculoImpuestoPorcentaje(InfoCalculoImpuesto info)
        {
            // The record is fetched or created before the base check, so that a non-positive base
            // can remove it from the line.
            var impuesto = GetImpuestoDelRegistro(info);
            if (info.ValorBaseCalculo > decimal.Zero)
            {
                // The line's discount mode picks which variant runs.
                if (info.Detalle.ModoDescuento == ModoDescuento.SinDescuentos)
                    await CalculoPorcentajeSinDescuentos(info, impuesto);
                else
                    await CalculoPorcentajeConDescuentos(info, impuesto);
            }
            else info.Detalle.RemoveImpuesto(impuesto);
        }

        /// <summary>
        /// calcula impuesto por porcentaje sin descuentos
        /// </summary>
        /// <param name="info"></param>
        /// <param name="impuesto"></param>
        private static async Task CalculoPorcentajeSinDescuentos(
            InfoCalculoImpuesto info,
            IImpuestos impuesto)
        {
            // NumTasaImpuesto is a percentage, so 19 becomes 0.19.
            var tmpTasa = info.ImpuestoActual.NumTasaImpuesto/100;

            // For a price-included tax, the base is recovered by dividing by 1 + rate. Example:
            // 11900 / 1.19 = 10000, so the tax is 1900. When tax is not included, a base of 10000
            // gives a tax of 1900.
            var tmpBase = info.ImpuestoIncluidoEnElPrecio
                ? info.ValorBaseCalculo/(decimal.One + tmpTasa)
                : info.ValorBaseCalculo;

            var vlrImp = info.ImpuestoIncluidoEnElPrecio
                ? info.ValorBaseCalculo - tmpBase
                : info.ValorBaseCalculo*tmpTasa;

            // This mode ignores discounts, so the line base becomes the pre-tax amount and the
            // commercial discount is cleared. Each percentage tax computed on the line overwrites
            // the line's NumValor.
            impuesto.NumValor = tmpBase;
            impuesto.NumValorImpuesto = vlrImp;
            info.Detalle.NumValor = tmpBase;
            info.Detalle.NumValorDescuentoComercial = decimal.Zero;
            
            // The gift tax spreads the computed tax per calculation unit and multiplies by the
            // gift count. Example: 1900 over 2 units with 1 gift gives 950. When the parameter is
            // false, a zero calculation quantity throws DivideByZeroException.
            impuesto
                .NumValorImpuestoObsequios = await Cache.GetParmAsync<bool>("BitNoCalcularImpuestosSobreObsequios",info.Document.Context)
                    ? decimal.Zero
                    : impuesto.NumValorImpuesto / info.CantidadBaseCalculoImpuesto * info.Detalle.NumCantidadObsequio;
        }

        /// <summary>
        /// calcula impuesto por porcentaje con descuentos
        /// </summary>
        /// <param name="info"></param>
        /// <param name="impuesto"></param>
        private static async Task CalculoPorcentajeConDescuentos(
            InfoCalculoImpuesto info,
            IImpuestos impuesto)
        {
            var tmpTasa = info.ImpuestoActual.NumTasaImpuesto / 100;
            var tmpTasaDescto = GetTasaDescuentoTotal(info);

            // Tax is stripped first, then the discount is applied to the net base, and the tax is
            // recomputed on the discounted amount. Example: 11900 at 19% with a 10% discount gives
            // base 10000, discount 1000, net 9000 and tax 1710.
            if (info.ImpuestoIncluidoEnElPrecio)
            {
                var baseDescuento = info.ValorBaseCalculo / (decimal.One + tmpTasa);
                var valorDescuento = baseDescuento * tmpTasaDescto;
                var tmpBase = baseDescuento - valorDescuento;
                var vlrImp = tmpBase * tmpTasa;

                impuesto.NumValor = tmpBase;
                impuesto.NumValorImpuesto = vlrImp;
                info.Detalle.NumValor = tmpBase;
                // The results are written back for TotalizarRegistro. ValorBaseCalculo becomes the
                // pre-discount base without tax, and ValorBaseOriginal becomes the rounded net
                // plus tax (9000 + 1710 = 10710).
                info.Detalle.NumBaseDescuentoComercial = await AjustarAMoneda(info, baseDescuento);
                info.Detalle.NumValorDescuentoComercial = await AjustarAMoneda(info, valorDescuento);
                info.ValorDescuento = info.Detalle.NumValorDescuentoComercial;
                info.ValorBaseCalculo = baseDescuento;
                info.ValorBaseOriginal = await AjustarAMoneda(info, tmpBase + vlrImp);

            }
            else
            {

                // The discount applies directly to the given base, and ValorBaseOriginal holds
                // only the rounded net without tax. Example: 10000 with a 10% discount gives net
                // 9000, tax 1710 and ValorBaseOriginal 9000.
                var baseDescuento = info.ValorBaseCalculo;
                var valorDescuento = baseDescuento * tmpTasaDescto;
                var tmpBase = baseDescuento - valorDescuento;
                var vlrImp = tmpBase * tmpTasa;

                impuesto.NumValor = tmpBase;
                impuesto.NumValorImpuesto = vlrImp;
                info.Detalle.NumValor = tmpBase;
                info.ValorDescuento = valorDescuento;
                info.ValorBaseCalculo = baseDescuento;
                info.Detalle.NumBaseDescuentoComercial = await AjustarAMoneda(info, baseDescuento);
                info.Detalle.NumValorDescuentoComercial = await AjustarAMoneda(info, valorDescuento);
                info.ValorBaseOriginal = await AjustarAMoneda(info, tmpBase);
                // ValorDescuento ends up holding the currency-rounded discount, as in the
                // price-included branch.
                info.ValorDescuento = info.Detalle.NumValorDescuentoComercial;
            }

            impuesto
                .NumValorImpuestoObsequios = await Cache.GetParmAsync<bool>("BitNoCalcularImpuestosSobreObsequios",info.Document.Context)
                    ? decimal.Zero
                    : impuesto.NumValorImpuesto / info.CantidadBaseCalculoImpuesto * info.Detalle.NumCantidadObsequio;
        }





        /// <summary>
        /// obtiene los impuestos en un item
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="detalle"></param>
        private static async Task<List<InfoImpuesto>> GetImpuestosPorItemAsync(
            EngineDocument doc,
            IDetalleMovimiento detalle)
        {
            // The connection is cloned from the document context and disposed when the query
            // finishes.
            using (var dpCx = Cx.CloneOrDefault(doc.Context))
            {
                // For the item's concept, the query returns each linked tax concept with its rate,
                // tax-type flags, fixed amount and row version, restricted to the document's
                // module.
                const string cmd = @"SELECT ImpItm.NumIdConcepto, ImpItm.NumIdConcepto_Impuesto, Imp.NumTasaImpuesto, Imp.NumTasa2Impuesto, Timp.StrTipoBase, 
   Timp.BitTieneValorFijo, Timp.BitValorFijoParteDelPrecio, Timp.BitNoVerificarImpuestosTercero, ImpItm.NumValorImpuesto, 
   CAST(Imp.RowVer AS bigint) AS RowVer, Timp.BitNoVerificarImpuestosConceptoTrans, Timp.IntIdTipoImpuesto,    Timp.StrDescripcionTipoImpuesto, ImpMod.IntIdModulo FROM  Merlin_Impuestos_x_Concepto AS ImpItm WITH(nolock) INNER JOIN 
   Merlin_ConceptosFacturacion AS Imp WITH(nolock) ON ImpItm.NumIdConcepto_Impuesto = Imp.NumIdConcepto INNER JOIN 
   Merlin_ConceptosFacturacionTipoImpuesto AS Timp WITH(nolock) ON Imp.IntIdTipoImpuesto = Timp.IntIdTipoImpuesto INNER JOIN 
   Merlin_ConceptosFacturacion_ImpuestosXModulo AS ImpMod ON ImpItm.NumIdConcepto_Impuesto = ImpMod.NumIdConcepto 
WHERE(ImpItm.NumIdConcepto = @NumIdConcepto) AND(ImpMod.IntIdModulo = @IntIdModulo) ";
                
                // Sorting descending by BitTieneValorFijo puts fixed-value taxes ahead of
                // percentage ones. Among entries with the same flag, the order comes from the
                // query result.
                var imps = (await dpCx.QueryAsync<InfoImpuesto>(cmd, new
                {
                    NumIdConcepto = detalle.NumIdConcepto,
                    doc.Header.IntIdModulo
                }))
                    .OrderByDescending(o => o.BitTieneValorFijo).ToList();

                return imps;
            }
        }

        /// <summary>
        /// evalua que se pueda calcular el impuesto
        /// </summary>
        /// <param name="info"></param>
        private static async Task<bool> SePuedeCalcular(InfoCalculoImpuesto infoCalculo, InfoImpuesto info)
        {
            // A null tax is recorded as an argument error on the line.
            infoCalculo.Detalle.EstadoValidar.HandleError(
                info == null,
                Errors.IMPUESTOS_ArgumentosNoValidos);

            // The check reads the line's error state, so this error recorded earlier on the line
            // also blocks the calculation. Sales and purchases are checked separately, and any
            // other mode cannot calculate.
            if (!infoCalculo.Detalle.EstadoValidar.HasError(Errors.IMPUESTOS_ArgumentosNoValidos))
                switch (infoCalculo.Modo)
                {
                    case ModoCalculoImpuesto.Ventas:
                        return await SepuedeCalcularVentas(infoCalculo.Document, info);

                    case ModoCalculoImpuesto.Compras:
                        return SePuedeCalcularCompras(infoCalculo.Document, info, infoCalculo);

                    default:
                        return false;
                }

            return false;
        }

        private static bool SePuedeCalcularCompras(EngineDocument doc, InfoImpuesto info, InfoCalculoImpuesto infoCalculo)
        {
            // For purchases, the calculation is allowed unless the contract is tagged
            // TERCERO_SUSPENDIDO_FACTURACION, and the tax flag BitNoVerificarImpuestosTercero
            // overrides that tag. The other two terms are constants set to true, so the result
            // depends only on permitidoTercero.
            var permitidoTercero = info.BitNoVerificarImpuestosTercero ||
                                   !doc.Header.Merlin_Contratos.IsTagged(EvvaRexTags.TERCERO_SUSPENDIDO_FACTURACION, doc.Context);
            
            const bool permitidoCc = true;
            const bool tieneCentroCosto = true;
               
            return permitidoTercero && permitidoCc && tieneCentroCosto;
        }

        private static async Task<bool> SepuedeCalcularVentas(EngineDocument doc, InfoImpuesto info)
        {
            // For sales, both the company parameter and the transaction concept must allow the
            // calculation. The concept's BitNoCalcularImpuestos is ignored when the tax sets
            // BitNoVerificarImpuestosConceptoTrans.
            var permitidoEmpresa = !await Cache.GetParmAsync<bool>("BitNoCalcImpuestosVentas", doc.Context);
            var permitidoConceptoTrans = info.BitNoVerificarImpuestosConceptoTrans ||
                                         !doc.Header.Merlin_ConceptosTransaccionales.BitNoCalcularImpuestos;

            return permitidoConceptoTrans && permitidoEmpresa;
        }

        private static IImpuestos GetImpuestoDelRegistro(
            InfoCalculoImpuesto infoCalculo)
        {
            // An existing record for the same tax concept is reused; otherwise the line is asked
            // for a new one. Recalculating then updates that record instead of looking up a second
            // match.
            infoCalculo.Detalle.Impuestos = infoCalculo.Detalle.Impuestos ?? new List<IImpuestos>();
            var impuesto = infoCalculo
                .Detalle.Impuestos.Where(x => x.NumIdConcepto_Impuesto == infoCalculo.ImpuestoActual.NumIdConcepto_Impuesto)
                .FirstOrDefault();

            var result = impuesto ?? infoCalculo.Detalle.NewImpuesto();
            // The type, id and percentage rate are copied from the current tax. The fixed-value
            // methods later overwrite NumTasa with the fixed amount.
            result.TipoImpuesto = (TiposDeImpuestos) infoCalculo.ImpuestoActual.IntIdTipoImpuesto;
            result.NumIdConcepto_Impuesto = infoCalculo.ImpuestoActual.NumIdConcepto_Impuesto;
            result.NumTasa = infoCalculo.ImpuestoActual.NumTasaImpuesto;
            return result;
        }

        private static async Task AjustarBaseDespuesDeAplicarImpoconsumo(InfoCalculoImpuesto info)
        {
            // The base is reduced by the fixed amount times the quantity. For sales with tax type
            // id 2, this happens only when tax is included and the parameter
            // ImpoConsumoLicoresAfectaBaseIvaEnVentas is true; in every other case it happens
            // whenever tax is included. Example: 12000 − 500 × 2 = 11000.
            info.ValorBaseCalculo -=
                info.Modo == ModoCalculoImpuesto.Ventas && info.ImpuestoActual.IntIdTipoImpuesto == 2
                    ? (info.ImpuestoIncluidoEnElPrecio &&
                       await Cache.GetParmAsync<bool>("ImpoConsumoLicoresAfectaBaseIvaEnVentas", info.Document.Context)
                        ? info.ImpuestoActual.NumValorImpuesto*info.CantidadBaseCalculoImpuesto
                        : decimal.Zero)
                    : info.ImpuestoIncluidoEnElPrecio
                        ? info.ImpuestoActual.NumValorImpuesto*info.CantidadBaseCalculoImpuesto
                        : decimal.Zero;
        }





        private static async Task<decimal> AjustarAMoneda(InfoCalculoImpuesto info, decimal valor)
        {

            // Imported lines keep their values unrounded.
            if (info.Detalle.Importado)
                return valor;

            var moneda = await Cache.GetAsync<Merlin_Monedas>(info.Document.Header.IntIdmoneda, info.Document.Context);
            decimal valorAjustado;
            // The currency's rounding function name is trimmed and upper-cased before matching,
            // and unknown names leave the value unchanged.
            switch (moneda.StrFuncionredondeo.Trim().ToUpper())
            {
                case "ROUND":
                    // Math.Round with IntPlazasDecimales places uses banker's rounding by default,
                    // so 2.345 at two places gives 2.34.
                    valorAjustado = Math.Round(valor, (int)moneda.IntPlazasDecimales);
                    break;
                case "CEILING":
                    // CEILING and FLOOR ignore the decimal places and go to whole numbers: 1234.5
                    // becomes 1235 or 1234.
                    valorAjustado = Math.Ceiling(valor);
                    break;
                case "FLOOR":
                    valorAjustado = Math.Floor(valor);
                    break;
                default:
                    valorAjustado = valor;
                    break;
            }

            return valorAjustado;
        }

        
        private static async Task TotalizarRegistro(InfoCalculoImpuesto info)
        {

            // Gift taxes are rounded as a sum, while total taxes stay unrounded.
            decimal impuestosObsequios = await AjustarAMoneda(info, 
             info.Detalle.Impuestos.Sum(s => s.NumValorImpuestoObsequios));

            decimal impuestosTotales = info.Detalle.Impuestos.Sum(s => s.NumValorImpuesto);          

            // The expected total is the line base plus taxes when discounts apply. Without
            // discounts, it is ValorBaseOriginal plus gift taxes when tax is included, or plus all
            // taxes otherwise. Example: 10000 + 1900 = 11900.
            decimal valorFinalEsperado = info.Detalle.ModoDescuento != ModoDescuento.SinDescuentos
                        ? await AjustarAMoneda(info, info.Detalle.NumValor + info.Detalle.Impuestos.Sum(s => s.NumValorImpuesto))
                        : await AjustarAMoneda(info, info.ImpuestoIncluidoEnElPrecio
                            ? info.ValorBaseOriginal + impuestosObsequios
                            : info.ValorBaseOriginal + impuestosTotales);



            // When tax is included, a fixed tax exists and a discount exists, the fixed total is
            // added back into the base. Otherwise, an included tax gives original − taxes + gift
            // taxes (11900 − 1900 = 10000), and a non-included tax keeps the original.
            info.Detalle.NumValor =

                  info.ImpuestoIncluidoEnElPrecio 

                &&

                // Valor calculado para impuestos Impo consumo
                // Este es sumado entre el precio cuando lo trae
                  info.TotalImpuestoValorFijo  > decimal.Zero

                &&

                // Si no trae descuento no debe sumar "VlrDesc". (backward compatibility.)
                  info.Detalle.NumValorDescuentoComercial > decimal.Zero

                ? await AjustarAMoneda(info,
                    info.ValorBaseOriginal - impuestosTotales
                    + impuestosObsequios + info.TotalImpuestoValorFijo)
                        
                : await AjustarAMoneda(info,
                    info.ImpuestoIncluidoEnElPrecio
                        ? info.ValorBaseOriginal - impuestosTotales + impuestosObsequios
                        : info.ValorBaseOriginal);


            info.Detalle.Impuestos.ToList().ForEach(impuesto => {});
                

            //cuadre de base + impuestos
            decimal valorTotalAplicado = info.Detalle.NumValor + info.Detalle.Impuestos.Sum(s => s.NumValorImpuesto);
            // The rounding gap is put on the last tax so that base plus taxes equals the expected
            // total. Example: 11900 − (10000 + 1899.6) = 0.4 is added.
            decimal diferencia = valorFinalEsperado - valorTotalAplicado;

            var ultimoImpuesto = info.Detalle.Impuestos.LastOrDefault();
            // A line with no tax records gets no adjustment.
            if (ultimoImpuesto != null)
            {
                ultimoImpuesto.NumValorImpuesto += diferencia;
            }




            #region Aplicacion dias sin IVA
            // DiaSinIva runs after the reconciliation, so it works on the squared-up values.
            await DiaSinIva(info.Document, info.Detalle);
            #endregion


            
            
            // The unit price is the base divided by quantity, and a zero or negative quantity
            // divides by 1.
            info.Detalle.NumValorFacturacion = info.Detalle.NumValor / 
                (info.Detalle.NumCantidad > decimal.Zero ? info.Detalle.NumCantidad : decimal.One);


            // The transaction-currency value multiplies the base by the header's NumValorTrm.
            info.Detalle.NumValorMonedaTrans = info.Detalle.NumValor * info.Document.Header.NumValorTrm;



            // The tax total is recomputed after the reconciliation and DiaSinIva, before the
            // notification and cost processing.
            info.Detalle.ValorTotalImpuestos = info.Detalle.Impuestos.Sum(s => s.NumValorImpuesto);
            await notificarCalculo(info);

           
            await ProcesarCosto(info.Document, info.Detalle, false);
        }            



        /// <summary>
        /// Funcion que te permite meter un impuesto directamente
        /// </summary>
        public static async Task AddImpuestoDirecto(EngineDocument doc, IDetalleMovimiento det, decimal idImpuesto, decimal tasa, decimal baseImp, decimal valor)
        {
            // The connection is only used to load the tax item.
            using (var dpCx = Cx.Clone(doc.Context))
            {
                // The figures are stored as given, with no rate calculation or currency rounding.
                IImpuestos impuesto = det.NewImpuesto();
                impuesto.NumIdConcepto_Impuesto = idImpuesto;  
                impuesto.NumTasa = tasa;
                impuesto.NumValor = baseImp;
                impuesto.NumValorImpuesto = valor;
                impuesto.StrIdDocumento = doc.Header.StrIdDocumento;
                impuesto.Merlin_ConceptosFacturacion_Impuesto = await ItemFuncs.GetItemAsync(idImpuesto, dpCx);

                // The type comes from the item's IntIdTipoImpuesto, and a null value throws
                // InvalidOperationException.
                impuesto.TipoImpuesto =
                    (TiposDeImpuestos) impuesto.Merlin_ConceptosFacturacion_Impuesto.IntIdTipoImpuesto.Value;

                det.ValorTotalImpuestos = det.Impuestos.Sum(s => s.NumValorImpuesto);

                // These detail fields are queued so the document refreshes them after the direct
                // change.
                doc.AddToRefreshDetailList(nameof(det.NumCantidadDigitada));
                doc.AddToRefreshDetailList(nameof(det.NumValorFacturacionDigitado));
                doc.AddToRefreshDetailList(nameof(det.ValorTotalImpuestos));
                doc.AddToRefreshDetailList(nameof(det.NumValorDescuentoComercial));
                doc.AddToRefreshDetailList(nameof(det.NumPorcentajeDescuento));
                doc.AddToRefreshDetailList(nameof(det.NumCantidadObsequio));
            }

        }
    }
}
