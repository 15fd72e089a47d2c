using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Nomina
{
    /// <summary>
    /// Validations of the payroll records that the payroll screens run as one step.
    /// </summary>
    public static class NominaValidationFuncs
    {
        /// <summary>
        /// Checks the contract type's name and monthly base hours; when save is set and both pass,
        /// the changed type is stored.
        /// </summary>
        public static async Task ValidarTipoDeContrato(EvvaRex_NM_TiposDeContrato tipo, DapperContext context, bool save)
        {
            NominaFuncs.ValidarNombreTipoContrato(tipo, context);
            NominaFuncs.ValidarHorasBaseMesTipoContrato(tipo, context);
            if (save && !tipo.EstadoValidar.TieneInconsistencias)
                await tipo.SaveIfIsDirty(true, context);
        }
    }
}
