/*
 * Defines the one-letter contract status codes and converts between them and EstadosContrato. An
 * unknown code maps to Error, and an enum value other than the four states maps back to X, so
 * neither direction throws.
 */
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Enums
{
    public static class ConstantesESP
    {
        public const string EstadoContratoActivo = "A";
        public const string EstadoContratoSuspendido = "S";
        public const string EstadoContratoCortado = "C";
        public const string EstadoContratoRetirado = "R";
        public const string EstadoContratoError = "X";

        /// <summary>
        /// Matching is exact and case-sensitive with no trimming, so "a" or " A" gives Error. A
        /// null value matches no case and also gives Error, and the X code itself falls through to
        /// Error.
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
            }

            return EstadosContrato.Error;
        }

        /// <summary>
        /// Error and any unlisted enum value both give X, so converting a value to a code and back
        /// returns it for the four states and Error otherwise.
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
            }

            return EstadoContratoError;
        }


    }
}
