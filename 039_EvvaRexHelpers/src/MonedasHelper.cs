using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Linq;

namespace EvvaRex.Helpers
{
    public class MonedasHelper
    {
        /// <summary>
        /// Actualiza los items de detalle del documento con la informacion de la TRM, se tienen que consultar los cambios para aceptarlos en la base de datos
        /// </summary>
        /// <param name="Doc">Documento con encabezado necesario, detalle, vencimientos y pagos necesarios para calcular el documento</param>
        public static EstadoProceso UpdateTrmDoc(Merlin_MovimientoDocumentosFacturacion_Enc Doc)
        {
            EstadoProceso Estado = new EstadoProceso(Doc);
            if (Doc != null)
            {
                // When both currencies are the same the rate is 1 and no lookup is made.
                if (Doc.IntIdMonedaLocal == Doc.IntIdmoneda)
                    Doc.NumValorTrm = 1;
                else
                {
                    try
                    {
                        // Throws if DatFechaDocumento is null. The catch records it like a failed
                        // lookup.
                        Doc.NumValorTrm = Trm((DateTime)Doc.DatFechaDocumento, Doc.IntIdMonedaLocal, Doc.IntIdmoneda);
                        // A zero from Trm means no rate is stored for that day. It is reported but
                        // not joined into Doc.EstadoValidar, unlike the exception path.
                        if (Doc.NumValorTrm == 0)
                            Estado.AddInconsistencia(Doc.Merlin_Modulos.StrDescripcion, string.Format(Errores.GENERAL_NoSePudoAsignarTRM, Doc.DatFechaDocumento));
                    }
                    catch (Exception ex)
                    {
                        Estado.AddInconsistencia(Doc.Merlin_Modulos.StrDescripcion, string.Format(Errores.GENERAL_NoSePudoAsignarTRM, Doc.DatFechaDocumento), ex);
                        Doc.EstadoValidar.Join(Estado);
                        Doc.NumValorTrm = 0;
                    }
                }
            }
            return Estado;
        }

        /// <summary>
        /// Le devuelve el valor de la moneda para cambio respecto a la moneda local en una fecha específica
        /// </summary>
        /// <param name="Fecha">Fecha en formato datetime en la que se desea consultar el valor</param>
        /// <param name="MonedaLocal">Moneda base del sistemaasociada a la entidad</param>
        /// <param name="MonedaTransaccion">Moneda de la transacción</param>
        /// <returns>Un decimal con valor 0 si la trm no se encuentra registrada en la fecha solicitada</returns>
        public static decimal Trm(DateTime Fecha, Merlin_Monedas MonedaLocal, Merlin_Monedas MonedaTransaccion)
        {
            return Trm(Fecha, MonedaLocal.IntIdMoneda, MonedaTransaccion.IntIdMoneda);
        }

        /// <summary>
        /// Le devuelve el valor de la moneda para cambio respecto a la moneda local en una fecha específica
        /// </summary>
        /// <param name="Fecha">Fecha en formato datetime en la que se desea consultar el valor</param>
        /// <param name="MonedaLocal">Identificador de la moneda base del sistema asociada a la entidad</param>
        /// <param name="MonedaTransaccion">Identificador de la moneda de la transacción</param>
        /// <returns>Un decimal con valor 0 si la trm no se encuentra registrada en la fecha solicitada</returns>
        public static decimal Trm(DateTime Fecha, int MonedaLocal, int MonedaTransaccion)
        {
            if (MonedaLocal == MonedaTransaccion)
                return 1;

            decimal valoractual = 0;
            // Rates are stored per day at midnight, so a time like 14:30 must be cut to 00:00
            // before the equality match.
            Fecha = FechasHelper.IncioDelDia(Fecha);
            using (EvvaRexEntities dbcontext = Credentials.Db)
            {
                // The match is exact on local, transaction and day. There is no fallback to an
                // earlier day and no inverse pair, so a missing day gives 0.
                Merlin_Monedas_TRM traza = dbcontext.Merlin_Monedas_TRM.Where(x => x.IntIdmonedaBase == MonedaLocal && x.IntIdMoneda == MonedaTransaccion && x.DatFechaTrm == Fecha).FirstOrDefault();
                if (traza != null)
                    valoractual = traza.NumValorTrm;
            }
            return valoractual;
        }
    }
}
