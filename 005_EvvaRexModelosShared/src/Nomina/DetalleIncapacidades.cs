namespace EvvaRex.Modelos.Shared.Nomina
{
    /// <summary>
    /// Kind of incapacity (the code of its tag) of an employee's incapacity line.
    /// </summary>
    public class DetalleIncapacidades
    {
        public string Tercero { get; set; }
        public int TipoIncapacidad { get; set; }
        /// <summary>First and last day of the incapacity.</summary>
        public System.DateTime? FechaInicial { get; set; }
        public System.DateTime? FechaFinal { get; set; }
    }
}
