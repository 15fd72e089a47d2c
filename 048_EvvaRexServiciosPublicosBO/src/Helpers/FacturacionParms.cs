using Dapper;
using EvvaRex.BussinessObjects.Middle.Modelo;
using EvvaRex.BussinessObjects.Middle.OperacionesInterconexion.COMUNES;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Comunes;
using EvvaRex.Modelos.Shared.Utilidades;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Credentials;
using EvvaRex.Modelos.Transaccional.Tablas;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Linq;

namespace EvvaRex.ServiciosPublicosBO.Helpers
{
    /// <summary>
    /// Billing-run settings for one cycle. The constructor queries the database, so building an
    /// instance opens a connection. If the cycle is missing, an inconsistency is recorded and every
    /// value after the cycle lookup stays at its default.
    /// </summary>
    public class FacturacionParms : BaseModel
    {
        #region Constructores

        public FacturacionParms(decimal ciclo, int tipoDoc, int idConceptoTrans, string piePagina, DateTime fechaFactura, DateTime fechaVence, DateTime fechaRecargo)
        {
            // Column list for the billing-record select. Several names here are placeholders that
            // LoadValues replaces with literal values or aliases, so renaming one breaks that
            // replacement.
            CamposBase = "IntIdEmpresa,NumIdContrato,IntIdDocumento,NumDocumentonumero,StrIdDocumento,StrIdDocumentoCruce,StrIdDocumentoCruceOriginal," +
                         "IntIdmedioPago,NumIdprecio,NumValorFacturacion,NumIdConcepto,NumCantidad,IntIdLista,NumValor,NumCuotas,IntVencimientos,StrIdCr_Db," +
                         "StrObservacionConcepto,NumIdServicio,@m_IntIdModulo,IntTipoRegistro,StrUsuarioGenera,DatFechaGenera,DatFechaDesde,DatFechaHasta,BitEstadoSuspendido," +
                         "BitEsCiclico,NumClaveCiclo,IntDiasEnServicio,IntDiasEsperadosEnServicio,NumIdTransaccionDefinitiva,IntIdmoneda,NumValorTrm"+
                         ",StrEstacionDeTrabajo,StrIdDocumentoreferencia,IntIdUM,IntIdUM_Opc,NumCantidad_Opc,NumValorMonedaTrans,NumCostoUnitaro,NumCostoTotal,IntIdBodega,IntIdMovimientoInv,StrLote," +
                         "StrOrdenProduccion,NumValorDescuentoComercial,NumValorFacturacion as NumValorFacturacionDigitado";

            TipoDocumento = tipoDoc;
            IdCiclo = ciclo;

            Observaciones = piePagina;

            FechaVence = fechaVence;
            FechaRecargo = fechaRecargo;
            FechaFactura = fechaFactura;

            IdConceptoTrans = idConceptoTrans;

            // This must run after the assignments above, because the cycle lookup uses IdCiclo and
            // the replacements rewrite CamposBase.
            LoadValues();
        }

        private void LoadValues()
        {
            using (var connection = DapperConnectionFactory.Invoke())
            {

                // If no row matches, Ciclo is null and the method returns before any company
                // option or message is loaded.
                Ciclo = connection.Query<Merlin_Ciclos>("select * from Merlin_Ciclos where NumClaveCiclo = @IdCiclo", new { IdCiclo }).FirstOrDefault();

                if (Ciclo is null)
                {
                    EstadoValidar.AddInconsistencia(
                    Labels.SERVICIOSPUBLICOS_ServicosPublico,
                    Errores.SERVICIOSPUBLICOS_FaltaCiclo,
                    TipoInconsistencia.ConfirmacionModificable);
                    return;
                }

                // Direct casts throw if a company option comes back null or as another type.
                // IntDiasGraciaAntesDeCorte tolerates null, which it turns into 0, and the global
                // interest concept and rate tolerate null, which they keep as null.
                NoFacturarSuspendidosEnElMes = (bool)ParametrosEmpresa.ParametroEmpresa("NoFacSuspendidosMes");
                ProRateaFraccionDeMes = (bool)ParametrosEmpresa.ParametroEmpresa("BitProRateaFraccionDeMes");
                UsarTasaInteresGlobal = (bool)ParametrosEmpresa.ParametroEmpresa("BitUsarTasaInteresGlobal");

                ProRateaFraccionDeMesDiasGracia = (int)ParametrosEmpresa.ParametroEmpresa("BitProRateaFraccionDeMesDiasGracia");
                DiasGraciaAntesDeCorte = ((int?)ParametrosEmpresa.ParametroEmpresa("IntDiasGraciaAntesDeCorte")).GetValueOrDefault();
                IdConceptoInteresGlobal = (decimal?)ParametrosEmpresa.ParametroEmpresa("NumIdConceptoInteresGlobal");
                TasaInteresMoraGlobal = (decimal?)ParametrosEmpresa.ParametroEmpresa("NumTasaInteresMoraGlobal");

                LimitarCortesPorValor = (bool)ParametrosEmpresa.ParametroEmpresa("LimitarCortesPorValor");
                CorteAlVencimiento = (bool)ParametrosEmpresa.ParametroEmpresa("BitCorteAlVencimiento");

                ModoCompatibilidadCarteraMerlin = (bool)ParametrosEmpresa.ParametroEmpresa("ModoCompatibilidadCarteraMerlin");
                SeparadorMensajesAutomaticos = (string)ParametrosEmpresa.ParametroEmpresa("StrSeparadorMensajesAutomáticos");

                TamMaximoObservacionDoc = 700;
                MensajeDesconexion = connection.Query<string>("select coalesce(dbo.Merlin_fn_MensajesUsuario(2),'')").FirstOrDefault();
                MesajeAdvertProxCta = connection.Query<string>("select coalesce(dbo.Merlin_fn_MensajesUsuario(3),'')").FirstOrDefault();
                TamPaginaConfirmar = 100;
                NumValorTrm = 1;
                // Highest existing transaction id. New ids are handed out from memory starting
                // here, so ids are unique only if nothing else inserts into Merlin_Movimientos
                // during the run.
                IdTransaccionEnBD = connection.Query<decimal?>("select max(NumIdTransaccion) as NumIdTransaccion from Merlin_Movimientos").FirstOrDefault().GetValueOrDefault();
                IdTransaccionActual = IdTransaccionEnBD;
                // .Value throws if the cycle has no start or end date.
                FechaDesde = Ciclo.DatFechaDesde.Value;
                FechaHasta = Ciclo.DatFechaHasta.Value;
                // Days are rounded to whole days because they are written as literals into the
                // column list below.
                DiasEnServicio = Math.Round(FechasHelper.DiasEntreDosFechas(FechaHasta, FechaDesde));
                DiasEnServicioEsperados = DiasEnServicio;

                CamposBase = CamposBase.Replace("DatFechaDesde", " cast('" + FechasHelper.ToANSI(FechaDesde, false) + "' as datetime) as DatFechaDesde");
                CamposBase = CamposBase.Replace("DatFechaHasta", " cast('" + FechasHelper.ToANSI(FechaHasta, false) + "' as datetime) as DatFechaHasta");
                CamposBase = CamposBase.Replace("NumClaveCiclo", $" {IdCiclo} as NumClaveCiclo");
                CamposBase = CamposBase.Replace("IntDiasEsperadosEnServicio", $" {DiasEnServicioEsperados} as IntDiasEsperadosEnServicio");
                // This replacement must come after IntDiasEsperadosEnServicio. Otherwise the
                // substring IntDiasEnServicio inside IntDiasEsperadosEnServicio would not be
                // matched, yet a later pass would still find alias text to rewrite, so the order
                // is what keeps each column correct.
                CamposBase = CamposBase.Replace("IntDiasEnServicio", $" {DiasEnServicio} as IntDiasEnServicio");
                // Replaces the @m_IntIdModulo placeholder with the constant module 6, aliased
                // IntIdmodulo.
                CamposBase = CamposBase.Replace("@m_IntIdModulo", " 6 as IntIdmodulo");

                // Same column list plus the transaction id, for remission records.
                CamposBaseRemisiones = CamposBase + ",NumIdtransaccion";
            }
        }

        /// <summary>
        /// Increments before returning, so the first call yields the database maximum plus 1. For
        /// example, with a maximum of 500 the calls return 501, 502 and so on. Not synchronized
        /// across threads.
        /// </summary>
        public decimal GetIdtransaccion()
        {
            IdTransaccionActual++;
            return IdTransaccionActual;
        }

        #endregion

        #region Properties

        public EvvaRex.Modelos.Transaccional.Merlin_Ciclos Ciclo { get; set; }

        private decimal _IdCiclo;
        public decimal IdCiclo
        {
            get => _IdCiclo;
            set => SetProperty(ref _IdCiclo, value);
        }

        /// <summary>
        /// Indica si no se facturan los suspendidos en el mes
        /// </summary>
        public bool NoFacturarSuspendidosEnElMes { get; set; }

        /// <summary>
        /// Indica si prorratea o no los cobros cuando efectua un cambio.
        /// </summary>
        public bool ProRateaFraccionDeMes { get; set; }

        /// <summary>
        /// Número de días de gracia para que se facturen de forma completa los procesos de suspension - conexión
        /// </summary>
        public int ProRateaFraccionDeMesDiasGracia { get; set; }

        /// <summary>
        /// Fecha en la cual comienza el ciclo de facturacion.
        /// </summary>
        public DateTime FechaDesde { get; set; }

        /// <summary>
        /// Fecha en la cual termina el ciclo de facturacion.
        /// </summary>
        public DateTime FechaHasta { get; set; }

        /// <summary>
        /// La fecha donde vence la factura
        /// </summary>
        public DateTime FechaVence { get; private set; }

        /// <summary>
        /// Surcharge date of the invoice, taken from the constructor.
        /// </summary>
        public DateTime FechaRecargo { get; private set; }

        /// <summary>
        /// Fecha de emisión de la factura
        /// </summary>
        public DateTime FechaFactura { get; private set; }

        public int TipoDocumento { get; set; }

        /// <summary>
        /// Concepto que maneja el modo de interacción de conceptos transaccionales con los cobros cicliclos
        /// </summary>
        public int IdConceptoTrans { get; private set; }

        /// <summary>
        /// Días de gracia antes del corte
        /// </summary>
        public int? DiasGraciaAntesDeCorte { get; private set; }

        /// <summary>
        /// Page size for confirmation, fixed at 100 in LoadValues.
        /// </summary>
        public int TamPaginaConfirmar { get; private set; }

        /// <summary>
        /// Maximum document observation length, fixed at 700.
        /// </summary>
        public int TamMaximoObservacionDoc { get; private set; }

        public string CamposBase { get; set; }

        public string CamposBaseRemisiones { get; set; }

        /// <summary>
        /// Último identificador de transacción existente en la tabla movimientos.
        /// </summary>
        public decimal IdTransaccionEnBD { get; set; }

        /// <summary>
        /// Este es el identificador más reciente que puede darse en la
        /// tabla movimientos.  Se calcula desde memoria.
        /// </summary>
        public decimal IdTransaccionActual { get; set; }

        /// <summary>
        /// La observación del documento
        /// </summary>
        public string Observaciones { get; set; }

        public decimal DiasEnServicio { get; set; }

        public decimal DiasEnServicioEsperados { get; set; }

        public decimal NumValorTrm { get; set; }

        /// <summary>
        /// Cuando esta parametrizado el concepto de iteres. Esa variable almacena el Id de ese concepto
        /// </summary>
        public decimal? IdConceptoInteresGlobal { get; set; }

        /// <summary>
        /// Tasa de interés de mora global
        /// </summary>
        public decimal? TasaInteresMoraGlobal { get; set; }

        /// <summary>
        /// Mensaje que se muestra al cliente por desconectarse 
        /// </summary>
        public string MensajeDesconexion { get; private set; }

        /// <summary>
        /// Mensaje de advertencia para la próxima cuenta.
        /// </summary>
        public string MesajeAdvertProxCta { get; private set; }

        /// <summary>
        /// Indica si el sistema debe bloquear los cortes cuando hay establecida mora por un valor mínimo
        /// </summary>
        public bool LimitarCortesPorValor { get; set; }

        /// <summary>
        /// Indica si el sistema permite el corte inmediato al vencimiento del ciclo. 
        /// </summary>
        public bool CorteAlVencimiento { get; private set; }

        /// <summary>
        /// En modo compatibilidad ademas de cobranzas cicliclos si hay otro cobro pendiente por cobrar lo añade a la misma factura
        /// </summary>
        public bool ModoCompatibilidadCarteraMerlin { get; private set; }

        /// <summary>
        /// Indica si se usará una tasa de interés global parametrizada desde empresa 
        /// </summary>
        public bool UsarTasaInteresGlobal { get; set; }

        /// <summary>
        /// Separador de mensajes del estado de cuenta
        /// </summary>
        public string SeparadorMensajesAutomaticos { get; private set; }
        #endregion

    }
}
