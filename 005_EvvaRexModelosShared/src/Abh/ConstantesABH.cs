/*
 * One-letter location type codes, numeric bases for personal, vehicle and delivery location ids,
 * the self-service id -1 and a worker name.
 */
namespace EvvaRex.Modelos.Shared.Abh
{
    public static class ConstantesABH
    {
        public const string TipoUbicacionHabitacion = "H";
        public const string TipoUbicacionMesa = "M";
        public const string TipoUbicacionDomicilio = "D";
        public const string TipoUbicacionAutoservicio = "A";
        public const string TipoUbicacionAutoMovil = "C";
        public const string TipoUbicacionPersona = "P";
        /// <summary>
        /// These are static readonly, not const, so they cannot be used in case labels or attribute
        /// arguments; the three bases sit 100000000 apart.
        /// </summary>
        public static readonly int IdUbicacionesPersonales = 100000000;
        public static readonly int Vehiculos = 200000000;
        // a delivery location's id is Domicilios + the customer's id
        public static readonly int Domicilios = 300000000;
        public static readonly int AutoServicio = -1;
        public const string WorkerName = "ServiceWorkers";
    }
}
