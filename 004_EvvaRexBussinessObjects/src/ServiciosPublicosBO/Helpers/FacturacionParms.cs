/*
 * Gathers what a billing run for one cycle needs. The constructor stores the caller's document
 * type, dates and footer text. LoadValues then reads the cycle row, billing parameters from the
 * cache, two user messages and the current highest transaction id, works out the cycle window and
 * day counts, and rewrites the CamposBase column template with those literals. After loading,
 * GetIdtransaccion hands out consecutive transaction ids from memory. LoadValues must finish
 * before any derived value or template is used.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;

namespace EvvaRex.BussinessObjects.ServiciosPublicosBO.Helpers
{
    public class FacturacionParms : EvvaRex.Modelos.Shared.Base.BaseModel
    {
        decimal _IdCiclo;

        /// <summary>
        /// Only stores the arguments. Nothing is read from the database until LoadValues runs, so
        /// the derived fields keep their defaults until then.
        /// </summary>
        public FacturacionParms(decimal ciclo, int tipoDoc, int idConceptoTrans, string piePagina, DateTime fechaFactura, DateTime fechaVence, DateTime fechaRecargo)
        {
            // Comma-separated SELECT column list. Six tokens act as placeholders that LoadValues
            // rewrites: DatFechaDesde, DatFechaHasta, NumClaveCiclo, IntDiasEsperadosEnServicio,
            // IntDiasEnServicio and @m_IntIdModulo. Renaming any of them here breaks that
            // substitution. The last entry already aliases NumValorFacturacion as
            // NumValorFacturacionDigitado.
            CamposBase = "IntIdEmpresa,NumIdContrato,IntIdDocumento,NumDocumentonumero,StrIdDocumento,StrIdDocumentoCruce,StrIdDocumentoCruceOriginal," +
                                 "IntIdmedioPago,NumIdprecio,NumValorFacturacion,NumIdConcepto,NumCantidad,IntIdLista,NumValor,NumCuotas,IntVencimientos,StrIdCr_Db,StrObservacionConcepto,NumIdServicio," +
                                 "@m_IntIdModulo,IntTipoRegistro,StrUsuarioGenera,DatFechaGenera,DatFechaDesde,DatFechaHasta," +
                                 "BitEstadoSuspendido,BitEsCiclico,NumClaveCiclo,IntDiasEnServicio,IntDiasEsperadosEnServicio,NumIdTransaccionDefinitiva," +
                                 "IntIdmoneda,NumValorTrm,StrEstacionDeTrabajo,StrIdDocumentoreferencia,IntIdUM,IntIdUM_Opc," +
                                 "NumCantidad_Opc,NumValorMonedaTrans,NumCostoUnitaro,NumCostoTotal,IntIdBodega," +
                                 "IntIdMovimientoInv,StrLote,StrOrdenProduccion,NumValorDescuentoComercial,NumValorFacturacion as NumValorFacturacionDigitado";
            TipoDocumento = tipoDoc;
            IdCiclo = ciclo;
            Observaciones = piePagina;
            FechaVence = fechaVence;
            FechaRecargo = fechaRecargo;
            FechaFactura = fechaFactura;
            IdConceptoTrans = idConceptoTrans;
        }

        public async Task LoadValues()
        {
            // The outer context is used only for the cycle lookup; the parameter, message and id
            // reads run on a clone of it.
            using (DapperContext context = Cx.CloneOrDefault())
            {
                Ciclo = context.Query<Merlin_Ciclos>("select * from Merlin_Ciclos where NumClaveCiclo = @IdCiclo", new { IdCiclo }).FirstOrDefault();
                // When the cycle is missing, an inconsistency is recorded in EstadoValidar and
                // nothing else loads. Every other value keeps its default and CamposBase stays
                // unrewritten.
                if (Ciclo == null)
                    this.EstadoValidar.AddInconsistencia("Servicios públicos", EvvaRex.Modelos.Shared.Base.Errors.SERVICIOSPUBLICOS_FaltaCiclo.Descripcion);
                else
                {
                    using (var dpCx = Cx.Clone(context))
                    {
                        NoFacturarSuspendidosEnElMes = await Cache.GetParmAsync<bool>("NoFacSuspendidosMes", dpCx);
                        ProRateaFraccionDeMes = await Cache.GetParmAsync<bool>("BitProRateaFraccionDeMes", dpCx);

                        UsarTasaInteresGlobal = await Cache.GetParmAsync<bool>("BitUsarTasaInteresGlobal", dpCx);


                        // Read as an int even though its parameter key starts with Bit.
                        ProRateaFraccionDeMesDiasGracia = await Cache.GetParmAsync<int>("BitProRateaFraccionDeMesDiasGracia", dpCx);

                        // A null parameter becomes 0, so DiasGraciaAntesDeCorte is never null
                        // after a successful load.
                        DiasGraciaAntesDeCorte = await Cache.GetParmAsync<int?>("IntDiasGraciaAntesDeCorte", dpCx) ?? 0;

                        IdConceptoInteresGlobal = await Cache.GetParmAsync<Decimal?>("NumIdConceptoInteresGlobal", dpCx);
                        TasaInteresMoraGlobal = await Cache.GetParmAsync<Decimal?>("NumTasaInteresMoraGlobal", dpCx);
                        LimitarCortesPorValor = await Cache.GetParmAsync<bool>("LimitarCortesPorValor", dpCx);

                        CorteAlVencimiento = await Cache.GetParmAsync<bool>("BitCorteAlVencimiento", dpCx);
                        ModoCompatibilidadCarteraMerlin = await Cache.GetParmAsync<bool>("ModoCompatibilidadCarteraMerlin", dpCx);


                        SeparadorMensajesAutomaticos = await Cache.GetParmAsync<string>("StrSeparadorMensajesAutomáticos", dpCx);

                        // Fixed sizes, not read from parameters.
                        TamMaximoObservacionDoc = 700;
                        // The coalesce in the query turns a null message into an empty string, so
                        // callers get '' rather than null for these two messages when the function
                        // returns null.
                        MensajeDesconexion = (await dpCx.QueryAsync<string>(@"select coalesce(dbo.Merlin_fn_MensajesUsuario(2),'')")).FirstOrDefault();
                        MesajeAdvertProxCta = (await dpCx.QueryAsync<string>(@"select coalesce(dbo.Merlin_fn_MensajesUsuario(3),'')")).FirstOrDefault();
                        TamPaginaConfirmar = 100;

                        NumValorTrm = 1;
                        // Reads the highest NumIdTransaccion in Merlin_Movimientos once.
                        // IdTransaccionActual starts from that value, and GetIdtransaccion issues
                        // ids above it without touching the database.
                        IdTransaccionEnBD = await dpCx.SelectMax<Merlin_Movimientos>(s => s.NumIdTransaccion).FirstOrDefaultAsync<decimal>();
                        IdTransaccionActual = IdTransaccionEnBD;
                        // Reading Value on a null cycle date throws InvalidOperationException, so
                        // a cycle lacking either date aborts the load at this point.
                        FechaDesde = Ciclo.DatFechaDesde.Value;
                        FechaHasta = Ciclo.DatFechaHasta.Value;

                        // Math.Round on a decimal uses banker's rounding, so a 30.5-day span
                        // becomes 30 and 31.5 becomes 32. The expected days start equal to the
                        // actual days.
                        DiasEnServicio = Math.Round(DateExtensions.DiasEntreDosFechas(FechaHasta, FechaDesde));
                        DiasEnServicioEsperados = DiasEnServicio;

                        // Each Replace turns a placeholder into a literal for this cycle:
                        // DatFechaDesde becomes a cast of the date as DatFechaDesde, and with 30
                        // days IntDiasEnServicio becomes " 30 as IntDiasEnServicio". The
                        // replacement text still contains the token, so a second LoadValues call
                        // on the same instance would wrap it again; load only once.
                        CamposBase = CamposBase.Replace("DatFechaDesde", " cast('" + FechaDesde.ToANSI() + "' as datetime) as DatFechaDesde");
                        CamposBase = CamposBase.Replace("DatFechaHasta", " cast('" + FechaHasta.ToANSI() + "' as datetime) as DatFechaHasta");
                        CamposBase = CamposBase.Replace("NumClaveCiclo", $" {IdCiclo} as NumClaveCiclo");
                        CamposBase = CamposBase.Replace("IntDiasEsperadosEnServicio", $" {DiasEnServicioEsperados} as IntDiasEsperadosEnServicio");
                        CamposBase = CamposBase.Replace("IntDiasEnServicio", $" {DiasEnServicio} as IntDiasEnServicio");
                        // The module placeholder becomes the constant 6, aliased as IntIdmodulo.
                        CamposBase = CamposBase.Replace("@m_IntIdModulo", " 6 as IntIdmodulo");
                        // Built after all the replacements, so the remissions list gets the same
                        // cycle literals plus NumIdtransaccion.
                        CamposBaseRemisiones = CamposBase + ",NumIdtransaccion";
                    }
                }
            }
        }


        /// <summary>
        /// The setter goes through BaseModel.SetProperty, unlike the other properties here, which
        /// are plain auto-properties.
        /// </summary>
        public decimal IdCiclo
        {
            get { return _IdCiclo; }
            set { SetProperty(ref _IdCiclo, value); }
        }

        public Merlin_Ciclos Ciclo { get; set; }

        public DateTime FechaDesde { get; set; }
        public DateTime FechaHasta { get; set; }

        public DateTime FechaVence { get; private set; }

        public DateTime FechaRecargo { get; private set; }

        public DateTime FechaFactura { get; private set; }

        public int TipoDocumento { get; set; }
        public int IdConceptoTrans { get; private set; }

        public int ProRateaFraccionDeMesDiasGracia { get; set; }

        public int TamPaginaConfirmar { get; private set; }

        public int TamMaximoObservacionDoc { get; private set; }

        /// <summary>
        /// Nullable in type, but LoadValues stores 0 in place of null.
        /// </summary>
        public int? DiasGraciaAntesDeCorte { get; private set; }

        public string CamposBase { get; set; }

        public string CamposBaseRemisiones { get; set; }

        public string Observaciones { get; set; }

        public string MensajeDesconexion { get; private set; }

        public string MesajeAdvertProxCta { get; private set; }

        public string SeparadorMensajesAutomaticos { get; private set; }


        /// <summary>
        /// Keeps the value read at load time, while IdTransaccionActual is the counter that
        /// GetIdtransaccion moves forward.
        /// </summary>
        public decimal IdTransaccionEnBD { get; set; }

        public decimal IdTransaccionActual { get; set; }

        public decimal DiasEnServicio { get; set; }

        public decimal DiasEnServicioEsperados { get; set; }



        /// <summary>
        /// LoadValues sets this to 1.
        /// </summary>
        public decimal NumValorTrm { get; set; }
        public decimal? IdConceptoInteresGlobal { get; set; }
        public decimal? TasaInteresMoraGlobal { get; set; }



        public bool ProRateaFraccionDeMes { get; set; }
        public bool UsarTasaInteresGlobal { get; set; }
        public bool LimitarCortesPorValor { get; set; }
        public bool CorteAlVencimiento { get; private set; }
        public bool ModoCompatibilidadCarteraMerlin { get; private set; }
        public bool NoFacturarSuspendidosEnElMes { get; set; }

        /// <summary>
        /// Increments first and returns the new value: with 1500 loaded, successive calls return
        /// 1501, 1502, 1503. If called before LoadValues, the counter starts from 0 and the first
        /// id is 1.
        /// </summary>
        public decimal GetIdtransaccion()
        {
            IdTransaccionActual = IdTransaccionActual + 1;
            return IdTransaccionActual;

        }




    }

}
