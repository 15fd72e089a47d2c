using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Tercero
{
    public static partial class TerceroFuncs
    {
        /// <summary>
        /// Gives a branch or contract what it takes from its parent third party: the rate (price
        /// list), the sales representative and the status of the contract; the changed fields are
        /// written. Nothing changes when the record is its own parent or the parent is not found.
        /// </summary>
        public static async Task RefrescarTarifaRepStatus(this Merlin_Contratos sucursal, DapperContext context)
        {
            if (sucursal.NumIdTerceroParent == sucursal.NumIdContrato) return;
            var parent = await GetByIdAsync<Merlin_Contratos>(sucursal.NumIdTerceroParent, context);
            if (parent == null) return;
            if (sucursal.IntIdListaPrecios != parent.IntIdListaPrecios) sucursal.AddOrUpdate(x => x.IntIdListaPrecios, parent.IntIdListaPrecios);
            if (sucursal.NumIdTerceroVendedor != parent.NumIdTerceroVendedor) sucursal.AddOrUpdate(x => x.NumIdTerceroVendedor, parent.NumIdTerceroVendedor);
            if (sucursal.BitEstadoContrato != parent.BitEstadoContrato) sucursal.AddOrUpdate(x => x.BitEstadoContrato, parent.BitEstadoContrato);
            await sucursal.SaveIfIsDirty(true, context);
        }
    }
}
