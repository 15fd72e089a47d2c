/*
 * Creates, validates, saves and deletes tags (EvvaRex_Tags) through a Dapper-based context. Every
 * database step opens its own clone of the caller's context. A new tag is validated as a whole at
 * once, and can then be re-validated per changed property. ValidateTagAsycn runs the rule set from
 * GetValidationSet through VldFuncs.ValidateObject; its callback inserts the tag when it is valid
 * and has IdTag 0, and updates it otherwise. Deletion is refused when the tag is still linked in
 * EvvaRex_Tags_EntidadesEtiquetadas. Group, name and code rules record errors on the tag through
 * HandleError.
 */
using System;
using System.Collections.Generic;
using EvvaRex.Modelos.Shared;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Linq;
using EvvaRex.Tools.Dapper;
using System.Windows;
using static EvvaRex.Tools.Dapper.VldConstants;
using System.ComponentModel.DataAnnotations;
using EvvaRex.Modelos.Shared.Transaccional;
using Base = EvvaRex.Modelos.Shared.Base;
using static EvvaRex.Modelos.Shared.Base.Errors;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex_Tags = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Tags;

namespace EvvaRex.BussinessObjects.Dialogs
{
    public static class DialogFuncs
    {
        #region Tags


        /// <summary>
        /// Prepara una nueva etiqueta y valida
        /// </summary>
        /// <param name="autoValidable">Indica si la validación debe hacerse de forma periodica (automática), por cada propiedad cambiada</param>
        public static async Task<EvvaRex_Tags> GetNuevaEtiquetaAsync(int idGrupo, DapperContext context, bool autoValidable)
        {
            using (var dpCx = Cx.Clone(context))
            { 
                // The group entity is loaded up front, so ValidarGrupoTag finds it set and does
                // not fetch it again.
                var tag = new EvvaRex_Tags() { IdGrupoTag = idGrupo , EvvaRex_GrupoTag = await Get_GrupoTagAsync(idGrupo, dpCx)};
                // Full validation runs right away. If the new tag already passes, this call can
                // insert it.
                await ValidateTagAsycn(tag, ValidateAll, dpCx);
                if (autoValidable)
                    tag.PropertyChanged += async (sender, e) =>
                    {
                        // The Validando check keeps changes made while it is set, for example a
                        // validator assigning Codigo, from starting another validation.
                        if (!tag.Validando)
                            await ValidateTagAsycn(tag, e.PropertyName, dpCx);
                    };
                return tag;
            }
        }

        public static async Task<bool> EliminarEtiquetaAsync(EvvaRex_Tags tag, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            { 
                // Deletion is attempted only when the local check passes. A failed DeleteAsync
                // also records TAGS_EtiquetaNoEliminada and returns false instead of throwing.
                if (await TagPuedeEliminarAsync())
                    try
                {
                    await dpCx.DeleteAsync(tag);
                    return true;
                }
                catch (Exception)
                {
                    tag.HandleError(true, TAGS_EtiquetaNoEliminada);
                    return false;
                }
                else
                    return false;

                async Task<bool> TagPuedeEliminarAsync()
                {
                    // A tag with IdTag 0 has never been stored, so no link rows can exist for it.
                    if (tag.IdTag == 0) return true;

                    var tagEnUso = await dpCx.Select<EvvaRex_Tags_EntidadesEtiquetadas>().Where(x => x.IdTag == tag.IdTag).FirstOrDefaultAsync();
                    // Whether a link row exists is passed to HandleError; the answer is then read
                    // back through HasError for the same error code.
                    tag.HandleError(tagEnUso != null, TAGS_EtiquetaNoEliminada );
                    return !tag.HasError(Errors.TAGS_EtiquetaNoEliminada );
                }
            
            }
        }


        public static async Task<CrudOperation> ValidateTagAsycn(EvvaRex_Tags tag, string field,DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {

                // Stays Ninguna when the tag is invalid or the callback does not run. Otherwise it
                // becomes Insertado or Actualizado.
                var result = CrudOperation.Ninguna;
                var vldSet = GetValidationSet();
                await VldFuncs.ValidateObject(tag, vldSet, dpCx, field,
                    async () =>
                    {
                        if (tag.IsValid) // Si el objeto es válido y no existe el Id es por que es nuevo, de otro modo actualizamos
                        {


                            // IdTag 0 marks a tag not yet stored. An id is assigned first, because
                            // the insert does not receive one from the database.
                            if (tag.IdTag == 0)
                            {

                                // Preasignación de Id
                                await Preasignar_IdTagAsync();

                                await dpCx.InsertAsync<EvvaRex_Tags>(tag);
                                result = CrudOperation.Insertado;
                            }
                            else
                            {
                                await dpCx.UpdateAsync<EvvaRex_Tags>(tag);
                                result = CrudOperation.Actualizado;
                            }


                        }

                    });
                return result;

            }

            async Task Preasignar_IdTagAsync()
            {
                using (var tmpDpCx = Cx.Clone(context))
                {
                    int Idetiqueta = await tmpDpCx.SelectMax<EvvaRex_Tags>("IdTag").FirstOrDefaultAsync<int>();
                    // Ids start at 100000000. If the current maximum is 100000005, the new id is
                    // 100000006. If the maximum is 42 or there are no rows, the new id is
                    // 100000000.
                    Idetiqueta = Idetiqueta >= 100000000 && Idetiqueta != 0 ? Idetiqueta + 1 : 100000000;

                    tag.IdTag = Idetiqueta;
                }
            }
        }

        private static List<ValidationItem<EvvaRex_Tags>> GetValidationSet()
        {
            // This instance is only used with nameof to get the property names.
            var tag = new EvvaRex_Tags();
            var vldSet = new List<ValidationItem<EvvaRex_Tags>>();
            // The group rule is keyed to ValidateAll. The name and code rules are keyed to their
            // own property, so a per-property validation targets the matching rule.
            vldSet.Add(new ValidationItem<EvvaRex_Tags>(1, ValidarGrupoTag, new List<string>() { ValidateAll }, false) );
            vldSet.Add(new ValidationItem<EvvaRex_Tags>(2, ValidarNombre, new List<string>() { nameof(tag.NombreTag) }, false));
            vldSet.Add(new ValidationItem<EvvaRex_Tags>(3, ValidarCodigo, new List<string>() { nameof(tag.Codigo) }, false));
            return vldSet;

        }

        private static async Task ValidarGrupoTag(EvvaRex_Tags tag, DapperContext context)
        {


            using (var dpCx = Cx.Clone(context))
            {


                // An IdGrupoTag of 0 counts as a missing group. The group entity is loaded only
                // when it is not already attached.
                tag.HandleError(tag.IdGrupoTag == 0, COMPRAS_GrupoRequerido);
                if (tag.EvvaRex_GrupoTag == null)
                    tag.EvvaRex_GrupoTag = await Get_GrupoTagAsync(tag.IdGrupoTag, dpCx);


            }




        }

        private static async Task ValidarNombre(EvvaRex_Tags tag, DapperContext context)
        {
            // Blank or whitespace-only names are flagged as required before the uniqueness check.
            tag.HandleError(String.IsNullOrWhiteSpace(tag.NombreTag), TAGS_NombreEtiquetaRequerido);


            using (var dpCx = Cx.Clone(context))
            {

                if (tag.IdGrupoTag != 0)
                {
                    // Names must be unique within a group. The tag's own row is excluded, so
                    // re-validating a stored tag does not match itself. The check is skipped while
                    // there is no group.
                    var existe = await dpCx.Select<EvvaRex_Tags>().Where(x => x.IdGrupoTag == tag.IdGrupoTag && x.NombreTag == tag.NombreTag && x.IdTag != tag.IdTag).FirstOrDefaultAsync();
                    tag.HandleError((existe != null), TAGS_OtraEtiquetaMismoNombre);
                }
            }

        }

        private static async Task ValidarCodigo(EvvaRex_Tags tag, DapperContext context)
        {
            // Null becomes an empty string and surrounding spaces are removed before the
            // uniqueness check, so " A1 " is compared as "A1".
            tag.Codigo = tag.Codigo?.Trim() ?? String.Empty;


            using (var dpCx = Cx.Clone(context))
            {

                if (tag.IdGrupoTag != 0)
                {
                    // Codes must be unique within a group in the same way as names, excluding the
                    // tag's own IdTag.
                    var existe = await dpCx.Select<EvvaRex_Tags>().Where(x => x.IdGrupoTag == tag.IdGrupoTag && x.Codigo == tag.Codigo && x.IdTag != tag.IdTag).FirstOrDefaultAsync();
                    tag.HandleError((existe != null), TAGS_OtraEtiquetaMismoCodigo);
                }
            }

        }

        public static async Task<EvvaRex_GrupoTag> Get_GrupoTagAsync(int idGrupo, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Returns the first group with the given id, or the default value when none
                // matches.
                return await dpCx.Select<EvvaRex_GrupoTag>().Where(x => x.IdGrupoTag == idGrupo ).FirstOrDefaultAsync();
            }
        }

        #endregion Tags






    }
}
