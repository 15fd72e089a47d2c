using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DataRepository
{
    /// <summary>
    /// The security flags (Segu_Flags) as the permission assignment reads them: every row.
    /// </summary>
    public static class SeguFlagsDataRepository
    {
        public static async Task<List<Segu_Flags>> AllAsync(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            return await dpCx.Select<Segu_Flags>().ToListAsync();
        }
    }

    /// <summary>
    /// The modules the security flags are grouped in (Segu_FlagModule): every row.
    /// </summary>
    public static class SeguFlagModuleDataRepository
    {
        public static async Task<List<Segu_FlagModule>> AllAsync(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            return await dpCx.Select<Segu_FlagModule>().ToListAsync();
        }
    }
}
