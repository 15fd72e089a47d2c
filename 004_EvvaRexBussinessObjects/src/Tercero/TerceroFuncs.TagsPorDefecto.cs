using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Tercero
{
    public static partial class TerceroFuncs
    {
        /// <summary>
        /// Gives a third party the tags of the default third party (contract number 0) that it lacks,
        /// group by group; tags it already holds stay.
        /// </summary>
        public static async Task AsignarTagsPorDefecto(Merlin_Contratos tercero, DapperContext context)
        {
            var porDefecto = await GetTerceroPorDefectoAsync(context);
            if (porDefecto == null || porDefecto.NumIdContrato == tercero.NumIdContrato) return;
            await porDefecto.ClonarTags(tercero, AccionClonarEtiquetas.AgregarNuevas, context);
        }

        /// <summary>
        /// Every withholding type stored for a third party, as supplier and as customer, with its
        /// withholding type loaded.
        /// </summary>
        public static async Task<List<Merlin_Terceros_Tipos_de_Retencion>> GetTiposRetencionAsync(decimal idTercero, DapperContext context) =>
            (await GetTiposRetenciones(idTercero, true, context)).Concat(await GetTiposRetenciones(idTercero, false, context)).ToList();
    }

    /// <summary>
    /// Stored procedures that the third-party functions run, each under its own name.
    /// </summary>
    public static class TerceroProcedures
    {
        public const string Tracking_Registrar = nameof(Tracking_Registrar);
    }
}
