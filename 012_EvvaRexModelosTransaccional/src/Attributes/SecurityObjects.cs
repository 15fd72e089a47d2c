/*
 * String constants naming security objects, each equal to its own identifier, so callers can refer
 * to them without repeating literal strings.
 */
namespace EvvaRex.Modelos.Transaccional.Attributes
{
    public static class SecurityObjects
    {
        public const string DescuentosDeduccionesBO = "DescuentosDeduccionesBO";
        public const string CuentaCorrienteCuotasControlVM = "CuentaCorrienteCuotasControlVM";
        public const string AcopioGenerarPlanillasVM = "AcopioGenerarPlanillasVM";
        public const string SedesVM = "SedesVM";
    }
}
