/*
 * Converts between contract status letter codes and the EstadosContrato enum. The two methods are
 * inverses for Activo, Suspendido, Cortado and Retirado; anything else becomes Error, or the X
 * code.
 */
namespace EvvaRex.Common.Enums
{
    public static class ConstantesESP
    {
        public const string EstadoContratoActivo   = "A";
        public const string EstadoContratoSuspendido = "S";
        public const string EstadoContratoCortado = "C";
        public const string EstadoContratoRetirado = "R";
        public const string EstadoContratoError    = "X";

        /// <summary>
        /// Matching is exact and case-sensitive, with no trimming. "X", "a", null or any other text
        /// all give Error.
        /// </summary>
        public static EstadosContrato ConstToEnum(string value)
        {
            switch (value)
            {
                case EstadoContratoActivo:
                    return EstadosContrato.Activo;
                case EstadoContratoSuspendido:
                    return EstadosContrato.Suspendido;
                case EstadoContratoRetirado:
                    return EstadosContrato.Retirado;
                case EstadoContratoCortado:
                    return EstadosContrato.Cortado;
                default:
                    return EstadosContrato.Error;
            }
        }

        /// <summary>
        /// Error and any undefined numeric value both return X, which ConstToEnum maps back to
        /// Error.
        /// </summary>
        public static string EnumToConst(EstadosContrato value)
        {
            switch (value)
            {
                case EstadosContrato.Activo:
                    return EstadoContratoActivo;
                case EstadosContrato.Suspendido:
                    return EstadoContratoSuspendido;
                case EstadosContrato.Retirado:
                    return EstadoContratoRetirado;
                case EstadosContrato.Cortado:
                    return EstadoContratoCortado;
                default:
                    return EstadoContratoError;
            }
        }
    }
}
