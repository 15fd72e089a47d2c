/*
 * Reads, creates, validates, saves and deletes tags through DapperContext queries, each method
 * working on a context obtained from Cx and disposed when it finishes. A new tag from
 * GetNuevaEtiquetaAsync is validated at once and, when autoValidable is set, validated again on
 * property changes. Validation applies the rules from GetValidationSet and, if the tag is then
 * valid, inserts it when IdTag is 0 or updates it otherwise. Deletion first checks that no tagged
 * entity still refers to the tag, and problems are recorded on the tag through HandleError rather
 * than thrown.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Etiquetas
{
    public static class TagFuncs
    {
        public static async Task<EvvaRex_Tags> GetTagByIdAsync(int id, DapperContext context)
        {
            using (DapperContext dpCx = Cx.CloneOrDefault(context))
            {
                // Yields null when no tag has this id.
                return await dpCx.Select<EvvaRex_Tags>().WithNoLock().Where(x => x.IdTag == id).FirstOrDefaultAsync();
            }
        }

        public static async Task<List<T>> GetTagsByGroupAsync<T>(EvvaRexTagsGroups idGrupo, DapperContext context)
        {
            using (DapperContext dpCx = Cx.CloneOrDefault(context))
            {
                // Rows come from the view, so T must match its columns rather than the
                // EvvaRex_Tags table.
                string cmd = @"select * from EvvaRex_vw_BR_Tags   Where IdGrupoTag = @IdGrupoTag ";
                // Dapper sends the enum as its underlying integer, which is what IdGrupoTag is
                // compared with.
                List<T> lst = (await dpCx.QueryAsync<T>(cmd, new { IdGrupoTag = idGrupo })).ToList();
                return lst;
            }
        }

        public static async Task<EvvaRex_Tags> GetNuevaEtiquetaAsync(int idGrupo, DapperContext context, bool autoValidable = true)
        {
            DapperContext dpCx = Cx.Clone(context);

            try
            {
                EvvaRex_Tags tag = new EvvaRex_Tags()
                {
                    IdGrupoTag = idGrupo,
                    EvvaRex_GrupoTag = await Cache.GetAsync<EvvaRex_GrupoTag>(idGrupo, dpCx),
                };
                // Running every rule fills the tag's error state up front; because IdTag is 0, a
                // tag that already passed would be inserted by the save callback in
                // ValidateTagAsycn.
                await ValidateTagAsycn(tag, VldConstants.ValidateAll, dpCx);
                if (autoValidable) tag.PropertyChanged += async (sender, e) =>
                {
                    // Skips changes raised while a validation is already running, so that property
                    // changes made during one pass do not start another.
                    if (!tag.Validando) await ValidateTagAsycn(tag, e.PropertyName, dpCx);
                };
                return tag;
            }
            finally
            {
                if (dpCx != null)
                    dpCx.Dispose();
            }
        }

        public static async Task<bool> EliminarEtiquetaAsync(EvvaRex_Tags tag, DapperContext context)
        {
            DapperContext dpCx = Cx.Clone(context);

            try
            {
                // A delete that throws records the same error as a blocked delete, so callers see
                // false plus TAGS_EtiquetaNoEliminada in both cases.
                if (await PuedeEliminarseAsync())
                {
                    try
                    {
                        await dpCx.DeleteAsync(tag);
                        return true;
                    }
                    catch (Exception)
                    {
                        tag.HandleError(true, Errors.TAGS_EtiquetaNoEliminada);
                    }
                    return false;
                }
                else
                    return false;
            }
            finally
            {
                if (dpCx != null)
                    dpCx.Dispose();
            }
            async Task<bool> PuedeEliminarseAsync()
            {
                // A tag with IdTag 0 has no stored row and so no links that could block deletion.
                if (tag.IdTag != 0)
                {
                    var e = await dpCx.Select<EvvaRex_Tags_EntidadesEtiquetadas>().Where(x => x.IdTag == tag.IdTag)
                     .FirstOrDefaultAsync();
                    // Any single link row in EvvaRex_Tags_EntidadesEtiquetadas is enough to set
                    // the error and refuse deletion.
                    tag.HandleError(e != null, Errors.TAGS_EtiquetaNoEliminada);
                    return !tag.HasError(Errors.TAGS_EtiquetaNoEliminada);
                }
                return true;
            }
        }

        public static async Task<CrudOperation> ValidateTagAsycn(EvvaRex_Tags tag, string field, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Stays NoOperation unless the callback runs with a valid tag, so callers can tell
                // an insert, an update or no save apart.
                var retVal = CrudOperation.NoOperation;
                var vldSet = GetValidationSet();
                await tag.ValidateObject(vldSet, dpCx, field, async () =>
                {
                    if (tag.IsValid)
                    {
                        if (tag.IdTag == 0)
                        {
                            await dpCx.InsertAsync(tag);
                            retVal = CrudOperation.Insert;
                        }
                        else
                        {
                            await dpCx.UpdateAsync(tag);
                            retVal = CrudOperation.Update;
                        }
                    }
                });
                return retVal;
            }
        }

        private static List<ValidationItem<EvvaRex_Tags>> GetValidationSet()
        {
            var ent = new EvvaRex_Tags();
            // Each item pairs an order number and a rule with the field names it is registered
            // for; the group rule is listed only under ValidateAll, while name and code rules also
            // answer to their own property names.
            var vldSet = new List<ValidationItem<EvvaRex_Tags>>
                {
                    new ValidationItem<EvvaRex_Tags>(1, ValidarGrupoTag, new List<string>() {VldConstants.ValidateAll}),
                    new ValidationItem<EvvaRex_Tags>(2, ValidarNombre, new List<string>() {nameof(ent.NombreTag)}),
                    new ValidationItem<EvvaRex_Tags>(3, ValidarCodigo, new List<string>() {nameof(ent.Codigo)}),
                };
            return vldSet;
        }

        private async static Task ValidarGrupoTag(EvvaRex_Tags tag, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                tag.HandleError(tag.IdGrupoTag == 0, Errors.COMPRAS_GrupoRequerido);
                // Loads the group from the cache only when it is missing, so a tag built by
                // GetNuevaEtiquetaAsync keeps the group it already has.
                if (tag.EvvaRex_GrupoTag == null)
                    tag.EvvaRex_GrupoTag = await Cache.GetAsync<EvvaRex_GrupoTag>(tag.IdGrupoTag, dpCx);
            }
        }

        private async static Task ValidarNombre(EvvaRex_Tags tag, DapperContext context)
        {
            tag.HandleError(string.IsNullOrWhiteSpace(tag.NombreTag), Errors.TAGS_NombreEtiquetaRequerido);
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Without a group the uniqueness query is skipped.
                if (tag.IdGrupoTag != 0)
                {
                    // Excluding the tag's own IdTag lets it keep its name; for example, tag 5 in
                    // group 3 named A only clashes if another tag, such as 7, in group 3 is also
                    // named A.
                    var existe = await dpCx.Select<EvvaRex_Tags>().Where(x => x.IdGrupoTag == tag.IdGrupoTag && x.NombreTag == tag.NombreTag && x.IdTag != tag.IdTag).FirstOrDefaultAsync();
                    tag.HandleError(existe != null, Errors.TAGS_OtraEtiquetaMismoNombre);
                }
            }
        }

        private async static Task ValidarCodigo(EvvaRex_Tags tag, DapperContext context)
        {
            tag.HandleError(string.IsNullOrWhiteSpace(tag.NombreTag), Errors.TAGS_NombreEtiquetaRequerido);
            using (DapperContext dpCx = Cx.Clone(context))
            {
                if (tag.IdGrupoTag != 0)
                {
                    // Same group-scoped check as ValidarNombre, comparing Codigo and ignoring the
                    // tag's own row.
                    var existe = await dpCx.Select<EvvaRex_Tags>().Where(x => x.IdGrupoTag == tag.IdGrupoTag && x.Codigo == tag.Codigo && x.IdTag != tag.IdTag).FirstOrDefaultAsync();
                    tag.HandleError(existe != null, Errors.TAGS_OtraEtiquetaMismoCodigo);
                }
            }
        }
    }
}
