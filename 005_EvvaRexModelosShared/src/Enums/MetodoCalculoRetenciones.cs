namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Metodos de caluclo de retenciones
    /// </summary>
    public enum MetodoCalculoRetenciones
    {
        /// <summary>
        /// Unset method takes zero, so a default-initialized field reads as undefined.
        /// </summary>
        CalculoRetencionSinDefinir,
        /// <summary>
        /// Calcula Retencion en la Fuente, solo la Mayor tasa
        /// </summary>
        CalculoReteFuenteMayorTasa,
        /// <summary>
        /// Value 2 is skipped; ReteFuenteMayorTasa takes 1 implicitly and ReteIva jumps to 3.
        /// </summary>
        CalculoReteIvaMayorTasa = 3,
        /// <summary>
        /// Si el tercero es persona natural regimen simplificado retiene iva 15% de una vez
        /// </summary>
        CalculoReteIvaRegimenSimplificado = 4,
        CalculoRetencionPorItem = 5,
        CalculoRetencionFNG = 6,
        ReteIvaRegimenComun = 7,
        RetefteIvaIcaRegimenSimplificado = 8,
        TasaMayorXProductoDocumento = 9,
        Fng = CalculoRetencionFNG,
    }
}
