using System.Reflection;
using EvvaRex.Modelos.Shared.Security;

namespace EvvaRex.BussinessObjects.Security
{
    public sealed class SecurityFuncs
    {
        /// <summary>
        /// Crea un token de seguridad
        /// </summary>
        /// <param name="method">Método actual</param>
        public static SecurityToken GetTokenByProccess(MethodBase method)
        {
            // Markers are read from the given method only. A method without them yields an empty
            // sequence, and a null method throws ArgumentNullException.
            var permissionsByAtt = method.GetCustomAttributes<PermissionRequiredAttribute>();
            var authorizationsByAtt = method.GetCustomAttributes<AutorizationRequiredAttribute>();

            return new SecurityToken();
        }

        /// <summary>
        /// Informacion de un proceso
        /// </summary>
        private class ProccessSecurityInfo
        {
            public bool IsSupervised { get; set; }

            public bool PermissionRequired { get; set; }
        }
    }
}
