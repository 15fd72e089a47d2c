/*
 * Reads and checks tag data and per-site module parameters through Dapper queries and a shared
 * cache, and builds the tag editing feature set. Most methods open their own connection cloned
 * from the caller's context and dispose it before returning. Tag ids come from AsignarIdTag, which
 * the feature set's pre-insert action calls. Tag names are checked by ValidarTextoEtiqueta.
 * Workflow rules are read from EvvaRex_Tags_Transitions, and meta-tag links from EvvaRex_TagsXTag.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Etiquetas;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects
{
	public static partial class Funcs
	{
		public async static Task<EvvaRex_Sedes_Parametros_x_Modulo> GetParametroModuloAsync(int idSede, int idModulo, DapperContext context)
		{
			using (var dpCx = Cx.Clone(context))
			{
				// Returns the first row matching both the site and the module, or null when that
				// module has no parameters for the site.
				var parametros = await dpCx.Select<EvvaRex_Sedes_Parametros_x_Modulo>().Where(x => x.IdSede == idSede && x.IntIdmodulo == idModulo).FirstOrDefaultAsync();
				return parametros;
			}
		}

		public async static Task<List<EvvaRex_Sedes_Parametros_x_Modulo>> GetParametrosModuloAsync(int idSede, bool populate, DapperContext context)
		{
			using (var dpCx = Cx.Clone(context))
			{
				var parms = await dpCx.Select<EvvaRex_Sedes_Parametros_x_Modulo>().Where(x => x.IdSede == idSede).ToListAsync();
				// Each stored row gets its module and document type from the cache, plus a new
				// quick-search parameter set.
				foreach (var item in parms)
				{
					item.Merlin_Modulos = await Cache.GetAsync<Merlin_Modulos>(item.IntIdmodulo, dpCx);
					item.Merlin_TiposDocumentos = await Cache.GetAsync<Merlin_TiposDocumentos>(item.IntIdDocumento, dpCx);
					item.QuickSearchParms = SearchFuncs.GetSearchTipoDocumentoParms(dpCx, null, null);
				}
				// With populate, every module with no stored row gets a new row that has not been
				// saved. Those rows carry the module row from this query and the company id from
				// the cached parameter, but no document type.
				if (populate)
				{
					var modulos = await dpCx.Select<Merlin_Modulos>().ToListAsync();
					foreach (var modulo in modulos)
					{
						if (parms.Where(x => x.IntIdmodulo == modulo.IntIdModulo).FirstOrDefault() == null)
						{
							parms.Add(new EvvaRex_Sedes_Parametros_x_Modulo()
							{
								IntIdEmpresa = await Cache.GetParmAsync<int>("IntIdEmpresa", dpCx),
								IdSede = idSede,
								IntIdmodulo = modulo.IntIdModulo,
								Merlin_Modulos = modulo,
								QuickSearchParms = SearchFuncs.GetSearchTipoDocumentoParms(dpCx, null, null)

							});

						}
					}
				}
				return parms;
			}
		}

		/// <summary>
		/// Read once per call to GetFeatureSetTagsBase. The list then assigned stays in that
		/// feature set even if this property is later set to another list.
		/// </summary>
		public static List<ValidationItem<EvvaRex_Tags>> TagsValidationSet { get; set; }

		public async static Task<bool> TagExists<T>(T item, DapperContext context)
		{
			var tag = item as EvvaRex_Tags;
			if (tag!= null)
			{
				// Existence is judged by a cache lookup on IdTag. Any item that is not an
				// EvvaRex_Tags returns false without a lookup.
				var existe = await Cache.GetAsync<EvvaRex_Tags>(tag.IdTag, context);
				return existe != null;
			}
			return false;
		}

		public static IFeatureSet<EvvaRex_Tags> GetFeatureSetTagsBase(DapperContext context) 
		{
			var featureSet = new FeatureSetBase<EvvaRex_Tags>
			{
				//Acciones
				Context = context,
				Name = "Etiquetas",
				ItemExists = TagExists,
				SearchElementParms = SearchFuncs.GetSearchAllItemsParms(context, null, null, null),
				FeaturedElement = null,
				Features = new System.Collections.ObjectModel.ObservableCollection<IFeature<EvvaRex_Tags>>()
				{
					new FeatureBase<EvvaRex_Tags>() { ValidationSet = TagsValidationSet}
				},
				PostInsertUpdateAction = null
			};
			featureSet.SearchElementParms.AllowSearchByCode = true;
			// Picking a search result casts its Key to int and loads that tag into
			// FeaturedElement. LoadingItem stays true only while the load runs. The load uses the
			// context captured here, not the connection passed to the callback.
			featureSet.SearchElementParms.AsyncSelectedItemCallBack = async (s, dpCx) =>
			{
				featureSet.LoadingItem = true;
				featureSet.FeaturedElement = await TagFuncs.GetTagByIdAsync((int)s.Key, context);
				featureSet.LoadingItem = false;
				return true;
			};
			// Expects FeaturedElement to be set. A tag whose IdTag is still 0 gets a new id before
			// insert, and a tag that already has an id keeps it.
			featureSet.PreInsertAction = async () =>
			{
				if (featureSet.FeaturedElement.IdTag == 0)
				{
					await AsignarIdTag(featureSet.FeaturedElement, featureSet.Context);
				}
			};

			featureSet.PropertyChanged += FeatureSet_PropertyChanged;
			return featureSet;
		}

		private static void FeatureSet_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Acts only when the sender is a FeatureSetBase of Merlin_ConceptosFacturacion and
			// ParentId has changed. Any other sender or property is ignored.
			var featureSet = sender as FeatureSetBase<Merlin_ConceptosFacturacion>;
			if (featureSet != null && e.PropertyName == "ParentId")
			{
				featureSet.Listen = new Action<GenericMessage>((msg) =>
				{
					if (msg.MessageType == MessageType.Lista_Concepto_Liquidacion_Item_Agregado
						&& msg.Value is Merlin_ConceptosFacturacion)
						featureSet.FeaturedElement = msg.Value as Merlin_ConceptosFacturacion;
				});
				// Registers the listener under the feature set's ParentId, so only messages for
				// that parent are heard. Those messages set the featured concept.
				EvvaRex.Modelos.Shared.Base.Messaging.Messenger.Default.Register<GenericMessage>(featureSet, featureSet.ParentId, featureSet.Listen);
			}
		}

		private static async Task AsignarIdTag(EvvaRex_Tags tag, DapperContext context)
		{
			var Idetiqueta = await context.SelectMax<EvvaRex_Tags>("IdTag").FirstOrDefaultAsync<int>();
			// Tag ids start at 100000000. A table max of 42, or no rows at all, gives 100000000,
			// and a max of 100000005 gives 100000006.
			Idetiqueta = Idetiqueta < 100000000 || Idetiqueta == 0 ? 100000000 : Idetiqueta + 1;
			tag.IdTag = Idetiqueta;
		}

		public static async Task ValidarTextoEtiqueta(EvvaRex_Tags tag, DapperContext context)
		{
			// Errors are recorded in EstadoValidar rather than thrown, so all three checks run. If
			// NombreTag is null, the length check compares null to 150, which is false, so only
			// the required-name error is added.
			tag.EstadoValidar.HandleError(tag.NombreTag.IsNullOrEmptyOrWhiteSpace(), Errors.TAGS_NombreRequerido);
			tag.EstadoValidar.HandleError(tag.NombreTag?.Trim().Length > 150, Errors.TAGS_EtiquetaDebeSerMenorDe150Chars);
			using (var dpCx = Cx.CloneOrDefault(context))
			{
				// Excluding the tag's own IdTag lets an existing tag keep its name on update. Only
				// another tag in the same group with the same name counts as a duplicate.
				var existe = await dpCx.Select<EvvaRex_Tags>().Where(x => x.NombreTag == tag.NombreTag && x.IdGrupoTag == tag.IdGrupoTag && x.IdTag != tag.IdTag).FirstOrDefaultAsync();
				tag.EstadoValidar.HandleError(existe != null, Errors.TAGS_YaExisteEtiquetaEnGrupo);
			}
		}

		public static async Task<EvvaRex_Tags> GetTagByCodigoAsync(string codigo, EvvaRexTagsGroups group, DapperContext context)
		{
			using (var dpCx = Cx.CloneOrDefault(context))
			{
				// The enum is turned into an int before the query so that the filter compares
				// plain integers.
				int idGrupo = (int)group;
				var tag = await dpCx.Select<EvvaRex_Tags>().WithNoLock().Where(x => x.Codigo == codigo && x.IdGrupoTag == idGrupo).FirstOrDefaultAsync();
				return tag;
			}
		}

		public static async Task<List<T>> GetEtiquetasxItemAllAsync<T>(DapperContext context)
		{
			using (var dpCx = Cx.CloneOrDefault(context))
			{
				string cmd = string.Format(@" select IdTag , cast(IdEntidad as numeric) as NumIdConcepto , ValorAdjunto " +
				@" from EvvaRex_Tags_EntidadesEtiquetadas " +
				@" where IdTipoEntidad = @IdTipoEntidad ");
				// IdTipoEntidad is fixed at 1. T must have properties named IdTag, NumIdConcepto
				// and ValorAdjunto for the columns to map.
				var tags = (await dpCx.QueryAsync<T>(cmd, new { IdTipoEntidad = 1 })).ToList();
				return tags;
			}
		}

		/// <summary>
		/// Retorna las transiciones válidas segun el estado actual y el perfil
		/// </summary>
		/// <param name="idTagSource">Id del Tag del estado Actual</param>
		/// <param name="idtagPerfilAutorizado">Id del Tag del perfil del Usuario</param>
		/// <param name="context">DapperContext</param>
		/// <returns>lista con los tags </returns>
		public static async Task<List<EvvaRex_Tags>> GetTransicionesAsync(EvvaRexTags idTagSource, EvvaRexTags idtagPerfilAutorizado, DapperContext context)
		{
			using (var dpCx = Cx.CloneOrDefault(context))
			{
				string command = @"   select * from EvvaRex_Tags   " +
				@"    where IdTag in (  " +
				@"        select IdTagtarget  " +
				@"            from EvvaRex_Tags_Transitions  " +
				@"            where IdTagSource = @idTagSource  " +
				@"            and IdtagPerfilAutorizado = @idtagPerfilAutorizado)  ";
				// Both enum arguments are sent to SQL as their integer values. An empty list means
				// no transition is allowed from that state for that profile.
				var tags = (await dpCx.QueryAsync<EvvaRex_Tags>(command,new { idTagSource = idTagSource, idtagPerfilAutorizado = idtagPerfilAutorizado })).ToList();
				return tags;
			}
		}

		public static async Task<bool> IsValidTagTransition(EvvaRexTags idTagSource, EvvaRexTags idTagTarget, EvvaRexTags idtagPerfilAutorizado, DapperContext context)
		{
			using (var dpCx = Cx.CloneOrDefault(context))
			{
				string command = @"   select IdTagtarget " +
				@"    from EvvaRex_Tags_Transitions " + 
				@"    where IdTagSource = @idTagSource " +
				@"        and IdTagtarget = @idTagTarget " +
				@"        and IdtagPerfilAutorizado = @idtagPerfilAutorizado " +
				@"";
				var tags = (await dpCx.QueryAsync<int>(command, new { idTagSource = idTagSource, idTagTarget = idTagTarget, idtagPerfilAutorizado = idtagPerfilAutorizado })).Count();
				// True when at least one transition row matches the source, target and profile.
				return tags > 0 ;
			}
		}

		/// <summary>
		/// Retorna los grupos y las etiquetas de un TagType=TagsGroups
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="context"></param>
		/// <returns></returns>
		public static async Task<List<EvvaRex_GrupoTag>> GetGroupsByTag(EvvaRexTags tag, DapperContext context)
		{
			using (var dpCx = Cx.CloneOrDefault(context))
			{
				// The SplitTag alias marks where the group columns end and the tag columns begin.
				// With the left join, a group with no tags still returns one row.
				string cmd = @"SELECT G.*, T.IdTag AS SplitTag, T.*    FROM EvvaRex_GrupoTag AS G LEFT OUTER JOIN        EvvaRex_Tags AS T ON G.IdGrupoTag = T.IdGrupoTag    WHERE(G.IdTag = @IdTag) ";
				var groupDictionary = new Dictionary<int, EvvaRex_GrupoTag>();
				var tags = (await dpCx.QueryAsync<EvvaRex_GrupoTag, EvvaRex_Tags, EvvaRex_GrupoTag>(
				cmd,
				(G,T) =>
				{
					EvvaRex_GrupoTag groupEntry;

					// Look for the entry in the Dictionary, using the Key (ParentId)
					if (!groupDictionary.TryGetValue(G.IdGrupoTag, out groupEntry))
					{
						// It's not in the dictionary, so we create it and add it to the Dictionary
						groupEntry = G;
						G.EvvaRex_Tags = G.EvvaRex_Tags ?? new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Tags>();
						groupDictionary.Add(G.IdGrupoTag, groupEntry);
					}

					// Either way, add the Child (if any) to the Parent entry
					if (T != null) groupEntry.EvvaRex_Tags.Add(T);

					// We have to return the Parent.
					// Dapper handles instantiating the full list of parents based on the return value here.
					return groupEntry;
				},
				new { IdTag = (int)tag },
				"SplitTag" )).Distinct().ToList();

				// Distinct drops the repeats, because every joined row returns the same group
				// instance from the dictionary.
				return tags;
			}
		}

		public async static Task<string> MetaTagAttachedValue(int idTag, MetaTagsEnum meta, DapperContext context)
		{
			using (var dpCx = Cx.CloneOrDefault(context))
			{
				int intMeta = (int)meta;
				// Here idTag goes in IdMetaTag and the meta value goes in IdTag, the same layout
				// TagsByMetaTagAsync relies on. Returns the attached value, or null when no link
				// row exists.
				string value = await dpCx.Select<EvvaRex_TagsXTag>(x => x.ValorAdjunto).WithNoLock().Where(x => x.IdMetaTag == idTag && x.IdTag == intMeta).FirstOrDefaultAsync<string>();
				return value;
			}
		}

		public async static Task<List<EvvaRex_Tags>> TagsByMetaTagAsync(MetaTagsEnum meta, DapperContext context)
		{
			using (var cx = Cx.Clone(context))
			{
				// Returns the tags that are linked to the meta tag as the IdMetaTag side of
				// EvvaRex_TagsXTag.
				IEnumerable<EvvaRex_Tags> tags = await cx.QueryAsync<EvvaRex_Tags>(string.Format("select * from EvvaRex_Tags where IdTag in (select IdMetaTag from EvvaRex_TagsXTag where IdTag = {0})", (int)meta));

				return tags.ToList();
			}
		}

		public async static Task<EstadoProceso> AreItemsTagedByGroup(List<decimal> items, EvvaRexTagsGroups grupo, bool hasUniqueTag, DapperContext context)
		{
			var estado = new EstadoProceso();
			// An empty list returns an empty EstadoProceso and sends no query.
			if (items.Count() == 0) return estado;
			using (var dpCx = Cx.CloneOrDefault(context))
			{
				string itemsS = items.NumberListToString<decimal>(",");
				string cmd = @"select cast(IdEntidad as numeric) as IdEntidad , count(*) as Contador " +
				@" from EvvaRex_Tags_EntidadesEtiquetadas " +
				@" where IdTipoEntidad = 1 and IdEntidad in(" + itemsS + ") " +
				@"     and IdTag in (select IdTag " +
				@"                     from EvvaRex_Tags where IdGrupoTag = @IdGrupoTag) " +
				@"     group by IdEntidad ";
				// One row is returned per entity that has at least one tag in the group, with
				// Contador holding how many. For items 5 and 7, if only 5 has a row (Contador 2),
				// then 7 is reported as untagged. Item 5 is reported only when hasUniqueTag is
				// set.
				var resultadoTags = (await dpCx.QueryAsync<Modelos.Shared.Enums.ResultadoTags>(cmd, new { IdGrupoTag = (int)grupo })).ToList();
				foreach (var item in items)
				{
					var resultado = resultadoTags.Where(x => x.IdEntidad == item).FirstOrDefault();
					if (resultado == null) estado.AddInconsistencia("", string.Format(Errors.TAGS_ItemSinEtiquetaEnGrupo.Descripcion, item, grupo), TipoInconsistencia.Info, 0, item);
					else
					{
						// Only checked when the group must be unique: two or more tags of the
						// group on the same item are reported, with their count.
						if (hasUniqueTag && resultado.Contador > 1) estado.AddInconsistencia("", string.Format(Errors.TAGS_ItemVariasEtiquetasDeGrupo.Descripcion, item, resultado.Contador, grupo), TipoInconsistencia.Info, 0, item);
					}
				}

				return estado;
			}
		}

		public async static Task<bool> IsTaggedAsync(this IEtiquetable etiquetable, int tag, DapperContext context)
		{
			bool ret = false;
			using (var dpCx = Cx.Clone(context))
			{
				try 
				{
					string cmd = "SELECT IdTag " +
									" FROM EvvaRex_Tags_EntidadesEtiquetadas with(nolock) " +
									" WHERE IdTag = @IdTag and IdEntidad = @IdEntidad and IdTipoEntidad = @IdTipoEntidad ";
					// The item counts as tagged when any row matches the tag, entity id and entity
					// type. Any exception from the query gives false.
					ret = (await dpCx.QueryAsync<bool>(cmd,
						new { IdTag = tag, IdEntidad = etiquetable.TagIdEntidad, IdTipoEntidad = etiquetable.TagTipoEntidad })).Count() > 0;
						}
				catch { ret = false; }
			}
				
			return ret;
		}
	}
}
