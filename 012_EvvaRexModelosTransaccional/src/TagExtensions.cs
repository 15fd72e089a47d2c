/*
 * Extension methods on IEtiquetable read, add, replace, remove and check tag assignments in
 * EvvaRex_Tags_EntidadesEtiquetadas. Each assignment is keyed by entity type (TagTipoEntidad),
 * entity id as text (TagIdEntidad) and tag id, and is joined with EvvaRex_Tags for name, group,
 * code and the attached-value flag. Reads go through the private GetTagsQuery/GetTagsQueryAsync
 * pair, which share EtiquetadasQuery and an optional group filter. The AddNew overloads that take
 * a tag row or enum run Validar before SetTag inserts or updates. Findings gather in the entity's
 * EstadoValidar, and group rules come from TagGrupos (Multiplicidad "=" or "+" with
 * CantidadEsperada).
 */
using Dapper;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional.Tags;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools;
using EvvaRex.Tools.Dapper;
using EvvaRex.Tools.Dapper.Cx;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Transaccional
{
   public static class TagExtensions
   {
      public static DapperContext Context { get; set; }

      #region Queries

      /// <summary>
      /// Passes group 0, which GetTagsQueryAsync reads as no group filter, so every tag of the
      /// entity comes back; on a query error the result is null and the error is recorded in
      /// EstadoValidar.
      /// </summary>
      public static async Task<List<EvvaRex_Tags_EntidadesEtiquetadas>> GetTagsAsync(this IEtiquetable etiquetable, DapperContext context)
      {
         return await etiquetable.GetTagsQueryAsync(0, context);
      }

      public static List<EvvaRex_Tags_EntidadesEtiquetadas> GetTags(this IEtiquetable etiquetable, DapperContext context = null)
      {
         return etiquetable.GetTagsQuery(0, context);
      }

      /// <summary>
      /// For each group present in both entities (matched by IdGrupoTag), copies the source's tags
      /// into the target, skipping tags the target already has in that group. Example: source group
      /// 5 holds tags 10 and 11 and the target's group 5 holds 11, so only tag 10 is inserted,
      /// carrying the source's ValorAdjunto. Writes run in one transaction; on any exception the
      /// error goes to the source's EstadoValidar when it is IValidable, the transaction is rolled
      /// back and nothing is rethrown.
      /// </summary>
      public static async Task ClonarTags(this IEtiquetable etiquetable, IEtiquetable target, AccionClonarEtiquetas accion, DapperContext context)
      {
         using (var dpCx = context.CloneOrDefault())
         {
            using (var transaction = dpCx.BeginTransaction())
            {
               try
               {
                  // With ForzarConicidenciaTotal the target's tags are all deleted on the same
                  // transactional connection before copying begins.
                  if (accion == AccionClonarEtiquetas.ForzarConicidenciaTotal) await target.RemoveAllTags(dpCx);

                  foreach (EvvaRex_GrupoTag grupo in etiquetable.TagGrupos)
                  {
                     var grupoEncontrado = target.TagGrupos.Where(x => x.IdGrupoTag == grupo.IdGrupoTag).FirstOrDefault();
                     if (grupoEncontrado != null)
                     {
                        List<EvvaRex_Tags_EntidadesEtiquetadas> etiquetasOrigen = await etiquetable.GetTagsQueryAsync(grupo.IdGrupoTag, context);
                        if (etiquetasOrigen != null && etiquetasOrigen.Count > 0)
                        {
                           List<EvvaRex_Tags_EntidadesEtiquetadas> etiquetasDestino = await target.GetTagsQueryAsync(grupoEncontrado.IdGrupoTag, context);

                           foreach (var etiqueta in etiquetasOrigen)
                           {
                              // Matching on IdTag leaves an existing target row, and its own
                              // ValorAdjunto, untouched.
                              if (etiquetasDestino.Where(x => x.IdTag == etiqueta.IdTag).FirstOrDefault() == null)
                              {
                                 await dpCx.InsertAsync(new EvvaRex_Tags_EntidadesEtiquetadas
                                 {
                                    IdTipoEntidad = target.TagTipoEntidad,
                                    IdTag = etiqueta.IdTag,
                                    IdEntidad = target.TagIdEntidad.ToString(),
                                    ValorAdjunto = etiqueta.ValorAdjunto
                                 });
                              }
                           }
                        }
                     }
                  }

                  transaction.Commit();
               }
               catch (Exception ex)
               {
                  if (etiquetable is IValidable vld) vld.EstadoValidar.AddInconsistencia("", "", ex);
                  transaction.Rollback();
               }
            }
         }
      }

      public static async Task<bool> IsTaggedAsync(this IEtiquetable etiquetable, EvvaRexTags tag)
      {
         return await etiquetable.IsTaggedQueryAsync((int)tag);
      }

      /// <summary>
      /// Returns a Task despite the name; it runs the same query as IsTaggedAsync but takes a raw
      /// tag id.
      /// </summary>
      public static async Task<bool> IsTagged(this IEtiquetable etiquetable, int tag)
      {
         return await etiquetable.IsTaggedQueryAsync(tag);
      }

      /// <summary>
      /// When an EF context is given, IsTaggedQuery builds a Dapper context from its connection
      /// string; a null context is passed on as null.
      /// </summary>
      public static bool IsTagged(this IEtiquetable etiquetable, EvvaRexTags tag, EvvaRexEntities context = null)
      {
         return etiquetable.IsTaggedQuery((int)tag, context);
      }

      public static bool IsTagged(this IEtiquetable etiquetable, EvvaRexTags tag, DapperContext context)
      {
         return etiquetable.IsTaggedQuery((int)tag, context);
      }

      /// <summary>
      /// Clears the entity's EstadoValidar, validates, and writes only if no inconsistency was
      /// found. Id 0 leads to an insert; any other Id updates only the ValorAdjunto column. The
      /// returned state is Validar's result. Validar reads etiquetado's members, so a row must be
      /// supplied despite the null default.
      /// </summary>
      public static async Task<EstadoProceso> SetTag(this IEtiquetable etiquetable, DapperContext context, EvvaRex_Tags_EntidadesEtiquetadas etiquetado = null)
      {
         using (var dpCx = context.CloneOrDefault())
         {
            // The check below reads EstadoValidar rather than the local result, so earlier
            // findings must be cleared first or they would block this write.
            etiquetable.EstadoValidar.Clean();
            EstadoProceso estado = await TagExtensions.Validar(etiquetable, etiquetado, dpCx);
            if (!etiquetable.EstadoValidar.TieneInconsistencias)
            {
               if (etiquetado.Id == 0) await dpCx.InsertAsync(etiquetado);
               else await dpCx.UpdateAsync(etiquetado, etiquetado.GetMemberNames(g => g.ValorAdjunto));
            }

            return estado;
         }
      }

      /// <summary>
      /// Selects rows of the table named by ClassName whose KeyName column is among the IdEntidad
      /// values tagged with this tag for this entity type. Dapper maps the columns onto T. The
      /// table and key names are inserted into the SQL text; the tag and the type go in as
      /// parameters.
      /// </summary>
      public static async Task<List<T>> GetTaggedEntities<T>(this IEtiquetable etiquetable, EvvaRexTags tag)
      {
         using (DbConnection dpCx = Credentials.DbNoDetectChanges.DapperCxFromEfFactory())
         {
            // The type name of T must equal ClassName, otherwise an exception with a formatted
            // message is thrown before any query runs.
            if (typeof(T).Name != etiquetable.ClassName) throw new Exception(string.Format(Errores.TAGS_GetTaggedEntitiesClassDoesNotMatch, typeof(T).Name, etiquetable.ClassName));

            var cmd = $@"select *
                       from {etiquetable.ClassName}
                       where {etiquetable.KeyName} in (select IdEntidad
                                       from EvvaRex_Tags_EntidadesEtiquetadas
                                       where IdTipoEntidad = @TipoEntidad
                                          and IdTag = @IdTag) ";

            List<T> entidades = (await dpCx.QueryAsync<T>(cmd, new { TipoEntidad = etiquetable.TagTipoEntidad, IdTag = (int)tag, NombreEntidad = etiquetable.ClassName, KeyName = etiquetable.KeyName })).ToList();
            return entidades;
         }
      }

      public static async Task<string> GetTagCode(EvvaRexTags tag, EvvaRexEntities context)
      {
         using (var dpCx = context.Database.Connection.ConnectionString.DapperCxFromEfFactory())
         {
            var cmd = @"select Codigo
                       from EvvaRex_Tags
                       where IdTag = @IdTag ";

            // First throws InvalidOperationException when the tag id has no row; a null Codigo
            // stays null through the ?. below.
            var codigo = (await dpCx.QueryAsync<string>(cmd, new { IdTag = (int)tag })).First();
            return codigo?.Trim();
         }
      }

      /// <summary>
      /// Counts assignments of the tag across every entity of this entity type, not just this
      /// entity; any count above zero means used.
      /// </summary>
      public static async Task<bool> IsTagUsed(this IEtiquetable etiquetable, EvvaRexTags tag)
      {
         using (DbConnection dpCx = Credentials.DbNoDetectChanges.DapperCxFromEfFactory())
         {
            var cmd = @"select count(*)
                       from EvvaRex_Tags_EntidadesEtiquetadas
                       where IdTipoEntidad = @IdTipoEntidad and IdTag = @IdTag ";

            var isUsed = (await dpCx.QueryAsync<int>(cmd, new { IdTipoEntidad = etiquetable.TagTipoEntidad, IdTag = (int)tag })).First();
            return isUsed > 0;
         }
      }

      #endregion Queries

      #region ABM

      /// <summary>
      /// Replaces Etiquetas with a freshly loaded collection. Only when a handler is given are the
      /// group counts refreshed (unless the call comes from that refresh, marked by fromGroup) and
      /// the handler subscribed to every row's PropertyChanged.
      /// </summary>
      public static async Task Refreshtags(this IEtiquetable etiquetable, DapperContext context, PropertyChangedEventHandler handlerINPC = null, bool fromGroup = false)
      {
         etiquetable.Etiquetas = new ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas>(await GetTagsAsync(etiquetable, context));
         if (handlerINPC != null)
         {
            // ActualizarEstadisticasGrupo reloads and replaces Etiquetas again, so handlers are
            // attached after it, to the rows that end up in the collection.
            if (!fromGroup) await etiquetable.ActualizarEstadisticasGrupo(context);
            foreach (EvvaRex_Tags_EntidadesEtiquetadas etiqueta in etiquetable.Etiquetas)
            {
               etiqueta.PropertyChanged += handlerINPC;
            }
         }
      }

      /// <summary>
      /// Reloads the tags through Refreshtags (no handler, fromGroup true, so no further nesting)
      /// and sets each group's CantidadActual. Example: loaded tags in groups 3, 3 and 7 give group
      /// 3 a count of 2, group 7 a count of 1, and any other group 0.
      /// </summary>
      public static async Task ActualizarEstadisticasGrupo(this IEtiquetable etiquetable, DapperContext context)
      {
         await etiquetable.Refreshtags(context, null, true);
         foreach (EvvaRex_GrupoTag grupoTag in etiquetable.TagGrupos)
         {
            grupoTag.CantidadActual =
               etiquetable.Etiquetas
                          .Where(x => x.IdGrupoTag == grupoTag.IdGrupoTag)
                          .Count();
         }
      }

      /// <summary>
      /// Looks up the tag by id with a null context, then forwards only the tag and valorAdjunto;
      /// the delegated call therefore always builds a new row and receives a null context.
      /// </summary>
      public static async Task<EvvaRex_Tags_EntidadesEtiquetadas> AddNew(this IEtiquetable etiquetable, int idTag = 0, string valorAdjunto = null, EvvaRex_Tags_EntidadesEtiquetadas etiqueta = null, DapperContext context = null)
      {
         EvvaRex_Tags tag = await GetTagInfo(idTag, null);
         return await etiquetable.AddNew(tag, valorAdjunto, null, null);
      }

      /// <summary>
      /// Inserts directly, with no call to Validar and no change to Etiquetas. When a row with the
      /// same type, tag and entity exists, nothing is written and the unsaved object built here is
      /// returned, not the stored row.
      /// </summary>
      public static async Task<EvvaRex_Tags_EntidadesEtiquetadas> AddNew(this IEtiquetable etiquetable, EvvaRexTags tag, string valorAdjunto, DapperContext context)
      {
         var t = new EvvaRex_Tags_EntidadesEtiquetadas
         {
            IdTipoEntidad = etiquetable.TagTipoEntidad,
            IdTag = (int)tag,
            IdEntidad = etiquetable.TagIdEntidad.ToString(),
            ValorAdjunto = valorAdjunto
         };
         using (var dpCx = context.CloneOrDefault())
         {
            var cmd = @"select * from EvvaRex_Tags_EntidadesEtiquetadas with (nolock) where IdTipoEntidad = @IdTipoEntidad and IdTag = @IdTag and IdEntidad = @IdEntidad ";
            var existe = (await dpCx.QueryAsync<EvvaRex_Tags_EntidadesEtiquetadas>(cmd, new
            {
               IdTipoEntidad = t.IdTipoEntidad,
               IdTag = t.IdTag,
               IdEntidad = t.IdEntidad
            })).FirstOrDefault();
            if (existe == null) await dpCx.InsertAsync(t, false);
            return t;
         }
      }

      /// <summary>
      /// Agrega la etiqueta a la entidad, si ya existe no hace nada.
      /// </summary>
      /// <param name="etiquetable"></param>
      /// <param name="idTag"></param>
      /// <param name="valorAdjunto"></param>
      /// <param name="etiqueta"></param>
      /// <returns></returns>
      public static async Task<EvvaRex_Tags_EntidadesEtiquetadas> AddNew(this IEtiquetable etiquetable, EvvaRexTags idTag, string valorAdjunto = null, EvvaRex_Tags_EntidadesEtiquetadas etiqueta = null, DapperContext context = null)
      {
         // The id must exist in EvvaRex_Tags: GetTagInfo yields null otherwise, and the next
         // overload reads the tag's members.
         EvvaRex_Tags tag = await GetTagInfo(idTag, context);
         return await etiquetable.AddNew(tag, valorAdjunto, etiqueta, context);
      }

      /// <summary>
      /// Fills the given row, or a new one, from the tag's metadata and the entity's keys, then
      /// validates it. A new row is added to Etiquetas, and SetTag is called unless the row's
      /// EstadoValidar reports inconsistencies. The first Validar runs before the row is in
      /// Etiquetas, so its group count leaves the row out. SetTag clears those findings and
      /// validates again with the row included. Example: a "=" group expecting 1 and holding 0
      /// fails the first pass with a count of 0 but passes in SetTag with a count of 1.
      /// </summary>
      public static async Task<EvvaRex_Tags_EntidadesEtiquetadas> AddNew(this IEtiquetable etiquetable, EvvaRex_Tags tag, string valorAdjunto = null, EvvaRex_Tags_EntidadesEtiquetadas etiqueta = null, DapperContext context = null)
      {
         using (var dpCx = context.CloneOrDefault())
         {
            var t = etiqueta ?? new EvvaRex_Tags_EntidadesEtiquetadas();
            // The id text is built by SetIdEntidad, not by the plain ToString used in some
            // queries, so that decimal ids are formatted with "G0".
            t.IdEntidad = TagExtensions.SetIdEntidad(etiquetable);
            t.IdTipoEntidad = etiquetable.TagTipoEntidad;
            t.IdTag = tag.IdTag;
            t.NombreTag = tag.NombreTag;
            t.IdGrupoTag = tag.IdGrupoTag;
            t.ValorAdjunto = valorAdjunto;
            t.RequiereValorAdjunto = tag.RequiereValorAdjunto;
            t.Codigo = tag.Codigo;
            await TagExtensions.Validar(etiquetable, t, context);

            if (etiqueta == null) etiquetable.Etiquetas.Add(t);
            if (!t.EstadoValidar.TieneInconsistencias) await etiquetable.SetTag(context, t);

            return t;
         }
      }

      /// <summary>
      /// Dispatches on the runtime type name: Decimal values are formatted with "G0", all others
      /// with ToString; both results are trimmed.
      /// </summary>
      private static string SetIdEntidad(IEtiquetable etiquetable)
      {
         var type = etiquetable.TagIdEntidad.GetType();
         switch (type.Name)
         {
            case "Decimal":
               return ((decimal)etiquetable.TagIdEntidad).ToString("G0").Trim();

            default:
               return etiquetable.TagIdEntidad.ToString().Trim();
         }
      }

      /// <summary>
      /// Finds the new tag's group and the entity's current tag in that group. With none, the tag
      /// is added through AddNew, and the returned state stays empty while the validation results
      /// land in EstadoValidar. Otherwise the stored row's IdTag is rewritten in SQL without
      /// Validar and without touching Etiquetas. Example: the entity holds tag 12 of group 4 and
      /// the new tag 15 is in group 4, so that row changes from 12 to 15.
      /// </summary>
      public static async Task<EstadoProceso> ReplaceTag(this IEtiquetable etiquetable, EvvaRexTags newTag, DapperContext context = null)
      {
         EstadoProceso estado = new EstadoProceso();

         EvvaRex_Tags tagInfo = await TagExtensions.GetTagInfo(newTag, context);
         var oldTag = await GetTagByGroup(etiquetable, (EvvaRexTagsGroups)tagInfo.IdGrupoTag, null);
         if (oldTag == null) await AddNew(etiquetable, newTag);
         else
         {
            // Opens its own connection from Credentials.DapperConnectionFactory; the context
            // argument is used only for the tag lookup.
            using (DbConnection dpCx = Credentials.DapperConnectionFactory())
            {
               try
               {
                  var cmd = @" update EvvaRex_Tags_EntidadesEtiquetadas
                              set IdTag = @NewTag
                              where IdTipoEntidad = @IdTipoEntidad
                                  and IdEntidad = @IdEntidad
                                  and IdTag = @OldTag ";
                  await dpCx.ExecuteAsync(cmd, new
                  {
                     IdTipoEntidad = etiquetable.TagTipoEntidad,
                     IdEntidad = etiquetable.TagIdEntidad,
                     OldTag = oldTag.IdTag,
                     NewTag = tagInfo.IdTag
                  });
               }
               catch (Exception ex)
               {
                  // Errors are kept in the returned state and, through JoinSimple below, in the
                  // entity's EstadoValidar instead of being thrown.
                  estado.AddInconsistencia("", "TagExtensions.ReplaceTag()", ex);
               }

               etiquetable.EstadoValidar.JoinSimple(estado);
            }
         }

         return estado;
      }

      /// <summary>
      /// Returns true only when at least one row was deleted. With a null TagIdEntidad it returns
      /// false without querying. Etiquetas is not changed.
      /// </summary>
      public static async Task<bool> RemoveTag(this IEtiquetable etiquetable, EvvaRexTags tag, DapperContext context)
      {
         if (etiquetable.TagIdEntidad != null)
         {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
               var cmd = @"delete
                           from EvvaRex_Tags_EntidadesEtiquetadas
                           where IdEntidad = @IdEntidad
                               and IdTag = @IdTag
                               and IdTipoEntidad = @IdTipoEntidad ";

               var res = await dpCx.ExecuteAsync(cmd, new { IdEntidad = etiquetable.TagIdEntidad.ToString(), IdTag = (int)tag, IdTipoEntidad = etiquetable.TagTipoEntidad });
               return res == 0 ? false : true;
            }
         }
         else return false;
      }

      /// <summary>
      /// Deletes by the row's own type, entity and tag keys. The first Etiquetas entry with the
      /// same IdTag is then removed even when the delete failed; the error is recorded in the
      /// returned state and in EstadoValidar.
      /// </summary>
      public static async Task<EstadoProceso> RemoveTag(this IEtiquetable etiquetable, EvvaRex_Tags_EntidadesEtiquetadas tag)
      {
         using (DbConnection dpCx = Credentials.DapperConnectionFactory())
         {
            EstadoProceso estado = new EstadoProceso();
            try
            {
               var cmd = @" delete from EvvaRex_Tags_EntidadesEtiquetadas
                           where IdTipoEntidad = @IdTipoEntidad
                           and IdEntidad = @IdEntidad
                           and IdTag = @IdTag ";
               await dpCx.ExecuteAsync(cmd, new { IdTipoEntidad = tag.IdTipoEntidad, IdEntidad = tag.IdEntidad, IdTag = tag.IdTag });
            }
            catch (Exception ex)
            {
               estado.AddInconsistencia("", "TagExtensions.RemoveTag()", ex);
            }

            // When no entry matches, FirstOrDefault yields null and Remove leaves the collection
            // as it is.
            etiquetable.Etiquetas.Remove(etiquetable.Etiquetas.Where(x => x.IdTag == tag.IdTag).FirstOrDefault());
            etiquetable.EstadoValidar.JoinSimple(estado);
            return estado;
         }
      }

      /// <summary>
      /// Runs the delete on the caller's context itself, not on a CloneOrDefault copy; this is how
      /// ClonarTags runs it on its transactional connection. Etiquetas is emptied whether or not
      /// the delete succeeded.
      /// </summary>
      public static async Task<EstadoProceso> RemoveAllTags(this IEtiquetable etiquetable, DapperContext context)
      {
         // The state is the entity's own EstadoValidar when it is IValidable, otherwise a fresh
         // one.
         EstadoProceso estado = (etiquetable as IValidable)?.EstadoValidar ?? new EstadoProceso();

         try
         {
            var cmd = @" delete from EvvaRex_Tags_EntidadesEtiquetadas
                        where IdTipoEntidad = @IdTipoEntidad
                        and IdEntidad = @IdEntidad ";
            await context.ExecuteAsync(cmd, new { IdTipoEntidad = etiquetable.TagTipoEntidad, IdEntidad = etiquetable.TagIdEntidad.ToString() });
         }
         catch (Exception ex)
         {
            estado.AddInconsistencia("", "TagExtensions.RemoveTag()", ex);
         }

         // Iterates a ToList snapshot, because removing from Etiquetas while enumerating it
         // directly would throw InvalidOperationException.
         foreach (var tag in etiquetable.Etiquetas.ToList())
         {
            etiquetable.Etiquetas.Remove(etiquetable.Etiquetas.Where(x => x.IdTag == tag.IdTag).FirstOrDefault());
         }

         etiquetable.EstadoValidar.JoinSimple(estado);
         return estado;
      }

      #endregion ABM

      #region Configuracion

      /// <summary>
      /// Reuses EtiquetadasQuery, which ends inside its WHERE clause, so the appended filter starts
      /// with "and". It opens its own connection and takes no context.
      /// </summary>
      public static async Task<List<EvvaRex_Tags_EntidadesEtiquetadas>> MetaTags(this IEtiquetable etiquetable, MetaTagsEnum meta)
      {
         using (DbConnection cx = Credentials.DapperConnectionFactory())
         {
            // Narrows the entity's labels to those whose tag is listed as a meta tag of the given
            // MetaTagsEnum value in EvvaRex_TagsXTag.
            var cmd = TagExtensions.EtiquetadasQuery() +
                     @"      and T.IdTag in (select 
                                     IdMetaTag 
                                     from EvvaRex_TagsXTag with (nolock)
                                     where IdTag = @IdTag) 
                     ";

            return (await cx.QueryAsync<EvvaRex_Tags_EntidadesEtiquetadas>(cmd, new { IdEntidad = etiquetable.TagIdEntidad.ToString().Trim(), IdTag = (int)meta, IdTipoEntidad = etiquetable.TagTipoEntidad })).ToList();
         }
      }

      /// <summary>
      /// True when the entity has at least one tag of the group; TagTipoEntidad is cast to
      /// TipoEntidadEtiquetable for the lookup.
      /// </summary>
      public static async Task<bool> IsGroupTagged(this IEtiquetable etiquetable, EvvaRexTagsGroups grupo, DapperContext context)
      {
         var tag = await GetTagByGroup((TipoEntidadEtiquetable)etiquetable.TagTipoEntidad, etiquetable.TagIdEntidad, grupo, context);
         return tag != null;
      }

      /// <summary>
      /// Returns null for a null entity id without querying, or when the entity has no tag in the
      /// group. When several tags of the group are assigned, TOP 1 without ORDER BY lets the server
      /// choose which one.
      /// </summary>
      public static async Task<EvvaRex_Tags> GetTagByGroup(TipoEntidadEtiquetable tipoEntidad, object idEntidad, EvvaRexTagsGroups grupo, DapperContext context = null)
      {
         EvvaRex_Tags tag = null;
         if (idEntidad != null)
         {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
               var cmd = @"select *
                        from EvvaRex_Tags
                        where Idtag in (select TOP 1 IdTag
                                        from EvvaRex_Tags_EntidadesEtiquetadas
                                        where IdTipoEntidad = @IdTipoEntidad
                                            and IdEntidad = @IdEntidad
                                            and IdTag in (select idTag from EvvaRex_Tags where IdGrupoTag = @IdGrupoTag )) ";

               tag = (await dpCx.Cx.QueryAsync<EvvaRex_Tags>(cmd, new { IdEntidad = idEntidad.ToString().Trim(), IdTipoEntidad = tipoEntidad, IdGrupoTag = grupo })).FirstOrDefault();
            }
         }

         return tag;
      }

      public static async Task<EvvaRex_Tags> GetTagByGroup(this IEtiquetable etiquetable, EvvaRexTagsGroups grupo, DapperContext context = null)
      {
         return await GetTagByGroup((TipoEntidadEtiquetable)etiquetable.TagTipoEntidad, etiquetable.TagIdEntidad, grupo, context);
      }

      /// <summary>
      /// Returns every tag of the group assigned to the entity; an empty list when none. The entity
      /// id is formatted through SetIdEntidad.
      /// </summary>
      public static async Task<List<EvvaRex_Tags>> GetTagsByGroup(this IEtiquetable etiquetable, EvvaRexTagsGroups grupo, DapperContext context = null)
      {
         using (DapperContext dpCx = context.CloneOrDefault())
         {
            var cmd = @"select *
                        from EvvaRex_Tags
                        where Idtag in (select IdTag
                                        from EvvaRex_Tags_EntidadesEtiquetadas
                                        where IdTipoEntidad = @IdTipoEntidad
                                            and IdEntidad = @IdEntidad
                                            and IdTag in (select idTag from EvvaRex_Tags where IdGrupoTag = @IdGrupoTag )) ";

            List<EvvaRex_Tags> tags = (await dpCx.Cx.QueryAsync<EvvaRex_Tags>(cmd, new { IdEntidad = SetIdEntidad(etiquetable), IdTipoEntidad = etiquetable.TagTipoEntidad, IdGrupoTag = grupo })).ToList();
            return tags;
         }
      }

      /// <summary>
      /// Returns the codes of the entity's tags that belong to the group, sorted with the default
      /// string comparer. On an exception it returns null, which ValidarEtiquetas counts as zero
      /// codes.
      /// </summary>
      public static async Task<List<string>> GetTagCodesByGroup(this IEtiquetable etiquetable, EvvaRexTagsGroups grupo, DapperContext context = null)
      {
         EstadoProceso estado = new EstadoProceso();
         List<string> tagCodes = null;

         try
         {
            using (DapperContext dpCx = context.CloneOrDefault())
            {
               var cmd = @"select Codigo 
                           from EvvaRex_Tags with (nolock) 
                           where Idtag in (select IdTag 
                                           from EvvaRex_Tags_EntidadesEtiquetadas with (nolock) 
                                           where IdTipoEntidad = @IdTipoEntidad 
                                               and IdEntidad = @IdEntidad ) 
                           and IdGrupotag = @IdGrupotag ";

               tagCodes = (await dpCx.Cx.QueryAsync<string>(cmd, new { IdEntidad = etiquetable.TagIdEntidad.ToString().Trim(), IdTipoEntidad = etiquetable.TagTipoEntidad, IdGrupoTag = grupo })).OrderBy(o => o).ToList();
            }
         }
         catch (Exception ex)
         {
            estado.AddInconsistencia("", "TagExtensions.GetTagCodesByGroup()", ex);
         }

         return tagCodes;
      }

      /// <summary>
      /// Checks each requested group, or every group in TagGrupos when none are given, against its
      /// expected count. Fewer codes than CantidadEsperada is an error; for "=" more is also an
      /// error, while "+" has only the lower bound. Example: "=" expecting 2 with 3 codes reports
      /// DemasiadasEtiquetas, and with 1 code reports FaltanEtiquetas. Every group checked must
      /// exist in TagGrupos, because its members are read unchecked. A null entity or id returns
      /// the state untouched.
      /// </summary>
      public static async Task<EstadoProceso> ValidarEtiquetas(this IEtiquetable etiquetable, DapperContext context, List<EvvaRexTagsGroups> grupos = null, EstadoProceso estado = null)
      {
         estado = estado ?? new EstadoProceso();

         if (etiquetable != null && etiquetable.TagIdEntidad != null)
         {
            // The task info carries the entity id and type so each reported error is linked to
            // this entity.
            var info = new MerlinTaskInfo
            {
               TaskId = "ADMINISTRATIVO_Etiquetar",
               Parameters = new List<string> { etiquetable.TagIdEntidad.ToString(), etiquetable.TagTipoEntidad.ToString() }
            };

            // A given list is copied; otherwise the int IdGrupoTag of each TagGrupos entry is
            // converted to the group enum.
            grupos = grupos?.ToList() ?? etiquetable.TagGrupos.Select(s => (int)s.IdGrupoTag).Cast<EvvaRexTagsGroups>().ToList();
            foreach (EvvaRexTagsGroups tagGroup in grupos)
            {
               List<string> etiquetas = await etiquetable.GetTagCodesByGroup(tagGroup, context);

               var grupo = etiquetable.TagGrupos.Where(x => x.IdGrupoTag == (int)tagGroup).FirstOrDefault();
               int cantEtiquetas = etiquetas == null ? 0 : etiquetas.Count();
               estado.HandleError(grupo.CantidadEsperada > cantEtiquetas, Errors.ETIQUETAS_FaltanEtiquetas, new[] { grupo.NombreGrupoTag.Trim(), $"{etiquetable.TagIdEntidad}-{etiquetable.DescripcionEntidad}" }, info: info);

               estado.HandleError(grupo.Multiplicidad == "=" && grupo.CantidadEsperada < cantEtiquetas, Errors.ETIQUETAS_DemasiadasEtiquetas, new[] { grupo.NombreGrupoTag.Trim() }, info: info);
            }
         }

         return estado;
      }

      /// <summary>
      /// True when the query returns any row; any exception makes it false instead of propagating.
      /// </summary>
      private static async Task<bool> IsTaggedQueryAsync(this IEtiquetable etiquetable, int tag)
      {
         bool ret = false;
         using (DbConnection dpCx = Credentials.DbNoDetectChanges.DapperCxFromEfFactory())
         {
            try
            {
               var cmd = TagExtensions.QueryIsTagged();
               ret = (await dpCx.QueryAsync<bool>(cmd, new { IdTag = tag, IdEntidad = etiquetable.TagIdEntidad, IdTipoEntidad = etiquetable.TagTipoEntidad })).Count() > 0;
            }
            catch
            {
               ret = false;
            }
         }

         return ret;
      }

      private static bool IsTaggedQuery(this IEtiquetable etiquetable, int tag, EvvaRexEntities context = null)
      {
         return etiquetable.IsTaggedQuery((int)tag, context == null ? null : context.Database.Connection.ConnectionString.DapperContextFromEfFactory());
      }

      /// <summary>
      /// The synchronous form of the check: the entity id is sent as text, and any exception gives
      /// false.
      /// </summary>
      private static bool IsTaggedQuery(this IEtiquetable etiquetable, int tag, DapperContext context = null)
      {
         bool ret = false;
         using (DapperContext dpCx = context.CloneOrDefault())
         {
            try
            {
               var cmd = TagExtensions.QueryIsTagged();
               ret = dpCx.Cx.Query<int>(cmd, new { IdTag = tag, IdEntidad = etiquetable.TagIdEntidad.ToString(), IdTipoEntidad = etiquetable.TagTipoEntidad }).Count() > 0;
            }
            catch (Exception ex)
            {
               ret = false;
            }
         }

         return ret;
      }

      /// <summary>
      /// A group above 0 appends a filter on T.IdGrupoTag; with 0 the IdGrupoTag parameter is sent
      /// but not referenced. Example: group 5 returns only tags of group 5, and group 0 returns all
      /// of them. On failure it returns null and records the error in EstadoValidar, creating it if
      /// null.
      /// </summary>
      private static async Task<List<EvvaRex_Tags_EntidadesEtiquetadas>> GetTagsQueryAsync(this IEtiquetable etiquetable, int group, DapperContext context)
      {
         using (DapperContext dpCx = context.CloneOrDefault())
         {
            var cmd = TagExtensions.EtiquetadasQuery();
            cmd += group > 0 ? " and T.IdGrupoTag =  @IdGrupoTag " : string.Empty;

            List<EvvaRex_Tags_EntidadesEtiquetadas> tags = null;
            try
            {
               tags = (await dpCx.QueryAsync<EvvaRex_Tags_EntidadesEtiquetadas>(cmd, new { IdEntidad = etiquetable.TagIdEntidad.ToString().Trim(), IdTipoEntidad = etiquetable.TagTipoEntidad, IdGrupoTag = group })).ToList();
            }
            catch (Exception ex)
            {
               etiquetable.EstadoValidar = etiquetable.EstadoValidar ?? new EstadoProceso();
               etiquetable.EstadoValidar.AddInconsistencia("", "EvvaRex.Modelos.Transaccional.TagExtensions.GetTagsQuery()", ex);
            };

            return tags;
         }
      }

      /// <summary>
      /// Synchronous twin of GetTagsQueryAsync, with the same group filter and the same error
      /// handling.
      /// </summary>
      private static List<EvvaRex_Tags_EntidadesEtiquetadas> GetTagsQuery(this IEtiquetable etiquetable, int group, DapperContext context)
      {
         using (DapperContext dpCx = context.CloneOrDefault())
         {
            var cmd = TagExtensions.EtiquetadasQuery();
            cmd += group > 0 ? " and T.IdGrupoTag =  @IdGrupoTag " : string.Empty;

            List<EvvaRex_Tags_EntidadesEtiquetadas> tags = null;
            try
            {
               tags = dpCx.Query<EvvaRex_Tags_EntidadesEtiquetadas>(cmd, new { IdEntidad = etiquetable.TagIdEntidad.ToString().Trim(), IdTipoEntidad = etiquetable.TagTipoEntidad, IdGrupoTag = group }).ToList();
            }
            catch (Exception ex)
            {
               etiquetable.EstadoValidar = etiquetable.EstadoValidar ?? new EstadoProceso();
               etiquetable.EstadoValidar.AddInconsistencia("", "EvvaRex.Modelos.Transaccional.TagExtensions.GetTagsQuery()", ex);
            };

            return tags;
         }
      }

      /// <summary>
      /// The text ends inside the WHERE clause, so callers append further "and ..." conditions. The
      /// joined T columns fill NombreTag, IdGrupoTag, Codigo and RequiereValorAdjunto on each row.
      /// </summary>
      private static string EtiquetadasQuery()
      {
         return @"SELECT E.Id, E.IdTipoEntidad, E.IdTag, E.IdEntidad, E.ValorAdjunto, T.NombreTag , T.IdGrupoTag, T.Codigo , T.RequiereValorAdjunto 
   FROM EvvaRex_Tags_EntidadesEtiquetadas AS E with(nolock) INNER JOIN 
       EvvaRex_Tags AS T with(nolock) ON E.IdTag = T.IdTag 
   WHERE E.IdTipoEntidad = @IdTipoEntidad and E.IdEntidad = @IdEntidad 
";
      }

      private static async Task<EvvaRex_Tags> GetTagInfo(EvvaRexTags tag, DapperContext context)
      {
         return await TagExtensions.GetTagInfo((int)tag, context);
      }

      /// <summary>
      /// Returns null when the id has no row in EvvaRex_Tags.
      /// </summary>
      private static async Task<EvvaRex_Tags> GetTagInfo(int idTag, DapperContext context)
      {
         using (DapperContext dpCx = context.CloneOrDefault())
         {
            var cmd = "select * from EvvaRex_Tags with(nolock) where IdTag = @IdTag ";
            var tag = (await dpCx.Cx.QueryAsync<EvvaRex_Tags>(cmd, new { IdTag = idTag })).FirstOrDefault();
            return tag;
         }
      }

      /// <summary>
      /// FirstOrDefault gives false when the tag id has no row, so an unknown tag counts as not
      /// needing a value.
      /// </summary>
      private static async Task<bool> TagNeedsAttachedValue(int idTag, DapperContext context)
      {
         using (DapperContext dpCx = context.CloneOrDefault())
         {
            var cmd = "select RequiereValorAdjunto from EvvaRex_Tags with(nolock) where IdTag = @IdTag ";
            var needAttachedValue = (await dpCx.QueryAsync<bool>(cmd, new { IdTag = idTag })).FirstOrDefault();
            return needAttachedValue;
         }
      }

      /// <summary>
      /// Loads only when Etiquetas is null; an existing collection, including unsaved rows added by
      /// AddNew, is kept as is.
      /// </summary>
      private static async Task GetEtiquetas(IEtiquetable etiquetable, DapperContext context)
      {
         using (DapperContext dpCx = context.CloneOrDefault())
         {
            etiquetable.Etiquetas = etiquetable.Etiquetas ?? new ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas>((await dpCx
               .Select<EvvaRex_Tags_EntidadesEtiquetadas>()
               .Where(etiquetable.TagTipoEntidad, "IdTipoEntidad")
               .Where(etiquetable.TagIdEntidad.ToString().Trim(), "IdEntidad").ToListAsync()) ?? new List<EvvaRex_Tags_EntidadesEtiquetadas>());
         }
      }

      /// <summary>
      /// Runs three checks: a required attached value left blank, the same tag already stored on
      /// another row, and the group's multiplicity rule. Findings are joined into EstadoValidar and
      /// also returned. The row's group must exist in TagGrupos, because its members are read
      /// unchecked.
      /// </summary>
      private static async Task<EstadoProceso> Validar(IEtiquetable etiquetable, EvvaRex_Tags_EntidadesEtiquetadas etiquetado, DapperContext context)
      {
         EstadoProceso estado = new EstadoProceso();

         bool requiereValorAdjunto = await TagNeedsAttachedValue(etiquetado.IdTag, context);
         if (requiereValorAdjunto && (string.IsNullOrEmpty(etiquetado.ValorAdjunto) || string.IsNullOrWhiteSpace(etiquetado.ValorAdjunto)))
            estado.AddInconsistencia("", Errores.TAGS_EtiquetaRequiereValorAdjunto, default(TipoInconsistencia), GrupoInconsistencias.ABM);

         await TagExtensions.GetEtiquetas(etiquetable, context);

         // Id 0 skips unsaved rows, and the Id comparison skips the row itself on update. Example:
         // updating row 40 with tag 7 ignores row 40 but reports row 41 if it also holds tag 7.
         if (etiquetable.Etiquetas.Where(x => x.IdTag == etiquetado.IdTag && x.Id != 0 && x.Id != etiquetado.Id).Count() > 0)
            estado.AddInconsistencia("", Errores.TAGS_EtiquetaYaFueAsignada, default(TipoInconsistencia), GrupoInconsistencias.ABM);

         // The count includes every row in Etiquetas of the group, unsaved ones included; it
         // therefore depends on whether the row was already added.
         var cantGrupo = etiquetable.Etiquetas.Where(x => x.IdGrupoTag == etiquetado.IdGrupoTag).Count();
         EvvaRex_GrupoTag grupo = etiquetable.TagGrupos.Where(x => x.IdGrupoTag == etiquetado.IdGrupoTag).FirstOrDefault();
         // "=" needs exactly CantidadEsperada tags and "+" at least that many. Example: "+"
         // expecting 1 fails with 0 and passes with 2. Any other value is reported as invalid.
         switch (grupo.Multiplicidad)
         {
            case "=":
               if (cantGrupo != grupo.CantidadEsperada) estado.AddInconsistencia("", string.Format(Errores.TAGS_MultiplicidadIgualEsperada, grupo.CantidadEsperada, grupo.NombreGrupoTag), default(TipoInconsistencia), GrupoInconsistencias.ABM);
               break;

            case "+":
               if (cantGrupo < grupo.CantidadEsperada) estado.AddInconsistencia("", string.Format(Errores.TAGS_MultiplicidadMasEsperada, grupo.CantidadEsperada, grupo.NombreGrupoTag), default(TipoInconsistencia), GrupoInconsistencias.ABM);
               break;

            default:
               estado.AddInconsistencia("", Errores.TAGS_MultiplicidadNoValida, default(TipoInconsistencia), GrupoInconsistencias.ABM);
               break;
         }

         etiquetable.EstadoValidar.Join(estado);
         return estado;
      }

      /// <summary>
      /// Any returned row means tagged; callers only count the rows and ignore their values.
      /// </summary>
      private static string QueryIsTagged()
      {
         return @"SELECT IdTag 
                  FROM EvvaRex_Tags_EntidadesEtiquetadas with(nolock) 
                  WHERE IdTag = @IdTag and IdEntidad = @IdEntidad and IdTipoEntidad = @IdTipoEntidad ";
      }

      #endregion Configuracion
   }
}
