/*
 * Keeps company parameters consistent. When "HabilitarMantenimientoReparacion" is on, three other
 * feature flags are turned off. Separately, the company currency from Merlin_ParametrosEmpresa is
 * copied onto the system third party. ValidateAll runs both steps in that order, while
 * ValidateParm runs only the step matching the given name.
 */
using AutoMapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects
{
    public class ValidarParametrosEmpresa
    {
        public async Task ValidateAll()
        {
            await HabilitarMantenimientoReparacion();
            await ActualizarMonedaEmpresaAsync();
        }
        public async Task ValidateParm(string ParmName)
        {
            // Only "HabilitarMantenimientoReparacion" has a step; any other name does nothing.
            switch (ParmName)
            {
                case "HabilitarMantenimientoReparacion":
                    await HabilitarMantenimientoReparacion();
                    break;
                default:
                    break;
            }
            
        }
        private async Task HabilitarMantenimientoReparacion()
        {
            using (var dpCx = Cx.Default())
            {
                var parm = await Cache.GetParmAsync<bool>("HabilitarMantenimientoReparacion", dpCx, false);
                // The three flags are only forced to false when the parameter is on; turning it
                // off does not restore them.
                if (parm)
                {
                    await Cache.UpdateParmAsync("BitEntidadSalud", false, dpCx);
                    await Cache.UpdateParmAsync("BitCapturaAseguradora", false, dpCx);
                    await Cache.UpdateParmAsync("BitHabilitarVeterinario", false, dpCx);
                }
            }
        }
        private async Task ActualizarMonedaEmpresaAsync()
        {
            using (var context=Cx.Default())
            {
                // Reads the first row of the company parameters.
                var parm = await context.Select<Merlin_ParametrosEmpresa>().FirstOrDefaultAsync();
                var TerSis=await BussinessObjects.Tercero.TerceroFuncs.TerceroSistema(context);
                // The same company currency goes to both currency fields, and only those two
                // columns are updated.
                TerSis.IntIdMoneda = parm.IntIdMoneda;
                TerSis.IntIdMonedaProv = parm.IntIdMoneda;
                await context.UpdateAsync(TerSis,TerSis.GetMemberNames(p=>new { p.IntIdMoneda,p.IntIdMonedaProv}));
            }
        }
    }
}
