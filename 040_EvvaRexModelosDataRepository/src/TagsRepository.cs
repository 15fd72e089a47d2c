/*
 * Reads tags and their links from the database: single tags, tag groups with their tags, tags
 * attached to entities and third parties, meta-tag links, and the allowed transitions between
 * tags. Some queries are Entity Framework LINQ and others are Dapper SQL. Several methods come as
 * a pair: one overload opens a context from Credentials, awaits the work and disposes the context,
 * while the other takes an EvvaRexEntities that the caller owns and keeps open. The class has no
 * fields, so calls share no state. AreItemsTagedByGroup reports problems as inconsistencies in an
 * EstadoProceso rather than throwing.
 */
using EtiquetasSistema = EvvaRex.Modelos.Shared.Enums.EvvaRexTags;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Transaccional;

using Dapper;

namespace EvvaRex.Modelos.DataRepository
{
    public static class TagsRepository
    {
     
        /// <summary>
        /// Opens its own context and reads without change tracking, so the returned entity is
        /// detached. The result is null when no tag has that id.
        /// </summary>
        public static EvvaRex_Tags GetById(int TagId)
        {
            using (var dbTrx = Credentials.Db)
            {
                return dbTrx.EvvaRex_Tags.AsNoTracking().Where(x => x.IdTag == TagId).FirstOrDefault();
            }
        }


        public static async Task<List<EvvaRex_GrupoTag>> GetGroupsByTag(EvvaRexTags tag, EvvaRexEntities context)
        {           
                // The connection is built from the caller's context and disposed at the end of the
                // using block. The context itself stays open for the caller.
                using (DbConnection dpCx = Credentials.DapperCxFromEfFactory(context))
                {
                    // The LEFT OUTER JOIN keeps groups that have no tags. T.IdTag is repeated as
                    // SplitTag so that Dapper can split each row: columns before SplitTag fill the
                    // group, and SplitTag onward fills the tag.
                    string cmd = @"SELECT G.*, T.IdTag AS SplitTag, T.*
                                    FROM EvvaRex_GrupoTag AS G LEFT OUTER JOIN
                                        EvvaRex_Tags AS T ON G.IdGrupoTag = T.IdGrupoTag
                                    WHERE(G.IdTag = @IdTag) ";

                // Dapper calls the mapper once per joined row. The dictionary makes every row of
                // the same group add its tag to one shared instance.
                var groupDictionary = new Dictionary<int, EvvaRex_GrupoTag>();
                var tags = (await dpCx.QueryAsync<EvvaRex_GrupoTag, EvvaRex_Tags, EvvaRex_GrupoTag>(cmd,

                (G, T) =>
                    {
                     EvvaRex_GrupoTag  g;

                        // For the first row of a group, the mapped instance becomes the shared
                        // one, and its tag collection is created if the entity has none yet.
                        if (!groupDictionary.TryGetValue(G.IdGrupoTag, out g))
                        {
                            g = G;
                            G.EvvaRex_Tags = (G.EvvaRex_Tags ?? new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Tags>());
                            groupDictionary.Add(g.IdGrupoTag, g);
                        }
                       // T is null for a group that has no matching tag, because the split column
                       // is then null. Such a group is returned with an empty collection.
                       if (T != null) g.EvvaRex_Tags.Add(T);
                        // The same group instance is returned once for each of its rows. Distinct
                        // below collapses these repeats, so each group appears once.
                        return g;
                    }
                    
                    , new { IdTag = (int)tag }, splitOn: "SplitTag")).Distinct().ToList();


                return tags; 
                }


           }
        /// <summary>
        /// Async twin of GetById with the same untracked, null-when-missing behaviour.
        /// </summary>
        public static async Task<EvvaRex_Tags> GetByIdAsync(int TagId)
        {
            using (var dbTrx = Credentials.Db)
            { 
                return await dbTrx.EvvaRex_Tags.AsNoTracking().Where(x => x.IdTag == TagId).FirstOrDefaultAsync();
            }
        }
               
        /// <summary>
        /// Queries the EvvaRex_vw_BR_Tags view. Dapper maps columns to T by name, so T must expose
        /// properties named like the view's columns.
        /// </summary>
        public static async Task<List<T>> GetTagsByGroupAsync<T>(EvvaRexTagsGroups idGrupo, EvvaRexEntities context)
        {

            using (DbConnection dpCx = Credentials.DapperCxFromEfFactory(context))
            {             
                 string cmd = @"select * from EvvaRex_vw_BR_Tags
                   Where IdGrupoTag = @IdGrupoTag ";

                var lst = (await dpCx.QueryAsync<T>(cmd,
                new { IdGrupoTag = idGrupo})).ToList();

                return lst;
            }
        }

           /// <summary>
           /// Unlike GetTagsByGroupAsync, this reads the base EvvaRex_Tags table, takes a plain int
           /// group id and always returns EvvaRex_Tags. An empty list means the group has no tags.
           /// </summary>
           public static async Task<List<EvvaRex_Tags>> GetTagsByGroup2Async(int idGrupo, EvvaRexEntities context)
        {
            using (DbConnection dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                string cmd = @"select * from EvvaRex_Tags where IdGrupoTag = @IdGrupoTag ";

                var tags = (await dpCx.QueryAsync<EvvaRex_Tags>(cmd,
                new { IdGrupoTag = idGrupo })).ToList();

                return tags;
            }
        }






        /// <summary>
        /// Turns a company parameter holding a tag id into EvvaRexTags. The parameter is read
        /// before the tag query runs.
        /// </summary>
        public static EvvaRexTags GetFromFlexParms(string FlexName)
        { 
            using (var dbTrx = Credentials.DbNoDetectChanges)
            { 
            decimal? Etiqueta = (decimal?)ParametrosEmpresa.ParametroEmpresa(FlexName);

                // A missing parameter yields EvvaRexTags.NINGUNO and no database query is made.
                if (Etiqueta.HasValue)
                {
                    // decimal.ToInt32 truncates toward zero, so a stored 12.7 gives 12. A value
                    // outside the int range throws OverflowException.
                    int? idetiqueta = decimal.ToInt32(Etiqueta.Value);

                    int? IdTag =
                        dbTrx
                        .EvvaRex_Tags.AsNoTracking()
                        .Where(x => x.IdTag == idetiqueta)
                        .Select(s => s.IdTag)
                        .FirstOrDefault();

                    return IdTag.HasValue? (EvvaRexTags)IdTag.Value: EvvaRexTags.NINGUNO;
                }
                else
                {
                    return EvvaRexTags.NINGUNO;
                }
            }
        }

        /// <summary>
        /// Async counterpart that returns the whole tag entity instead of the enum. It returns null
        /// when the parameter has no value or when no tag has that id.
        /// </summary>
        public static async Task<EvvaRex_Tags> GetFromFlexParmsAsync(string FlexName)
        {
            using (var dbTrx = Credentials.DbNoDetectChanges)
            {
                decimal? Etiqueta = (decimal?)await ParametrosEmpresa.ParametroEmpresaAsync(FlexName);

                if (Etiqueta.HasValue)
                {
                    int? idetiqueta = decimal.ToInt32(Etiqueta.Value);

                    return await
                        dbTrx
                        .EvvaRex_Tags.AsNoTracking()
                        .Where(x => x.IdTag == idetiqueta)
                        .FirstOrDefaultAsync();

                }
                else
                {
                    return null;
                }
            }
        }





        /// <summary>
        /// Opens its own context, awaits the overload that takes a context, then disposes the
        /// context.
        /// </summary>
        public static async Task<List<T>> GetEtiquetasxItemAllAsync<T>()
        {
            using (var context = Credentials.Db)
            {
                return await GetEtiquetasxItemAllAsync<T>(context);
            }
        }

        /// <summary>
        /// Retorna el nùmero de concepto (solo numérico) y la etiqueta atada
        /// es posible que en un futuro se requiere hacer la diferencia entre terceros, items, etc.
        /// en ese caso, para esos otros cnaos serìa mas apsado hacerlo en un modelo different...
        /// </summary>
        public static async Task<List<T>> GetEtiquetasxItemAllAsync<T>(EvvaRexEntities context)
        {
            using (DbConnection dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                // IdEntidad is cast to numeric and aliased NumIdConcepto. T is filled by name, so
                // T needs properties IdTag, NumIdConcepto and ValorAdjunto.
                string cmd = @" select IdTag , cast(IdEntidad as numeric) as NumIdConcepto , ValorAdjunto  
                                    from EvvaRex_Tags_EntidadesEtiquetadas                                  
                                    where IdTipoEntidad = @IdTipoEntidad ";

                var tags = (await dpCx.QueryAsync<T>(cmd,
                new
                {
                    IdTipoEntidad = 1
                })).ToList();

                return tags;
            }
        }

        /// <summary>
        /// Valida que los items del lsitado de items tengan el grupo de tag de grupo.
        /// EL tag debe ser único o se pueden tener varios items solo si @hasUniqueTag es false.
        /// </summary>
        public static async Task<EstadoProceso> AreItemsTagedByGroup(List<decimal> items, EvvaRexTagsGroups grupo, bool hasUniqueTag, EvvaRexEntities context )
        {
            EstadoProceso estado = new EstadoProceso();

            // An empty list returns an EstadoProceso with no inconsistencies and never touches the
            // database.
            if (items.Count() == 0)
                return estado;

            using (DbConnection dpCx = Credentials.DapperCxFromEfFactory(context))
            {
               // The item numbers are embedded in the SQL text itself. Only the group id is sent
               // as a parameter.
               string itemsS = ListHelper.NumberListToString(items);
                                
                // Returns one row per item that has at least one tag of the group, with Contador
                // holding how many tags of that group it carries. Items without such tags get no
                // row.
                string cmd = @"select cast(IdEntidad as numeric) as IdEntidad , count(*) as Contador 
  from EvvaRex_Tags_EntidadesEtiquetadas 
  where IdTipoEntidad = 1 and IdEntidad in(" + itemsS + @") 
      and IdTag in (select IdTag 
                      from EvvaRex_Tags where IdGrupoTag = @IdGrupoTag) 
      group by IdEntidad ";


                var resultadoTags = (await dpCx.QueryAsync<ResultadoTags>(cmd,
                    new { IdGrupoTag = (int)grupo})).ToList();

                // Goes through the input list, not the query rows, so an item listed twice is
                // checked and reported twice. For example, with items 10 and 20 and hasUniqueTag
                // true, where item 10 has two tags of the group and item 20 has none: item 10 gets
                // the several-tags message with count 2 and item 20 gets the no-tag message.
                foreach (var item in items)
                {
                    var resultado = resultadoTags.Where(x => x.IdEntidad == item).FirstOrDefault();

                    if (resultado == null)
                       estado.AddInconsistencia("", string.Format(Recursos.Lenguaje.Errores.TAGS_ItemSinEtiquetaEnGrupo, item, grupo), default(TipoInconsistencia), default(GrupoInconsistencias), item);
                    else
                    {
                        // When hasUniqueTag is false, any count of one or more is accepted.
                        if (hasUniqueTag && resultado.Contador > 1)
                        estado.AddInconsistencia("", string.Format(Recursos.Lenguaje.Errores.TAGS_ItemVariasEtiquetasDeGrupo, item, resultado.Contador, grupo), default(TipoInconsistencia), default(GrupoInconsistencias), item);
                    }
                }


            }


            return estado;
        }


        /// <summary>
        /// Receives the grouped counts. Its property names match the query aliases IdEntidad and
        /// Contador.
        /// </summary>
        private class ResultadoTags
        {
            public decimal IdEntidad { get; set; }
            public decimal Contador { get; set; }

        }
        /// <summary>
        /// Retorna el tag atado a un tercero dado la etiqueta.
        /// </summary>
        public static async Task<EvvaRex_TagsXTercero> GetTerceroTagByIdTagAsync(int Idtag, decimal IdTercero)
        {
            // Opens and disposes its own context. The loaded EvvaRex_Tags must therefore already
            // be included by the inner query, because lazy loading is impossible once the context
            // is gone.
            using (var context = Credentials.Db)
            {
                return await GetTerceroTagByIdTagAsync(Idtag, IdTercero, context);
            }
        }

        /// <summary>
        /// This query has no AsNoTracking, so the result stays attached to the caller's context and
        /// changes to it can be saved through that context.
        /// </summary>
        public static async Task<EvvaRex_TagsXTercero> GetTerceroTagByIdTagAsync(int Idtag, decimal IdTercero, EvvaRexEntities context)
        {
           
                // The linked EvvaRex_Tags is loaded eagerly. Returns null when the third party
                // has no row for this tag.
                return await context.EvvaRex_TagsXTercero.Include(i => i.EvvaRex_Tags).Where(x => x.IdTag == Idtag && x.IdEntidad == IdTercero).FirstOrDefaultAsync();
            
        }





        /// <summary>
        /// Retorna el contrato  con sus etiquetas dado el tercero.
        /// </summary>
        public static async Task<Merlin_Contratos> GetEtiquetasByTerceroIdAsync(decimal IdTercero)
        {
            // Opens and disposes its own context around the context-taking overload.
            using (var context = Credentials.Db)
            {
                return await GetEtiquetasByTerceroIdAsync(IdTercero, context);
            }
        }

        public static async Task<Merlin_Contratos> GetEtiquetasByTerceroIdAsync(decimal IdTercero, EvvaRexEntities context)
        {
            // Matches NumIdContrato against IdTercero. Both include levels are needed so that each
            // EvvaRex_TagsXTercero arrives with its tag loaded.
            return  await context.Merlin_Contratos
                .Include(i => i.EvvaRex_TagsXTercero)
                .Include(i => i.EvvaRex_TagsXTercero.Select(s => s.EvvaRex_Tags))
                .Where(x => x.NumIdContrato == IdTercero).FirstOrDefaultAsync();
            }
        
        /// <summary>
        /// Opens its own context, so the returned rows are detached once it is disposed. Their
        /// navigation properties are not loaded.
        /// </summary>
        public static async Task<List<EvvaRex_TagsXTercero>> GetTaggedByIdTagAsync(EtiquetasSistema etiqueta)
        {
            using (var context = Credentials.Db)
            {
                return await GetTaggedByIdTagAsync(etiqueta, context);
            }
        }

        private static async Task<List<EvvaRex_TagsXTercero>> GetTaggedByIdTagAsync(EtiquetasSistema  etiqueta, EvvaRexEntities context)
        {
            int IdEtqiqueta = (int)etiqueta;
            // The enum is converted to int beforehand so that the comparison is done on the
            // integer column. The result is an empty list when nothing carries the tag.
            return await context.EvvaRex_TagsXTercero.Where(x => x.IdTag == IdEtqiqueta).ToListAsync();
        }

        /// <summary>
        /// Retorna los tags atados a un tag dado.
        /// </summary>
        /// <returns>list</returns>
        public static async Task<List<EvvaRex_Tags>> TagsByMetaTagAsync(MetaTagsEnum meta)
        {
            // Uses a plain Dapper connection from Credentials rather than one derived from an EF
            // context. It returns the tags listed as IdMetaTag in EvvaRex_TagsXTag rows whose
            // IdTag equals the meta value.
            using (DbConnection cx = Credentials.DapperConnectionFactory())
            {
                return
                      (await cx.QueryAsync<EvvaRex_Tags>(
                          " select * from EvvaRex_Tags where IdTag in (select IdMetaTag from EvvaRex_TagsXTag where IdTag = @IdTag)",
                          new { IdTag = (int)meta }
                          ))
                        .ToList();
            }

        }

        /// <summary>
        /// Looks up links in the same direction as TagsByMetaTagAsync: idTag is matched against
        /// IdMetaTag, and meta against IdTag. It returns null when no link exists.
        /// </summary>
        public static async Task<string> MetaTagAttachedValue(int idTag, MetaTagsEnum meta)
        {
            using (var context = Credentials.DbNoDetectChanges)
            {
               return await context.EvvaRex_TagsXTag.Where(x => x.IdMetaTag == idTag && x.IdTag == (int)meta).Select(s => s.ValorAdjunto)
                .FirstOrDefaultAsync();

            }
        }


        public static async Task<List<EvvaRex_Tags>> GetTransicionesAsync(EvvaRexTags idTagSource, EvvaRexTags idtagPerfilAutorizado)
        {
            using (var context = Credentials.Db)
            {
                return await GetTransicionesAsync(idTagSource, idtagPerfilAutorizado, context);
            }
        }


        /// <summary>
        /// Returns the tags reachable from idTagSource for the given authorized-profile tag. Dapper
        /// sends the enum parameters as their underlying integers. The result is an empty list when
        /// no transition is defined.
        /// </summary>
        public static async Task<List<EvvaRex_Tags>> GetTransicionesAsync(EvvaRexTags idTagSource, EvvaRexTags idtagPerfilAutorizado, EvvaRexEntities context)
        {
           List<EvvaRex_Tags> tags = new List<EvvaRex_Tags>();
                using (DbConnection dpCx = Credentials.DapperCxFromEfFactory(context))
                {
                   string command = @"   select * from EvvaRex_Tags 
      where IdTag in (
           select IdTagtarget 
              from EvvaRex_Tags_Transitions 
              where IdTagSource = @idTagSource 
              and IdtagPerfilAutorizado = @idtagPerfilAutorizado) ";

                    tags = (await dpCx.QueryAsync<EvvaRex_Tags>(
                        command,
                           new
                           {
                               idTagSource,
                               idtagPerfilAutorizado
                           }
                           )).ToList(); 
                }
            return tags; 
        }


        public static async Task<bool> VldTransicionPermitidaAsync(EvvaRexTags idTagSource, EvvaRexTags idTagTarget, EvvaRexTags idtagPerfilAutorizado)
        {
            using (var context = Credentials.Db)
            {
                return await VldTransicionPermitidaAsync(idTagSource, idTagTarget, idtagPerfilAutorizado, context);
            }
        }

        /// <summary>
        /// True when at least one EvvaRex_Tags_Transitions row matches source, target and profile
        /// together. A duplicated row still gives true.
        /// </summary>
        public static async Task<bool> VldTransicionPermitidaAsync(EvvaRexTags idTagSource, EvvaRexTags idTagTarget, EvvaRexTags idtagPerfilAutorizado, EvvaRexEntities context)
        {
            using (DbConnection dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                string command =
                    @"   select IdTagtarget 
      from EvvaRex_Tags_Transitions 
      where IdTagSource = @idTagSource 
          and IdTagtarget = @idTagTarget 
          and IdtagPerfilAutorizado = @idtagPerfilAutorizado";

                return (await dpCx.QueryAsync<int>(
                    command,
                    new
                    {
                        idTagSource,
                        idTagTarget,
                        idtagPerfilAutorizado
                    }
                    )
                    ).Count() > 0; 
            }
            }

        /// <summary>
        /// Determinar si una entidad está etiquetada.
        /// </summary>
        public static async Task<bool> IsTaggedAsync(int idtag, decimal idEntidad, int tipoEntidad, EvvaRexEntities context)
        {
            // Starts at false, and any exception from the query also ends in false instead of
            // being thrown.
            bool ret = false;
            using (DbConnection dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                try
                {
                    string cmd = @"SELECT IdTag  FROM EvvaRex_Tags_EntidadesEtiquetadas 
 WHERE IdTag = @IdTag and IdEntidad = @IdEntidad and IdTipoEntidad = @IdTipoEntidad ";

                    // Only the number of returned rows matters. The mapped values themselves are
                    // never read.
                    ret = (await dpCx.QueryAsync<bool>(cmd, new
                    {
                        IdTag = idtag,
                        IdEntidad = idEntidad,
                        IdTipoEntidad = tipoEntidad
                    })).Count() > 0;

                }


                catch
                {
                   ret = false; 
                }
                return ret; 
            }
        }

    }


}
