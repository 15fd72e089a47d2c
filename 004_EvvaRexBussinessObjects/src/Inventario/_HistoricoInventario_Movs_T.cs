using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Inventario
{
    /// <summary>
    /// The inventory-history movements that the historical balance sums (GetSaldoHistoricoAsync): the
    /// view Merlin_vw_Inv_HistoricoInventario_Movs under the alias a, with the movement type of each
    /// movement under b. Its members are the columns the query names through expressions.
    /// </summary>
    public class _HistoricoInventario_Movs_T : SqlScriptSource
    {
        public static readonly _HistoricoInventario_Movs_T INVENTARIO = new _HistoricoInventario_Movs_T(
            "Merlin_vw_Inv_HistoricoInventario_Movs a inner join Merlin_INV_TipoMovimiento b on a.IntIdMovimientoInv = b.IntIdMovimientoInv", "a");

        private _HistoricoInventario_Movs_T(string from, string alias) : base(from, alias)
        {
        }

        /// <summary>
        /// The quantity with the sign of the movement's direction (entries positive, exits negative).
        /// </summary>
        public decimal NumCantidadXSentido { get; set; }
    }
}
