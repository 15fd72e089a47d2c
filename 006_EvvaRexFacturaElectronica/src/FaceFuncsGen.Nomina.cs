using System;
using System.Linq;
using EvvaRex.Modelos.Shared.Extensions;
using System.Threading.Tasks;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncsGen
    {
        /// <summary>
        /// Days from the hire date to the given date (the start of the settlement period), as
        /// DIAN's TiempoLaborado: the day count with two decimals, truncated.
        /// </summary>
        public static string GetTiempoLaborado(DateTime hasta, DateTime fechaIngreso)
        {
            return ((decimal)fechaIngreso.DaysBetweenDates(hasta, false)).DecimalTrunked2DecImalsToString();
        }

        /// <summary>
        /// The CUNE a payroll document (of the given FACE_TipoDocumento) was sent with: the UUID of
        /// its last send-queue row that has one; null when it was never generated.
        /// </summary>
        public static async Task<string> GetCuneDoc(int tipoDocumento, string idDocumento, DapperContext context)
        {
            const string cmd = "select top 1 q.UUID from EvvaRex_FACE_SendQueue as q " +
                               "where q.StrIdDocumento = @IdDocumento and q.UUID is not null order by q.IdEnvio desc";
            return (await context.QueryAsync<string>(cmd, new { IdDocumento = idDocumento })).FirstOrDefault();
        }
    }
}
