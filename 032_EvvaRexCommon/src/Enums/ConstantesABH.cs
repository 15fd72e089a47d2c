namespace EvvaRex.Common.Enums
{
    /// <summary>
    /// Esta clase contine las constantes utilizadads en los documentos de la vertical ABH
    /// </summary>
    public static class ConstantesABH
    {
        /// <summary>
        /// Ubicacion Tipo Habitacion, se toma la letra Habitacion
        /// </summary>
        // ReSharper disable once StyleCop.SA1310
        public const string TipoUbicacionHabitacion = "H";
        /// <summary>
        /// Ubicacion Tipo Mesa, se toma la letra Mesa 
        /// </summary>
        // ReSharper disable once StyleCop.SA1310
        public const string TipoUbicacionMesa = "M";
        /// <summary>
        /// Ubicacion Tipo Domicilio, se toma la letra Domicilio
        /// </summary>
        // ReSharper disable once StyleCop.SA1310
        public const string TipoUbicacionDomicilio = "D";
        /// <summary>
        /// Ubicacion Tipo AutoSercicio, se toma la letra Autoservicio
        /// </summary>
        // ReSharper disable once StyleCop.SA1310
        public const string TipoUbicacionAutoservicio = "A";
        /// <summary>
        /// Ubicacion Tipo Automovil, se toma la letra Carro
        /// </summary>
        // ReSharper disable once StyleCop.SA1310
        public const string TipoUbicacionAutoMovil = "C";
    }
}
