namespace EvvaRex.Modelos.Shared.TEF
{
    /// <summary>
    /// Constantes de los diferentes dialogos
    /// </summary>
    public static class ConstantesTEF
    {
        //SALIDA POs
        /// <summary>
        /// Transaccion aprobada 
        /// </summary>
        public static string TransaccionAprobada { get; set; } = "00";

        /// <summary>
        /// Transaccion cancelada o el mensaje sale mal para la pos 
        /// </summary>
        public static string TransaccionCanceladaNegada { get; set; } = "XX";

        //SALIDAS SELECTPLUS
        /// <summary>
        /// Transaccion no realizada por problemas de comunicacion
        /// </summary>
        public static string TransaccionProblemasComunicacion { get; set; } = "99";

        /// <summary>
        /// Frame control values as two-character hex text, not raw bytes; convert before writing to
        /// the port.
        /// </summary>
        public static string InicioTransmisionSTX { get; set; } = "02";
        public static string FinalTransmisionETX { get; set; } = "03";
        /// <summary>
        /// Settable statics: a change anywhere alters the value for every caller in the process.
        /// </summary>
        public static string ACK { get; set; } = "06";
    }
}
