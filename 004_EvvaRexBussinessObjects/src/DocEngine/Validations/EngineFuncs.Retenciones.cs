/*
 * Computes withholding taxes for an engine document and posts them as detail lines or as
 * other-movement records. RetencionesAplicables builds the candidate withholding concepts from the
 * document's detail lines and caches the third party's applicable withholding types on
 * doc.InfoRetenciones. MetodoCalculoReteFuenteMayorTasa reads that cache, so it needs it filled
 * first. It either posts one concept through AgregarRetencion and AsentarRetencion or removes the
 * lines of its method and re-totals the document. MetodoCalculoReteIvaRegimenSimplificado groups
 * IVA bases per tax concept and writes movement records. NaturalezaRetencion sets the credit/debit
 * side for both paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Tools.Dapper;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Expects a non-empty list. Picks the concept with the highest rate, using NumTasaImpuesto
        /// when the contract is a declarant and NumTasa2Impuesto otherwise. This is the same choice
        /// TasaXAplicar makes, so the posted rate belongs to the chosen concept.
        /// </summary>
        private static async Task MetodoCalculoReteFuenteMayorTasa(List<Merlin_ConceptosFacturacion> Retenciones, EngineDocument doc, IDetalleMovimiento detalle = null)
        {

            Merlin_ConceptosFacturacion Retencion;

            if (doc.Header.Merlin_Contratos.BitEsDeclarante)
                //Con declaracion
                Retencion = Retenciones.OrderByDescending(x => x.NumTasaImpuesto).FirstOrDefault();
            else
                //Sin Declaracion
                Retencion = Retenciones.OrderByDescending(x => x.NumTasa2Impuesto).FirstOrDefault();

            // First() throws when none of the third party's applicable types matches the chosen
            // concept's type. When BitNoAplicaBase is set, the threshold below becomes 0, so any
            // non-negative base qualifies.
            bool TerceroIgnoraBase = doc.InfoRetenciones.TiposDeRetencionAplicables
                .Where(t => t.IntIdTipoRetencion == (int?)Retencion.IntIdTipoRetencion)
                .Select(t => t.BitNoAplicaBase)
                .First();


            //Base grande
            decimal Base = TerceroIgnoraBase ? 0 : (decimal)Retencion.NumBaseImpuesto;

            //Base mone local
            decimal baseMonLocal = GetBaseMonedaLocal(doc);
            // The threshold is compared against the local-currency base, but the withholding is
            // computed on the transaction-currency base. For example, with a threshold of
            // 1,000,000 and a local base of 800,000, no withholding is posted and the existing
            // lines of this method are removed instead.
            if (baseMonLocal >= Base)
            {
                decimal Tasa = TasaXAplicar(Retencion, doc.Header.Merlin_Contratos);
                decimal BaseCalculo = GetBaseMonedaTransaccion(doc);
                await AgregarRetencion(doc, Retencion, BaseCalculo, Tasa, doc.Context);
            }
            else
            {

                // Collects every detail line whose concept is a withholding configured with this
                // calculation method, so lines left from an earlier run are dropped once the base
                // falls under the threshold.
                var existen = doc.Detail
               .Where(x =>
                   x.Merlin_ConceptosFacturacion != null
            && x.Merlin_ConceptosFacturacion.BitEsretencion == true
            && x.Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_Retenciones_Tipos?.IntMetodoCalculo == (int?)MetodoCalculoRetenciones.CalculoReteFuenteMayorTasa)
               .ToList();

                foreach (var item in existen.ToList())
                {
                    var ok = await EliminarDetalleFromDoc(doc, item);
                    if (ok)
                    {
                        // The document is re-totaled after each successful removal, with Loading
                        // raised only for the duration of that call.
                        doc.Loading = true;
                        await TotalizarDocumentoInteractivo(doc);
                        doc.Loading = false;
                    }
                }
            }
        }

        private static decimal TasaXAplicar(Merlin_ConceptosFacturacion Retencion, Merlin_Contratos Tercero)
        {
            return Tercero.BitEsDeclarante ? Retencion.NumTasaImpuesto : Retencion.NumTasa2Impuesto;
        }

        /// <summary>
        /// Returns withholding concepts tied to the document's item concepts. As a side effect, it
        /// loads the third party's applicable withholding types into doc.InfoRetenciones when they
        /// are not already there.
        /// </summary>
        private static async Task<List<Merlin_ConceptosFacturacion>> RetencionesAplicables(EngineDocument doc)
        {
            // The cloned context is used only for the item withholding query and is disposed when
            // the method returns.
            using (DapperContext dpCx = Cx.Clone(doc.Context))
            {


                doc.InfoRetenciones = doc.InfoRetenciones ?? new RetencionesInfo();
                // The third-party lookup runs only while the list is null, so later calls on the
                // same document reuse the cached list.
                doc.InfoRetenciones.TiposDeRetencionAplicables = doc.InfoRetenciones.TiposDeRetencionAplicables ?? await Tercero.TerceroFuncs.GetListaTiposdeRetencionbyTerceroAsync(doc.Header.Merlin_Contratos.NumIdContrato, doc.Context);

                List<Merlin_ConceptosFacturacion> ReteAplicables = new List<Merlin_ConceptosFacturacion>();
                // Fetches the withholdings linked to the distinct concept ids of the detail lines
                // that carry a concept.
                List<Merlin_ConceptosFacturacion> todasLasRete = await Items.ItemFuncs.GetRetencionesByItemsAsync(doc.Detail.Where(x => x.Merlin_ConceptosFacturacion != null).Select(s => s.Merlin_ConceptosFacturacion.NumIdConcepto).Distinct().ToList(), dpCx);

                List<Merlin_ConceptosFacturacion> ListaRetencionesCandidatas;

                // In sales modules, the candidates are the IVA tax concepts attached to the line
                // concepts. They are projected into new objects carrying only the concept id and
                // BitAplicabaseCierre, and duplicates are removed by the class's own equality.
                if (doc.Header.Merlin_Modulos.BitAplicaVentas)
                    ListaRetencionesCandidatas = doc.Detail
                                       .Where(x => x.Merlin_ConceptosFacturacion != null
                                       && x.Merlin_ConceptosFacturacion.Merlin_Impuestos_x_Concepto.Any(i => i.Merlin_ConceptosFacturacion1.Merlin_ConceptosFacturacionTipoImpuesto.BitEsIva))
                                       .SelectMany(i => i.Merlin_ConceptosFacturacion.Merlin_Impuestos_x_Concepto)
                                       .Where(x => x.Merlin_ConceptosFacturacion1.Merlin_ConceptosFacturacionTipoImpuesto.BitEsIva)
                                       .Select(s => new Merlin_ConceptosFacturacion { NumIdConcepto = s.NumIdConcepto_Impuesto, BitAplicabaseCierre = s.Merlin_ConceptosFacturacion1.BitAplicabaseCierre })
                                       .Distinct().ToList();

                else
                    ListaRetencionesCandidatas = doc.Detail
                   .Where(x => x.Merlin_ConceptosFacturacion != null)
                   .SelectMany(x => x.Merlin_ConceptosFacturacion.Merlin_Impuestos_x_Concepto)
                   .Select(x => x.Merlin_ConceptosFacturacion1)
                   .Where(t => todasLasRete.Select(s => s.IntIdTipoRetencion).Contains(t.IntIdTipoRetencion)).Distinct().ToList();

                // Drops null candidates and keeps only those whose withholding type appears among
                // the item withholdings.
                ReteAplicables = ListaRetencionesCandidatas
                    .Where(r =>
                        r != null
                        && todasLasRete.Any(t =>
                            t.IntIdTipoRetencion == r.IntIdTipoRetencion))
                .ToList();

                return ReteAplicables;

            }
        }

        /// <summary>
        /// Applies only when the module handles purchases and the third party is reported as not
        /// responsible for IVA. For each IVA tax concept found on the lines, it posts a movement
        /// holding that tax's withholding. When any IVA was found, it also posts one movement with
        /// the totals.
        /// </summary>
        private static async Task MetodoCalculoReteIvaRegimenSimplificado(Merlin_ConceptosFacturacion Retencion, EngineDocument doc)
        {
            bool EsSimplificado = doc.Header.Merlin_Modulos.BitAplicaCompras && await Tercero.TerceroFuncs.TerceroNoResponsableIvaAsync(doc.Header.NumIdContrato, doc.Context);
            if (EsSimplificado)
            {

                List<BaseReteIvaRegimenSimplificado> listaImpuestos = new List<BaseReteIvaRegimenSimplificado>();

                // Accumulates, per IVA tax concept id, the sum of the line values. For example,
                // two lines of 100 and 50 sharing one IVA concept give a single entry with base
                // 150.
                foreach (var registro in doc.Detail.Where(x => x.Merlin_ConceptosFacturacion != null).ToList())
                {
                    List<Merlin_Impuestos_x_Concepto> impuestos = registro.Merlin_ConceptosFacturacion.Merlin_Impuestos_x_Concepto.ToList();
                    foreach (var imp in impuestos)
                    {
                        if (imp.Merlin_ConceptosFacturacion1.IntIdTipoImpuesto.GetValueOrDefault() == (int)EnumTipoImpuestos.IVA)
                        {
                            var existeImp = listaImpuestos.Where(x => x.Impuesto.NumIdConcepto == imp.NumIdConcepto_Impuesto).FirstOrDefault();
                            if (existeImp == null)
                            {
                                var nuevo = new BaseReteIvaRegimenSimplificado
                                {
                                    Impuesto = imp.Merlin_ConceptosFacturacion1,
                                    BaseImpuesto = registro.NumValor,

                                };
                                listaImpuestos.Add(nuevo);

                            }
                            else
                                existeImp.BaseImpuesto += registro.NumValor;
                        }
                    }
                }

                decimal ValorImpuestoAcumulado = 0;
                decimal ValorRetenerAcumulado = 0;

                foreach (var imp in listaImpuestos)
                {
                    // With an IVA rate of 19 and a base of 150, the tax is 28.5. A withholding
                    // rate of 15 then gives 4.275 to withhold.
                    decimal ValorImpuesto = imp.Impuesto.NumTasaImpuesto / 100 * imp.BaseImpuesto;

                    // Taxes that come out as zero or negative add nothing to the totals and post
                    // no movement.
                    if (ValorImpuesto > 0)
                    {

                        decimal ValorRetener = ValorImpuesto * (Retencion.NumTasaImpuesto / 100);

                        ValorImpuestoAcumulado += ValorImpuesto;
                        ValorRetenerAcumulado += ValorRetener;

                        // This per-tax record carries the IVA concept, rate and base, but its
                        // value is the withholding amount, not the tax.
                        var NuevoImp = new Merlin_Movimientos_Otros();

                        NuevoImp.StrIdDocumento = doc.Header.StrIdDocumento;
                        NuevoImp.NumValorBase = imp.BaseImpuesto;
                        NuevoImp.NumTasa = imp.Impuesto.NumTasaImpuesto;
                        NuevoImp.NumIdConcepto = imp.Impuesto.NumIdConcepto;
                        NuevoImp.NumValor = ValorRetener;
                        NuevoImp.Merlin_ConceptosFacturacion = imp.Impuesto;
                        NuevoImp.StrObservacionConcepto = $"{imp.Impuesto.StrDescripcionConcepto.Trim()} (Rete Iva Regimen simplificado)";
                        NuevoImp.StrIdCr_Db = NaturalezaRetencion(Retencion, doc.Header.Merlin_Modulos, doc.Context);

                        // Records are written only while the withholding concept reports itself
                        // valid.
                        if (Retencion.IsValid)
                            await InsertOrUpdateOtrosMov(doc, NuevoImp, CrudOperation.Create);
                    }
                }

                // The summary record uses the accumulated IVA as its base, the withholding
                // concept's own rate, and the accumulated withholding as its value.
                if (ValorImpuestoAcumulado > 0)
                {
                    var NuevoRet = new Merlin_Movimientos_Otros();

                    NuevoRet.StrIdDocumento = doc.Header.StrIdDocumento;
                    NuevoRet.NumValorBase = ValorImpuestoAcumulado;
                    NuevoRet.NumTasa = Retencion.NumTasaImpuesto;
                    NuevoRet.NumIdConcepto = Retencion.NumIdConcepto;
                    NuevoRet.NumValor = ValorRetenerAcumulado;
                    NuevoRet.Merlin_ConceptosFacturacion = Retencion;
                    NuevoRet.StrObservacionConcepto = $"{Retencion.StrDescripcionConcepto.Trim()} (Rete Iva Regimen simplificado)";
                    NuevoRet.StrIdCr_Db = NaturalezaRetencion(Retencion, doc.Header.Merlin_Modulos, doc.Context);

                    if (Retencion.IsValid)
                        await InsertOrUpdateOtrosMov(doc, NuevoRet, CrudOperation.Create);
                }
            }
        }

        /// <summary>
        /// Modules listed in ModulosAfectadosDevRetenciones get their side from GetNaturaleza. Any
        /// other module gets "D" when its reference type is Ventas and "C" otherwise. A null result
        /// is flagged on the item through HandleError and still returned.
        /// </summary>
        public static string NaturalezaRetencion(Merlin_ConceptosFacturacion item, Merlin_Modulos mod, DapperContext context)
        {

            Modules idMod = (Modules)mod.IntIdModulo;
            string Naturaleza = ModulosAfectadosDevRetenciones.Contains(idMod) ? GetNaturaleza(idMod, item) : (mod.IntIdTipoModuloReferencia == (int)TiposModulos.Ventas) ? "D" : "C";
            item.HandleError(Naturaleza == null, Errors.DOCUMENTO_NaturalezaCrDb);
            return Naturaleza;
        }


        /// <summary>
        /// Builds a new withholding detail line priced from the item's system price list, with the
        /// document as its own cross document and a server-side timestamp. Quantity and value are
        /// left for AsentarRetencion to fill.
        /// </summary>
        private static async Task<MovimientoBase> CrearDetalleRetencion(EngineDocument doc, Merlin_ConceptosFacturacion itemRete)
        {
            var precio = await Items.ItemFuncs.GetIdPrecioDelSistemaByItemAsync(itemRete.NumIdConcepto, doc.Context);
            var NuevoItem = new MovimientoBase()
            {
                Merlin_ConceptosFacturacion = itemRete,
                NumIdConcepto = itemRete.NumIdConcepto,
                IntIdLista = precio.IntIdLista,
                NumCuotas = 0,
                IntVencimientos = 0,
                StrIdCr_Db = NaturalezaRetencion(itemRete, doc.Header.Merlin_Modulos, doc.Context),
                StrObservacionConcepto = itemRete.StrDescripcionConcepto,
                IntTipoRegistro = 0,
                IntIdUM = null,
                StrListaCiclos = string.Empty,
                StrUsuarioGenera = doc.Context.UserName,
                DatFechaGenera = await SrvFuncs.NowOnServerAsync(doc.Context),
                StrIdDocumento = doc.Header.StrIdDocumento,
                StrIdDocumentoCruce = doc.Header.StrIdDocumento,
                NumIdContrato = doc.Header.NumIdContrato,
                IntIdEmpresa = doc.Header.IntIdEmpresa,
                NumIdprecio = precio.NumIdPrecio,
                GrupoEmpaque = -1,
                RegistroConfirmado = true,
            };

            return NuevoItem;
        }

        private static async Task AgregarRetencion(EngineDocument doc, Merlin_ConceptosFacturacion itemRete, decimal baseRete, decimal tasa, DapperContext context)
        {

            // Reuses any detail line that already has this concept, so recalculating updates that
            // line instead of adding a duplicate.
            var existe = doc.Detail
                   .FirstOrDefault(x => x.NumIdConcepto == itemRete.NumIdConcepto);

            var NuevoItem = existe ?? await CrearDetalleRetencion(doc, itemRete);

            // Concepts not flagged as withholdings, or with the flag unset, are reported as an
            // inconsistency and not posted.
            if (!(itemRete.BitEsretencion ?? false))
                doc.Header.EstadoValidar.AddInconsistencia("AgregarRetencion", string.Format(Errors.DOCUMENTO_ErrorItemNoEsDelTipoRetencion.Descripcion, itemRete.StrDescripcionConcepto), TipoInconsistencia.ERROR);
            else
            {
                await AsentarRetencion(doc, baseRete, tasa, context, existe, NuevoItem, false);



            }
        }
        /// <summary>
        /// The quantity fields hold the base and the billing-value fields hold the rate. The value
        /// is base times rate over 100, rounded to the header currency: a base of 2,000,000 at rate
        /// 2.5 gives 50,000. With valorManual, the line's current value is kept and only rounded.
        /// </summary>
        private static async Task AsentarRetencion(EngineDocument doc, decimal baseRete, decimal tasa, DapperContext context, MovimientoBase existe, MovimientoBase retencion, bool valorManual = false)
        {
            retencion.NumCantidad = baseRete;
            retencion.NumCantidadDigitada = baseRete;
            if (valorManual)
                retencion.NumValor = await Funcs.RedondearAMoneda(retencion.NumValor, doc.Header.IntIdmoneda, context);
            else
                retencion.NumValor = await Funcs.RedondearAMoneda(baseRete * (tasa / 100), doc.Header.IntIdmoneda, context);
            retencion.NumValorFacturacion = tasa;
            retencion.NumValorFacturacionDigitado = tasa;

            // Marks the changed fields so they are included in the line's refresh.
            retencion.AddToRefreshList(nameof(retencion.NumCantidadDigitada));
            retencion.AddToRefreshList(nameof(retencion.NumCantidad));
            retencion.AddToRefreshList(nameof(retencion.NumValor));
            retencion.AddToRefreshList(nameof(retencion.NumValorFacturacionDigitado));


            // An existing line is updated, and a newly built one is created.
            if (existe != null)
                await InsertOrUpdate(doc, retencion, CrudOperation.Update);
            else
                await InsertOrUpdate(doc, retencion, CrudOperation.Create);
        }

    }
}
