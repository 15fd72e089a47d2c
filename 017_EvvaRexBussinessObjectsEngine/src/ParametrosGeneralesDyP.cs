namespace EvvaRex.BussinessObjects.Engine
{
    /// <summary>
    /// General discount parameters: rates for the third party and the company, a minimum invoice
    /// value, and rounding decimals.
    /// </summary>
    public class ParametrosGeneralesDyP
    {
        public decimal TasaTercero { get; set; }
        public decimal TasaEmpresa { get; set; }
        public decimal ValorMinimoFactura { get; set; }
        /// <summary>
        /// Number of decimals used when rounding discount amounts.
        /// </summary>
        public int DecimalesRedondeoDescuento { get; set; }
        public bool EmpresaPermiteDescuentos { get; set; }
        public bool EmpresaPermiteObsequios { get; set; }
        /// <summary>
        /// Value of the tax unit (UVT) the document's limits are measured in.
        /// </summary>
        public decimal ValorUVT { get; set; }
    }
}
