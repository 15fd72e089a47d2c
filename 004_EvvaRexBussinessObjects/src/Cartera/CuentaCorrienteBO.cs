using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Cartera
{
    public class CuentaCorrienteBO : BaseModel
    {
        private int _DecimalesRedondeo;

        public CuentaCorrienteBO()
        {
            Context = Cx.Default();
            DecimalesRedondeo = 2;
        }

        private DapperContext Context { get; set; }

        public int DecimalesRedondeo
        {
            get => _DecimalesRedondeo;
            set => SetProperty(ref _DecimalesRedondeo, value);
        }

        public async Task<EstadoProceso> GenerarProyeccionDePagosSaldosInicialesAsync(string idDoc, PeriodoCuentaCorriente periodo, int frecuencia)
        {
            EstadoProceso estado = new EstadoProceso(idDoc);
            using (DapperContext context = Cx.Default())
            {
                Merlin_MovimientoDocumentosFacturacion_Enc doc = await EngineFuncs.GetDocHeaderByIdAsync(idDoc, context);
                List<IDetalleMovimiento> det = (await EngineFuncs.LoadDocument(idDoc, ModoProcesamiento.Edicion, context))
                                .Detail.Cast<IDetalleMovimiento>().ToList();

                DateTime FechaCredito = doc.Dat_FechaFinanciacion.Value, FechaVence = doc.DatFechaVencimiento.Value;
                decimal ValorCuota = doc.ValorCuota.Value;
                int NumeroCuotasTotal = doc.NumCuotasCuentaCorriente.Value;
                decimal ValorAFinanciar = det.Sum(s => s.NumValor) + det.Sum(s => s.Merlin_Movimientos_Impuestos.Sum(x => x.NumValorImpuesto));
                // Rounds up so a remainder smaller than one full instalment still gets its own
                // instalment; for example, 1,050 financed at 300 per instalment gives 4
                // instalments.
                decimal NumeroCuotasPorPagar = Math.Ceiling(ValorAFinanciar / ValorCuota);
                List<EvvaRex_CuentaCorriente_Cuotas> cuotas = new List<EvvaRex_CuentaCorriente_Cuotas>();

                DateTime FechaVenceCuota = FechaVence;
                // Instalments are written from the last one backwards, so numbering starts at the
                // highest number and the first record inserted carries the document's due date.
                int CuotaActual = (int)NumeroCuotasPorPagar;

                // The loop stops once the financed value reaches zero or below. If the financed
                // value is zero or negative, no instalment is inserted.
                while (ValorAFinanciar > 0)
                {
                    // Only the final pass can shrink the amount; it takes the remainder, so the
                    // amounts always add up to exactly the financed value. For example, 1,050 at
                    // 300 ends with 150.
                    if (ValorAFinanciar < ValorCuota) ValorCuota = ValorAFinanciar;

                    EvvaRex_CuentaCorriente_Cuotas cuota = new EvvaRex_CuentaCorriente_Cuotas
                    {
                        StrIdDocumento = idDoc,
                        NumeroCuota = CuotaActual,
                        FechaVencimiento = FechaVenceCuota,
                        ValorCuota = ValorCuota,
                        SaldoCuota = ValorCuota,
                        FechaUltimoAbono = null,
                        DocumentoUltimoAbono = null,
                    };
                    // Each instalment is inserted as soon as it is built. A failure partway
                    // through leaves the instalments already inserted in place, because no
                    // transaction is shown around the loop.
                    await context.InsertAsync(cuota);
                    cuotas.Add(cuota);
                    ValorAFinanciar -= ValorCuota;
                    // A negative frequency moves each earlier instalment one period before the one
                    // just written.
                    FechaVenceCuota = CalcularFechaCuota(periodo, frecuencia * -1, FechaVenceCuota);
                    CuotaActual--;
                }
            }
            return estado;
        }

        /// <summary>
        /// Genera una proyección de pagos para una CxP o CxC, corresponde a la primera instancia de generación de las cuotas
        /// de la cuenta corriente se genera al digitar e un documetno ccredito
        /// </summary>
        /// <param name="tasaInteresCorriente">Tasa de interés corriente</param>
        /// <param name="valor">Valor a financiar cuota inicial + cuotas</param>
        /// <param name="cuotaInicial">Cuota inicial</param>
        /// <param name="valorCuotasAdicionales">Valor de las cuotas adicionales</param>
        /// <param name="valorCuota">Valor de cada cuota, si es cero se calcula según la cantidad de cuotas</param>
        /// <param name="cantidadCuotas">Cantidad de cuotas</param>
        /// <param name="fechaInicial">Fecha de la cuota inicial</param>
        /// <param name="fechaInicioPagos">Fecha de inicio de los pagos</param>
        /// <param name="periodo">Periodo corresponde al tipo de periodicidad de las cuotas Documento.Dias o Documento.Mes</param>
        /// <param name="frecuencia">Cantidad de dias o meses que transcurren entre cada cuota</param>
        /// <returns></returns>
        public ResultadoProyeccion GenerarProyeccionPagos(decimal tasaInteresCorriente, decimal valor, decimal cuotaInicial,
            decimal valorCuotasAdicionales, decimal valorCuota, int cantidadCuotas, DateTime fechaInicial, DateTime fechaInicioPagos,
            PeriodoCuentaCorriente periodo, int frecuencia)
        {
            // Only what is left after the down payment and the extra-payment pool is spread over
            // the regular instalments.
            decimal valorTotalCuotas = valor - cuotaInicial - valorCuotasAdicionales;

            // When a fixed instalment value is given, the count is derived from it and rounded to
            // the nearest whole number, so 1,000 at 300 gives 3 instalments. If no value is given
            // and the count is zero, the division by zero throws.
            cantidadCuotas = (valorCuota > 0) ? (int)Math.Round((valorTotalCuotas / valorCuota)) : cantidadCuotas;
            valorCuota = (valorCuota > 0) ? valorCuota : Math.Round(valorTotalCuotas / (decimal)cantidadCuotas, DecimalesRedondeo);
            // The configured rounding is applied after the count has been fixed, so any difference
            // it causes is carried by the last instalment.
            valorCuota = AplicarFactorDeRedondeoPersonalizadoACuota(valorCuota);

            // This is the total the regular instalments produce before adjustment. saldoPendiente
            // holds the gap from the required total and can be negative. For example, 1,000 at 300
            // over 3 instalments leaves 100.
            decimal cuotaGenerada = valorCuota * cantidadCuotas;
            decimal saldoPendiente = 0;
            if (valorTotalCuotas != cuotaGenerada)
                saldoPendiente = valorTotalCuotas - cuotaGenerada;

            /// <summary>
            /// Aplica 7/09/2018 se genera la cuota de la inicial
            /// </summary>
            var cuotas = new List<EvvaRex_CuentaCorriente_Cuotas>();
            if (cuotaInicial > 0)
            {
                var questInicial = new EvvaRex_CuentaCorriente_Cuotas
                {
                    StrIdDocumento = string.Empty,
                    NumeroCuota = 0,
                    FechaVencimiento = fechaInicial,
                    ValorCuota = cuotaInicial,
                    SaldoCuota = cuotaInicial,
                    ValorCuotaMes = cuotaInicial,
                    FechaUltimoAbono = null,
                    DocumentoUltimoAbono = null,
                };
                cuotas.Add(questInicial);
            }

            decimal nroC = 1;
            DateTime FechaCuota = fechaInicioPagos;
            // If the first payment falls on the same day as the down payment, it is pushed one
            // period later so the two never share a due date.
            if (fechaInicioPagos.TruncTime() == fechaInicial.TruncTime())
                FechaCuota = CalcularFechaCuota(periodo, frecuencia, FechaCuota);

            EvvaRex_CuentaCorriente_Cuotas ultimaCuota = null;
            while (nroC <= cantidadCuotas)
            {
                decimal vc = valorCuota;
                var cuota = new EvvaRex_CuentaCorriente_Cuotas
                {
                    StrIdDocumento = string.Empty,
                    NumeroCuota = (int)nroC,
                    FechaVencimiento = FechaCuota,
                    ValorCuota = vc,
                    ValorCuotaMes = vc,
                    SaldoCuota = vc,
                    FechaUltimoAbono = null,
                    DocumentoUltimoAbono = null,
                };
                cuotas.Add(cuota);
                // This accumulates again on top of the total computed earlier and is not read
                // after the loop.
                cuotaGenerada += valorCuota;
                nroC++;
                FechaCuota = CalcularFechaCuota(periodo, frecuencia, FechaCuota);
                ultimaCuota = cuota;
            }

            // The last instalment absorbs the rounding or count gap, so the plan adds up to the
            // amount to finance. For example, 300 plus 100 gives 400.
            if (ultimaCuota != null)
            {
                decimal valor_ = ultimaCuota.ValorCuota + saldoPendiente;
                ultimaCuota.ValorCuotaMes = valor_;
                ultimaCuota.ValorCuota = valor_;
                ultimaCuota.SaldoCuota = valor_;
            }

            ResultadoProyeccion resultado = new ResultadoProyeccion { Cuotas = cuotas, CuotaInicial = cuotaInicial, ValorCuotasAdicionales = valorCuotasAdicionales };

            return resultado;
        }

        /// <summary>
        /// Genera el interes y gastos de cobranza según el documento
        /// </summary>
        /// <param name="idDoc">Identificador del documento</param>
        /// <param name="fechaReferencia">Fecha a la cual se desea generar el interes y gastos de cobranza</param>
        /// <returns></returns>
        public async Task<ResultadoInteresMoraGastos> GenerarInteresMoraByDocIdAsync(string idDoc, DateTime fechaReferencia)
        {
            ResultadoInteresMoraGastos resultado = new ResultadoInteresMoraGastos();

            Merlin_MovimientoDocumentosFacturacion_Enc doc = await EngineFuncs.GetDocHeaderByIdAsync(idDoc, Cx.Default());

            /*Obtiene las cuotas mayores al cero pago*/
            List<EvvaRex_CuentaCorriente_Cuotas> Cuotas = await CarteraRepository.GetCtaCorrienteCuotasByIdDocAsync(idDoc, Cx.Default(), -1);

            //Permite definri si únicamente aplicar los gastos de cobranza a las cuotas que cumplen los días de mora para se cobrados
            bool CobrarGastosSoloCuotasCumplenDiasMoraGastos = await Cache.GetParmAsync<bool>("CobrarGastosSoloCuotasCumplenDiasMoraGastos", Context);
            //Definición de días de mora para cobro de gastos de cobranza
            decimal DiasMoraGastosCobranza = await Cache.GetParmAsync<decimal>("DiasMoraGastosCobranza", Context);

            // Documents without instalments charge interest and fees on the full document balance
            // from the document's due date, rounded to 2 decimals.
            if (Cuotas.Count() == 0)
            {
                decimal saldoDoc = await CarteraRepository.SaldoDocumentoAsync(idDoc);
                /*si la cuenta corriente no tiene cuotas*/
                resultado.Intereses = Math.Round(GenerarInteres(saldoDoc, doc.DatFechaVencimiento.Value, fechaReferencia), 2);
                resultado.GastosCobranza = Math.Round(GenerarGastos(saldoDoc, doc.DatFechaVencimiento.Value, fechaReferencia), 2);
            }
            else
            {
                DateTime? fechaCuotaMasVencida = null;
                decimal MontoVencido = 0;

                foreach (var cuota in Cuotas)
                {
                    /*Siempre comparar la fecha truncada*/
                    DateTime fechaVencCuota = cuota.FechaVencimiento.TruncTime();
                    // The reference date is truncated so that an instalment due earlier the same
                    // day does not count as overdue.
                    fechaReferencia = fechaReferencia.TruncTime();
                    /* Verifica si la cuota salió toma los días de mora*/
                    if (fechaVencCuota < fechaReferencia)
                    {
                        decimal diasVencidosCuota = DateExtensions.DiasEntreDosFechas(fechaReferencia, fechaVencCuota);
                        // The fee's grace-day check later uses the oldest overdue date, because it
                        // counts from the earliest instalment that fell due.
                        if (!fechaCuotaMasVencida.HasValue) fechaCuotaMasVencida = fechaVencCuota;
                        else if (fechaVencCuota < fechaCuotaMasVencida) fechaCuotaMasVencida = fechaVencCuota;

                        /* Verifica si Solo se cobran gastos de cobranza a las cuotas que cumplen con los días de retraso*/
                        if (CobrarGastosSoloCuotasCumplenDiasMoraGastos)
                        {
                            /*Si la cuota no vencida lo suficiente para los días de fin de gracia no generar gastos*/
                            if (diasVencidosCuota >= DiasMoraGastosCobranza)
                                MontoVencido += cuota.SaldoCuota;
                        }
                        else/*Si NO se cobran gastos de cobranza SOLO a las cuotas que cumplen con los días de retraso*/
                            MontoVencido += cuota.SaldoCuota;

                        // Interest is accumulated per instalment and is not rounded here, unlike
                        // the path with no instalments.
                        resultado.Intereses += GenerarInteres(cuota.SaldoCuota, cuota.FechaVencimiento, fechaReferencia);
                    }
                }

                if (MontoVencido > 0)
                {
                    // The fee is charged once on the combined overdue balance, not per instalment.
                    // GenerarGastos checks the grace days again against the oldest date.
                    resultado.GastosCobranza = GenerarGastos(MontoVencido, fechaCuotaMasVencida.Value, fechaReferencia);
                }
            }

            return resultado;
        }

        /// <summary>
        /// Calcula la fecha de vencimiento de la cuota anterior desplazando el número de día o meses
        /// según el documento
        /// </summary>
        /// <param name="periodo">Documento.Dias o Documento.Mes</param>
        /// <param name="frecuencia">Cantidad  de días o meses que debe desplazar hacia adelante o atras</param>
        /// <param name="fechaCuotaActual"></param>
        /// <returns></returns>
        static DateTime CalcularFechaCuota(PeriodoCuentaCorriente periodo, int frecuencia, DateTime fechaCuotaActual)
        {
            DateTime fechaRetorno = fechaCuotaActual;
            // For any other period value, the date is returned unchanged.
            switch (periodo)
            {
                case PeriodoCuentaCorriente.Dias:
                    fechaRetorno = fechaCuotaActual.AddDays(frecuencia);
                    break;
                case PeriodoCuentaCorriente.Meses:
                    fechaRetorno = fechaCuotaActual.AddMonths(frecuencia);
                    break;
            }

            return fechaRetorno;
        }

        private decimal GenerarInteres(decimal saldo, DateTime fechaVencimiento, DateTime fecha)
        {
            var interesAAplicar = 0m;
            decimal TasaInteres = Cache.GetParm<decimal>("TasaUsuraCalculoMora", Context);//Obtiene la tasa de usura a aplicar
            decimal PeriodoAcumulacionMora = Cache.GetParm<decimal>("PeriodoAcumulacionMora", Context);//Cpantidad de dias o meses

            decimal DiasRetrasoCuota = DateExtensions.DiasEntreDosFechas(fecha, fechaVencimiento);
            // A delay of zero or less means the instalment is not late, so no interest is charged.
            if (DiasRetrasoCuota > 0)
            {
                // The configured period code selects the rule. Code 1 applies the rate per day.
                // Code 2 treats the rate as monthly and divides it over 30 days. Any other code
                // gives zero. For example, 1,000 at 3% monthly for 10 days is 10.
                switch (PeriodoAcumulacionMora)
                {
                    case 1: /*Diario*/
                        interesAAplicar = saldo * (TasaInteres / 100m) * DiasRetrasoCuota;
                        break;
                    case 2: /*Mensual*/
                        interesAAplicar = saldo * (TasaInteres / 100m) / 30m * DiasRetrasoCuota;
                        break;
                }
            }
            else interesAAplicar = 0m;
            return interesAAplicar;
        }

        private decimal GenerarGastos(decimal saldo, DateTime fechaVencimiento, DateTime fecha)
        {
            var gastosAAplicar = 0m;
            decimal PorcentajeGastosCobranza = Cache.GetParm<decimal>("TasaGastosCobranza", Context);
            decimal DiasMoraGastosCobranza = Cache.GetParm<decimal>("DiasMoraGastosCobranza", Context);//Cpantidad de dias o meses
            decimal DiasRetrasoCuota = DateExtensions.DiasEntreDosFechas(fecha, fechaVencimiento);

            // The fee is a flat percentage of the balance, charged only once the grace days are
            // reached. For example, 10% of 1,000 after the threshold is 100.
            if (DiasRetrasoCuota >= DiasMoraGastosCobranza)
                gastosAAplicar = saldo * (PorcentajeGastosCobranza / 100m);
            return gastosAAplicar;
        }

        public EstadoProceso AplicarCuotaAdicional(ResultadoProyeccion proyeccion, int cuotaNumero, decimal valor)
        {
            EstadoProceso estado = new EstadoProceso();
            if (cuotaNumero >= 0)
            {
                // With no extra-payment pool, every extra amount is cleared and each instalment
                // goes back to its monthly amount, whatever instalment number is passed.
                if (proyeccion.ValorCuotasAdicionales == 0)//Si el valor de cuotas adicionales está en cero el valor de cada cuota se iguala al valor de cada cuota mes
                {
                    foreach (EvvaRex_CuentaCorriente_Cuotas item in proyeccion.Cuotas)
                    {
                        item.ValorCuotaAdicional = 0;
                        item.ValorCuota = item.ValorCuotaMes;
                    }
                }
                else
                {
                    EvvaRex_CuentaCorriente_Cuotas cuota = proyeccion.Cuotas.Where(x => x.NumeroCuota == cuotaNumero).FirstOrDefault();
                    if (cuota != null)
                    {
                        // The down-payment instalment, number 0, never takes an extra payment.
                        if (cuotaNumero == 0)
                            valor = 0;
                        if (valor == 0) cuota.ValorCuotaAdicional = 0;
                        else
                        {
                            // This instalment's current extra amount is cleared before the sum is
                            // taken, so reassigning it frees its old share of the pool.
                            cuota.ValorCuotaAdicional = 0;
                            decimal sumaCuotasAdicionales = proyeccion.Cuotas.Sum(s => s.ValorCuotaAdicional);
                            decimal disponibleParaAdicional = proyeccion.ValorCuotasAdicionales - sumaCuotasAdicionales;

                            if (disponibleParaAdicional > 0)
                            {
                                // The amount is capped at what is left in the pool. For example,
                                // with a pool of 500 and 300 already placed elsewhere, a request
                                // for 400 gets 200.
                                if (valor <= disponibleParaAdicional)
                                    cuota.ValorCuotaAdicional = valor;
                                else
                                    cuota.ValorCuotaAdicional = disponibleParaAdicional;
                            }
                            else
                                cuota.ValorCuotaAdicional = 0;
                        }

                        // The instalment to pay is always its monthly amount plus its extra
                        // amount.
                        cuota.ValorCuota = cuota.ValorCuotaMes + cuota.ValorCuotaAdicional;
                    }
                    else estado.AddInconsistencia("Cuenta corriente", Errors.CUENTACORRIENTE_CuotaNoExiste.Descripcion);
                }
            }

            decimal cuotasAdicionales = proyeccion.Cuotas.Sum(s => s.ValorCuotaAdicional);
            // This is reported whenever part of the pool is still unassigned, even after a
            // successful assignment, so callers get a warning until the whole pool has been
            // placed.
            if (cuotasAdicionales < proyeccion.ValorCuotasAdicionales)
                estado.AddInconsistencia("Cuenta corriente",
                    $"{Errors.CUENTACORRIENTE_ValorCuotasAdicionalesPorAplicar.Descripcion} ({proyeccion.ValorCuotasAdicionales - cuotasAdicionales})");

            return estado;
        }

        public decimal AplicarFactorDeRedondeoPersonalizadoACuota(decimal valorCuota)
        {
            decimal res = valorCuota;

            // The rounding step and the method are configuration values read on every call.
            decimal redondearA = Cache.GetParm<decimal>("RedondearCuotaA", Context);
            MetodoRedondeo metodoRedondeo = (MetodoRedondeo)Cache.GetParm<int>("MetodoRedondeoCuotaCuentaCorriente", Context);

            res = Funcs.Redondear(valorCuota, redondearA, metodoRedondeo);

            return res;
        }
    }

    public class ResultadoInteresMoraGastos : BaseModel
    {
        private decimal _Intereses;
        private decimal _GastosCobranza;


        public decimal Intereses
        {
            get => _Intereses;
            set => SetProperty(ref _Intereses, value);
        }

        public decimal GastosCobranza
        {
            get => _GastosCobranza;
            set => SetProperty(ref _GastosCobranza, value);
        }
    }
}
