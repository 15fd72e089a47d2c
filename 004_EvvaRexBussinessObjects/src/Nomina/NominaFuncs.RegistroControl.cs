using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {
        /// <summary>
        /// Finds the worker of the punch by identification and gives the punch its shift record.
        /// True (the punch is not registered) when no worker has that identification or the punch
        /// repeats an earlier import or falls too close to the worker's last punch.
        /// </summary>
        public static async Task<bool> Identify(this RegistroControlDeAcceso registro)
        {
            using var context = Cx.Default();
            var ter = await TerceroFuncs.GetByIdentificacionAsync(registro.Identificacion, context);
            registro.EstadoValidar.HandleError(ter == null, Errors.TERCERO_NoExisteIdentificacion, new object[] { registro.Identificacion });
            if (ter == null || await ValidarDuplicadoImport(registro, ter, context))
                return true;
            AbrirTurnoControlAcceso(registro, ter, context);
            return false;
        }

        /// <summary>
        /// Carries the punch onto its shift record: the punch time is the entry and the import
        /// date goes with it.
        /// </summary>
        public static void Translate(this RegistroControlDeAcceso registro)
        {
            registro.TurnoTrabajado.DatFechaIngreso = registro.FechaRegistro;
            registro.TurnoTrabajado.ImportedDate = registro.ImportedDate;
        }
    }
}
