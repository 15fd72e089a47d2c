/*
 * Handles withholding taxes (retenciones) and related accounting steps for engine documents. It
 * cancels the order behind documents that reference a partial settlement, sets the debit/credit
 * nature of withholding returns, and applies withholdings that users enter by hand on a detail
 * line. CalcularRetenciones drives automatic calculation: product-oriented withholdings run first,
 * then third-party-oriented ones. A flag passes between the two stages so the highest-rate method
 * is not repeated. Portfolio totals are recomputed and withholdings refreshed afterwards. Database
 * work runs on a clone of the document's DapperContext, and static module lists choose between
 * return-specific logic and the generic checks.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    using MetodoCalculoRetenciones = EvvaRex.Modelos.Shared.Enums.MetodoCalculoRetenciones;
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Looks up documents that reference this one by its id. Only the first one found is used:
        /// its order header is loaded and the CancelarPedido action runs on it. With no referencing
        /// documents, nothing happens.
        /// </summary>
        public static async Task AjustarEstadoLiquidacionParcialTiempo(Engine.EngineDocument doc)
        {
            // Work runs on a clone of the document context, which is disposed when the block ends.
            using (DapperContext dpCx = Cx.Clone(doc.Context))
            {
                var docsQuereferencian = await GetDocsQueReferencianAsync(doc.Header.StrIdDocumento, dpCx);
                if (docsQuereferencian.Count > 0)
                {
                    var cotizacion = await GetDoumentHeaderPedidoAuxAsync(docsQuereferencian.First().DocumentoQueReferencia, dpCx);
                    await Demanda.DemandaFuncs.EjecutarAccionAsync(Acciones.CancelarPedido, cotizacion, null, dpCx);
                }

            }
        }

        /// <summary>
        /// Static and shared by every call. Modules listed here treat detail lines as withholding
        /// returns, so their nature and amount come from the return logic below.
        /// </summary>
        static List<Modules> ModulosAfectadosDevRetenciones { get; set; }

        public static void ValidarNaturalezaDevolucionRetenciones(Engine.EngineDocument doc, IDetalleMovimiento detalle)
        {
            if (ModulosAfectadosDevRetenciones.Contains(doc.Config.Module))
            {
                // In return modules the nature comes only from the module, not from the movement
                // itself.
                detalle.StrIdCr_Db = GetNaturaleza(doc.Config.Module, detalle);
            }
            else
            {
                NaturalezaDelMovimiento(doc, detalle);
            }
        }

        /// <summary>
        /// Sales, rental and credit-note modules map to "D"; purchase and debit-note modules map to
        /// "C". Any other module records a validation error on the item and falls through to an
        /// empty string.
        /// </summary>
        private static string GetNaturaleza(Modules module, Modelos.Shared.Base.IValidable validable)
        {
            switch (module)
            {
                case Modules.ModificacionDocumentoVenta: return "D";
                case Modules.ModificacionDocumentoCompra: return "C";
                case Modules.ModificacionDocumentoAlquiler: return "D"; //alquiler 

                case Modules.AnulacionDocumentoVenta: return "D";
                case Modules.AnulacionDocumentoCompra: return "C";

                case Modules.NotasCredito: return "D";

                case Modules.NotasDebito: return "C";
                case Modules.ModificacionNotaDebito: return "C";
                default:
                    validable.HandleError(true, Modelos.Shared.Base.Errors.GENERAL_DocumentoNaturalezaNoValidaRetencionEnDevoluciones);
                    break;
            }

            return string.Empty;
        }

        static List<Modules> ModulosControlaTopeDevRete { get; set; }

        /// <summary>
        /// In return modules the returned withholding value is checked by the calculation routine;
        /// every other module gets the ordinary quantity check.
        /// </summary>
        public static async Task VerificarValorDevolucionRetencionNotaAsync(Engine.EngineDocument doc, IDetalleMovimiento detalle)
        {
            if (ModulosAfectadosDevRetenciones.Contains(doc.Config.Module))
            {
                await VerificarValorDevolucionRetencion_Calc(doc, detalle);
            }
            else
            {
                ValidarCantidad(doc, detalle);
            }
        }

        #region retenciones manuales
        /// <summary>
        /// Aplica una retencion en detalle, AGREGANDOLA EN EL DETALLE com si fuera un movimiento manual
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="det"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task AplicarRetencionManualAsync(Engine.EngineDocument doc, MovimientoBase det, DapperContext context, string campo)
        {
            // A header with functional errors marks the detail with an error, and the method stops
            // so no withholding is posted on an inconsistent document.
            det.HandleError(doc.TieneErroresFuncionales(), Modelos.Shared.Base.Errors.DOCUMENTO_NoSePuedeGuardarDetalleInconsistenciasEnc);

            if (doc.TieneErroresFuncionales())
            {
                return;
            }
            
            using (DapperContext dpCx = Cx.Clone(context))
            {
                Merlin_ConceptosFacturacion rete = await Items.ItemFuncs.GetRetencionInfoAsync(det.NumIdConcepto, dpCx);
                // If the detail's concept has no withholding type loaded, it is filled from the
                // freshly read withholding info. If that info is null, it stays null.
                if (det.Merlin_ConceptosFacturacion != null
                    && det.Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_Retenciones_Tipos == null)
                {
                    det.Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_Retenciones_Tipos = rete?.Merlin_ConceptosFacturacion_Retenciones_Tipos;
                }

                //parametros de calculo, si es valorFijo
                bool valorManual = false;
                ParametrosCalculoRetencion parms;
                // campo names the field the user just edited, and it decides where base and rate
                // come from. Edits to any other field leave the document unchanged.
                switch (campo)
                {
                    case nameof(Merlin_Movimientos.NumValorFacturacionDigitado):
                        // Both quantity and typed rate must have values here, because .Value on an
                        // empty nullable throws.
                        parms = new ParametrosCalculoRetencion { Base = det.NumCantidadDigitada.Value, Tasa = det.NumValorFacturacionDigitado.Value };
                        break;
                    case nameof(Merlin_Movimientos.NumIdConcepto):
                        // Choosing a concept takes base and rate from the concept's calculation
                        // method instead of the typed values.
                        parms = GetParametros(rete, doc);
                        break;
                    case nameof(Merlin_Movimientos.NumCantidadDigitada):
                        // Editing the quantity alone tolerates a missing typed rate, which becomes
                        // 0.
                        parms = new ParametrosCalculoRetencion { Base = det.NumCantidadDigitada.Value, Tasa = det.NumValorFacturacionDigitado.GetValueOrDefault() };
                        break;
                    case nameof(Merlin_Movimientos.NumValor):
                        // A typed amount is turned back into a percentage rate over the typed
                        // base. For example, amount 190 on quantity 1000 gives 190/1000*100 =
                        // 19.00. A zero quantity makes the decimal division throw.
                        parms = new ParametrosCalculoRetencion { Base = det.NumCantidadDigitada.Value, Tasa = Math.Round(det.NumValor / det.NumCantidadDigitada.Value * 100, 2) };
                        valorManual = true;
                        break;
                    default: return;
                }
                // The same detail is passed both as the validated item and as the movement that
                // receives the withholding. valorManual marks that the amount was typed rather
                // than derived.
                await AsentarRetencion(doc, parms.Base, parms.Tasa, dpCx, det, det, valorManual);

                //para actualizar totales antes de salvar docuemnto
                await Cartera.CarteraFuncs.AplicarDocumentoEnCarteraAsync(doc);
            }
        }

        /// <summary>
        /// Expects rete and its withholding type to be loaded. The highest-rate method uses the net
        /// local-currency base, and common-regime VAT withholding uses the document's tax total.
        /// Any other method returns the parameters with nothing set.
        /// </summary>
        private static ParametrosCalculoRetencion GetParametros(Merlin_ConceptosFacturacion rete, Engine.EngineDocument doc)
        {
            var parms = new ParametrosCalculoRetencion();
            switch ((MetodoCalculoRetenciones)rete.Merlin_ConceptosFacturacion_Retenciones_Tipos.IntMetodoCalculo)
            {
                case MetodoCalculoRetenciones.TasaMayorXProductoDocumento:
                    parms = new ParametrosCalculoRetencion { Tasa = TasaXAplicar(rete, doc.Header.Merlin_Contratos), Base = GetBaseMonedaLocal(doc) };
                    break;
                case MetodoCalculoRetenciones.ReteIvaRegimenComun:
                    parms = new ParametrosCalculoRetencion { Tasa = TasaXAplicar(rete, doc.Header.Merlin_Contratos), Base = doc.Totals.ValorImpuestos };
                    break;
            }
            return parms;
        }
        #endregion

        #region retenciones v2
        /// <summary>
        /// Calcula las retenciones aplicables y los montos de cada una en el documento
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="detalle"></param>
        /// <returns></returns>
        public static async Task CalcularRetenciones(Engine.EngineDocument doc, IDetalleMovimiento detalle)
        {
            // Runs only when the module enables withholding calculation and at least one detail
            // line has a billing concept.
            if (doc.Header.Merlin_Modulos.BitDocMgr_CalcRetenciones
                && doc.Detail.Where(x => x.Merlin_ConceptosFacturacion != null).Count() > 0)
            {
                // Ocupado stays true for the whole calculation and is set back to false once
                // totals and withholdings are refreshed.
                doc.Ocupado = true;
                // The returned flag tells the third-party stage whether the highest-rate breakdown
                // already ran.
                bool MetodoMayorTasaProcesado = await CalcularOrientadasAlProducto(doc);
                await CalcularOrientadasAlTercero(doc, MetodoMayorTasaProcesado);

                await Cartera.CarteraFuncs.AplicarDocumentoEnCarteraAsync(doc);
                RefreshRetenciones(doc);
                doc.Ocupado = false;
            }
        }

        /// <summary>
        /// Groups the candidate withholdings by type and applies each type's calculation method,
        /// read from the cache. It returns whether the last type processed ran the highest-rate
        /// method.
        /// </summary>
        static async Task<bool> CalcularOrientadasAlProducto(Engine.EngineDocument doc)
        {
            #region clasficicacion y ordenamiento
            //a este punto las retenciones aplicables validadas en clase validacionesConceptosFacturacion
            //las aplicable son solo las que tiene el NumIdConceptoComplementario sea el mismo que el del concepto padre
            List<Merlin_ConceptosFacturacion> ReteCandidatas = await RetencionesAplicables(doc);
            bool MetodoMayorTasaProcesado = false;

            if (doc.Config.ModoProcesamiento == ModoProcesamiento.Forma)
                await TotalizarDocumentoInteractivo(doc); //solo ejecutar en modos interactivos, por consumo de recursos en lotes

            //calculo depende de técnica aplicada       
            List<short?> TiposRete = ReteCandidatas
                .GroupBy(el => new { el.IntIdTipoRetencion })
                .Select(e => e.First().IntIdTipoRetencion).ToList();
            #endregion

            // Each distinct withholding type is processed once, in the order it first appears
            // among the candidates.
            foreach (short? TipoRete in TiposRete)
            {
                #region obtencion de retenciones
                List<Merlin_ConceptosFacturacion> ReteAplicables =
                    ReteCandidatas.Where(x => x.IntIdTipoRetencion == TipoRete)
                                  .ToList();
                #endregion

                #region evalucion del metodo de retención aplicable
                int MetodoCalculo = (await CacheInfo.Cache.GetAsync<Merlin_ConceptosFacturacion_Retenciones_Tipos>(TipoRete, doc.Context)).IntMetodoCalculo;
                // The flag is reset for every type, so only the last type's result is returned.
                // For example, with a highest-rate type followed by a VAT type, the method returns
                // false.
                MetodoMayorTasaProcesado = false;

                foreach (Merlin_ConceptosFacturacion Retencion in ReteAplicables)
                {
                    switch (MetodoCalculo)
                    {
                        case (int)MetodoCalculoRetenciones.TasaMayorXProductoDocumento:
                            var ReteAplicanbesMetodo = ReteAplicables.Where(x => x.Merlin_ConceptosFacturacion_Retenciones_Tipos.IntMetodoCalculo == (int)MetodoCalculoRetenciones.TasaMayorXProductoDocumento).ToList();
                            // The highest-rate method works on the whole group at once, so it runs
                            // for the first candidate only and the rest of the loop skips it.
                            if (!MetodoMayorTasaProcesado)
                            {
                                MetodoMayorTasaProcesado = true;
                                await MetodoCalculoReteFuenteMayorTasa(ReteAplicanbesMetodo, doc);
                            }
                            break;
                        case (int)MetodoCalculoRetenciones.ReteIvaRegimenComun: await MetodoCalculoReteIvaMayorTasa(Retencion, doc); break;
                        case (int)MetodoCalculoRetenciones.RetefteIvaIcaRegimenSimplificado: await MetodoCalculoReteIvaRegimenSimplificado(Retencion, doc); break;
                        case (int)MetodoCalculoRetenciones.Fng: await CalculoRetencioneFNG(Retencion, doc); break;
                        // An unknown method throws and aborts the whole calculation.
                        default: throw new NotImplementedException($"Tipo de retención {Retencion.StrDescripcionConcepto}, no implementada.");
                    }
                }
                #endregion
            }
            return MetodoMayorTasaProcesado;
        }

        /// <summary>
        /// Gathers withholdings driven by the counterparty rather than by products. On purchase
        /// documents the types come from a query joining company, third-party and withholding-type
        /// settings. Otherwise they come from the document's precomputed applicable types.
        /// </summary>
        static async Task<bool> CalcularOrientadasAlTercero(Engine.EngineDocument doc, bool MetodoMayorTasaProcesado)
        {
            List<Merlin_ConceptosFacturacion> retesTercero = new List<Merlin_ConceptosFacturacion>();
            if (doc.Header.Merlin_Modulos.BitAplicaCompras)
            {
                using(DapperContext dpCx = Cx.Clone(doc.Context))
                {
                    string cmd = 
                        @"SELECT E.IntIdTipoRetencion    FROM   Merlin_ParametrosEmpresa_Tipos_de_retencion AS E INNER JOIN    
                                                              Merlin_Terceros_Tipos_de_Retencion AS T ON E.IntIdTipoRetencion = T.IntIdTipoRetencion INNER JOIN        
                                                              Merlin_ConceptosFacturacion_Retenciones_Tipos AS TR ON E.IntIdTipoRetencion = TR.IntIdTipoRetencion    
                           WHERE(T.NumIdTercero = @NumIdTercero ) AND(T.BitTerceroProveedor = 1) AND (TR.BitOrientadaAlTercero = 1) ";


                    // The contract id is used as the third-party id, and only types where that
                    // party is a supplier and the type is third-party oriented are returned.
                    var tiposTercero = dpCx.Query<short>(cmd, new { NumIdTercero = doc.Header.Merlin_Contratos.NumIdContrato }).ToList();

                    retesTercero = await GetRetencionesPorTipoAsync(tiposTercero, false, true, doc.Context);
                }
            }
            else
            {
                // Outside purchases, types must apply to suppliers but not be flagged as
                // third-party supplier types, and they are searched among sales withholdings.
                var tiposTercero = doc.InfoRetenciones.TiposDeRetencionAplicables.Where(t => t.BitAplicaProveedor && !t.BitTerceroProveedor).Select(s => s.IntIdTipoRetencion).ToList();
                retesTercero = await GetRetencionesPorTipoAsync(tiposTercero, true, false, doc.Context);
            }
            

            foreach (var Retencion in retesTercero)
            {
                int MetodoCalculo = Retencion.Merlin_ConceptosFacturacion_Retenciones_Tipos.IntMetodoCalculo;

                // There is no default branch here, so unknown methods are skipped silently, unlike
                // in the product stage.
                switch (MetodoCalculo)
                {
                    case (int)MetodoCalculoRetenciones.TasaMayorXProductoDocumento:

                        //---------------- tasa mayor x documento crea el desgloce de las retenciones pertinentes, por eso se hace en formulario separado
                        var ReteAplicanbesMetodo = retesTercero.Where(x => x.Merlin_ConceptosFacturacion_Retenciones_Tipos.IntMetodoCalculo == (int)MetodoCalculoRetenciones.TasaMayorXProductoDocumento).ToList();
                        // If the product stage's last type already ran the highest-rate breakdown,
                        // it is not repeated here.
                        if (!MetodoMayorTasaProcesado)
                        {
                            MetodoMayorTasaProcesado = true;
                            await MetodoCalculoReteFuenteMayorTasa(ReteAplicanbesMetodo, doc);
                        }
                        break;

                    case (int)MetodoCalculoRetenciones.ReteIvaRegimenComun: 
                        await MetodoCalculoReteIvaMayorTasa(Retencion, doc); 
                        break;

                    case (int)MetodoCalculoRetenciones.RetefteIvaIcaRegimenSimplificado: 
                        await MetodoCalculoReteIvaRegimenSimplificado(Retencion, doc); 
                        break;
                    
                    case (int)MetodoCalculoRetenciones.Fng:
                        await CalculoRetencioneFNG(Retencion, doc); 
                        break;

                }
            }

            return MetodoMayorTasaProcesado;
        }

        /// <summary>
        /// An empty type list returns at once, which avoids building an empty "in()" clause. When
        /// ventas or compras is set, the matching flag filter is added; both can apply together.
        /// </summary>
        public static async Task<List<Merlin_ConceptosFacturacion>> GetRetencionesPorTipoAsync(List<short> tiposRete, bool ventas, bool compras, DapperContext context)
        {
            if (tiposRete.Count == 0) return new List<Merlin_ConceptosFacturacion>();

            using (DapperContext dpCx = Cx.Clone(context))
            {
                string cmd = $@"
select 
    rte.*, '_SplitPoint_' as _SplitPoint_ ,
    tip.*
    from Merlin_ConceptosFacturacion as rte 
        left outer join Merlin_ConceptosFacturacion_Retenciones_Tipos as tip on tip.IntIdTipoRetencion = rte.IntIdTipoRetencion
    where BitEsretencion = 1 
        and rte.IntIdTipoRetencion in({tiposRete.NumberListToString()})
";
                if (ventas) { cmd += " and rte.BitImpuestoVentas = 1 "; }
                if (compras) { cmd += " and rte.BitImpuestoCompras = 1 "; }

                // Dapper splits each row at the _SplitPoint_ marker column and attaches the
                // withholding type to its concept. Because of the left join, the type can be null.
                var rtes = await dpCx.QueryAsync(cmd,
                    new Type[]
                    {
                        typeof(Merlin_ConceptosFacturacion),
                        typeof(Merlin_ConceptosFacturacion_Retenciones_Tipos)
                    },
                    objs =>
                    {
                        var rte = (Merlin_ConceptosFacturacion)objs[0];
                        rte.Merlin_ConceptosFacturacion_Retenciones_Tipos = (Merlin_ConceptosFacturacion_Retenciones_Tipos)objs[1];
                        return rte;
                    },
                    null, null, true, "_SplitPoint_");
                return rtes.ToList();
            }
        }

        /// <summary>
        /// Finds detail lines whose concept lists this withholding and adds up their optional
        /// quantity as the head count. Nulls are skipped by the sum, and all-null gives 0.
        /// </summary>
        public static async Task CalculoRetencioneFNG(Merlin_ConceptosFacturacion RetencionCandidata, Engine.EngineDocument doc)
        {
            var movs = doc.Detail.Where(x => x.Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_RetencionesXConcepto.Any(y => y.NumIdConcepto_Retencion == RetencionCandidata.NumIdConcepto)).ToList();
            if (movs.Count() > 0)
            {
                decimal CantidadCabezas = movs.Sum(x => x.NumCantidad_Opc).Value;
                //calculo por fijo
                if (RetencionCandidata.Merlin_ConceptosFacturacion_Retenciones_Tipos.RetencionConValorFijo)
                {
                    await AgregarRetencionValorFijo(doc, RetencionCandidata, CantidadCabezas);
                }
                else //calculo tasa sbre el valor
                {
                    await AgregarRetencion(doc, RetencionCandidata, CantidadCabezas, RetencionCandidata.NumTasaImpuesto, doc.Context);
                }
            }
        }

        /// <summary>
        /// Converts the net base to local currency with the header exchange rate. For example, 850
        /// at a rate of 4000 gives 3,400,000.
        /// </summary>
        public static decimal GetBaseMonedaLocal(Engine.EngineDocument doc)
        {
            return GetBaseMonedaTransaccion(doc) * doc.Header.NumValorTrm;
        }

        public static decimal GetBaseMonedaTransaccion(Engine.EngineDocument doc)
        {
            // Net item value after commercial discounts and deductions. For example, items 1000
            // minus discounts 100 minus deductions 50 gives 850.
            return doc.Totals.ValorItems - doc.Totals.ValorDescuentosComerciales - doc.Totals.ValorDeducciones;
        }

        static async Task MetodoCalculoReteIvaMayorTasa(Merlin_ConceptosFacturacion Retencion, Engine.EngineDocument doc)
        {
            // If the party's matching withholding type is marked to ignore the base, the minimum
            // threshold becomes 0 and always passes. No matching type counts as false.
            bool TerceroIgnoraBase = doc.InfoRetenciones.TiposDeRetencionAplicables.Where(t => t.IntIdTipoRetencion == Retencion.IntIdTipoRetencion).Select(t => t.BitNoAplicaBase).FirstOrDefault();
            var Base = TerceroIgnoraBase ? 0 : Retencion.NumBaseImpuesto.Value; //Obtiene la base minima para aplicar la retevalor
            // The threshold is compared against the net local-currency item base, but the
            // withholding itself is computed on the tax total. For example, a base of 3,400,000
            // over a threshold of 1,000,000 with taxes of 646,000 applies the rate to 646,000.
            if (GetBaseMonedaLocal(doc) >= Base)
            {
                decimal Tasa = TasaXAplicar(Retencion, doc.Header.Merlin_Contratos);
                decimal BaseCalculo = doc.Totals.ValorImpuestos;
                // A document with no taxes gets no VAT withholding line.
                if (BaseCalculo > 0)
                    await AgregarRetencion(doc, Retencion, BaseCalculo, Tasa, doc.Context);
            }
        }
        #endregion

    }
}
