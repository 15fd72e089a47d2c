using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        /// <summary>
        /// The last step of ValidarCodigo, which clears ITEMS_CodigoDeItemEnUso first: a code that another item holds
        /// gives that error again (the import in ItemFuncs.ImportarItems prefixes "~" until it is gone), as ValidarReferencia
        /// does for references.
        /// </summary>
        static async Task EsTasaCambio(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            if (item.StrItemCodigo.IsNullOrEmptyOrWhiteSpace()) return;
            using var dpCx = context.Clone();
            var itemExist = (await dpCx.Select<Merlin_ConceptosFacturacion>()
                    .Where(item.StrItemCodigo, nameof(Merlin_ConceptosFacturacion.StrItemCodigo), FilterType.Equal)
                    .QueryAsync<Merlin_ConceptosFacturacion>())
                .FirstOrDefault(x => x.NumIdConcepto != item.NumIdConcepto);
            item.EstadoValidar.HandleError(itemExist != null, Errors.ITEMS_CodigoDeItemEnUso,
                new object[] { item.StrItemCodigo, itemExist?.NumIdConcepto, itemExist?.StrDescripcionConcepto?.Trim() });
        }
    }
}
