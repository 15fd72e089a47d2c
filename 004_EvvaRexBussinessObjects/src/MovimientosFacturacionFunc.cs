using EvvaRex.Tools.Dapper;
using System.Linq;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Facts about a saved document's movements.
    /// </summary>
    public static class MovimientosFacturacionFunc
    {
        /// <summary>
        /// True when the inventory movement of the document's module takes stock out (StrSentido "O");
        /// false for entries, transfers, modules without a movement type and documents not saved.
        /// </summary>
        public static bool GetTipoMovimientoSale(string idDoc)
        {
            using (var dpCx = Cx.Default())
            {
                var cmd = "select tm.StrSentido \n" +
                    "    from Merlin_MovimientoDocumentosFacturacion_Enc as e with(nolock) \n" +
                    "        inner join Merlin_Modulos as m with(nolock) on e.IntIdModulo = m.IntIdModulo \n" +
                    "        inner join Merlin_INV_TipoMovimiento as tm with(nolock) on m.IntIdMovimientoInv = tm.IntIdMovimientoInv \n" +
                    "    where e.StrIdDocumento = @StrIdDocumento";
                return dpCx.Query<string>(cmd, new { StrIdDocumento = idDoc }).FirstOrDefault() == "O";
            }
        }
    }
}
