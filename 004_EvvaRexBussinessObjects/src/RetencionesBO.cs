/*
 * Calculates withholding (retention) entries for billing documents. The two async overloads build
 * a preview of a single retention: its base, its percentage or fixed value, and a rounded amount.
 * One works from a list of movement details and the other from a portfolio balance row. The
 * overload that takes a DocumentsBO adds retention lines to that manager in two passes. The first
 * pass uses retention concepts linked to the document's items. The second uses retention types
 * oriented to the third party, and a shared flag stops the highest-rate ReteFuente from being
 * added in the second pass once the first pass has added one. The private helpers choose the rate
 * from declarant status, and NaturalezaRetencion sets the side ("D"/"C") of each generated line.
 */
using Dapper;
using DapperExtensions;
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects
{
    public class RetencionesBO
    {
        /// <summary>
        /// Context used by the document-level pass to look up calculation methods, third-party
        /// types and retention concepts.
        /// </summary>
        public EvvaRexEntities Db { get; set; }

        public RetencionesBO(EvvaRexEntities dbContext)
        {
            Db = dbContext;
        }


        /// <summary>
        /// Returns a preview and adds nothing to any document. A calculation method outside the
        /// three handled cases leaves base, percentage and result at zero.
        /// </summary>
        public async Task<ResultadoRetencionManual> CalcularRetenciones(List<IDetalleMovimiento> movimiento, IDetalleMovimiento DetalleMov)
        {
            ResultadoRetencionManual Resultado = new ResultadoRetencionManual();
            Resultado.EstadoValidar = new EstadoProceso(movimiento);
            // Only non-retention lines whose concept has IntTipoEspecialItem 1 count toward the
            // ReteFuente base.
            decimal vlrItems = movimiento.Where(x => x.Merlin_ConceptosFacturacion.BitEsretencion == false && x.Merlin_ConceptosFacturacion.IntTipoEspecialItem == 1).Sum(s => s.NumValor); // Valor Items sujetos a Retención
            decimal vlrDesc = movimiento.Where(x => x.Merlin_ConceptosFacturacion.BitEsretencion == false && x.Merlin_ConceptosFacturacion.IntTipoEspecialItem != 1).Sum(s => s.NumValor);// Valor de los Descuentos
            decimal vlrImpuestos = movimiento.Sum(s => s.ValorTotalImpuestos);
            decimal Base = 0;
            decimal Porcentaje = 0;
            decimal ValorRetencion = 0;

            var item = DetalleMov.Merlin_ConceptosFacturacion;
            var metodo = (MetodoCalculoRetenciones)item.Merlin_ConceptosFacturacion_Retenciones_Tipos.IntMetodoCalculo;
            switch (metodo)
            {
                case MetodoCalculoRetenciones.CalculoReteFuenteMayorTasa:
                    // The rate is divided by 100 to compute the amount, then restored to the raw
                    // percentage for reporting. Example: rate 2.5 on a base of 1,000,000 gives
                    // 25,000.
                    Porcentaje = item.NumTasaImpuesto / 100;
                    Base = vlrItems;
                    ValorRetencion = Base * Porcentaje;
                    Porcentaje = item.NumTasaImpuesto;
                    break;
                case MetodoCalculoRetenciones.CalculoReteIvaMayorTasa:
                    Porcentaje = item.NumTasaImpuesto / 100;
                    // The base is the document's IVA plus IVA AIU total, read by the first
                    // movement's document id, so the list must not be empty here.
                    Base = await Modelos.DataRepository.DocumentsRepository.GetImpByDocTipoImp(movimiento.FirstOrDefault().StrIdDocumento, new[] { TipoDeImpuesto.Iva, TipoDeImpuesto.IvaObrasCivilesAIU });
                    ValorRetencion = Base * Porcentaje;
                    Porcentaje = item.NumTasaImpuesto;
                    break;
                case  MetodoCalculoRetenciones.CalculoRetencionFNG:
                    // Fixed-value retention: with a base of 1 the result equals
                    // ValorFijoRetencion, which must have a value.
                    Porcentaje = item.ValorFijoRetencion.Value; ;
                    Base = 1;
                    ValorRetencion = Base * Porcentaje;
                    break;
            }


            Resultado.Base = Base;
            Resultado.PorcentajeOValorFijo = Porcentaje;
            // Math.Round with 0 digits uses banker's rounding by default, so 12,500.5 becomes
            // 12,500 and 12,501.5 becomes 12,502.
            Resultado.Resultado = Math.Round(ValorRetencion, 0);

            return Resultado;
        }

        /// <summary>
        /// Same calculation as the list overload, but the ReteFuente base is the balance row's
        /// ValorItems and the IVA base is looked up by the row's document id.
        /// </summary>
        public async Task<ResultadoRetencionManual> CalcularRetenciones(EvvaRex_vw_Cartera_Saldos_AbonosParciales EstadoCartera, IDetalleMovimiento DetalleMov)
        {
            ResultadoRetencionManual Resultado = new ResultadoRetencionManual();
            Resultado.EstadoValidar = new EstadoProceso(EstadoCartera);
            decimal Base = 0;
            decimal Porcentaje = 0;
            decimal ValorRetencion = 0;

            var item = DetalleMov.Merlin_ConceptosFacturacion;
            var metodo = (MetodoCalculoRetenciones) item.Merlin_ConceptosFacturacion_Retenciones_Tipos.IntMetodoCalculo;
            switch (metodo)
            {
                case MetodoCalculoRetenciones.CalculoReteFuenteMayorTasa:
                    Porcentaje = item.NumTasaImpuesto / 100;
                    Base = EstadoCartera.ValorItems;
                    ValorRetencion = Base * Porcentaje;
                    Porcentaje = item.NumTasaImpuesto;
                    break;
                case MetodoCalculoRetenciones.CalculoReteIvaMayorTasa:
                    Porcentaje = item.NumTasaImpuesto / 100;
                    Base = await Modelos.DataRepository.DocumentsRepository.GetImpByDocTipoImp(EstadoCartera.StrIdDocumento, new[] { TipoDeImpuesto.Iva, TipoDeImpuesto.IvaObrasCivilesAIU });
                    ValorRetencion = Base * Porcentaje;
                    Porcentaje = item.NumTasaImpuesto;
                    break;
                case MetodoCalculoRetenciones.CalculoRetencionFNG:
                    Porcentaje = item.ValorFijoRetencion.Value; ;
                    Base = 1;
                    ValorRetencion = Base * Porcentaje;
                    break;
            }


            Resultado.Base = Base;
            Resultado.PorcentajeOValorFijo = Porcentaje;
            Resultado.Resultado = Math.Round(ValorRetencion, 0);

            return Resultado;
        }

        /// <summary>
        /// Does nothing unless the document's module has BitDocMgr_CalcRetenciones set. Retention
        /// lines are added through DocMgr, and this method returns nothing.
        /// </summary>
        public void CalcularRetenciones(DocumentsBO DocMgr)
        {

            if (DocMgr.Doc.Merlin_Modulos.BitDocMgr_CalcRetenciones)
            {
                //Se buscan todas las Retenciones Potenciales
                var RetencionesPosibles = RetencionesAplicables(DocMgr);

                //Todos los Tipos de Retencion que Aplican para este Tercero
                var TiposRetencionTercero = DocMgr.Doc.Merlin_Contratos.Merlin_Terceros_Tipos_de_Retencion.ToList();

                // Shared across both passes, so a ReteFuente added in the item pass prevents the
                // third-party pass from adding another.
                bool ReteFuenteAplicada = false;

                // In programmatic mode the totals are recomputed first, because the helpers read
                // Totales.ValorItems and Totales.ValorImpuestos.
                if (DocMgr.ModoAgregarItems == ModoDelDocumento.Programatico)
                    DocMgr.Totales.Totalizar(DocMgr.Doc.Merlin_Movimientos, OrigenDelMovimiento.ComprasVentas);

                // Distinct retention type ids, in order of first appearance among the candidates.
                var TipoRetefuentes = RetencionesPosibles.GroupBy(el => new { el.IntIdTipoRetencion }).Select(e => e.First().IntIdTipoRetencion).ToList();
                List<Merlin_ConceptosFacturacion> ReteXAgregar;
                foreach (var TipoRete in TipoRetefuentes)
                {
                    ReteXAgregar = RetencionesPosibles.Where(x => x.IntIdTipoRetencion == TipoRete).ToList();
                    //Toca consultar el metodo de calculo
                    var metodo = Db.Merlin_ConceptosFacturacion_Retenciones_Tipos.Where(x => (int)x.IntIdTipoRetencion == (int?)TipoRete).Select(x => x.IntMetodoCalculo).FirstOrDefault();
                    // Reset for each type, so in this pass each type with method 1 can add one
                    // ReteFuente line.
                    bool ReteFuenteTipoAplicada = false;
                    foreach (var Retencion in ReteXAgregar)
                    {
                        switch (metodo)
                        {
                            case 1: //Metodo de Calculo Retefuente
                                var ListaTest = ReteXAgregar.Where(x => x.Merlin_ConceptosFacturacion_Retenciones_Tipos.IntMetodoCalculo == 1).ToList();
                                if (!ReteFuenteTipoAplicada)
                                {
                                    ReteFuenteTipoAplicada = true;
                                    ReteFuenteAplicada = true;
                                    // All method-1 candidates of the type go in at once and the
                                    // helper picks the highest rate. Later iterations only
                                    // re-enter the guard.
                                    MetodoCalculoReteFuenteMayorTasa(ReteXAgregar.Where(x => x.Merlin_ConceptosFacturacion_Retenciones_Tipos.IntMetodoCalculo == 1).ToList(), DocMgr);
                                }
                                break;
                            case 3:
                                // Methods 3, 4 and 6 run once for each candidate concept of the
                                // type.
                                MetodoCalculoReteIvaMayorTasa(Retencion, DocMgr);
                                break;
                            case 4:
                                MetodoCalculoReteIvaRegimenSimplificado(Retencion, DocMgr);
                                break;
                            case 6: // Calculo con Valor Fijo
                                CalculoRetencioneFNG(Retencion, DocMgr);
                                break;
                        }
                    }
                }



                //Calcular Retenciones que se deban aplicar a ITEMS
                List<short> tiposTercero = null;
                if (DocMgr.Doc.Merlin_Modulos.BitAplicaCompras)
                {
                    // Purchases: the Dapper query keeps only types that the company enables, that
                    // the third party has as a supplier, and that are flagged as oriented to the
                    // third party. The contract id is passed as NumIdTercero.
                    using (var cx = EvvaRex.Modelos.Transaccional.Credentials.DapperCxFromEfFactory.Invoke(Db))
                    {
                        var Sql = @"SELECT E.IntIdTipoRetencion    FROM   Merlin_ParametrosEmpresa_Tipos_de_retencion AS E INNER JOIN    Merlin_Terceros_Tipos_de_Retencion AS T ON E.IntIdTipoRetencion = T.IntIdTipoRetencion INNER JOIN        Merlin_ConceptosFacturacion_Retenciones_Tipos AS TR ON E.IntIdTipoRetencion = TR.IntIdTipoRetencion    WHERE(T.NumIdTercero = @NumIdTercero ) AND(T.BitTerceroProveedor = 1) AND (TR.BitOrientadaAlTercero = 1) ";
                        tiposTercero = cx.Query<short>(Sql, new { NumIdTercero = DocMgr.Doc.Merlin_Contratos.NumIdContrato }).ToList();
                    }
                }
                else
                {
                    // Other modules: the third party's types flagged as oriented to the third
                    // party, matched on the document's NumIdContrato.
                    tiposTercero = Db.Merlin_Terceros_Tipos_de_Retencion.Where(x => x.NumIdTercero == DocMgr.Doc.NumIdContrato && x.Merlin_ConceptosFacturacion_Retenciones_Tipos.BitOrientadaAlTercero == true).Select(x => x.IntIdTipoRetencion).ToList();
                }
                // Every concept marked as a retention whose type is in the list, whether or not
                // any item on the document references it.
                var conceptosRetencion = Db.Merlin_ConceptosFacturacion.Where(x => x.BitEsretencion == true && tiposTercero.Contains((short)x.IntIdTipoRetencion)).ToList();



                // Second pass over third-party retentions. Method 1 runs only if neither pass has
                // added a ReteFuente yet.
                foreach (var Retencion in conceptosRetencion)
                {
                    int metodo = Retencion.Merlin_ConceptosFacturacion_Retenciones_Tipos.IntMetodoCalculo;
                    switch (metodo)
                    {
                        case 1:
                            var ListaTest = conceptosRetencion.Where(x => x.Merlin_ConceptosFacturacion_Retenciones_Tipos.IntMetodoCalculo == 1).ToList();
                            if (!ReteFuenteAplicada)
                            {
                                ReteFuenteAplicada = true;
                                MetodoCalculoReteFuenteMayorTasa(conceptosRetencion.Where(x => x.Merlin_ConceptosFacturacion_Retenciones_Tipos.IntMetodoCalculo == 1).ToList(), DocMgr);
                            }
                            break;
                        case 3:
                            MetodoCalculoReteIvaMayorTasa(Retencion, DocMgr);
                            break;
                        case 4:
                            MetodoCalculoReteIvaRegimenSimplificado(Retencion, DocMgr);
                            break;
                        case 6: // Calculo con Valor Fijo
                            CalculoRetencioneFNG(Retencion, DocMgr);
                            break;
                    }
                }



            }
        }

        //********************************************************************
        // Métodos de cálculos de retenciones
        //********************************************************************
        private Merlin_Movimientos MetodoCalculoReteFuenteMayorTasa(List<Merlin_ConceptosFacturacion> Retenciones, DocumentsBO DocMgr)
        {
            // Declarants take the concept with the highest NumTasaImpuesto; the others take the
            // highest NumTasa2Impuesto. The list must not be empty.
            Merlin_ConceptosFacturacion Retencion;
            if (DocMgr.Doc.Merlin_Contratos.BitEsDeclarante)
                Retencion = Retenciones.OrderByDescending(x => x.NumTasaImpuesto).FirstOrDefault();
            else
                Retencion = Retenciones.OrderByDescending(x => x.NumTasa2Impuesto).FirstOrDefault();

            decimal BaseImpuesto;
            // When the third party's row for this type has BitNoAplicaBase set, the minimum is the
            // concept's NumBaseImpuesto; otherwise it is 0 and the retention always applies. First
            // requires such a row to exist.
            decimal? BaseTipoCuenta = DocMgr.Doc.Merlin_Contratos.Merlin_Terceros_Tipos_de_Retencion.Where(t => t.IntIdTipoRetencion == (Retencion.IntIdTipoRetencion ?? 0)).Select(t => t.BitNoAplicaBase).First()
                ? Retencion.NumBaseImpuesto
                : 0;

            BaseImpuesto = BaseTipoCuenta.Value;
            // Example: a minimum of 1,000,000 with items totalling 800,000 adds nothing and
            // returns null.
            if (DocMgr.Totales.ValorItems >= BaseImpuesto)
            {
                decimal Tasa = TasaXAplicar(Retencion, DocMgr.Doc.Merlin_Contratos);
                var BaseRetencion = DocMgr.Totales.ValorItems;
                // The base is the item total; the line is created by DocMgr and returned from
                // ObjetoAnalizado.
                var Retefuente = DocMgr.AgregarRetencion(Retencion, BaseRetencion, Tasa);
                return (Merlin_Movimientos)Retefuente.ObjetoAnalizado;
            }

            return null;
        }


        private Merlin_Movimientos MetodoCalculoReteIvaMayorTasa(Merlin_ConceptosFacturacion Retencion, DocumentsBO DocMgr)
        {

            decimal BaseImpuesto;
            // Unlike the ReteFuente helper, FirstOrDefault treats a missing row as false, which
            // gives a minimum of 0.
            decimal? BaseTipoCuenta = DocMgr.Doc.Merlin_Contratos.Merlin_Terceros_Tipos_de_Retencion.Where(t => t.IntIdTipoRetencion == (Retencion.IntIdTipoRetencion ?? 0)).Select(t => t.BitNoAplicaBase).FirstOrDefault()
                ? Retencion.NumBaseImpuesto
                : 0;

            BaseImpuesto = BaseTipoCuenta.Value;
            // The minimum is checked against the item total, but the retention is computed on the
            // tax total.
            if (DocMgr.Totales.ValorItems >= BaseImpuesto)
            {
                decimal Tasa = TasaXAplicar(Retencion, DocMgr.Doc.Merlin_Contratos);
                var BaseRetencion = DocMgr.Totales.ValorImpuestos;
                // A document with no taxes gets no ReteIva line.
                if (BaseRetencion > 0)
                {
                    var Reteiva = DocMgr.AgregarRetencion(Retencion, BaseRetencion, Tasa);
                    return (Merlin_Movimientos)Reteiva.ObjetoAnalizado;
                }
                else
                {
                    return null;
                }

            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Applies only in purchase modules and only when the third party carries the tag whose id
        /// is the company parameter EtiquetaRegimenSimplificado. It writes other accounting
        /// movements instead of retention lines.
        /// </summary>
        private void MetodoCalculoReteIvaRegimenSimplificado(Merlin_ConceptosFacturacion Retencion, DocumentsBO DocMgr)
        {
            decimal IdTipoCuentaRegimenSimplificado = (decimal)ParametrosEmpresa.ParametroEmpresa("EtiquetaRegimenSimplificado");
            if (DocMgr.Doc.Merlin_Modulos.BitAplicaCompras && TercerosRepository.TerceroIsTaged(DocMgr.Doc.Merlin_Contratos.NumIdContrato, IdTipoCuentaRegimenSimplificado))
            {
                List<BaseReteIvaRegimenSimplificado> BasesImpuesto = new List<BaseReteIvaRegimenSimplificado>();

                // For each IVA-type tax on a line's concept, the line's value is added to that
                // tax's base, so lines sharing a tax share one accumulator.
                foreach (var movimiento in DocMgr.Doc.Merlin_Movimientos.ToList())
                {
                    var impuestos = movimiento.Merlin_ConceptosFacturacion.Merlin_Impuestos_x_Concepto.ToList();

                    foreach (var imp in impuestos)
                    {
                        if (imp.Merlin_ConceptosFacturacion1.IntIdTipoImpuesto == (int)TipoDeImpuesto.Iva)
                        {
                            var Base = BasesImpuesto.Where(x => x.Impuesto.NumIdConcepto == imp.NumIdConcepto_Impuesto).FirstOrDefault();
                            if (Base == null)
                            {
                                var baseReteIva = new BaseReteIvaRegimenSimplificado();
                                baseReteIva.Impuesto = imp.Merlin_ConceptosFacturacion1;
                                baseReteIva.BaseImpuesto += movimiento.NumValor;
                                BasesImpuesto.Add(baseReteIva);
                            }
                            else
                            {
                                Base.BaseImpuesto += movimiento.NumValor;
                            }
                        }
                    }
                }


                //itera agregando la retención por concepto sobre la base segun el impuesto
                decimal baseValorTotal = 0;
                decimal valorTotalImpuestos = 0;
                foreach (var Imp in BasesImpuesto)
                {
                    // Example: a base of 150,000 with IVA at 19% gives a tax of 28,500; a
                    // retention rate of 15% gives 4,275. Amounts are not rounded here.
                    decimal impActual = (Imp.Impuesto.NumTasaImpuesto / 100) * Imp.BaseImpuesto;
                    if (impActual > 0)
                    {

                        decimal reteActual = impActual * (Retencion.NumTasaImpuesto / 100);
                        baseValorTotal += impActual;
                        valorTotalImpuestos += reteActual;

                        // One detail movement per tax, carrying the tax concept and tax rate but
                        // holding the retention amount.
                        Merlin_Movimientos_Otros cx = new Merlin_Movimientos_Otros();
                        cx.StrIdDocumento = DocMgr.Doc.StrIdDocumento;
                        cx.NumValorBase = Imp.BaseImpuesto;
                        cx.NumTasa = Imp.Impuesto.NumTasaImpuesto;
                        cx.NumIdConcepto = Imp.Impuesto.NumIdConcepto;
                        cx.NumValor = reteActual;
                        cx.Merlin_ConceptosFacturacion = Imp.Impuesto;
                        cx.StrObservacionConcepto = $"{Imp.Impuesto.StrDescripcionConcepto.Trim()} ({Labels.DOCUMENTO_CalculoReteIvaRS})";
                        cx.StrIdCr_Db = NaturalezaRetencion(DocMgr.Doc.Merlin_Modulos);

                        DocMgr.AgregarOtrosMovimientosContables(cx);
                    }

                }

                // The summary movement uses the retention concept. Its base is the sum of the
                // computed taxes and its value is the sum of the per-tax retentions.
                if (baseValorTotal > 0)
                {
                    Merlin_Movimientos_Otros cxt = new Merlin_Movimientos_Otros();
                    cxt.StrIdDocumento = DocMgr.Doc.StrIdDocumento;
                    cxt.NumValorBase = baseValorTotal;
                    cxt.NumTasa = Retencion.NumTasaImpuesto;
                    cxt.NumIdConcepto = Retencion.NumIdConcepto;
                    cxt.NumValor = valorTotalImpuestos;
                    cxt.Merlin_ConceptosFacturacion = Retencion;
                    cxt.StrObservacionConcepto = $"{Retencion.StrDescripcionConcepto.Trim()} ({Labels.DOCUMENTO_CalculoReteIvaRS})";
                    cxt.StrIdCr_Db = NaturalezaRetencion(DocMgr.Doc.Merlin_Modulos);

                    DocMgr.AgregarOtrosMovimientosContables(cxt);
                }

            }
        }

        public List<Merlin_Movimientos> CalculoRetencionPorItem(List<Merlin_ConceptosFacturacion> RetencionesCandidatas, DocumentsBO DocMgr)
        {
            return null;
        }

        /// <summary>
        /// Picks the document's movements whose concept lists this candidate among its linked
        /// retentions. Returns null when none do.
        /// </summary>
        public Merlin_Movimientos CalculoRetencioneFNG(Merlin_ConceptosFacturacion RetencionCandidata, DocumentsBO DocMgr)
        {
            var Retenciones = DocMgr.Doc.Merlin_Movimientos.Where(x =>  x.Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_RetencionesXConcepto.Any(y=> y.NumIdConcepto_Retencion == RetencionCandidata.NumIdConcepto  )).ToList();
            
            if (Retenciones.Count() > 0)
            {
                // Sum over nullable quantities skips nulls and returns 0 instead of null, so Value
                // does not fail when every quantity is missing.
                var Cantidad = Retenciones.Sum(x => x.NumCantidad_Opc).Value;
                if (RetencionCandidata.Merlin_ConceptosFacturacion_Retenciones_Tipos.RetencionConValorFijo)
                {
                    // Fixed-value types pass the total quantity to the AgregarRetencion overload
                    // that takes no rate.
                    var RetencionFNG = DocMgr.AgregarRetencion(RetencionCandidata, Cantidad);
                    return (Merlin_Movimientos)RetencionFNG.ObjetoAnalizado;
                }
                else
                {
                    // Otherwise the base is the sum of the matching movements' values at
                    // NumTasaImpuesto, regardless of declarant status.
                    var RetencionFNG = DocMgr.AgregarRetencion(RetencionCandidata, Retenciones.Sum(x => x.NumValor), RetencionCandidata.NumTasaImpuesto);
                    return (Merlin_Movimientos)RetencionFNG.ObjetoAnalizado;
                }
                
            }
            else
            {
                return null;
            }
        }


        //********************************************************************
        // Métodos de apoyo
        //********************************************************************
        private List<Merlin_ConceptosFacturacion> RetencionesAplicables(DocumentsBO DocMgr)
        {
            // Holds the third party's retention type ids as decimals so they can be compared with
            // the concepts' nullable type id.
            List<decimal> TipoAplicables;
            List<Merlin_ConceptosFacturacion> Retenciones = new List<Merlin_ConceptosFacturacion>();
            var Movs = DocMgr.Doc.Merlin_Movimientos.ToList();
            var Items = Movs.Select(c => c.Merlin_ConceptosFacturacion.NumIdConcepto).Distinct().ToList();

            // A query over the links from the document's item concepts to retention concepts. A
            // retention linked to several items appears once per link.
            var ReteenItem = Db.Merlin_ConceptosFacturacion_RetencionesXConcepto.Where(r => Items.Contains(r.NumIdConcepto)).Select(r => r.Merlin_ConceptosFacturacionRetencion);

            List<Merlin_ConceptosFacturacion> AplicablesSegunDocumento;

            // Sales keep sales retentions and the third party's types where it is not a supplier;
            // other modules keep purchase retentions and its supplier types. Both require
            // BitAplicaProveedor.
            if (DocMgr.Doc.Merlin_Modulos.BitAplicaVentas)
            {
                AplicablesSegunDocumento = ReteenItem.Where(x => x.BitImpuestoVentas).ToList();

                TipoAplicables = DocMgr.Doc.Merlin_Contratos.Merlin_Terceros_Tipos_de_Retencion
                                .Where(t => t.BitAplicaProveedor == true &&
                                            t.BitTerceroProveedor == false)
                                .Select(t => (decimal)t.IntIdTipoRetencion).ToList();
            }
            else
            {
                AplicablesSegunDocumento = ReteenItem.Where(x => x.BitImpuestoCompras).ToList();
                TipoAplicables = DocMgr.Doc.Merlin_Contratos.Merlin_Terceros_Tipos_de_Retencion
                                .Where(t => t.BitAplicaProveedor == true &&
                                            t.BitTerceroProveedor == true).Select(t => (decimal)t.IntIdTipoRetencion).ToList();
            }
            // Keeps the candidates whose type belongs to the third party. Every candidate must
            // have a type id.
            Retenciones =
                AplicablesSegunDocumento
                .Where(r => TipoAplicables.Contains((decimal)r.IntIdTipoRetencion.Value))
                .ToList();

            return Retenciones;

        }
        private decimal TasaXAplicar(Merlin_ConceptosFacturacion Retencion, Merlin_Contratos Tercero)
        {
            // Declarants use NumTasaImpuesto; all others use NumTasa2Impuesto.
            return (Tercero.BitEsDeclarante) ? Retencion.NumTasaImpuesto : Retencion.NumTasa2Impuesto;
        }
        public static string NaturalezaRetencion(Merlin_Modulos mod)
        {
                // cuando es activado el modulo de compras la retencion es cuenta por pagar
                // cuando es activado el modulo de venta la retencion es cuenta por cobrar
            bool BitCompat = (bool)ParametrosEmpresa.ParametroEmpresa("ModoCompatibilidadCarteraMerlin");

            if (BitCompat)
            {
                if(mod.BitAplicaCompras)
                    return "D";
                else if (mod.BitAplicaVentas)
                    return "C";
            }
            else
            {
                if (mod.BitAplicaCompras)
                    return "C";
                else if (mod.BitAplicaVentas)
                    return "D";
            }

            // A module with neither the purchases nor the sales flag gets null.
            return null;
        }
        public static string NaturalezaRetencion(RubroCartera rubro)
        {
            // Any rubro other than RCOrientadoProveedor gives "C"; the RCDual check keeps that
            // value.
            string Naturaleza = "C";

            if (rubro == RubroCartera.RCOrientadoProveedor)
                Naturaleza = "D";

            if (rubro == RubroCartera.RCDual)
                Naturaleza = "C";

            return Naturaleza;
        }
    }
}
