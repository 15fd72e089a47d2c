using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// What the program knows of the signed-in user once it has started.
    /// </summary>
    public static class Startup
    {
        static UsrConfig _UsrConfig;

        /// <summary>
        /// The configuration of the user the default context logs in as: read on first use and read
        /// again when that user changes. When the roles cannot be read (no connection), the user is
        /// in none, so what a role grants stays off.
        /// </summary>
        public static UsrConfig UsrConfig
        {
            get
            {
                try
                {
                    using var dpCx = Cx.Default();
                    if (_UsrConfig == null || _UsrConfig.Usuario != dpCx.UserName)
                        _UsrConfig = UsrConfig.Load(dpCx);
                }
                catch (Exception)
                {
                    _UsrConfig = new UsrConfig();
                }
                return _UsrConfig;
            }
        }
    }

    /// <summary>
    /// A user's configuration: the security groups (roles) the user belongs to.
    /// </summary>
    public class UsrConfig
    {
        public string Usuario { get; set; }

        public List<decimal> Roles { get; set; } = new List<decimal>();

        public bool IsInRol(int idRol) => Roles.Contains(idRol);

        internal static UsrConfig Load(DapperContext context) => new UsrConfig
        {
            Usuario = context.UserName,
            Roles = context.Select<segu_usuarios_grupo>().Where(g => g.UgrnombreUsuario == context.UserName).ToList().Select(g => g.UgrIdGrupo).ToList()
        };
    }
}
