/*
 * Defines two separate vocabularies for transaction concept types: a set of five-character string
 * codes and a numeric enum. The strings and the enum values are declared independently; nothing
 * here converts one into the other.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Each code is exactly five characters, shortened where needed: Compr, OtIng, Ningu.
    /// </summary>
    public static class TipoConcTransaccional
    {
        public const string Venta= "Venta";
        public const string Compr = "Compr";
        public const string OtIng = "OtIng";
        public const string OtEgr = "OtEgr";
        public const string AntiC = "AntiC";
        public const string AntiP = "AntiP";
        public const string Ningu = "Ningu";
    }
    /// <summary>
    /// Venta through ConveVntaContado take 0 to 13 by position; from AnticiposAplicados the values
    /// are explicit, 14 to 26, continuing without a gap.
    /// </summary>
    public enum TipoConceptoTransaccional
    {
        Venta,
        Compra,
        OtrosIngresos,
        OtrosEgresos,
        AnticiposEnVentas,
        AnticiposEnCompras,
        NotasxAplicarCompras,
        NotasxAplicarVentas,
        Ninguno,
        Pos,
        Todos,
        Inventarios,
        Reparacion,
        ConveVntaContado,
        AnticiposAplicados = 14,
        AnticiposConsumoInv = 15,
        AnticiposRecibidos = 16,
        Cotizacion = 17,
        CxC = 18,
        CxP = 19,
        NovedadProduccion = 20,
        OTROS_INGRESOS_EGRESOS = 21,
        OTROS_INGRESOS_EGRESOS_COMPRA = 22,
        OtrosEgresosCxC = 23,
        OtrosIngresosCxC = 24,
        Pagos = 25,
        RemisionCompras = 26,
        /// <summary>
        /// Upper-case aliases reuse the values of the members they name, so POS equals Pos (9).
        /// </summary>
        ANTICIPOS_CLIENTES = AnticiposEnVentas,
        ANTICIPOS_PROVEEDORES = AnticiposEnCompras,
        COMPRAS = Compra,
        VENTAS = Venta,
        INVENTARIOS = Inventarios,
        POS = Pos,
    }
}
