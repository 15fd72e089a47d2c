using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Linq;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        /// <summary>
        /// A manual price that includes a tax calculated on the previous taxes: that tax is charged on the net price
        /// plus the other sales taxes, so it is divided out first and the other taxes after it; the margin is then
        /// taken from the net price as in CalcularUtilidadSinImpuestos.
        /// </summary>
        private static void consideraImpuestosEnCascada(Merlin_Impuestos_x_Concepto impuesto, Merlin_ConceptosFacturacion_Costos item, MetodoCaluloPrecio metodoCalculo, Merlin_ListaPreciosdetalle precio)
        {
            var otros = item.Impuestos.Where(i => i != impuesto && i.Merlin_ConceptosFacturacion1.BitImpuestoVentas).ToList();
            decimal costo = item.NumCostoUltimo ?? 0;
            decimal precioVenta = (precio.PrecioSugerido - impuesto.NumValorImpuesto) / (1 + impuesto.Merlin_ConceptosFacturacion1.NumTasaImpuesto / 100);
            precioVenta = (precioVenta - otros.Sum(s => s.NumValorImpuesto)) / (1 + otros.Sum(s => s.Merlin_ConceptosFacturacion1.NumTasaImpuesto) / 100);
            decimal utilidad = metodoCalculo == MetodoCaluloPrecio.CostoUtilidad ? CalcularMargenSobreCosto(costo, precioVenta) : CalcularMargenSobrePrecio(costo, precioVenta);
            precio.NumPorcentajeUtilidad = Math.Round(utilidad * 100, 2);
        }
    }
}
