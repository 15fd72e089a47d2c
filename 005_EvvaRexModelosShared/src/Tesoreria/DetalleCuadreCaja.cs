namespace EvvaRex.Modelos.Shared.Tesoreria
{
    public class DetalleCuadreCaja
    {
        /// <summary>
        /// Identifier of the X cut this line belongs to; lines from the same cut share this value.
        /// </summary>
        public decimal NumIdCorteX { get; set; }

        public string StrPrefijoDocumento { get; set; }
        public string StrNombreDocumento { get; set; }
        public string StrIdDocumento { get; set; }

        /// <summary>
        /// Payment method and register are kept as display text, so grouping by them compares
        /// names, not ids.
        /// </summary>
        public string StrDescripcionMedioPago { get; set; }
        public string StrNombreCaja { get; set; }

        /// <summary>
        /// Ya viene con el signo correspondiente.
        /// </summary>
        public decimal Neto { get; set; }

        /// <summary>
        /// 0: Naturaleza, 
        /// 1: TipoProducto, 
        /// 2: Caja, 
        /// 3: MediosPago, 
        /// 4: TipoDocumento 
        /// 5: Día de venta
        /// 6: Turno
        /// 7: Vendedor
        /// </summary>
        public int Grupo { get; set; }
    }
}
