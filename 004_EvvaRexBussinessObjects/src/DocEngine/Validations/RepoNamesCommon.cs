using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Names the document engine knows repositories by (each value repeats its identifier, as in
    /// ConstantesFlex), and the settings it reads by name.
    /// </summary>
    public static class RepoNamesCommon
    {
        /// <summary>Transaction types of the documents (the engine configuration's TipoDoc).</summary>
        public static class Merlin_TiposTransaccionales
        {
            public const string FacturaVenta = "FacturaVenta";
            public const string NotaEntradaInventario = "NotaEntradaInventario";
            public const string SoldeEntradaInventario = "SoldeEntradaInventario";
        }

        /// <summary>Administration settings, read through the cache on the default context.</summary>
        public static class Administracion
        {
            public static decimal PermitirDevolverPrecioCompraCompras
            {
                get
                {
                    using (var dpCx = Cx.Default())
                        return Cache.GetParm<decimal>(nameof(PermitirDevolverPrecioCompraCompras), dpCx);
                }
            }
        }
    }
}
