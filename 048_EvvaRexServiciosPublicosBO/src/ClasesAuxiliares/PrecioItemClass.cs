/*
 * Plain data carrier for a concept's price in one list, holding the amounts before and after tax
 * and whether tax is included. Everything defaults to zero or false.
 */
namespace EvvaRex.ServiciosPublicosBO.ClasesAuxiliares
{
    public class PrecioItemClass
    {
        public decimal NumIdConcepto { get; set; } = 0.00m;

        public int ListaPrecios { get; set; } = 0;

        public decimal NumValorfacturacionAntesImpuestos { get; set; } = 0.00m;

        public decimal NumValorFacturacion { get; set; } = 0.00m;

        public bool ImpuestosIncluidos { get; set; } = false;

    }
}
