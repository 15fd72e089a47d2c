/*
 * Data holder pairing an optional decimal number with a boolean flag.
 */
namespace EvvaRex.Modelos.DataRepository
{
    using System;
    
    public class EstadoCorteX
    {
        /// <summary>
        /// Null means no number is set.
        /// </summary>
        public Nullable<decimal> NumIdCorteX { get; set; }
        public bool BitEstado { get; set; }
    }
}
