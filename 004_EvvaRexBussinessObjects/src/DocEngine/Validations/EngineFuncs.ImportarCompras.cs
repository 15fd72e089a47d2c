using System;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Starts a step of a process on the context: the step, the user and station of the context
        /// and the time it began.
        /// </summary>
        private static MerlinTask StartTask(this DapperContext dpCx, Task_ItemID item)
            => new MerlinTask { Item = item, Usuario = dpCx.UserName, Estacion = dpCx.MachineName, Inicio = DateTime.Now };

        /// <summary>
        /// Internal concept of a line of a supplier's electronic invoice: a line whose item the user
        /// chose keeps it; otherwise the supplier's equivalence (its code, then the description) is
        /// looked up. With asignarEnLinea the id found is put on the line.
        /// </summary>
        private static async Task<decimal> GetIdConceptoAsync(InformeRecepcionFacECompraDetalle item, InformeRecepcionFactECompra informeCompra,
            DapperContext context, bool asignarEnLinea)
        {
            if (item.ItemAsignadoManualmente && item.NumIdConcepto > 0)
                return item.NumIdConcepto;
            ItemEquivalenteParms parms = item.InfoEquivalente ??= new ItemEquivalenteParms
            {
                CodigoEan = item.CodigoEan,
                CodigoInterno = item.CodigoProducto,
                Descripcion = item.Nombre
            };
            parms.IdProveedor = informeCompra.IdTerceroEvvaRex;
            decimal idConcepto = await ItemFuncs.GetIdConceptoAsync(parms, context);
            if (asignarEnLinea)
                item.NumIdConcepto = idConcepto;
            return idConcepto;
        }

        /// <summary>
        /// Ties the barcode of an imported spreadsheet line to its item: nothing when the code
        /// already finds this item; the item's main barcode when it has none; otherwise an
        /// additional barcode.
        /// </summary>
        private static async Task CrearItemEanCode(this DapperContext dpCx, ImportComprasExcelDetail detail, Merlin_ConceptosFacturacion item)
        {
            if (detail.CodigoBarras.IsNullOrEmptyOrWhiteSpace() || item.NumIdConcepto == decimal.Zero)
                return;
            Merlin_ConceptosFacturacion actual = await ItemFuncs.SearchItemByEanCodeAsync(detail.CodigoBarras, dpCx);
            if (actual != null && actual.NumIdConcepto == item.NumIdConcepto)
                return;
            if (item.StrCodBarras.IsNullOrEmptyOrWhiteSpace())
            {
                item.StrCodBarras = detail.CodigoBarras.Trim();
                await dpCx.UpdateAsync(item, item.GetMemberNames(g => new { g.StrCodBarras }));
            }
            else
                await ItemFuncs.AgregarCodigoBarrasAdicionalAsync(item, detail.CodigoBarras.Trim(), dpCx);
        }
    }
}
