using System.Collections;
using System.Linq;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {
        /// <summary>
        /// The concept as a tax-per-concept row (Merlin_Impuestos_x_Concepto) of the same concept,
        /// new (no NumId), for the item's tax list.
        /// </summary>
        public static Merlin_Impuestos_x_Concepto CopyToMonitor(this Merlin_ConceptosFacturacion concepto)
            => new Merlin_Impuestos_x_Concepto
            {
                NumIdConcepto = concepto.NumIdConcepto,
                Merlin_ConceptosFacturacion = concepto
            };

        /// <summary>
        /// A change of one of the model's lists, named with its arguments. "MergeList_BaseModel"
        /// (list name, ids): the list is marked to refresh, and the stored rows of the list's table
        /// with those ids (NumId) are deleted as a queued change of the model (AddToChangesQueue).
        /// Any other name is marked to refresh and update.
        /// </summary>
        public static void AddToRefreshAndUpdateList(this BaseModel model, string fieldName, object[] parms)
        {
            if (fieldName != "MergeList_BaseModel")
            {
                model.AddToRefreshAndUpdateList(fieldName);
                return;
            }

            var lista = (string)parms[0];
            var ids = ((IEnumerable)parms[1]).Cast<object>().Where(id => id != null).ToList();
            model.AddToRefreshList(lista);
            if (ids.Count == 0) return;

            var tabla = model.GetType().GetProperty(lista).PropertyType.GetGenericArguments()[0].Name;
            var context = model.Context as DapperContext;
            model.AddToChangesQueue(() =>
            {
                using (var dpCx = Cx.CloneOrDefault(context))
                    dpCx.Execute($"delete from {tabla} where NumId in @Ids", new { Ids = ids });
            }, context);
        }
    }
}
