/*
 * Calculates the taxes of one movement detail line, stores the amounts and can also spread
 * rounding differences across a whole document. Calcular drives the per-line flow: LoadArgs
 * validates the line and loads its tax arguments, each eligible tax is computed by percentage or
 * fixed amount against a shared running base, and TotalizarRegistro rounds the results and saves
 * them. The base, quantities and loaded arguments live in instance properties that each call
 * overwrites, so one instance handles one detail at a time. The static AjustarImpuestosDocumento
 * overloads work on a whole document, recomputing tax per rate from summed bases and moving the
 * rounding difference onto one row per rate.
 */
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using System.Threading.Tasks;
using System.Collections.Generic;
using System;
using System.Linq;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Transaccional;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Common;
using Dapper;
using DynamicExpression = System.Linq.Expressions.Expression;
using DX = EvvaRex.Tools.Dapper.DapperContext;
using static EvvaRex.Modelos.Transaccional.ParametrosEmpresa;
using EvvaRex.Tools.Dapper;
using System.Data;

namespace EvvaRex.BussinessObjects.ImpuestosBO
{
    public class ImpuestosHelper
    {
        #region Constructor
        /// <summary>
        /// Reads and the Dapper connection string come from Context, which may be a clone, while
        /// entity state marks go to OriginalContext, so the caller's context still receives the
        /// modified flags when a clone is used. doc is optional and only saves a lookup of the
        /// document currency.
        /// </summary>
        public ImpuestosHelper(EvvaRexEntities context, bool contextAsClon, ImpuestosModoGuardar saveMode, Merlin_MovimientoDocumentosFacturacion_Enc doc = null)
        {
            Context = contextAsClon ? Credentials.CloneDb(context) : context;
            OriginalContext = context;
            SaveMode = saveMode;
            Doc = doc;
        }
        #endregion

        #region Atributes
        private Merlin_MovimientoDocumentosFacturacion_Enc Doc { get; set; }
        private ImpuestosModoGuardar SaveMode { get; set; }

        /// <summary>
        /// Selects the branch of CalcularValoresBase: Inicializar sets both bases from price and
        /// quantities, CalculoValorFijo reduces the base after a fixed-amount tax.
        /// </summary>
        enum MomentoCalcularValorBase
        {
            Inicializar,
            CalculoValorFijo,
        }
        #endregion

        #region Propiedades
        public EstadoProceso EstadoValidar { get; set; }
        private EvvaRexEntities OriginalContext { get; set; }
        private EvvaRexEntities Context { get; set; }

        /// <summary>
        /// Running base for percentage taxes. It starts at price times tax quantity minus
        /// commercial discount, and fixed-amount taxes processed earlier in the list can lower it
        /// before later percentage taxes use it.
        /// </summary>
        private decimal ValorBaseCalculo { get; set; }
        /// <summary>
        /// Price times billable quantity minus discount; TotalizarRegistro derives the line value
        /// and the expected total from it.
        /// </summary>
        private decimal ValorBaseOriginal { get; set; }
        /// <summary>
        /// Quantity taxes are charged on: the billable quantity when gifts are exempt from tax,
        /// otherwise the full quantity including gifts.
        /// </summary>
        private decimal CantidadBaseCalculoImpuesto { get; set; }
        private decimal CantidadFacturable { get; set; }
        private ArgsImpuestoTercero ArgsTercero { get; set; }
        private ArgsImpuestoEmpresaModulo ArgsEmpresaModulo { get; set; }
        private ArgsImpuestosConceptoTrans ArgsConceptoTrans { get; set; }
        private IDetalleMovimiento Registro { get; set; }
        private ImpuestoArgs ArgsOtros { get; set; }
        private List<ArgsImpuestosItem> Impuestos { get; set; }
        private ArgsImpuestoPrecio ArgsPrecio { get; set; }
        private bool ImpuestoIncluido { get; set; }
        #endregion

        #region Metodos Privados Instancia
        /// <summary>
        /// Returns the validation state; when LoadArgs records any inconsistency nothing is
        /// calculated or saved. Taxes run in the order of the loaded list, and tax types outside
        /// the switch are left untouched.
        /// </summary>
        public async Task<EstadoProceso> Calcular(IDetalleMovimiento det, ImpuestoArgs args)
        {
            ArgsOtros = args;
            Registro = det;
            await LoadArgs(det);

            if (!EstadoValidar.TieneInconsistencias)
            {
                foreach (var impuesto in Impuestos)
                {
                    if (SePuedeCalcular(impuesto))
                    {
                        switch ((TiposDeImpuestos)impuesto.IntIdTipoImpuesto)
                        {
                            case TiposDeImpuestos.Iva:
                                CalculoPorPorcentaje(impuesto); break;
                            case TiposDeImpuestos.IvaAIU:
                                CalculoAIU(impuesto); break;
                            case TiposDeImpuestos.ImpoconsumoAlimentosBebidas:
                                CalculoPorPorcentaje(impuesto); break;
                            case TiposDeImpuestos.ImpoconsumoLicores:
                                CalculoValorFijo(impuesto); break;
                            case TiposDeImpuestos.ImpuestoBolsas:
                                CalculoValorFijo(impuesto); break;
                        }
                    }
                }
                await TotalizarRegistro();
            }
            return EstadoValidar;
        }

        /// <summary>
        /// Example with ValorBaseCalculo 119 and rate 19: when tax is included the base is 119 /
        /// 1.19 = 100 and the tax 19; when not included the base stays 119 and the tax is 22.61. A
        /// zero base removes this tax from the line instead.
        /// </summary>
        private void CalculoPorPorcentaje(ArgsImpuestosItem imp)
        {
            var impuesto = GetImpuestoFromRegistro(imp);
            if (ValorBaseCalculo != 0)
            {
                // NumTasaImpuesto is a percentage, so 19 becomes 0.19.
                decimal tasa = imp.NumTasaImpuesto / (decimal)100;
                decimal valorBase = ImpuestoIncluido ? ValorBaseCalculo / (1 + tasa) : ValorBaseCalculo;
                decimal valorImpuesto = ImpuestoIncluido ? ValorBaseCalculo - valorBase : ValorBaseCalculo * tasa;
                impuesto.NumValor = valorBase;
                impuesto.NumValorImpuesto = valorImpuesto;
                // Gift share is the tax per taxed unit times the gift quantity, e.g. tax 19 over
                // 10 units with 2 gifts gives 3.8; it is zero when gifts are exempt.
                impuesto.NumValorImpuestoObsequios = ArgsEmpresaModulo
                    .BitNoCalcularImpuestosSobreObsequios ? 0 : impuesto.NumValorImpuesto / CantidadBaseCalculoImpuesto * Registro.NumCantidadObsequio;
            }
            else
            {
                Registro.RemoveImpuesto(impuesto);
            }
        }

        /// <summary>
        /// Fixed-amount tax: the item's NumValorImpuesto is an amount per unit, e.g. 5 per unit
        /// over 4 taxed units gives 20. NumTasa stores that unit amount and NumValor is set to 0,
        /// which the document-level adjustment uses to leave these rows out.
        /// </summary>
        private void CalculoValorFijo(ArgsImpuestosItem imp)
        {
            var impuesto = GetImpuestoFromRegistro(imp);
            // With tax included, a unit price below the unit tax is recorded as an error and the
            // price is raised to the tax amount, so the whole price counts as tax.
            if (ImpuestoIncluido && imp.NumValorImpuesto > Registro.NumValorFacturacionDigitado)
            {
                EstadoValidar.AddInconsistencia("",
                    string.Format(Errores.IMPUESTOS_ItemImpuestoValorFijoConPrecioVentaMenor,
                    Registro.NumValorFacturacionDigitado, imp.NumValorImpuesto), TipoInconsistencia.Error);
                Registro.NumValorFacturacionDigitado = imp.NumValorImpuesto;
            }
            // A zero price yields no tax at all.
            impuesto.NumValorImpuesto = Registro.NumValorFacturacionDigitado == 0 ? 0 : imp.NumValorImpuesto * CantidadBaseCalculoImpuesto;
            impuesto.NumValor = 0;
            impuesto.NumTasa = imp.NumValorImpuesto;
            impuesto.NumValorImpuestoObsequios = ArgsEmpresaModulo
                .BitNoCalcularImpuestosSobreObsequios ? 0 : imp.NumValorImpuesto * Registro.NumCantidadObsequio;
            CalcularValoresBase(MomentoCalcularValorBase.CalculoValorFijo, imp, impuesto);
        }

        /// <summary>
        /// Only an included fixed tax is taken out of the base, e.g. base 1000 with 50 per unit
        /// over 4 units leaves 800 for later percentage taxes. When the module flag selects the
        /// sales branch, the liquor tax is taken out only if
        /// ImpoConsumoLicoresAfectaBaseIvaEnVentas is set.
        /// </summary>
        private void AjustarBase(ArgsImpuestosItem imp)
        {
            ValorBaseCalculo -= ArgsEmpresaModulo.DocMgr_ModoImpuestosVentasCompras &&
                imp.IntIdTipoImpuesto == (int)TiposDeImpuestos.ImpoconsumoLicores ?
                ((ImpuestoIncluido && ArgsEmpresaModulo.ImpoConsumoLicoresAfectaBaseIvaEnVentas) ? imp.NumValorImpuesto * CantidadBaseCalculoImpuesto : 0)
                : (ImpuestoIncluido ? imp.NumValorImpuesto * CantidadBaseCalculoImpuesto : 0);
        }

        private void CalculoAIU(ArgsImpuestosItem imp)
        {
            var impuesto = GetImpuestoFromRegistro(imp);
            EstadoValidar.AddInconsistencia("", Errores.IMPUESTOS_AIU_NoImplementado);
        }

        /// <summary>
        /// The module flag chooses between the sales rules and the purchase rules below.
        /// </summary>
        private bool SePuedeCalcular(ArgsImpuestosItem imp)
        {
            return ArgsEmpresaModulo.DocMgr_ModoImpuestosVentasCompras ? SepuedeCalcularVentas(imp) : SePuedeCalcularCompras(imp);
        }


        /// <summary>
        /// The outcome depends only on the item skipping the third-party check or the third party
        /// being in the simplified regime.
        /// </summary>
        private bool SePuedeCalcularCompras(ArgsImpuestosItem imp)
        {
            bool condTerceroValido = imp.BitNoVerificarImpuestosTercero || ArgsTercero.RegimenSimplificado;
            bool condicionItemValido = true;
            bool condicionUbicacionValida = true;
            return (condTerceroValido && condicionUbicacionValida && condicionItemValido);
        }

        /// <summary>
        /// Requires that the company module does not switch off sales taxes and that either the
        /// item skips the concept check or the transaction concept does not switch off tax
        /// calculation.
        /// </summary>
        private bool SepuedeCalcularVentas(ArgsImpuestosItem imp)
        {
            bool condTerceroValido = true;
            bool condBitNoCalculoImp = !ArgsEmpresaModulo.BitNoCalcImpuestosVentas;
            bool condTransaccionValida = imp.BitNoVerificarImpuestosConceptoTrans || !ArgsConceptoTrans.BitNoCalcularimpuestos;
            return (condTerceroValido && condTransaccionValida && condBitNoCalculoImp);
        }

        /// <summary>
        /// Order matters: the currency must be resolved before the company-module arguments, which
        /// are fetched per currency, and the price, quantities and base need those arguments and
        /// the price list loaded first.
        /// </summary>
        private async Task LoadArgs(IDetalleMovimiento detalle)
        {
            // A fresh state per call, so inconsistencies from an earlier line do not carry over.
            EstadoValidar = new EstadoProceso();
            Registro = detalle;
            CheckRegistro();
            if (!EstadoValidar.TieneInconsistencias)
            {
                // A currency of 0 means none was given; it comes from the header passed to the
                // constructor or else from a query by document id, and is written back into
                // ArgsOtros.
                ArgsOtros.IntIdMoneda = ArgsOtros.IntIdMoneda == 0 ? (Doc != null ? Doc.IntIdmoneda : await DocumentsRepository.GetMonedaDocAsync(detalle.StrIdDocumento, Context)) : ArgsOtros.IntIdMoneda;
                Impuestos = await ArgsCache.GetArgsImpuestosPorItem(Registro.NumIdConcepto, (Modules)Registro.IntIdModulo, Context);
                ArgsTercero = await ArgsCache.GetArgsImpuestosTercero(Registro.NumIdContrato, Context);
                ArgsConceptoTrans = await ArgsCache.GetArgsImpuestosConceptoTrans((int)Registro.IntIdConceptoTransaccional, Context);
                ArgsEmpresaModulo = await ArgsCache.GetArgsImpuestosEmpresaModulo(Registro.IntIdModulo, ArgsOtros.IntIdMoneda, Context);
                ArgsPrecio = await ArgsCache.GetArgsImpuestosPrecio(Registro.NumIdprecio, Context);
                SetImpuestoIncluido();
                RevisarDescuento();
                // On the sales branch an empty or zero typed price is replaced by the price list
                // value; on the purchase branch the typed price is kept as is.
                Registro.NumValorFacturacionDigitado = ArgsEmpresaModulo.DocMgr_ModoImpuestosVentasCompras ?
                    Registro.NumValorFacturacionDigitado == null || Registro.NumValorFacturacionDigitado == 0 ? ArgsPrecio.NumValorFacturacion : Registro.NumValorFacturacionDigitado
                    : Registro.NumValorFacturacionDigitado;
                // Example: 10 units with 2 gifts give 8 billable units; the tax quantity is 8 when
                // gifts are exempt, otherwise 10.
                CantidadFacturable = Registro.NumCantidad - Registro.NumCantidadObsequio;
                CantidadBaseCalculoImpuesto = ArgsEmpresaModulo.BitNoCalcularImpuestosSobreObsequios ? CantidadFacturable : Registro.NumCantidad;
                CalcularValoresBase(MomentoCalcularValorBase.Inicializar, null, null);
            }
        }

        private void RevisarDescuento()
        {
            switch (Registro.ModoDescuento)
            {
                case ModoDescuento.SoloImpuestosVentas:
                case ModoDescuento.Uvt:
                    break;
            }
        }

        /// <summary>
        /// On the sales branch tax is included when the price list says so or the caller forces it;
        /// on the purchase branch only when forced.
        /// </summary>
        private void SetImpuestoIncluido()
        {
            ImpuestoIncluido = ArgsEmpresaModulo.DocMgr_ModoImpuestosVentasCompras ?
                (ArgsPrecio.BitImpuestosIncluidos || ArgsOtros.ForzarImpuestosIncluidos) : ArgsOtros.ForzarImpuestosIncluidos;
        }

        /// <summary>
        /// Reuses the line's existing tax of the same concept, or one from NewImpuesto, so
        /// recalculation keeps one entry per concept; the rate is reset to the item's rate each
        /// time.
        /// </summary>
        private IImpuestos GetImpuestoFromRegistro(ArgsImpuestosItem imp)
        {
            Registro.Impuestos = Registro.Impuestos ?? new List<IImpuestos>();
            var impuesto = Registro.Impuestos
                .Where(x => x.NumIdConcepto_Impuesto == imp.NumIdConcepto_Impuesto)
                .FirstOrDefault();
            impuesto = impuesto ?? Registro.NewImpuesto();
            impuesto.NumIdConcepto_Impuesto = imp.NumIdConcepto_Impuesto;
            impuesto.NumTasa = imp.NumTasaImpuesto;
            return impuesto;
        }

        /// <summary>
        /// Every check runs, so all missing keys are reported together, and any one of them stops
        /// the calculation in LoadArgs.
        /// </summary>
        private void CheckRegistro()
        {
            if (Registro.IntIdModulo == 0)
            {
                EstadoValidar.AddInconsistencia("", Errores.FILTRODOCUMENTOS_Modulo);
            }
            if (Registro.NumIdConcepto == 0)
            {
                EstadoValidar.AddInconsistencia("", Errores.DETALLEDOCUMENTO_SinItem);
            }
            if (Registro.IntIdConceptoTransaccional == 0 || Registro.IntIdConceptoTransaccional == null)
            {
                EstadoValidar.AddInconsistencia("", Errores.DOCUMENTO_FaltaConceptoTransaccional);
            }
            if (Registro.NumIdContrato == 0)
            {
                EstadoValidar.AddInconsistencia("", Errores.FACTURACION_TerceroRequerido);
            }
            if (Registro.NumIdprecio == 0)
            {
                EstadoValidar.AddInconsistencia("", Errores.DOCUMENTO_ItemSinPrecio);
            }
        }

        /// <summary>
        /// Inicializar example: price 100, 8 billable units, 10 taxed units and discount 50 give an
        /// original base of 750 and a calculation base of 950.
        /// </summary>
        private void CalcularValoresBase(MomentoCalcularValorBase momento, ArgsImpuestosItem imp, IImpuestos impuesto)
        {
            switch (momento)
            {
                case MomentoCalcularValorBase.Inicializar:
                    ValorBaseOriginal = (Registro.NumValorFacturacionDigitado.GetValueOrDefault() * CantidadFacturable) - Registro.NumValorDescuentoComercial;
                    ValorBaseCalculo = (Registro.NumValorFacturacionDigitado.GetValueOrDefault() * CantidadBaseCalculoImpuesto) - Registro.NumValorDescuentoComercial;
                    break;
                case MomentoCalcularValorBase.CalculoValorFijo:
                    // NumTasa holds the unit fixed amount set in CalculoValorFijo, so this
                    // compares price with unit tax; when the tax takes the whole price the
                    // calculation base drops to 0 and later percentage taxes are removed from the
                    // line.
                    if (ImpuestoIncluido && Registro.NumValorFacturacionDigitado <= impuesto.NumTasa)
                    {
                        ValorBaseCalculo = 0;
                        ValorBaseOriginal = imp.NumValorImpuesto * Registro.NumCantidad;
                    }
                    else
                    {
                        AjustarBase(imp);
                    }
                    break;
            }
        }

        /// <summary>
        /// The expected total is the original base plus gift taxes when tax is included, or plus
        /// all taxes otherwise, and the line value is derived to match. Example with ROUND to 0
        /// places, base 100 not included and taxes 10.4 and 5.4: expected 116, rounded taxes 10 and
        /// 5 give 115, and the difference of 1 raises the last tax to 6.
        /// </summary>
        private async Task TotalizarRegistro()
        {
            decimal impuestosObsequios = AjustarAMoneda(Registro.Impuestos.Sum(s => s.NumValorImpuestoObsequios));
            decimal impuestosTotales = Registro.Impuestos.Sum(s => s.NumValorImpuesto);
            decimal valorFinalEsperado = AjustarAMoneda(ImpuestoIncluido ? (ValorBaseOriginal + impuestosObsequios) :
                (ValorBaseOriginal + impuestosTotales));

            Registro.NumValor = -1;
            Registro.NumValor = AjustarAMoneda(ImpuestoIncluido ? (ValorBaseOriginal - impuestosTotales + impuestosObsequios) : ValorBaseOriginal);

            // Rounds each tax in place; the copy made by ToList still holds the same tax objects.
            Registro.Impuestos.ToList().ForEach(i =>
            {
                i.NumValorImpuesto = AjustarAMoneda(i.NumValorImpuesto);
            });

            decimal valorTotalAplicado = Registro.NumValor + Registro.Impuestos.Sum(s => s.NumValorImpuesto);

            decimal diferencia = valorFinalEsperado - valorTotalAplicado;

            //Ajustando Ultimo Impuesto para que concuerde
            var ultimoImpuesto = Registro.Impuestos.LastOrDefault();
            if (ultimoImpuesto != null)
            {
                ultimoImpuesto.NumValorImpuesto += diferencia;
            }

            // Unit value is the line value over the quantity, with 1 used when the quantity is
            // zero or negative.
            Registro.NumValorFacturacion = Registro.NumValor / (Registro.NumCantidad > 0 ? Registro.NumCantidad : 1);
            Registro.ValorTotalImpuestos = Registro.Impuestos.Sum(s => s.NumValorImpuesto);
            await GuardarCambios();
        }

        /// <summary>
        /// Sync must come first because both save paths read the IsSelected flag it sets to tell
        /// new taxes from stored ones.
        /// </summary>
        private async Task GuardarCambios()
        {
            await Sync();
            await Autosave();
            MarkSaveInContext();
        }

        /// <summary>
        /// Runs only in MarkInContext mode and for a detail that already has a transaction id. It
        /// flags three value properties as modified and marks each tax Added or Modified on
        /// OriginalContext, cast to the entity type of the movement origin, leaving the write to
        /// whoever saves that context.
        /// </summary>
        private void MarkSaveInContext()
        {
            if (SaveMode == ImpuestosModoGuardar.MarkInContext && Registro.NumIdTransaccion != 0)
            {
                OriginalContext.Entry(Registro).Property(p => p.NumValorFacturacionDigitado).IsModified = true;
                OriginalContext.Entry(Registro).Property(p => p.NumValorFacturacion).IsModified = true;
                OriginalContext.Entry(Registro).Property(p => p.NumValor).IsModified = true;
                Registro.Impuestos.ToList().ForEach(impuesto =>
                {
                    EntityState state = impuesto.IsSelected ? EntityState.Added : EntityState.Modified;
                    switch (Registro.OrigenMov)
                    {
                        case OrigenDelMovimiento.ComprasVentas:
                            OriginalContext.Entry((Merlin_Movimientos_Impuestos)impuesto).State = state;
                            break;
                        case OrigenDelMovimiento.Novedades:
                            OriginalContext.Entry((Merlin_Movimientos_Novedades_Impuestos)impuesto).State = state;
                            break;
                        case OrigenDelMovimiento.Pedidos:
                            OriginalContext.Entry((Merlin_Movimientos_Pedidos_Impuestos)impuesto).State = state;
                            break;
                    }
                });
            }
        }

        /// <summary>
        /// AutoSave writes the detail's three value columns, inserts new taxes and updates four
        /// columns of the stored ones, all in one transaction. An exception is recorded in
        /// EstadoValidar and rolled back rather than rethrown, so the caller learns of it only
        /// through the state Calcular returns.
        /// </summary>
        private async Task Autosave()
        {
            if (SaveMode == ImpuestosModoGuardar.AutoSave)
            {
                using var dpCx = Tools.Dapper.Cx.DapperContextFromEfFactory(Context.Database.Connection.ConnectionString);
                using var transaction = dpCx.BeginTransaction();
                try
                {
                    await dpCx.UpdateAsync(Registro,
                    NameReaderExtensions.GetMemberNames(Registro, x => new { x.NumValor, x.NumValorFacturacionDigitado, x.NumValorFacturacion }), null, GetSourceType(SourceType.TablaMovimiento));
                  

                    foreach (var impuesto in Registro.Impuestos)
                    {
                        if (impuesto.IsSelected)
                        {
                            await dpCx.InsertAsync(impuesto, false, 0, GetSourceType(SourceType.TablaImpuestos));
                            // Cleared after insert so the object no longer reads as a new row.
                            impuesto.IsSelected = false;
                        }
                        else
                        {
                            await dpCx.UpdateAsync(impuesto, NameReaderExtensions.GetMemberNames(impuesto, p => new { p.NumTasa, p.NumValor, p.NumValorImpuesto, p.NumValorImpuestoObsequios }), null, GetSourceType(SourceType.TablaImpuestos));
                        }
                    }
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    EstadoValidar.AddInconsistencia("", "", ex);
                    transaction.Rollback();
                }
            }
        }

        /// <summary>
        /// Loads the stored tax rows of this transaction from the table matching the origin and
        /// flags each in-memory tax with no stored row of the same concept as new through
        /// IsSelected. The table name comes from the entity type name; only the transaction id is a
        /// query parameter.
        /// </summary>
        private async Task Sync()
        {
            List<Merlin_Movimientos_Impuestos> impsBd = new();
            using (DbConnection dpCx = Credentials.DapperCxFromEfFactory(Context))
            {
                string cmd = "select * from "
                   + GetSourceType(SourceType.TablaImpuestos).Name + " with (nolock) "
                   + "   where NumIdTransaccion = @NumIdTransaccion ";
                impsBd = (await dpCx.QueryAsync<Merlin_Movimientos_Impuestos>(
                    cmd, new { NumIdTransaccion = Registro.NumIdTransaccion })).ToList();
                foreach (var item in Registro.Impuestos)
                {
                    var tmpItem = impsBd
                        .Where(x => x.NumIdConcepto_Impuesto == item.NumIdConcepto_Impuesto)
                        .FirstOrDefault();
                    item.IsSelected = tmpItem == null;
                }
            }
        }

        /// <summary>
        /// Maps the movement origin to the entity type of its detail or tax table; any other origin
        /// falls back to Merlin_Movimientos for both.
        /// </summary>
        private Type GetSourceType(SourceType source)
        {
            Type sourceType = typeof(Merlin_Movimientos);
            switch (Registro.OrigenMov)
            {
                case OrigenDelMovimiento.ComprasVentas:
                    sourceType = source == SourceType.TablaImpuestos ? typeof(Merlin_Movimientos_Impuestos) : typeof(Merlin_Movimientos);
                    break;
                case OrigenDelMovimiento.Novedades:
                    sourceType = source == SourceType.TablaImpuestos ? typeof(Merlin_Movimientos_Novedades_Impuestos) : typeof(Merlin_Movimientos_Novedades);
                    break;
                case OrigenDelMovimiento.Pedidos:
                    sourceType = source == SourceType.TablaImpuestos ? typeof(Merlin_Movimientos_Pedidos_Impuestos) : typeof(Merlin_Movimientos_Pedidos);
                    break;
            }
            return sourceType;
        }

        enum SourceType { TablaMovimiento, TablaImpuestos }

        /// <summary>
        /// ROUND keeps IntPlazasDecimales places using the default midpoint-to-even rule of
        /// Math.Round on decimal, so 2.5 with 0 places gives 2. CEILING and FLOOR go to whole units
        /// and ignore the decimal places, and any other setting leaves the value unchanged.
        /// </summary>
        private decimal AjustarAMoneda(decimal valor)
        {
            decimal valorAjustado;
            switch (ArgsEmpresaModulo.StrFuncionredondeo.Trim().ToUpper())
            {
                case "ROUND":
                    valorAjustado = Math.Round(valor, ArgsEmpresaModulo.IntPlazasDecimales);
                    break;
                case "CEILING":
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
        #endregion

        #region Estaticos
        /// <summary>
        /// Runs only when the company parameter ForzarRedondeoFinalImpuestos is set, otherwise it
        /// returns an empty list. It gathers the tax rows of every detail line for the origin and
        /// returns only the rows it changed, without saving them. Example at 2 places: two rows at
        /// rate 19 on bases of 33.33 each give 66.66 times 0.19 = 12.6654, rounded 12.67, against
        /// line taxes of 6.33 + 6.33 = 12.66, so 0.01 is added to the first row.
        /// </summary>
        public static async Task<List<IImpuestos>> AjustarImpuestosDocumento(Merlin_MovimientoDocumentosFacturacion_Enc Doc, OrigenDelMovimiento origen)
        {
            List<IImpuestos> ListaAjuste = new List<IImpuestos>();
            if ((bool)ParametroEmpresa("ForzarRedondeoFinalImpuestos"))
            {
                await Task.Factory.StartNew(() =>
                {
                    List<IImpuestos> impuestosDocumento = new List<IImpuestos>();
                    switch (origen)
                    {
                        case OrigenDelMovimiento.ComprasVentas:
                            ListaAjuste = new List<Merlin_Movimientos_Impuestos>().Cast<IImpuestos>().ToList();
                            foreach (var item in Doc.Merlin_Movimientos.ToList())
                            {
                                impuestosDocumento.AddRange(item.Merlin_Movimientos_Impuestos.ToList());
                            }
                            break;
                        case OrigenDelMovimiento.Novedades:
                            ListaAjuste = new List<Merlin_Movimientos_Novedades_Impuestos>().Cast<IImpuestos>().ToList();
                            foreach (var item in Doc.Merlin_Movimientos_Novedades.ToList())
                            {
                                impuestosDocumento.AddRange(item.Merlin_Movimientos_Novedades_Impuestos.ToList());
                            }
                            break;
                        case OrigenDelMovimiento.Pedidos:
                            ListaAjuste = new List<Merlin_Movimientos_Pedidos_Impuestos>().Cast<IImpuestos>().ToList();
                            // Order rows are reached through the order header linked to the
                            // billing header.
                            foreach (var item in Doc.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos.ToList())
                            {
                                impuestosDocumento.AddRange(item.Merlin_Movimientos_Pedidos_Impuestos.ToList());
                            }
                            break;
                    }
                    if (impuestosDocumento.Count > 0)
                    {
                        // Entries with a base (fixed-amount taxes have none) are grouped by
                        // rate. Groups whose rate is not positive are ignored.
                        var items = impuestosDocumento
                            .Where(x => x.NumValor != 0)
                            .GroupBy(x => x.NumTasa)
                            .Select(x => new
                            {
                                Tasa = x.FirstOrDefault().NumTasa / 100,
                                Base = x.Sum(y => y.NumValor),
                                ImpuestoDetalle = x.Sum(y => y.NumValorImpuesto)
                            })
                            .Where(x => x.Tasa > 0)
                            .ToList();
                        if (items.Count > 0)
                        {
                            // The parameter gives the number of decimal places for the per-rate
                            // rounding.
                            int mfactor = decimal.ToInt32((decimal)ParametroEmpresaToInt("FactorRedondeoFinalImpuestos"));
                            decimal impuesto = 0;
                            decimal diferencia = 0;
                            foreach (var item in items)
                            {
                                impuesto = item.Base * item.Tasa;
                                diferencia = Math.Round(impuesto, mfactor) - item.ImpuestoDetalle;
                                if (diferencia != 0)
                                {
                                    // The difference goes to the first entry of the rate group
                                    // that differs.
                                    var impuestoAjustar = impuestosDocumento.Where(x => x.NumValor != 0 && x.NumTasa / 100 == item.Tasa).FirstOrDefault();
                                    // The row is the same object held by the document's detail
                                    // line, so the adjusted amount is visible on the document
                                    // entities as well as in the returned list.
                                    impuestoAjustar.NumValorImpuesto += diferencia;
                                    ListaAjuste.Add(impuestoAjustar);
                                }
                            }
                        }
                    }
                });
            }
            return ListaAjuste;
        }

        /// <summary>
        /// Loads the header without tracking and writes each adjusted amount to the tax row found
        /// by its transaction id and tax concept.
        /// </summary>
        public async static Task<bool> AjustarImpuestosDocumento(string DocId)
        {
            // StartNew with an async lambda returns a task of a task; the first await unwraps it
            // and the second waits for the lambda's work to finish.
            await await Task.Factory.StartNew(async () =>
            {
                using var dbContext = Credentials.DbNoDetectChanges;
                var Doc = dbContext.Merlin_MovimientoDocumentosFacturacion_Enc.AsNoTracking().Where(x => x.StrIdDocumento == DocId).FirstOrDefault();
                // The origin, and with it the tax table to update, follows from the header's
                // module.
                OrigenDelMovimiento origen = DocumentsRepository.DeterminarOrigen((Modules)Doc.IntIdModulo);
                var lista = await AjustarImpuestosDocumento(Doc, origen);
                // Each adjusted row is matched by transaction id and tax concept in the table for
                // the origin and saved on its own.
                foreach (var imp in lista)
                {
                    switch (origen)
                    {
                        case OrigenDelMovimiento.ComprasVentas:
                            var impF = dbContext.Merlin_Movimientos_Impuestos.Where(
                                x => x.NumIdTransaccion == imp.NumIdTransaccion && x.NumIdConcepto_Impuesto == imp.NumIdConcepto_Impuesto).FirstOrDefault();
                            impF.NumValorImpuesto = imp.NumValorImpuesto;
                            dbContext.SaveEntity(impF);
                            break;
                        case OrigenDelMovimiento.Novedades:
                            var impN = dbContext.Merlin_Movimientos_Novedades_Impuestos.Where(
                                x => x.NumIdTransaccion == imp.NumIdTransaccion && x.NumIdConcepto_Impuesto == imp.NumIdConcepto_Impuesto).FirstOrDefault();
                            impN.NumValorImpuesto = imp.NumValorImpuesto;
                            dbContext.SaveEntity(impN);
                            break;
                        case OrigenDelMovimiento.Pedidos:
                            var impP = dbContext.Merlin_Movimientos_Pedidos_Impuestos.Where(
                                x => x.NumIdTransaccion == imp.NumIdTransaccion && x.NumIdConcepto_Impuesto == imp.NumIdConcepto_Impuesto).FirstOrDefault();
                            impP.NumValorImpuesto = imp.NumValorImpuesto;
                            dbContext.SaveEntity(impP);
                            break;
                    }
                }
            });
            // True on every completed run; failures inside the lambda surface as exceptions
            // through the awaits.
            return true;
        }
        #endregion

    }
}
