using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Nomina;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// The payroll detail of every contract paid in the reporting month (yyyyMM), each
        /// contract's lines built from its own movements as GetDetalleNominaTerceroAsync does.
        /// </summary>
        static async Task<List<NominaDetalle>> GetDetalleNominaAsync(IValidable validable, int anio, int mes, DapperContext dpCx)
        {
            string periodo = $"{anio}{mes:00}";
            var contratos = await NominaFuncs.GetContratosPeriodoReporteAsync(periodo, dpCx);
            var movimiento = await NominaFuncs.GetDetalleNominaPeriodoReporteAsync(periodo, dpCx);
            var detalle = new List<NominaDetalle>();
            foreach (var contrato in contratos)
            {
                detalle.AddRange(await GetDetalleNominaTerceroAsync(validable, contrato, movimiento.Where(x => x.IdContrato == contrato.Id).ToList(), dpCx));
            }
            return detalle;
        }
    }
}
