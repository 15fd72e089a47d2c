/*
 * Plain data holder for one identity card: every field is a settable string except the birth date,
 * so nothing is checked or converted here.
 */
using System;

namespace EvvaRex.BussinessObjects.Tercero
{
    /// <summary>The fields read from the barcode of an identity card (TerceroFuncs.DecodeInfoCedula).</summary>
    public class InfoCedula
    {
        public string Identificacion { get; set; }
        public string PrimerApellido { get; set; }
        public string SegundoApellido { get; set; }
        public string PrimerNombre { get; set; }
        public string SegundoNombre { get; set; }
        public string Genero { get; set; }
        /// <summary>
        /// Not nullable, so when it is never set it reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime FechaNacimiento { get; set; }
        public string RHSanguineo { get; set; }
    }
}
