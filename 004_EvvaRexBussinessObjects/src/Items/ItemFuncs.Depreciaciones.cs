using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        /// <summary>
        /// The validation set of a fixed asset: the checks run before it is edited
        /// (ValidacionesPreEditMovimientoActivoFijo).
        /// </summary>
        public static ValidaCollection<Merlin_AF_ActivosFijos> GetValidations(this Merlin_AF_ActivosFijos activoFijo)
            => new ValidaCollection<Merlin_AF_ActivosFijos>(ValidacionesPreEditMovimientoActivoFijo(activoFijo));

        /// <summary>
        /// The stored depreciation rows of an asset, by date.
        /// </summary>
        public static List<Merlin_AF_Depreciaciones> GetDepreciacionesActivo(decimal idActivo, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
                return dpCx.Select<Merlin_AF_Depreciaciones>()
                    .Where(idActivo, nameof(Merlin_AF_Depreciaciones.NumIdActivo))
                    .OrderBy(nameof(Merlin_AF_Depreciaciones.DatFechaDepreciacion))
                    .ToList();
        }
    }
}
