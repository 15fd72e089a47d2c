/*
 * Holds one row of a contract report: the contract number, the customer's identification and
 * contact fields, a text date, status flags, a row number and three optional event dates. It is a
 * plain data holder with no logic and no validation between its fields.
 */
using System;

namespace EvvaRex.Modelos.Shared.ESP
{
    public class InformeAntvStruct
    {
        public decimal NumContratoNumero { get; set; }
        public string StrNitUsuario { get; set; }
        public string StrNombreUsuario { get; set; }
        public string StrDireccion { get; set; }
        public string StrNombreSector { get; set; }
        public string StrTelefono { get; set; }
        public string Fecha { get; set; }
        public bool BitEstadoContrato { get; set; }
        public bool BitEstadoInstalado { get; set; }
        public bool BitEstadoTerminado { get; set; }
        public bool BitEstadoSuspendido { get; set; }
        public decimal Row { get; set; }
        /// <summary>
        /// Unlike the string Fecha, these three dates are nullable and may stay null. Nothing here
        /// ties them to the matching Bit status flags.
        /// </summary>
        public DateTime? FechaInstalacion { get; set; }
        public DateTime? FechaSuspension { get; set; }
        public DateTime? FechaTerminado { get; set; }
        public bool BitSuspensionVoluntaria { get; set; }
    }
}
