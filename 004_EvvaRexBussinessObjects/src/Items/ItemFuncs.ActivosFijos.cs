/*
 * Checks a fixed asset before it is edited: each method passes a failing condition and an error
 * code to the asset's HandleError. Only the plate and useful-life checks read the database, each
 * on a context cloned from the caller's and disposed after its single query.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Items
{
    /// <summary>
    /// The checks of ValidacionesPreEditMovimientoActivoFijo (fixed assets).
    /// </summary>
    public static partial class ItemFuncs
    {
        static void ValidacionDatosRequeridos(Merlin_AF_ActivosFijos activo, DapperContext context)
        {
            activo.HandleError(activo.IntIdTipoActivo.IsZeroOrNull(), Errors.ACTIVOSFIJOS_TipoActivorequerido);
        }

        /// <summary>
        /// A plate that is given must not belong to another asset; an empty plate is generated
        /// later.
        /// </summary>
        static async Task ValidacionPlacaAsignadaAsync(Merlin_AF_ActivosFijos activo, DapperContext context)
        {
            // Stays false when no plate is given, so an empty or blank plate passes this check.
            bool enOtroActivo = false;
            if (!activo.StrPlaca.IsNullOrEmptyOrWhiteSpace())
            {
                // The asset's own row is excluded by NumIdActivo, so saving an asset again with
                // its own plate is not a conflict.
                using (var dpCx = Cx.Clone(context))
                    enOtroActivo = await dpCx.Select<Merlin_AF_ActivosFijos>()
                        .Where(x => x.StrPlaca == activo.StrPlaca && x.NumIdActivo != activo.NumIdActivo)
                        .FirstOrDefaultAsync() != null;
            }
            activo.HandleError(enOtroActivo, Errors.ACTIVOSFIJOS_PlacaAsociadaAOtroActivo);
        }

        static void ValidarConcepto(Merlin_AF_ActivosFijos activo, DapperContext context)
        {
            activo.HandleError(activo.NumIdConcepto == 0, Errors.ACTIVOSFIJOS_SinItemAsignado);
        }

        static Task ValidarMetodoDepreciacionAsync(Merlin_AF_ActivosFijos activo, DapperContext context)
        {
            // Repeats the type check of ValidacionDatosRequeridos.
            activo.HandleError(activo.IntIdTipoActivo.IsZeroOrNull(), Errors.ACTIVOSFIJOS_TipoActivorequerido);
            activo.HandleError(activo.IntIdmetodoDepreciacion.IsZeroOrNull(), Errors.ACTIVOSFIJOS_MetodoDepreciacionRequerido);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The useful life must be above zero and measured in months (the unit described MESES).
        /// </summary>
        static async Task ValidarVidaUtilAsync(Merlin_AF_ActivosFijos activo, DapperContext context)
        {
            // A null value counts as 0 and fails, as does any negative one.
            activo.HandleError(activo.NumValorVidaUtil.GetValueOrDefault() <= 0, Errors.ACTIVOSFIJOS_VidaUtilRequerida);
            Merlin_UnidadesDeMedida um = null;
            // Without a unit id no query runs, um stays null and the unit check below records the
            // error.
            if (!activo.IntIdUmVidaUtil.IsZeroOrNull())
            {
                using (var dpCx = Cx.Clone(context))
                    um = await dpCx.Select<Merlin_UnidadesDeMedida>().Where(x => x.IntIdUM == activo.IntIdUmVidaUtil.Value).FirstOrDefaultAsync();
            }
            // The description is trimmed and upper-cased, so " meses " passes; a null description
            // makes the chain null, which differs from "MESES" and fails.
            activo.HandleError(um == null || um.StrDescripcion?.Trim().ToUpper() != "MESES", Errors.ACTIVOSFIJOS_UnidadDeMedidaVidautil);
        }
    }
}
