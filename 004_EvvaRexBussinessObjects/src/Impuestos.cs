/*
 * Computes the taxes of one document line from its price, quantity, discount and the tax concepts
 * set up for its concept and module. It then writes the tax rows and before-tax totals back to the
 * line for sales and purchases, delivery notes or orders. CalcularImpuesto is the entry point: it
 * calls CalcularImpuestos, which loads the applicable taxes through InfoImpuestoParaCalculo, then
 * converts the result with CastToImpuesto, replaces the stored rows and updates the line through
 * ActualizarDetalle. Rate totals and unit and total values live in instance properties: the
 * calculation fills them and the save steps read them, so calls for different lines must not
 * interleave on one instance. The two static AjustarImpuestosDocumento overloads work on a whole
 * document afterwards and spread per-rate rounding differences onto rows that already exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Base;
using EvvaRex.Common.Enums;
using EvvaRex.Recursos.Lenguaje;

using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Clase estára la logica relacionada con los impuestos en PiM
    /// </summary>
    public class Impuestos
    {
        #region Enums
        /// <summary>
        /// The numeric values 0, 1 and 2, in this order, are compared against the document's
        /// DocMgr_ModoImpuestosVentasCompras byte, so reordering or inserting members changes which
        /// taxes are picked.
        /// </summary>
        private enum ModoImpuestosVentasCompras
        {
            /// <summary>
            /// Value 0: InfoImpuestoParaCalculo returns no taxes and leaves every rate total at
            /// zero.
            /// </summary>
            SinModo,
            /// <summary>
            /// Value 1: only taxes flagged for sales are used, and none at all when the company
            /// parameter BitNoCalcImpuestosVentas is set.
            /// </summary>
            ModoVentas,
            /// <summary>
            /// Value 2: only taxes flagged for purchases are used. This mode also lets the
            /// document's supplier flag decide whether prices include taxes, and it passes the
            /// third-party exemption check.
            /// </summary>
            ModoCompras
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// Guarda el total con base AIU de la suma de los impuestos
        /// </summary>
        public decimal TasaTotalConBaseAIU { get; set; }

        /// <summary>
        /// Guarda el total sin Base AIU de la suma de los impuestos
        /// </summary>
        public decimal TasaTotal { get; set; }

        /// <summary>
        /// Guarda el valor fijo total de la suma de los impuestos
        /// </summary>
        public decimal ValorFijoTotal { get; set; }

        /// <summary>
        /// Guarda el valor unitario del detalle
        /// </summary>
        public decimal ValorUnitario { get; set; }

        /// <summary>
        /// Guarda el valor unitario del detalle antes de impottos
        /// </summary>
        public decimal ValorUnitarioAntesImp { get; set; }

        /// <summary>
        /// Guarda el valor total de los impuestos del detalle
        /// </summary>
        public decimal ValorImpuestoTotal { get; set; }

        /// <summary>
        /// Guarda el valor total del detalle antes de impuestos
        /// </summary>
        public decimal ValorTotalAntesImp { get; set; }

        /// <summary>
        /// Guarda el valor final
        /// </summary>
        public decimal PrecioFinal { get; set; }

        /// <summary>
        /// Indica el modo del documento
        /// </summary>
        public ModoDelDocumento ModoDoc { get; set; }

        /// <summary>
        /// Entidades
        /// </summary>
        public EvvaRexEntities db { get; set; }
        #endregion

        #region Constructores
        /// <summary>
        /// Constructor Sobrecargado de la clase
        /// </summary>
        public Impuestos(EvvaRexEntities db)
        {
            // Every save step of this instance uses this shared context, and QuitarImpuestos
            // detaches rows from it.
            this.db = db;

            // In programmatic mode GuardarImpuestos, GuardarImpuestosremision,
            // GuardarImpuestosPedidos and ActualizarDetalle call SaveChanges after each change. In
            // any other mode they only set entity states and leave saving to the caller.
            this.ModoDoc = ModoDelDocumento.Programatico;
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Entry point for one line: it computes or skips the taxes, converts them to entity type
        /// T, replaces the line's stored tax rows for args.OrigenImpuesto and then updates the
        /// line's totals. The returned list holds the same objects that were saved, now stamped
        /// with the line's transaction and document ids.
        /// </summary>
        public List<T> CalcularImpuesto<T>(CalcularImpuestoArgs args, bool NoRequiereCalculoImpuestos) where T : IImpuestos, new()
        {
            List<Impuesto_Generico> ImpuestosCalculados;
            // When calculation is skipped the list is empty, but ActualizarDetalle still runs. It
            // writes whatever the instance properties hold from an earlier call, or zeros on a new
            // instance.
            if (NoRequiereCalculoImpuestos == true)
            {
                ImpuestosCalculados = new List<Impuesto_Generico>();
            }
            else
            {
                ImpuestosCalculados = CalcularImpuestos(args);
            }
            
            // CastToImpuesto copies NumValor with a non-null cast. This holds here because the
            // final loop of CalcularImpuestos sets NumValor on every row it returns.
            List<T> ImpuestosCasteados = CastToImpuesto<T>(ImpuestosCalculados);
            switch (args.OrigenImpuesto)
            {
                case OrigenDelMovimiento.Remisiones:
                    // Delivery notes drop every existing row and then insert the new ones.
                    // QuitarImpuestos receives a fresh collection built from a copy of the line's
                    // navigation collection.
                    QuitarImpuestos(new AsyncObservableCollection<Merlin_Movimientos_Novedades_Impuestos>(args.DetalleTablaRemisiones.Merlin_Movimientos_Novedades_Impuestos.ToList()), OrigenDelMovimiento.Remisiones);
                    GuardarImpuestosremision(args.DetalleTablaRemisiones, ImpuestosCasteados);
                    // ActualizarDetalle sums the line's tax collection, so it must run after the
                    // new rows were saved and added to that collection.
                    ActualizarDetalle(args.DetalleTablaRemisiones, args);
                    break;
                case OrigenDelMovimiento.Pedidos:
                    QuitarImpuestos(new AsyncObservableCollection<Merlin_Movimientos_Pedidos_Impuestos>(args.DetallePedidos.Merlin_Movimientos_Pedidos_Impuestos.ToList()), OrigenDelMovimiento.Pedidos);
                    // Orders use the same replace-all pattern as delivery notes, on the order tax
                    // tables.
                    GuardarImpuestosPedidos(args.DetallePedidos, ImpuestosCasteados);
                    ActualizarDetalle(args.DetallePedidos, args);
                    break;
                case OrigenDelMovimiento.ComprasVentas:
                    // Movement lines update existing rows in place by tax concept; rows for
                    // concepts that no longer apply are removed first.
                    if (ImpuestosCalculados.Count() == 0)
                    {
                        // No taxes apply, so every stored row of the line is removed.
                        QuitarImpuestos(new AsyncObservableCollection<Merlin_Movimientos_Impuestos>(args.DetalleTablaMovimientos.Merlin_Movimientos_Impuestos.ToList()), OrigenDelMovimiento.ComprasVentas);
                    }
                    else
                    {
                        QuitarImpuestos(new AsyncObservableCollection<Merlin_Movimientos_Impuestos>(args.DetalleTablaMovimientos.Merlin_Movimientos_Impuestos.Where(x => !ImpuestosCasteados.Any(y => y.NumIdConcepto_Impuesto == x.NumIdConcepto_Impuesto)).ToList()), OrigenDelMovimiento.Movimientos);
                        // GuardarImpuestos then overwrites rows whose tax concept still applies
                        // and inserts rows for new concepts.
                        GuardarImpuestos(args.DetalleTablaMovimientos, ImpuestosCasteados);
                    }
                    ActualizarDetalle(args.DetalleTablaMovimientos, args);
                    break;
            }

            return ImpuestosCasteados;
        }

        /// <summary>
        /// Este metodo calcula los impuestos de un detalle cualquiera
        /// </summary>
        /// <param name="args">Argumentos del calculo de impuestos <see cref="CalcularImpuestoArgs"/> para evitar calculos dobles solo se actualizara el detalle y NO los impuestos</param>
        /// <returns>Lista de impuestos calculaos <see cref="List{IImpuestos}" /></returns>
        public List<Impuesto_Generico> CalcularImpuestos_old(CalcularImpuestoArgs args)
        {
            // Variant of CalcularImpuestos with the same inputs, checks, AIU block and fixed-value
            // block. It differs in rounding the starting unit value and in the value-rate block
            // below, which works per unit with the unit discount and then multiplies by quantity.
            decimal Cantidad = (decimal)args.Cantidad, ValorUnitarioDescontado = 0, ValorUnitarioCalc = 0, ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos = 0
                    , ValorTotalCalc = 0, MontoValorTotalImpuestos = 0, MontoTotalRedondeoImpuesto = 0;

            bool BitImpuestosIncluidos = false;

            try
            {
                args.CheckArgs();
            }
            catch (Exception)
            {
                throw;
            }

            List<Impuesto_Generico> ListaImpuestos = InfoImpuestoParaCalculo(args);

            #region DEFINICIÓN DE LOS VALORES QUE AFECTAN TOTALES E IMPUESTOS

            if (((bool)ParametrosEmpresa.ParametroEmpresa("BitNoCalcularImpuestosSobreObsequios")))
            {
                Cantidad -= args.CantidadObsequio;
            }

            if (args.ValorDescuento == null)
            {
                args.ValorDescuento = 0;
            }
            if (args.PrecioDigitado != null && args.PrecioDigitado > 0)
            {
                ValorUnitario = (decimal)args.PrecioDigitado;
            }
            else
            {
                ValorUnitario = (decimal)args.Precio.NumValorFacturacion;
            }
            this.PrecioFinal = this.ValorUnitario;

            ValorUnitarioDescontado = args.ValorDescuento.Value / (Cantidad > 0 ? Cantidad : 1);

            #endregion

            #region PROCESO

            if (args.ForzarImpuestosIncluidos.Value == true)
            {
                BitImpuestosIncluidos = true;
            }
            else if ((byte)args.Doc.DocMgr_ModoImpuestosVentasCompras == (byte)ModoImpuestosVentasCompras.ModoCompras)
            {
                if (args.Precio.BitImpuestosIncluidos ) 
                {
                    BitImpuestosIncluidos = args.Precio.BitImpuestosIncluidos;
                } 
                else {
                    BitImpuestosIncluidos = args.Doc.BitProveedorFacturaImpuestosIncluidos;
                }
            }
            else
            {
                BitImpuestosIncluidos = args.Precio.BitImpuestosIncluidos;
            }
            // Unlike CalcularImpuestos, the starting unit value is rounded with Redondear before
            // it serves as the default base.
            ValorUnitarioCalc = Redondear(ValorUnitario, args,false);

            ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos = ValorUnitarioCalc;

            ValorTotalCalc = Redondear(ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos * Cantidad,args,true);

            #region AsignacionAIU

            this.ValorUnitarioAntesImp = ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos;
            this.ValorImpuestoTotal = MontoTotalRedondeoImpuesto;
            this.ValorTotalAntesImp = ValorTotalCalc;

            #endregion

            // This AIU block matches the one in CalcularImpuestos, where its figures are traced.
            if (TasaTotalConBaseAIU > 0)
            {
                if (args.NoCapturarAiu)
                {
                    args.aiu.aiu_empresa = false;
                }
                decimal idImpSum = 1 + (this.TasaTotalConBaseAIU / 100);
                decimal rateImp = (this.TasaTotalConBaseAIU / 100);
                decimal unitCostWOApuAIU = 0;
                //COSTO INICIAL
                if (args.aiu.aiu_incluidoEnElPrecio)
                {
                    //AJUSTO SI ES INCLUIDO 
                    unitCostWOApuAIU = (this.ValorUnitario - ValorUnitarioDescontado) / (1 + ((args.aiu.aiu_total_porcentaje) / 100));
                }
                else
                {
                    unitCostWOApuAIU = this.ValorUnitario - ValorUnitarioDescontado;
                }
                //Inicio Impuestos
                if (BitImpuestosIncluidos)
                {
                    args.aiu.a_value = Redondear(unitCostWOApuAIU * (args.aiu.a / 100), args, false);
                    args.aiu.i_value = Redondear(unitCostWOApuAIU * (args.aiu.i / 100), args, false);
                    args.aiu.u_value = Redondear(unitCostWOApuAIU * (args.aiu.u / 100), args, false);
                    //Valor con impuestos incluidos
                    decimal valWithTaxinc = args.aiu.u_value;
                    ValorUnitarioCalc = Redondear(valWithTaxinc, args, false);
                    //Valor sin impuestos incluidos
                    ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos = Redondear(valWithTaxinc / idImpSum, args, false);
                    //Valor Impuesto
                    MontoValorTotalImpuestos = Redondear(valWithTaxinc - ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos, args, false);


                    args.aiu.u_value = ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos;
                    decimal DiferenciaImpuestos = ValorUnitarioCalc - (ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos + MontoValorTotalImpuestos);


                    if (DiferenciaImpuestos != 0)
                    {
                        MontoValorTotalImpuestos += DiferenciaImpuestos;
                    }

                    unitCostWOApuAIU = Redondear(unitCostWOApuAIU, args, false);
                    // Si se incluye en el precio el valor de utilidad se iguala al precio digitado
                    if (args.aiu.aiu_incluidoEnElPrecio && 
                        unitCostWOApuAIU + args.aiu.a_value + args.aiu.i_value + args.aiu.u_value + MontoValorTotalImpuestos != this.ValorUnitario)
                    {
                        DiferenciaImpuestos = ((decimal)this.ValorUnitario - (unitCostWOApuAIU + args.aiu.a_value + args.aiu.i_value + args.aiu.u_value + MontoValorTotalImpuestos));

                        args.aiu.u_value = args.aiu.u_value + DiferenciaImpuestos;
                    }
                }
                else
                {
                    args.aiu.a_value = unitCostWOApuAIU * (args.aiu.a / 100);
                    args.aiu.i_value = unitCostWOApuAIU * (args.aiu.i / 100);
                    args.aiu.u_value = unitCostWOApuAIU * (args.aiu.u / 100); ;
                    ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos = (unitCostWOApuAIU) * (args.aiu.u / 100);
                    ValorUnitarioCalc = ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos;
                    MontoValorTotalImpuestos = ValorUnitarioCalc * rateImp;

                    // Si se incluye en el precio el valor de utilidad se iguala al precio digitado
                    if (args.aiu.aiu_incluidoEnElPrecio && unitCostWOApuAIU + args.aiu.a_value + args.aiu.i_value + args.aiu.u_value != this.ValorUnitario)
                    {
                        decimal DiferenciaImpuestos = ((decimal)this.ValorUnitario - (unitCostWOApuAIU + args.aiu.a_value + args.aiu.i_value + args.aiu.u_value));

                        args.aiu.u_value = args.aiu.u_value + DiferenciaImpuestos;
                    }
                }
                //Fin Impuestos
                ValorTotalCalc = Redondear(ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos * Cantidad,args,true);
                MontoTotalRedondeoImpuesto = Redondear(MontoValorTotalImpuestos * Cantidad,args,true);
                //Asginar valores al detalle
                this.ValorUnitarioAntesImp = unitCostWOApuAIU;
                this.ValorTotalAntesImp = (unitCostWOApuAIU + args.aiu.a_value + args.aiu.i_value + args.aiu.u_value) * Cantidad;


                args.aiu.a_value = args.aiu.a_value * Cantidad;
                args.aiu.i_value = args.aiu.i_value * Cantidad;
                args.aiu.u_value = args.aiu.u_value * Cantidad;
            }

            // Per-unit value-rate block. When an AIU rate was also found, it replaces the AIU
            // totals and unit values.
            if (TasaTotal > 0)
            {
                if (this.TasaTotalConBaseAIU == 0)
                {
                    args.aiu.a_value = 0;
                    args.aiu.i_value = 0;
                    args.aiu.u_value = 0;
                }
                decimal idImpSum = 1 + (this.TasaTotal / 100);
                decimal rateImp = (this.TasaTotal / 100);
                if (BitImpuestosIncluidos)
                {
                    if (ValorUnitarioDescontado > 0)
                    {
                        // With a discount and taxes included, the base is the price without taxes
                        // less the unit discount, and the tax is recomputed on that base. Example
                        // at 19% with two decimals: price 119 and unit discount 10 give base
                        // 90.00, tax 17.10 and unit value 107.10.
                        ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos = Redondear((ValorUnitario / idImpSum) - ValorUnitarioDescontado,args,false);
                        MontoValorTotalImpuestos = Redondear(ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos * rateImp,args,false);
                        ValorUnitarioCalc = ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos + MontoValorTotalImpuestos;
                    }
                    else
                    {
                        // Without a discount the rounded price is simply split: 119 at 19% gives
                        // base 100.00 and tax 19.00.
                        ValorUnitarioCalc = Redondear(ValorUnitario,args,false);
                        ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos = Redondear(ValorUnitarioCalc / idImpSum,args,false);
                        MontoValorTotalImpuestos = Redondear(ValorUnitarioCalc - ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos,args,false);
                    }
                    decimal DiferenciaImpuestos = ValorUnitarioCalc - (ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos + MontoValorTotalImpuestos);
                    if (DiferenciaImpuestos != 0)
                    {
                        MontoValorTotalImpuestos += DiferenciaImpuestos;
                    }
                }
                else
                {
                    ValorUnitarioCalc = Redondear(ValorUnitario - ValorUnitarioDescontado,args,false);
                    ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos = ValorUnitarioCalc;

                    // The unit tax is rounded to the company's NumDecimalesImpuestoUnitario places
                    // directly, not through Redondear, so DocMgr_IgnorarRedondeoMoneda does not
                    // affect it. Price 100 less a unit discount of 10 at 19% gives 17.10.
                    MontoValorTotalImpuestos = Math.Round(ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos * rateImp,
                        ((int)(decimal)ParametrosEmpresa.ParametroEmpresa("NumDecimalesImpuestoUnitario")));
                }
                // Unit base and unit tax are multiplied by the gift-reduced quantity and rounded
                // as subtotals, so any per-unit rounding is multiplied too: unit tax 17.10 on 3
                // units gives 51.30.
                ValorTotalCalc = Redondear(ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos * Cantidad,args,true);
                MontoTotalRedondeoImpuesto = Redondear(MontoValorTotalImpuestos * Cantidad,args,true);
                this.ValorUnitarioAntesImp = ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos;
                this.ValorTotalAntesImp = ValorTotalCalc;
            }

            // The fixed-value rule is the same as in CalcularImpuestos.
            if (ValorFijoTotal > 0 && TasaTotal == 0)
            {
                if (ValorUnitario == 0)
                {
                    MontoValorTotalImpuestos = 0;
                    ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos = 0;
                }
                else
                {
                    MontoValorTotalImpuestos = ValorFijoTotal;
                    ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos = ValorUnitarioCalc - ValorFijoTotal;
                }
                ValorTotalCalc = Redondear(ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos * Cantidad,args,true);
                MontoTotalRedondeoImpuesto = MontoValorTotalImpuestos * Cantidad;
                this.ValorUnitarioAntesImp = ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos;
                this.ValorTotalAntesImp = ValorTotalCalc;
            }

            decimal TotImpu = 0, Imp = 0;
            Impuesto_Generico ImpuestoAux = null;

            // Rows are taxed, and the rounding gap is placed on the last row, exactly as in
            // CalcularImpuestos.
            foreach (var ImpuestoCalc in ListaImpuestos)
            {
                Imp = ValorTotalCalc * (ImpuestoCalc.NumTasa / 100);
                Imp = Redondear(Imp,args,false);
                TotImpu += Imp;                
                ImpuestoCalc.NumValor = TasaTotalConBaseAIU > 0 ? args.aiu.u_value: ValorTotalCalc;
                ImpuestoCalc.NumValorImpuesto = Imp;
                ImpuestoCalc.ValorUnitarioAntesDeImpuestos = this.ValorUnitarioAntesImp;
                ImpuestoCalc.ValorBruto = this.ValorUnitarioAntesImp * args.Cantidad ?? 0;
                ImpuestoAux = ImpuestoCalc;
            }
            decimal AjusteImpuesto = MontoTotalRedondeoImpuesto - TotImpu;

            if (ImpuestoAux != null && AjusteImpuesto != 0)
            {
                ImpuestoAux.NumValorImpuesto += AjusteImpuesto;
            }            
            this.ValorImpuestoTotal = MontoTotalRedondeoImpuesto; // Guardar total impuestos calculados.


            #endregion
            return ListaImpuestos;
        }

        /// <summary>
        /// Computes the taxes of one line and fills the unit and total properties that
        /// ActualizarDetalle later writes to the line. It runs up to three blocks in order: AIU
        /// rate, value rate and fixed value. When both rates exist, the value-rate block replaces
        /// what the AIU block set. It then spreads the line's total tax over the returned rows.
        /// </summary>
        public List<Impuesto_Generico> CalcularImpuestos(CalcularImpuestoArgs args)
        {
            // Cantidad may be reduced by gifted units below, while args.Cantidad keeps the full
            // quantity and is still used for each row's ValorBruto.
            decimal Cantidad = (decimal)args.Cantidad, ValorUnitarioDescontado = 0, ValorUnitarioCalc = 0, ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos = 0
                    , ValorTotalCalc = 0, MontoValorTotalImpuestos = 0, MontoTotalRedondeoImpuesto = 0;

            bool BitImpuestosIncluidos = false;

            try
            {
                // CheckArgs runs before any argument is read, and its exception propagates
                // unchanged.
                args.CheckArgs();
            }
            catch (Exception)
            {
                throw;
            }

            // This call must come before the rate blocks because it resets and fills TasaTotal,
            // TasaTotalConBaseAIU and ValorFijoTotal, which decide which blocks run.
            List<Impuesto_Generico> ListaImpuestos = InfoImpuestoParaCalculo(args);

            #region DEFINICIÓN DE LOS VALORES QUE AFECTAN TOTALES E IMPUESTOS

            // With this company option, gifted units carry no tax, so 10 units with 2 gifted are
            // taxed as 8.
            if (((bool)ParametrosEmpresa.ParametroEmpresa("BitNoCalcularImpuestosSobreObsequios")))
            {
                Cantidad -= args.CantidadObsequio;
            }

            // The discount is normalised on args itself, so later reads here and in
            // ActualizarDetalle see zero instead of null.
            if (args.ValorDescuento == null)
            {
                args.ValorDescuento = 0;
            }
            // A typed price above zero takes priority over the list price. A typed price of zero
            // or null falls back to Precio.NumValorFacturacion.
            if (args.PrecioDigitado != null && args.PrecioDigitado > 0)
            {
                ValorUnitario = (decimal)args.PrecioDigitado;
            }
            else
            {
                ValorUnitario = (decimal)args.Precio.NumValorFacturacion;
            }
            this.PrecioFinal = this.ValorUnitario;

            // Unit discount example: a line discount of 30 over 3 units gives 10. With a zero or
            // negative quantity the whole discount counts as one unit's.
            ValorUnitarioDescontado = args.ValorDescuento.Value / (Cantidad > 0 ? Cantidad : 1);

            #endregion

            #region PROCESO

            // Included-tax decision: forced by the caller when requested. Otherwise, for
            // purchases, the price flag decides, or the document's supplier flag when the price
            // flag is false; for any other mode the price flag alone decides.
            if (args.ForzarImpuestosIncluidos.Value == true)
            {
                BitImpuestosIncluidos = true;
            }
            else if ((byte)args.Doc.DocMgr_ModoImpuestosVentasCompras == (byte)ModoImpuestosVentasCompras.ModoCompras)
            {
                if (args.Precio.BitImpuestosIncluidos)
                {
                    BitImpuestosIncluidos = args.Precio.BitImpuestosIncluidos;
                }
                else
                {
                    BitImpuestosIncluidos = args.Doc.BitProveedorFacturaImpuestosIncluidos;
                }
            }
            else
            {
                BitImpuestosIncluidos = args.Precio.BitImpuestosIncluidos;
            }
            // Defaults for a line with no rate and no fixed value: the unrounded price is both the
            // unit value and the base, and the total is price times quantity rounded to the
            // currency, with no discount taken off.
            ValorUnitarioCalc = ValorUnitario;

            ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos = ValorUnitarioCalc;

            ValorTotalCalc = Redondear(ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos * Cantidad, args, true);

            #region AsignacionAIU

            // These properties are set now so ActualizarDetalle has values even when no block
            // below applies; ValorImpuestoTotal is zero at this point.
            this.ValorUnitarioAntesImp = ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos;
            this.ValorImpuestoTotal = MontoTotalRedondeoImpuesto;
            this.ValorTotalAntesImp = ValorTotalCalc;

            #endregion

            // AIU block: tax is charged only on the utility share u. The a, i and u shares are
            // computed per unit from the cost without AIU.
            if (TasaTotalConBaseAIU > 0)
            {
                // NoCapturarAiu switches off aiu_empresa on the AIU object held by args; this
                // block does not read that flag itself.
                if (args.NoCapturarAiu)
                {
                    args.aiu.aiu_empresa = false;
                }
                // idImpSum is the divisor that removes the rate from a tax-inclusive amount; 19%
                // gives 1.19.
                decimal idImpSum = 1 + (this.TasaTotalConBaseAIU / 100);
                decimal rateImp = (this.TasaTotalConBaseAIU / 100);
                decimal unitCostWOApuAIU = 0;
                //COSTO INICIAL
                if (args.aiu.aiu_incluidoEnElPrecio)
                {
                    //AJUSTO SI ES INCLUIDO 
                    unitCostWOApuAIU = (this.ValorUnitario - ValorUnitarioDescontado) / (1 + ((args.aiu.aiu_total_porcentaje) / 100));
                }
                else
                {
                    // Cost without AIU: when AIU is inside the price it is backed out, so price
                    // 1200 with AIU totalling 20% and no discount gives 1000. Otherwise the cost
                    // is the price less the unit discount.
                    unitCostWOApuAIU = this.ValorUnitario - ValorUnitarioDescontado;
                }
                //Inicio Impuestos
                if (BitImpuestosIncluidos)
                {
                    // With taxes included, each AIU share is rounded: cost 1000 with a, i and u of
                    // 10, 5 and 5 percent gives 100.00, 50.00 and 50.00.
                    args.aiu.a_value = Redondear(unitCostWOApuAIU * (args.aiu.a / 100), args, false);
                    args.aiu.i_value = Redondear(unitCostWOApuAIU * (args.aiu.i / 100), args, false);
                    args.aiu.u_value = Redondear(unitCostWOApuAIU * (args.aiu.u / 100), args, false);
                    //Valor con impuestos incluidos
                    decimal valWithTaxinc = args.aiu.u_value;
                    // The utility share is treated as tax-inclusive and split. At 19%, 50.00 gives
                    // base 42.02 and tax 7.98, and u_value is then replaced by the base 42.02.
                    ValorUnitarioCalc = Redondear(valWithTaxinc, args, false);
                    //Valor sin impuestos incluidos
                    ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos = Redondear(valWithTaxinc / idImpSum, args, false);
                    //Valor Impuesto
                    MontoValorTotalImpuestos = Redondear(valWithTaxinc - ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos, args, false);


                    args.aiu.u_value = ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos;
                    decimal DiferenciaImpuestos = ValorUnitarioCalc - (ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos + MontoValorTotalImpuestos);


                    // Any rounding gap between the inclusive figure and base plus tax is added to
                    // the tax.
                    if (DiferenciaImpuestos != 0)
                    {
                        MontoValorTotalImpuestos += DiferenciaImpuestos;
                    }

                    // After the cost is rounded, and only when AIU is inside the price, any amount
                    // by which cost plus shares plus tax misses the price is added to u_value. In
                    // the example, 1000 + 100 + 50 + 42.02 + 7.98 equals 1200, so nothing moves.
                    unitCostWOApuAIU = Redondear(unitCostWOApuAIU, args, false);
                    // Si se incluye en el precio el valor de utilidad se iguala al precio digitado
                    if (args.aiu.aiu_incluidoEnElPrecio &&
                        unitCostWOApuAIU + args.aiu.a_value + args.aiu.i_value + args.aiu.u_value + MontoValorTotalImpuestos != this.ValorUnitario)
                    {
                        DiferenciaImpuestos = ((decimal)this.ValorUnitario - (unitCostWOApuAIU + args.aiu.a_value + args.aiu.i_value + args.aiu.u_value + MontoValorTotalImpuestos));

                        args.aiu.u_value = args.aiu.u_value + DiferenciaImpuestos;
                    }
                }
                else
                {
                    // Without included taxes the shares stay unrounded, the base is the utility
                    // share itself and the tax is that share times the rate: 50 at 19% gives 9.50.
                    args.aiu.a_value = unitCostWOApuAIU * (args.aiu.a / 100);
                    args.aiu.i_value = unitCostWOApuAIU * (args.aiu.i / 100);
                    args.aiu.u_value = unitCostWOApuAIU * (args.aiu.u / 100); ;
                    ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos = (unitCostWOApuAIU) * (args.aiu.u / 100);
                    ValorUnitarioCalc = ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos;
                    MontoValorTotalImpuestos = ValorUnitarioCalc * rateImp;

                    // Si se incluye en el precio el valor de utilidad se iguala al precio digitado
                    if (args.aiu.aiu_incluidoEnElPrecio && unitCostWOApuAIU + args.aiu.a_value + args.aiu.i_value + args.aiu.u_value != this.ValorUnitario)
                    {
                        // In this branch the match against the price uses only the cost and the
                        // three shares; the tax is not part of it.
                        decimal DiferenciaImpuestos = ((decimal)this.ValorUnitario - (unitCostWOApuAIU + args.aiu.a_value + args.aiu.i_value + args.aiu.u_value));

                        args.aiu.u_value = args.aiu.u_value + DiferenciaImpuestos;
                    }
                }
                //Fin Impuestos
                ValorTotalCalc = Redondear(ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos * Cantidad, args, true);
                // Totals multiply the unit figures by the gift-reduced quantity and are rounded as
                // subtotals.
                MontoTotalRedondeoImpuesto = Redondear(MontoValorTotalImpuestos * Cantidad, args, true);
                //Asginar valores al detalle
                this.ValorUnitarioAntesImp = unitCostWOApuAIU;
                // The line's before-tax total covers all AIU shares (cost plus a, i and u per
                // unit, times quantity). The tax base in ValorTotalCalc is only the utility part.
                this.ValorTotalAntesImp = (unitCostWOApuAIU + args.aiu.a_value + args.aiu.i_value + args.aiu.u_value) * Cantidad;


                // The shares become line totals only after ValorTotalAntesImp has read them per
                // unit. Each row's NumValor later takes the scaled u_value.
                args.aiu.a_value = args.aiu.a_value * Cantidad;
                args.aiu.i_value = args.aiu.i_value * Cantidad;
                args.aiu.u_value = args.aiu.u_value * Cantidad;
                
            }

            // Value-rate block. When an AIU rate was also found, this block replaces the totals
            // and unit values set above.
            if (this.TasaTotal > 0)
            {
                // Without an AIU rate the AIU shares on args are zeroed, so values left from a
                // previous calculation are not carried over.
                if (this.TasaTotalConBaseAIU == 0)
                {
                    args.aiu.a_value = 0;
                    args.aiu.i_value = 0;
                    args.aiu.u_value = 0;
                }

                // Tax totals here are rounded to the company's FactorRedondeoFinalImpuestos
                // places, not through Redondear; Value throws when the parameter has no value.
                int decimales = ParametrosEmpresa.ParametroEmpresaToInt("FactorRedondeoFinalImpuestos").Value;
                decimal valorDescuento = args.ValorDescuento.Value;
                decimal div = this.TasaTotal / 100;
                decimal cant = Cantidad;
                decimal valUnit = ((decimal)this.ValorUnitario);
                // The gross uses the quantity net of gifts used elsewhere and subtracts the whole
                // line discount once.
                decimal valBruto = (cant * valUnit) - valorDescuento;

                // With taxes included, the gross is split so that base plus tax equals it exactly.
                // With two decimals: 2 units at 119, discount 10 and rate 19% give gross 228, tax
                // 36.40, base 191.60 and unit base 95.80.
                if (BitImpuestosIncluidos)
                {
                    ValorTotalCalc = valBruto / (1 + div);
                    MontoTotalRedondeoImpuesto = valBruto - ValorTotalCalc;
                    MontoTotalRedondeoImpuesto = Math.Round(MontoTotalRedondeoImpuesto, decimales); // APLICA REDONDEO

                    ValorTotalCalc = valBruto - MontoTotalRedondeoImpuesto; // BASE IMPONIBLE PARA PROCESOS PRINCIPALES
                    // This unit figure is the base before tax divided by quantity; a zero or
                    // negative quantity divides by 1.
                    ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos = ValorTotalCalc / (cant > 0 ? cant : 1); // PARA PROCESOS SECUNDARIOS
                }
                else
                {
                    // With taxes on top, the gross is the base: 2 units at 100 with discount 10 at
                    // 19% give base 190 and tax 36.10. The unit base stays the undiscounted price.
                    ValorTotalCalc = valBruto;
                    MontoTotalRedondeoImpuesto = ValorTotalCalc * div;
                    MontoTotalRedondeoImpuesto = Math.Round(MontoTotalRedondeoImpuesto, decimales); // APLICA REDONDEO

                    ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos = valUnit;
                }
                this.ValorUnitarioAntesImp = ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos;
                this.ValorTotalAntesImp = ValorTotalCalc;
            }
            // Fixed-value block, used only when no value rate applies. The fixed amount is taken
            // out of the unit value: price 5000, fixed 300 and 4 units give unit base 4700, total
            // base 18800 and tax 1200. A zero price gives no tax. After an AIU block, its unit
            // value is used instead of the price.
            if (ValorFijoTotal > 0 && TasaTotal == 0)
            {
                if (ValorUnitario == 0)
                {
                    MontoValorTotalImpuestos = 0;
                    ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos = 0;
                }
                else
                {
                    MontoValorTotalImpuestos = ValorFijoTotal;
                    ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos = ValorUnitarioCalc - ValorFijoTotal;
                }
                ValorTotalCalc = Redondear(ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos * Cantidad, args, true);
                // The fixed tax total is not rounded.
                MontoTotalRedondeoImpuesto = MontoValorTotalImpuestos * Cantidad;
                this.ValorUnitarioAntesImp = ValorUnitarioAntesAmbasConstValorUnitaioAntesImpuestos;
                this.ValorTotalAntesImp = ValorTotalCalc;
            }

            decimal TotImpu = 0, Imp = 0;            
            Impuesto_Generico ImpuestoAux = null;            

            // Every row is taxed on the same final ValorTotalCalc at its own rate, rounded per row
            // with Redondear.
            foreach (var ImpuestoCalc in ListaImpuestos)
            {
                Imp = ValorTotalCalc * (ImpuestoCalc.NumTasa / 100);
                Imp = Redondear(Imp,args,false);
                TotImpu += Imp;
                // NumValor holds the AIU utility total when an AIU rate exists, and the base total
                // otherwise.
                ImpuestoCalc.NumValor = TasaTotalConBaseAIU > 0 ? args.aiu.u_value : ValorTotalCalc;
                ImpuestoCalc.NumValorImpuesto = Imp;
                ImpuestoCalc.ValorUnitarioAntesDeImpuestos = this.ValorUnitarioAntesImp;
                // ValorBruto uses args.Cantidad, not the gift-reduced quantity; a null quantity
                // gives zero.
                ImpuestoCalc.ValorBruto = this.ValorUnitarioAntesImp * args.Cantidad ?? 0;
                ImpuestoAux = ImpuestoCalc;
            }
            // The last row absorbs the gap between the rounded line total and the sum of rounded
            // rows. For example, base 33.33 with two 10% taxes gives 3.33 each against a total of
            // 6.67, so the last row becomes 3.34. With no rows, nothing is adjusted.
            decimal AjusteImpuesto = MontoTotalRedondeoImpuesto - TotImpu;

            if (ImpuestoAux != null && AjusteImpuesto != 0)
            {
                ImpuestoAux.NumValorImpuesto += AjusteImpuesto;
            }
            // This is the line total, which still holds a value when the row list is empty.
            this.ValorImpuestoTotal = MontoTotalRedondeoImpuesto; // Guardar total impuestos calculados.


            #endregion
            return ListaImpuestos;
        }        

        /// <summary>
        /// Consulta a la base de datos la lista de impuestos de un concepto con sus respectivas tasas
        /// </summary>
        /// <param name="args"><see cref="CalcularImpuestoArgs"/>Argumentos de cálculo de impues</param>
        /// <returns>Lista De Impuestos <see cref="List{Impuesto_Generico}"/></returns>
        private List<Impuesto_Generico> InfoImpuestoParaCalculo(CalcularImpuestoArgs args)
        {
            // Builds one Impuesto_Generico per applicable tax of the line's concept in the
            // document's module. As a side effect, it rebuilds the three totals that
            // CalcularImpuestos branches on.
            List<Impuesto_Generico> ListaImpuestos = new List<Impuesto_Generico>();
            // The query runs through args.db, not through the instance's shared context.
            var db = args.db;
            bool Bobool = false, ExcBitCTrans = false;
            // The totals are reset on every call, so an early return leaves them at zero and
            // CalcularImpuestos applies no rate.
            this.ValorFijoTotal = 0;
            this.TasaTotalConBaseAIU = 0;
            this.TasaTotal = 0;
            // The query is deferred; the mode filter below is added before it runs at ToList.
            IQueryable<Merlin_vw_Impuestos_x_ConceptoModulo> data = db.Merlin_vw_Impuestos_x_ConceptoModulo.Where
                (
                    i => i.NumIdConcepto == args.Precio.NumIdConcepto &&
                    i.IntIdModulo == args.Doc.IntIdModulo
                );

            // A mode value beyond the three members matches no case and leaves the query without a
            // sales or purchase filter.
            ModoImpuestosVentasCompras ModoImp = (ModoImpuestosVentasCompras)(int)args.Doc.DocMgr_ModoImpuestosVentasCompras;
            switch (ModoImp)
            {
                case ModoImpuestosVentasCompras.SinModo:
                    return ListaImpuestos;
                case ModoImpuestosVentasCompras.ModoVentas:
                    if(((bool)ParametrosEmpresa.ParametroEmpresa("BitNoCalcImpuestosVentas")))
                    {
                        return ListaImpuestos;
                    }
                    data = data.Where(x => x.BitImpuestoVentas == true);
                    break;
                case ModoImpuestosVentasCompras.ModoCompras:
                    data = data.Where(x => x.BitImpuestoCompras == true);
                    break;
            }
            List<Merlin_vw_Impuestos_x_ConceptoModulo> Impuestos = data.ToList();

            // A tax is kept only when both the third-party check and the concept check pass.
            foreach (var Impuesto in Impuestos)
            {
                // Third-party check: it passes for taxes that skip it and for purchase documents,
                // and otherwise only when the document is not tax-exempt.
                if (Impuesto.BitNoVerificarImpuestosTercero)
                    Bobool = true;
                else if (args.Doc.DocMgr_ModoImpuestosVentasCompras == (byte)ModoImpuestosVentasCompras.ModoCompras)
                    Bobool = true;
                else
                    Bobool = !args.Doc.BitExcentoImpuestos;

                // Concept check: it passes for taxes that skip it, and otherwise only when the
                // document does not switch off tax calculation.
                if (Impuesto.BitNoVerificarImpuestosConceptoTrans)
                    ExcBitCTrans = true;
                else
                    ExcBitCTrans = !args.Doc.BitNoCalcularImpuestos;

                if (Bobool && ExcBitCTrans)
                {
                    if (Impuesto.BitTieneValorFijo)
                    {
                        // Fixed-value taxes add the view row's NumValorImpuesto to ValorFijoTotal
                        // instead of adding a rate.
                        this.ValorFijoTotal += Impuesto.NumValorImpuesto;
                    }
                    else
                    {
                        //Sumar Tasa
                        switch (Impuesto.StrTipoBase)
                        {
                            case "AIU":
                                // AIU-based and value taxes both add NumTasaImpuesto to their
                                // rate; taxes of any other base type add to no total yet still
                                // get a row.
                                this.TasaTotalConBaseAIU += Impuesto.NumTasaImpuesto;
                                break;
                            case "ValorItem":
                                this.TasaTotal += Impuesto.NumTasaImpuesto;
                                break;
                        }
                    }
                    // NumValor stays null here and is filled in by CalcularImpuestos.
                    Impuesto_Generico ItemAux = new Impuesto_Generico()
                    {
                        NumIdConcepto = Impuesto.NumIdConcepto,
                        NumIdConcepto_Impuesto = Impuesto.NumIdConcepto_Impuesto,
                        NumValor = null,
                        NumTasa = Impuesto.NumTasaImpuesto,
                        NumValorImpuestoFijo = (decimal)Impuesto.NumValorImpuestoFijo,
                        BitTieneValorFijo = Impuesto.BitTieneValorFijo,
                        BitValorFijoParteDelPrecio = Impuesto.BitValorFijoParteDelPrecio,
                        StrTipobase = Impuesto.StrTipoBase
                    };
                    ListaImpuestos.Add(ItemAux);
                }
            }
            return ListaImpuestos;

        }

        /// <summary>
        /// Per-document rounding correction, applied when the company parameter
        /// ForzarRedondeoFinalImpuestos is set. It collects every tax row of the document's lines
        /// for the origin, groups them by rate, and compares each rate's summed row taxes with the
        /// rate applied once to the summed base. Rows are changed in memory only. The returned list
        /// holds the corrected rows and is empty when the parameter is off or nothing differs.
        /// </summary>
        public static async Task<List<IImpuestos>> AjustarImpuestosDocumento(Merlin_MovimientoDocumentosFacturacion_Enc Doc, OrigenDelMovimiento origen)
        {
            List<IImpuestos> ListaAjuste = new List<IImpuestos>();
            if ((bool)ParametrosEmpresa.ParametroEmpresa("ForzarRedondeoFinalImpuestos") == true)
            {
                // The work runs on a pool thread and is awaited. ListaAjuste is captured and
                // reassigned inside the lambda, so it is complete only after the await.
                await Task.Factory.StartNew(() =>
                {
                    List<IImpuestos> ImpuestosRemovidosList = new List<IImpuestos>();
                    switch (origen)
                    {
                            case OrigenDelMovimiento.ComprasVentas:
                                // Each case starts an empty List of IImpuestos; the typed list and
                                // the cast add nothing to it.
                                ListaAjuste = new List<Merlin_Movimientos_Impuestos>().Cast<IImpuestos>().ToList();
                                foreach (Merlin_Movimientos item in Doc.Merlin_Movimientos.ToList())
                                {
                                    ImpuestosRemovidosList.AddRange(item.Merlin_Movimientos_Impuestos.ToList());
                                }
                                break;
                            case OrigenDelMovimiento.Remisiones:
                                ListaAjuste = new List<Merlin_Movimientos_Novedades_Impuestos>().Cast<IImpuestos>().ToList();
                                foreach (Merlin_Movimientos_Novedades item in Doc.Merlin_Movimientos_Novedades.ToList())
                                {
                                    ImpuestosRemovidosList.AddRange(item.Merlin_Movimientos_Novedades_Impuestos.ToList());
                                }
                                break;
                            case OrigenDelMovimiento.Pedidos:
                                ListaAjuste = new List<Merlin_Movimientos_Pedidos_Impuestos>().Cast<IImpuestos>().ToList();
                                // Order rows are reached through the document's linked order
                                // header.
                                foreach (Merlin_Movimientos_Pedidos item in Doc.Merlin_MovimientoDocumentos_Pedidos_Enc.Merlin_Movimientos_Pedidos.ToList())
                                {
                                    ImpuestosRemovidosList.AddRange(item.Merlin_Movimientos_Pedidos_Impuestos.ToList());
                                }
                                break;
                    }
                    if (ImpuestosRemovidosList.Count > 0)
                    {
                        // One tuple per rate: the rate as a fraction, the summed base and the
                        // summed tax; zero rates are dropped.
                        List<(decimal Tasa, decimal Base, decimal ImpuestoDetalle)> Impuestos = ImpuestosRemovidosList.GroupBy(x => x.NumTasa).Select(x =>
                            (Tasa: x.FirstOrDefault().NumTasa / 100, Base: x.Sum(y => y.NumValor), ImpuestoDetalle: x.Sum(y => y.NumValorImpuesto))).Where(x => x.Tasa > 0).ToList();

                        if (Impuestos.Count > 0)
                        {
                            int Decimales = (int)ParametrosEmpresa.ParametroEmpresaToInt("FactorRedondeoFinalImpuestos");
                            decimal AjusteImpuesto = 0;
                            foreach (var impuesto in Impuestos)
                            {
                                // Example at 19% with two decimals: two lines with base 33.33 each
                                // store 6.33 tax, 12.66 in all, while 66.66 × 0.19 rounds to
                                // 12.67, so the adjustment is 0.01.
                                AjusteImpuesto = Math.Round(impuesto.Base * impuesto.Tasa, Decimales) - impuesto.ImpuestoDetalle;
                                if (AjusteImpuesto != 0)
                                {
                                    // The difference for each rate is added to the first row with
                                    // that same rate.
                                    IImpuestos ImpTemp = ImpuestosRemovidosList.Where(x => x.NumTasa / 100 == impuesto.Tasa).FirstOrDefault();
                                        // The lookup always finds a row, since every group was
                                        // built from these rows.
                                        ImpTemp.NumValorImpuesto += AjusteImpuesto;
                                        ListaAjuste.Add(ImpTemp);                                    
                                }
                            }
                        }
                    }
                });
            }
            return ListaAjuste;
        }

        /// <summary>
        /// Loads the document without tracking, works out the rounding corrections and saves each
        /// corrected tax row by its transaction id and tax concept. Always returns true.
        /// </summary>
        public static async Task<bool> AjustarImpuestosDocumento(string DocId)
        {
            // Task.Run unwraps the async lambda, so the awaited task finishes when the saves end.
            await Task.Run(async () =>
            {
                // This context does not detect changes, so each corrected row is saved explicitly
                // through SaveEntity.
                using (var db = Credentials.DbNoDetectChanges)
                {
                    // The document is loaded without tracking, so the rows corrected in memory are
                    // detached copies. Their values are copied onto rows queried again in this
                    // context below.
                    var Doc = db.Merlin_MovimientoDocumentosFacturacion_Enc.AsNoTracking().Where(x => x.StrIdDocumento == DocId).FirstOrDefault();
                    // The document's module decides which tax tables are read and written.
                    var origen = DocumentsRepository.DeterminarOrigen((Modules)Doc.IntIdModulo);
                    var Impuestos = await AjustarImpuestosDocumento(Doc, origen);
                    foreach (var imp in Impuestos)
                    {
                        switch (origen)
                        {
                            case OrigenDelMovimiento.ComprasVentas:
                                // Rows are matched by transaction id plus tax concept, and only
                                // NumValorImpuesto is carried over.
                                var detImp = db.Merlin_Movimientos_Impuestos.Where(x => x.NumIdTransaccion == imp.NumIdTransaccion && x.NumIdConcepto_Impuesto == imp.NumIdConcepto_Impuesto).FirstOrDefault();
                                detImp.NumValorImpuesto = imp.NumValorImpuesto;
                                db.SaveEntity(detImp);
                                break;
                            case OrigenDelMovimiento.Remisiones:
                                var detImpNov = db.Merlin_Movimientos_Novedades_Impuestos.Where(x => x.NumIdTransaccion == imp.NumIdTransaccion && x.NumIdConcepto_Impuesto == imp.NumIdConcepto_Impuesto).FirstOrDefault();
                                detImpNov.NumValorImpuesto = imp.NumValorImpuesto;
                                db.SaveEntity(detImpNov);
                                break;
                            case OrigenDelMovimiento.Pedidos:
                                var detImpPed = db.Merlin_Movimientos_Pedidos_Impuestos.Where(x => x.NumIdTransaccion == imp.NumIdTransaccion && x.NumIdConcepto_Impuesto == imp.NumIdConcepto_Impuesto).FirstOrDefault();
                                detImpPed.NumValorImpuesto = imp.NumValorImpuesto;
                                db.SaveEntity(detImpPed);
                                break;
                        }
                    }
                }
            });
            return true;
        }

        /// <summary>
        /// Redondea el valor de acuerdo a los decimales que pide el calculo de impuestos
        /// </summary>
        /// <param name="Valor">Valor a redondear (Decimal)</param>
        /// <param name="args"><see cref="CalcularImpuestoArgs"/> Argumentos de cálculo de impuestos, de este se usará el doc, cant de decimales a redondear</param>
        /// <param name="SubTotal">Si se está redondeando un subtotal, se redondea de acuerdo a la configuración establecida por la moneda</param>
        /// <returns></returns>
        private decimal Redondear(decimal Valor, CalcularImpuestoArgs args, bool SubTotal)
        {
            // When the document ignores currency rounding, every value passes through unchanged.
            // Otherwise subtotals use the document's decimal places, and unit values use
            // args.Decimales when it is above zero, else the same places. With Decimales 4 and 2
            // places, 1.23456 becomes 1.2346 as a unit value and 1.23 as a subtotal.
            if (!args.Doc.DocMgr_IgnorarRedondeoMoneda)
            {
                if (SubTotal)
                {
                    // Math.Round without a mode rounds midpoints to the even digit: 2.345 becomes
                    // 2.34 and 2.355 becomes 2.36.
                    Valor = Math.Round(Valor, (int)args.Doc.IntPlazasDecimales);
                }
                else
                {
                    if (args.Decimales > 0)
                    {
                        Valor = Math.Round(Valor, (int)args.Decimales);
                    }
                    else
                    {
                        Valor = Math.Round(Valor, (int)args.Doc.IntPlazasDecimales);
                    }
                }
            }
            return Valor;
        }

        /// <summary>
        /// Actualiza los valores del detalle
        /// </summary>
        /// <typeparam name="T">Detalle del Movimiento</typeparam>
        /// <param name="Detalle">Detalle del Movimiento</param>
        /// <param name="args"><see cref="CalcularImpuestoArgs"/>Argumentos de cálculo de impues</param>
        /// <returns><see cref="bool"/></returns>
        private bool ActualizarDetalle<T>(T Detalle, CalcularImpuestoArgs args) where T : IDetalleMovimiento
        {
            // Copies the computed figures onto the line and, in programmatic mode, saves it. The
            // line's unit price becomes the value before taxes.
            Detalle.NumValorFacturacion = ValorUnitarioAntesImp;
            bool esretención = false;
            // Retention concepts keep their own NumValor and NumValorBruto. The retention flag is
            // read from the loaded concept when present, and otherwise looked up by concept id.
            if (Detalle.Merlin_ConceptosFacturacion == null)
            {
                esretención = ItemsRepository.ItemEsRetencion(Detalle.NumIdConcepto);
            }
            else
            {
                esretención = (bool)Detalle.Merlin_ConceptosFacturacion.BitEsretencion;
            }
            if (esretención == false)
            {
                Detalle.NumValor = ValorTotalAntesImp;
                // NumValorBruto is quantity times the new before-tax unit value, with no discount
                // taken off.
                Detalle.NumValorBruto = Detalle.NumCantidad * Detalle.NumValorFacturacion;
            }
            // The transaction-currency amount is the before-tax total times the document's
            // exchange rate, for retentions as well.
            Detalle.NumValorMonedaTrans = ValorTotalAntesImp * args.Doc.NumValorTrm;
            // A typed price of zero records the list price. A null typed price is copied as null
            // and then filled below with ValorUnitario.
            Detalle.NumValorFacturacionDigitado = args.PrecioDigitado == 0 ? args.Precio.NumValorFacturacion : args.PrecioDigitado;
            Detalle.NumIdprecio = args.Precio.NumIdPrecio;
            Detalle.NumValorDescuentoComercial = args.ValorDescuento ?? 0;

            // The line's tax total comes from the rows in its collection for the origin, not from
            // ValorImpuestoTotal.
            switch (args.OrigenImpuesto)
            {
                case OrigenDelMovimiento.ComprasVentas:
                    var DetImp1 = Detalle.Merlin_Movimientos_Impuestos;
                    Detalle.ValorTotalImpuestos = DetImp1.Sum(x => x.NumValorImpuesto);
                    break;
                case OrigenDelMovimiento.Pedidos:
                    var DetImp2 = Detalle.Merlin_Movimientos_Pedidos_Impuestos;
                    Detalle.ValorTotalImpuestos = DetImp2.Sum(x => x.NumValorImpuesto);
                    break;
                case OrigenDelMovimiento.Remisiones:
                    var DetImp3 = Detalle.Merlin_Movimientos_Novedades_Impuestos;
                    Detalle.ValorTotalImpuestos = DetImp3.Sum(x => x.NumValorImpuesto);
                    break;
            }

            if (Detalle.NumValorFacturacionDigitado == null)
            {
                Detalle.NumValorFacturacionDigitado = ValorUnitario;
            }
            try
            {
                // Only programmatic mode marks the line Modified and saves it. A failure is
                // wrapped in an EvvaRexException carrying the update error.
                if (ModoDoc == ModoDelDocumento.Programatico)
                {
                    db.SetEntityState(Detalle, System.Data.Entity.EntityState.Modified);
                    db.SaveChanges();
                }
            }
            catch (Exception e)
            {
                throw new EvvaRexException(Errores.IMPUESTOS_NoSePudoActualizarElDetalle, e);
            }
            return true;
        }

        /// <summary>
        /// Agrega a la coleccion de impuestos del movimiento los impuestos calculados
        /// </summary>
        /// <typeparam name="I">Object Generico Impuesto</typeparam>
        /// <param name="DetalleMovimiento">Detalle del Movimiento</param>
        /// <param name="Impuestos">Objeto Generico Impeustos</param>
        private void GuardarImpuestosremision<I>(Merlin_Movimientos_Novedades DetalleMovimiento, List<I> Impuestos) where I : IImpuestos
        {
            // Inserts one new delivery-note tax row per calculated tax; CalcularImpuesto removes
            // the existing rows first. The transaction and document ids are also written onto the
            // calculated objects.
            foreach (I impuesto in Impuestos)
            {
                IImpuestos ImpuestoUp = (IImpuestos)impuesto;
                ImpuestoUp.NumIdTransaccion = DetalleMovimiento.NumIdTransaccion;
                ImpuestoUp.StrIdDocumento = DetalleMovimiento.StrIdDocumento;
                Merlin_Movimientos_Novedades_Impuestos MImpuesto = new Merlin_Movimientos_Novedades_Impuestos()
                {
                    NumIdConcepto = ImpuestoUp.NumIdConcepto,
                    NumIdConcepto_Impuesto = ImpuestoUp.NumIdConcepto_Impuesto,
                    NumIdTransaccion = ImpuestoUp.NumIdTransaccion,
                    NumTasa = ImpuestoUp.NumTasa,
                    NumValor = ImpuestoUp.NumValor,
                    NumValorImpuesto = ImpuestoUp.NumValorImpuesto,
                    StrIdDocumento = ImpuestoUp.StrIdDocumento
                };
                // In programmatic mode each row is committed on its own, and it joins the line's
                // collection only after the save succeeds.
                db.SetEntityState(MImpuesto, System.Data.Entity.EntityState.Added);
                try
                {
                    if (this.ModoDoc == ModoDelDocumento.Programatico)
                    {
                        db.SaveChanges();
                    }
                    DetalleMovimiento.Merlin_Movimientos_Novedades_Impuestos.Add(MImpuesto);

                }
                catch (Exception e)
                {
                    throw new EvvaRexException(Errores.IMPUESTOS_NoSePudoGuardarImpuestosAsociados, e);
                }
            }
        }

        /// <summary>
        /// Agrega a la coleccion de impuestos del movimiento los impuestos calculados
        /// </summary>
        /// <typeparam name="I">Object Generico Impuesto</typeparam>
        /// <param name="DetalleMovimiento">Detalle del Movimiento</param>
        /// <param name="Impuestos">Objeto Generico Impeustos</param>
        private void GuardarImpuestos<I>(Merlin_Movimientos DetalleMovimiento, List<I> Impuestos) where I : IImpuestos
        {
            // Upserts movement tax rows keyed by tax concept. An existing row with the same
            // concept is overwritten and marked Modified, a new concept gets an Added row, and an
            // unchanged row is left alone.
            bool NuevoImp = true, NuevoD = true;
            foreach (I imp in Impuestos)
            {
                NuevoImp = true;
                NuevoD = true;
                IImpuestos ImpuestoUp = (IImpuestos)imp;                
                ImpuestoUp.NumIdTransaccion = DetalleMovimiento.NumIdTransaccion;
                ImpuestoUp.StrIdDocumento = DetalleMovimiento.StrIdDocumento;
                Merlin_Movimientos_Impuestos MImpuesto = new Merlin_Movimientos_Impuestos();

                Merlin_Movimientos_Impuestos MImpBackUp = null;
                if (DetalleMovimiento.Merlin_Movimientos_Impuestos.Count > 0)
                {
                    MImpBackUp = DetalleMovimiento.Merlin_Movimientos_Impuestos.Where(x => x.NumIdConcepto_Impuesto == ImpuestoUp.NumIdConcepto_Impuesto).FirstOrDefault();
                }

                if (MImpBackUp != null)
                {
                    NuevoD = false;
                    // imp's transaction id was just set to the line's, so this compares the stored
                    // row's transaction with the line. When all five fields are equal, nothing is
                    // written.
                    if (MImpBackUp.NumIdConcepto == imp.NumIdConcepto
                        &&
                        MImpBackUp.NumValor == imp.NumValor
                        &&
                        MImpBackUp.NumValorImpuesto == imp.NumValorImpuesto
                        &&
                        MImpBackUp.NumTasa == imp.NumTasa
                        &&
                        MImpBackUp.NumIdTransaccion == imp.NumIdTransaccion
                        )
                    {                        
                        NuevoImp = false;
                    }
                    // Reusing the tracked entity turns the property writes below into an update
                    // instead of a second row.
                    MImpuesto = MImpBackUp;
                }
                if (NuevoImp == true)
                {
                    MImpuesto.NumIdConcepto = ImpuestoUp.NumIdConcepto;
                    MImpuesto.NumIdConcepto_Impuesto = ImpuestoUp.NumIdConcepto_Impuesto;
                    MImpuesto.NumIdTransaccion = ImpuestoUp.NumIdTransaccion;
                    MImpuesto.NumTasa = ImpuestoUp.NumTasa;
                    MImpuesto.NumValor = ImpuestoUp.NumValor;
                    MImpuesto.NumValorImpuesto = ImpuestoUp.NumValorImpuesto;
                    MImpuesto.StrIdDocumento = ImpuestoUp.StrIdDocumento;
                    // NuevoD selects Added for a new concept and Modified for a reused row.
                    db.SetEntityState(MImpuesto, (NuevoD) ? System.Data.Entity.EntityState.Added : System.Data.Entity.EntityState.Modified);
                    try
                    {
                        if (this.ModoDoc == ModoDelDocumento.Programatico)
                        {
                            db.SaveChanges();
                        }
                        // Only new rows are added to the collection, because updated ones are
                        // already in it.
                        if (NuevoD)
                        {
                            DetalleMovimiento.Merlin_Movimientos_Impuestos.Add(MImpuesto);
                        }
                    }
                    catch (Exception e)
                    {
                        throw new EvvaRexException(Errores.IMPUESTOS_NoSePudoGuardarImpuestosAsociados, e);
                    }
                }
            }
        }

        /// <summary>
        /// Agrega a la coleccion de impuestos del movimiento los impuestos calculados pedidos
        /// </summary>
        /// <typeparam name="I">Object Generico Impuesto</typeparam>
        /// <param name="DetalleMovimiento">Detalle del Movimiento</param>
        /// <param name="Impuestos">Objeto Generico Impeustos</param>
        private void GuardarImpuestosPedidos<I>(Merlin_Movimientos_Pedidos DetalleMovimiento, List<I> Impuestos) where I : IImpuestos
        {
            // Follows the same insert-only pattern as delivery notes, for order tax rows. In
            // programmatic mode, SaveChanges runs once per tax.
            foreach (I impuesto in Impuestos)
            {
                IImpuestos ImpuestoUp = (IImpuestos)impuesto;
                ImpuestoUp.NumIdTransaccion = DetalleMovimiento.NumIdTransaccion;
                ImpuestoUp.StrIdDocumento = DetalleMovimiento.StrIdDocumento;
                Merlin_Movimientos_Pedidos_Impuestos MImpuesto = new Merlin_Movimientos_Pedidos_Impuestos()
                {
                    NumIdConcepto = ImpuestoUp.NumIdConcepto,
                    NumIdConcepto_Impuesto = ImpuestoUp.NumIdConcepto_Impuesto,
                    NumIdTransaccion = ImpuestoUp.NumIdTransaccion,
                    NumTasa = ImpuestoUp.NumTasa,
                    NumValor = ImpuestoUp.NumValor,
                    NumValorImpuesto = ImpuestoUp.NumValorImpuesto,
                    StrIdDocumento = ImpuestoUp.StrIdDocumento
                };
                db.SetEntityState(MImpuesto, System.Data.Entity.EntityState.Added);
                try
                {
                    if (this.ModoDoc == ModoDelDocumento.Programatico)
                    {
                        db.SaveChanges();
                    }
                    DetalleMovimiento.Merlin_Movimientos_Pedidos_Impuestos.Add(MImpuesto);

                }
                catch (Exception e)
                {
                    throw new EvvaRexException(Errores.IMPUESTOS_NoSePudoGuardarImpuestosAsociados, e);
                }
            }
        }

        /// <summary>
        /// Quita todos los impuestos de un documento especifico y de un detalle especifico
        /// </summary>
        /// <param name="DetalleImpuestos"></param>
        /// <param name="Origen"></param>
        private void QuitarImpuestos<T>(AsyncObservableCollection<T> DetalleImpuestos, OrigenDelMovimiento Origen) where T : IImpuestos
        {
            // For each row in the given collection: detach it from the shared context, drop it
            // from that collection, and delete the matching stored row, found by transaction id
            // and tax concept, through a separate short-lived context.
            try
            {
                // Iterating over a snapshot lets Remove change the collection inside the loop.
                foreach (T imp in DetalleImpuestos.ToList())
                {
                    ((System.Data.Entity.Infrastructure.IObjectContextAdapter)db).ObjectContext.Detach(imp);
                    // The row is already detached here, so the shared context no longer tracks it
                    // when the separate context looks it up.
                    DetalleImpuestos.Remove(imp);
                    using (var tempdb = EvvaRex.Modelos.Transaccional.Credentials.Db)
                    {
                        IImpuestos Impuesto = null;
                        switch (Origen)
                        {
                            case OrigenDelMovimiento.ComprasVentas:
                                Impuesto = tempdb.Merlin_Movimientos_Impuestos.Where
                                    (
                                    x => x.NumIdTransaccion == imp.NumIdTransaccion
                                        &&
                                    x.NumIdConcepto_Impuesto == imp.NumIdConcepto_Impuesto
                                    ).FirstOrDefault();
                                break;
                            case OrigenDelMovimiento.Pedidos:
                                Impuesto = tempdb.Merlin_Movimientos_Pedidos_Impuestos.Where(x => x.NumIdTransaccion == imp.NumIdTransaccion && x.NumIdConcepto_Impuesto == imp.NumIdConcepto_Impuesto).FirstOrDefault();
                                break;
                            case OrigenDelMovimiento.Remisiones:
                                Impuesto = tempdb.Merlin_Movimientos_Novedades_Impuestos.Where(x => x.NumIdTransaccion == imp.NumIdTransaccion && x.NumIdConcepto_Impuesto == imp.NumIdConcepto_Impuesto).FirstOrDefault();
                                break;
                        }
                        // A row with no stored match is skipped.
                        if (Impuesto != null)
                        {
                            tempdb.RemoveEntity(Impuesto);
                        }
                    }
                }

            }
            catch (InvalidOperationException)
            {

            }
            catch (Exception e)
            {
                // Any other failure is wrapped with the delete error. An
                // InvalidOperationException, which ObjectContext.Detach throws for an entity it
                // does not track, is swallowed above and ends the loop, leaving the remaining rows
                // untouched.
                throw new EvvaRexException(Errores.IMPUESTOS_NoSePudoEliminarAsociados, e);
            }
        }

        /// <summary>
        /// Castera los impuestos del calculo de impuestos para poder usarlos
        /// </summary>
        /// <param name="Impuestos">Impuestos Genericos <see cref="List{Impuesto_Generico}"/></param>
        /// <returns>Impuestos dinamicos <see cref="List{IImpuestos}"/></returns>
        private List<T> CastToImpuesto<T>(List<Impuesto_Generico> Impuestos) where T : IImpuestos, new()
        {
            // Builds one T per generic row, copying concept, tax concept, base, rate and tax.
            // Transaction and document ids are set later by the save methods.
            List<T> impuestos = new List<T>();
            foreach (var Impuesto in Impuestos)
            {
                T impuesto = new T
                {
                    NumIdConcepto = Impuesto.NumIdConcepto,
                    NumIdConcepto_Impuesto = Impuesto.NumIdConcepto_Impuesto,
                    NumValor = (decimal)Impuesto.NumValor,
                    NumTasa = Impuesto.NumTasa,
                    NumValorImpuesto = Impuesto.NumValorImpuesto
                };
                impuestos.Add(impuesto);
            }
            return impuestos;
        }
        #endregion
    }
}
