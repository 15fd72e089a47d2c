using Dapper;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DataRepository.Tags
{

    /// <summary>
    /// Métodos para facilitar la gestión de la extensión Etiquetas
    /// </summary>
    public static class TagExtensions
    {
        /// <summary>
        /// Obtiene la lista de tags del modelo especifico (IEtiquetable)
        /// </summary>
        /// <param name="etiquetable">Modelo que puede etiquetarse</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns>Lista de tags</returns>
        public static async Task<List<EvvaRex_Tags_EntidadesEtiquetadas>> GetTagsAsync(this IEtiquetable etiquetable, DapperContext context)
        {
            return await GetTagsQueryAsync(etiquetable, 0, context);
        }

        /// <summary>
        /// Obtiene la lista de tags del modelo especifico (IEtiquetable)
        /// </summary>
        /// <param name="etiquetable">Modelo que puede etiquetarse</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns>Lista de tags aplicables a esa entidad</returns>
        public static List<EvvaRex_Tags_EntidadesEtiquetadas> GetTags(this IEtiquetable etiquetable, DapperContext context)
        {
            return GetTagsQuery(etiquetable, 0, context);
        }

        /// <summary>
        /// Clona (copia) los tags del modelo especifico (IEtiquetable) a otro modelo
        /// </summary>
        /// <param name="etiquetable">Modelo que puede etiquetarse, y del cual se obtienen los tags</param>
        /// <param name="target">Modelo (IEtiquetable) donde se copiaran los tags</param>
        /// <param name="accion">AccionClonarEtiquetas</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task ClonarTags(this IEtiquetable etiquetable, IEtiquetable target,
            AccionClonarEtiquetas accion, DapperContext context)
        {
            using (DapperContext dpCx = Clone(context))
            {
                using (var transaction = dpCx.BeginTransaction())
                {
                    try
                    {
                        if (accion == AccionClonarEtiquetas.ForzarConicidenciaTotal)  //Eliminar las etiquetas del target
                            await target.RemoveAllTags(dpCx);

                        foreach (EvvaRex_GrupoTag grupo in etiquetable.TagGrupos)
                        {
                            // Tags are copied only into groups that are also linked to the target.
                            // Groups that exist only on the source are skipped silently.
                            EvvaRex_GrupoTag grupoEncontrado = target.TagGrupos.Where(x => x.IdGrupoTag == grupo.IdGrupoTag).FirstOrDefault();

                            if (grupoEncontrado != null) //El grupo debe estar vinculado al tipo de entidad que referencia target.TipoEntidad debe de ser propietario del grupo (si no hay vinculacion => no se clonan)
                            {
                                // The reads use context instead of dpCx, so they do not see
                                // changes made inside this transaction. This includes the
                                // RemoveAllTags delete above.
                                List<EvvaRex_Tags_EntidadesEtiquetadas> etiquetasOrigen = await GetTagsQueryAsync(etiquetable, grupo.IdGrupoTag, context);

                                if (etiquetasOrigen != null && etiquetasOrigen.Count > 0)
                                {
                                    List<EvvaRex_Tags_EntidadesEtiquetadas> etiquetasDestino = await GetTagsQueryAsync(target, grupoEncontrado.IdGrupoTag, context);

                                    foreach (EvvaRex_Tags_EntidadesEtiquetadas etiqueta in etiquetasOrigen)
                                    {
                                        // A tag already on the target is not inserted again, and
                                        // tag 0 is never copied. ValorAdjunto is carried over
                                        // unchanged.
                                        if (etiquetasDestino.Where(x => x.IdTag == etiqueta.IdTag).FirstOrDefault() == null &&
                                            CanPersistEntityTagAssignment(etiqueta.IdTag)) //Si no existe la etiqueta en el destino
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
                        var vld = etiquetable as IValidable;

                        vld?.EstadoValidar.AddInconsistencia("", "", ex);

                        transaction.Rollback();
                    }
                }
            }
        }

        /// <summary>
        /// Indica si el modelo (IEtiquetable) está etiquetado con el tag especificado
        /// </summary>
        /// <param name="etiquetable">Modelo que puede etiquetarse</param>
        /// <param name="tag">Etiqueta</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task<bool> IsTaggedAsync(this IEtiquetable etiquetable, EvvaRexTags tag, DapperContext context)
        {
            return await IsTaggedQueryAsync(etiquetable, (int)tag, context);
        }

        /// <summary>
        /// Indica si el modelo (IEtiquetable) está etiquetado con el tag especificado
        /// </summary>
        /// <param name="etiquetable">Modelo que puede etiquetarse</param>
        ///  <param name="tag">Etiqueta</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static bool IsTagged(this IEtiquetable etiquetable, EvvaRexTags tag, DapperContext context)
        {
            return IsTaggedQuery(etiquetable, (int)tag, context);
        }

        /// <summary>
        /// Establece el tag de la entidad, para este grupo (si existe ese tag, lo remueve y coloca el nuevo tag). Indica la implementacion de una relacion 1  a 0,1 (ver EvvaRexTagsGroups)
        /// </summary>
        /// <param name="etiquetable">Modelo que puede etiquetarse</param>
        /// <param name="group">Grupo al que pertenece el tag</param>
        /// <param name="tag">Tag a establecer a esta entidad</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task SetTag(this IEtiquetable etiquetable, EvvaRexTagsGroups group, EvvaRexTags tag, DapperContext context)
        {
            using (DapperContext dpCx = Clone(context))
            {
                // Intended for groups that hold at most one tag per entity. GetTagByGroup returns
                // only the first row found in the group.
                var actual = await GetTagByGroup(etiquetable, group, dpCx);

                if (actual != null)
                {
                    // When the current tag is already the requested one, nothing is written.
                    if (!actual.IdTag.Equals((int)tag))
                    {
                        // The old tag is removed before the new one is added, so the group never
                        // holds two tags at once.
                        await etiquetable.RemoveTag((EvvaRexTags)actual.IdTag, dpCx); //Se remueve el actual
                        await etiquetable.AddNew((int)tag, dpCx, preserveContext: false); //Agregar el nuevo
                    }
                    //El que llama debe de controlar la inconsistencia DupKey
                }
                else
                     await etiquetable.AddNew((int)tag, dpCx, preserveContext: false); //Agregar el nuevo
            }

        }

         /// <summary>
        /// Establece un tag para una entidad especifica
        /// </summary>
        /// <param name="etiquetable">Modelo que puede etiquetarse</param>
        /// <param name="context">Cx a utilizar</param>
        /// <param name="etiquetado">entidad etiquetada (generalmente es de una entidadtransaccional*, si es una que no es transaccional, poner null)</param>
        /// <returns></returns>
        public static async Task<EstadoProceso> SetTag(this IEtiquetable etiquetable, DapperContext context,
            EvvaRex_Tags_EntidadesEtiquetadas etiquetado = null)
        {
            using (DapperContext dpCx = Clone(context))
            {
                etiquetable.EstadoValidar.Clean();

                var estado = await Validar(etiquetable, etiquetado, dpCx);

                // A count mismatch on an "=" group does not block the save. Adding tags one by one
                // has to pass through intermediate counts. For example, a group expecting 2 holds
                // 1 while the second is being added.
                if (!etiquetable.EstadoValidar.TieneInconsistencias || 
                    etiquetable.EstadoValidar.HasOnlyThisErrors(new List<Error> { Errors.TAGS_MultiplicidadIgualEsperada } ))
                {
                    if (etiquetado.Id == (decimal)0 && CanPersistEntityTagAssignment(etiquetado.IdTag)) //Si es nueva
                        await dpCx.InsertAsync(etiquetado);
                    else 
                        await dpCx.UpdateAsync(etiquetado, etiquetado.GetMemberNames(c => c.ValorAdjunto)); //Modificar solo el valor adjunto 

                    //Si el error de multiplicidad igual fue el unico que se apreto, pero se realizó el cambio, este se removera de las inconsistencias
                    etiquetable.EstadoValidar.RemoveError(Errors.TAGS_MultiplicidadIgualEsperada);
                }

                return estado;
            }
        }

        /// <summary>
        /// Obtiene la info del tag
        /// </summary>
        /// <param name="tag">Tag</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task<string> GetTagCode(EvvaRexTags tag, DapperContext context)
        {
            using (DapperContext dpCx = Clone(context))
            {
                string cmd = "select Codigo " +
                   $"  from EvvaRex_Tags " +
                   $"  where IdTag = @IdTag ";

                // First() throws when the tag does not exist in EvvaRex_Tags.
                var codigo = (await dpCx.QueryAsync<string>(cmd, new { IdTag = (int)tag })).First();

                return codigo?.Trim();
            }
        }

        /// <summary>
        /// Obtiene un tag en base al código y al grupo
        /// </summary>
        /// <param name="etiquetable"></param>
        /// <param name="group"></param>
        /// <param name="tagCode"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static EvvaRex_Tags_EntidadesEtiquetadas GetEtiquetadoByTagCode(this IEtiquetable etiquetable,
            EvvaRexTagsGroups group, string tagCode, DapperContext context)
        {
            using (DapperContext dpCx = Clone(context))
            {
                string cmd = "select e.* " +
                    "    from EvvaRex_Tags_EntidadesEtiquetadas as e with (nolock) " +
                    "        left outer join EvvaRex_Tags as t with (nolock) on e.IdTag = t.IdTag " +
                    "    where e.IdTipoEntidad = @IdTipoEntidad " +
                    "        and t.IdGrupoTag = @IdGrupoTag " +
                    "        and ltrim(rtrim(t.Codigo)) = @TagCode " +
                    "";

                // The query matches only type, group and code, not IdEntidad: it finds which entity
                // of the type carries the tag (EngineFuncs.ValidaMediosPago passes a blank entity and
                // reads IdEntidad from the result).
                var equiquetado = dpCx.Query<EvvaRex_Tags_EntidadesEtiquetadas>(cmd, new { IdTipoEntidad = etiquetable.TagTipoEntidad,
                    IdGrupoTag = (int)group, TagCode = tagCode.Trim() }).FirstOrDefault();


                return equiquetado;
            }
        }

        /// <summary>
        /// Actualiza la lista de tags asignados a entidad (IEtiquetable)
        /// </summary>
        /// <param name="etiquetable">Entidad (IEtiquetable)</param>
        /// <param name="context">Cx a utilizar</param>
        /// <param name="handlerINPC">Handler para procesar cambios en cada elemento a etiquetar</param>
        /// <param name="fromGroup"></param>
        /// <returns></returns>
        public static async Task Refreshtags(this IEtiquetable etiquetable, DapperContext context, PropertyChangedEventHandler handlerINPC = null, bool fromGroup = false)
        {
            // Etiquetas is replaced by a new collection, so handlers attached to the old items are
            // not moved over. If the query failed, the list is null and the constructor throws.
            etiquetable.Etiquetas = new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas>(await GetTagsAsync(etiquetable, context));

            //Si el handler no es null, fueron llamadas desde los controles, si fueron llamadas desde el control CapturarEtiquetas, se actualizan solo las Etiquetas
            if (handlerINPC != null)
            {
                // fromGroup stops the loop: ActualizarEstadisticasGrupo calls back into
                // Refreshtags with fromGroup true.
                if (!fromGroup)
                    await etiquetable.ActualizarEstadisticasGrupo(context); //Se actualizan las estadisticas de los grupos

                foreach (EvvaRex_Tags_EntidadesEtiquetadas etiqueta in etiquetable.Etiquetas)
                {
                    etiqueta.PropertyChanged += handlerINPC;
                }
            }
        }

        /// <summary>
        /// Actualiza las estadisticas por grupo
        /// </summary>
        /// <param name="etiquetable">Entidad (IEtiquetable)</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task ActualizarEstadisticasGrupo(this IEtiquetable etiquetable, DapperContext context)
        {
            await etiquetable.Refreshtags(context, fromGroup: true); //Actualizar las etiquetas

            foreach (var grupoTag in etiquetable.TagGrupos)
            {
                // CantidadActual is counted from the freshly loaded Etiquetas, per group.
                grupoTag.CantidadActual = etiquetable.Etiquetas.Where(x => x.IdGrupoTag == grupoTag.IdGrupoTag).Count(); //Tags de ese grupo
            }
        }

        /// <summary>
        /// Agrega una nueva etiqueta a la entidad
        /// </summary>
        /// <param name="etiquetable">Entidad (IEtiquetable)</param>
        /// <param name="idTag">Etiqueta a asociar</param>
        /// <param name="preserveContext">If true Cx will be no disposed (for use in batching contexts, execute operations are not disposed, generally if this method is accesed from other using (context) {} method)</param>
        /// <returns></returns>
        public static async Task<EvvaRex_Tags_EntidadesEtiquetadas> AddNew(this IEtiquetable etiquetable, int idTag,
            DapperContext context, bool preserveContext = false)
        {
            //Si es una etiqueta nueva, traer la info de la tabla
            EvvaRex_Tags tag = await GetTagInfo(idTag, context);

            return await AddNew(etiquetable, context, tag, preserveContext: preserveContext);
        }

        /// <summary>
        /// Agregar una nueva etiqueta a la entidad
        /// </summary>
        /// <param name="etiquetable">Entidad (IEtiquetable)</param>
        /// <param name="idTag">Etiqueta a asociar</param>
        /// <param name="valorAdjunto">Valor, si la etiqueta lo admite o requiere</param>
        /// <param name="etiqueta">Modelo que relaciona a la entidad con la etiqueta, para etiquetables que implementan multiselect</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task<EvvaRex_Tags_EntidadesEtiquetadas> AddNew(this IEtiquetable etiquetable,
            DapperContext context, int idTag = 0,
            string valorAdjunto = null, EvvaRex_Tags_EntidadesEtiquetadas etiqueta = null)
        {
            //Si es una etiqueta nueva, traer la info de la tabla
            EvvaRex_Tags tag = await GetTagInfo(idTag, context);

            return await AddNew(etiquetable, context, tag, valorAdjunto, etiqueta);
        }

        /// <summary>
        /// Agregar una nueva etiqueta a la entidad
        /// </summary>
        /// <param name="etiquetable">Entidad (IEtiquetable)</param>
        /// <param name="tag">Etiqueta a asociar</param>
        /// <param name="valorAdjunto">Valor, si la etiqueta lo admite o requiere</param>
        /// <param name="context">Cx a utilizar</param>
        /// <param name="preserveContext">If true Cx will be no disposed (for use in batching contexts, execute operations are not disposed, generally if this method is accesed from other using (context) {} method)</param>
        /// <returns></returns>
        public static async Task<EvvaRex_Tags_EntidadesEtiquetadas> AddNew(this IEtiquetable etiquetable, EvvaRexTags tag,
            string valorAdjunto, DapperContext context, bool preserveContext)
        {
            var t = new EvvaRex_Tags_EntidadesEtiquetadas
            {
                IdTipoEntidad = etiquetable.TagTipoEntidad,
                IdTag = (int)tag,
                IdEntidad = etiquetable.TagIdEntidad.ToString(),
                ValorAdjunto = valorAdjunto
            };

            if (preserveContext)
            {
                return await goAndBeDone(t, context);
            }
            else
            {
                // This branch runs only when preserveContext is false, so a clone is always used
                // and disposed here.
                using (DapperContext dpCx = preserveContext ? context : Clone(context))
                {
                    return await goAndBeDone(t, dpCx); //Guardar un nuevo tag
                }
            }
        }

        /// <summary>
        /// Agregar una nueva etiqueta a la entidad
        /// </summary>
        /// <param name="etiquetable">Entidad (IEtiquetable)</param>
        /// <param name="idTag">Etiqueta a asociar</param>
        /// <param name="valorAdjunto">Valor, si la etiqueta lo admite o requiere</param>
        /// <param name="etiqueta">Modelo que relaciona a la entidad con la etiqueta, para etiquetables que implementan multiselect</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task<EvvaRex_Tags_EntidadesEtiquetadas> AddNew(this IEtiquetable etiquetable, EvvaRexTags idTag,
             string valorAdjunto = null, EvvaRex_Tags_EntidadesEtiquetadas etiqueta = null,
            DapperContext context = null)
        {
            //Si es una etiqueta nueva, traer la info de la tabla
            EvvaRex_Tags tag = await GetTagInfo((int)idTag, context);

            return await AddNew(etiquetable, context, tag, valorAdjunto, etiqueta);
        }

        /// <summary>
        /// Agrega una nueva etiqueta (generalmente llamado desde el ControlEtiquetables)
        /// </summary>
        /// <param name="etiquetable">Entidad (IEtiquetable)</param>
        /// <param name="tag">Etiqueta a asociar</param>
        /// <param name="valorAdjunto">Valor (si la etiqueta así lo requiere)</param>
        /// <param name="etiqueta">Etiqueta asociada (en algunos casos se crea la etiqueta para multiselect)</param>
        /// <param name="context">Cx a utilizar</param>
        /// <param name="preserveContext">If true Cx will be no disposed (for use in batching contexts, execute operations are not disposed, generally if this method is accesed from other using (context) {} method)</param>
        /// <returns></returns>
        public static async Task<EvvaRex_Tags_EntidadesEtiquetadas> AddNew(this IEtiquetable etiquetable, DapperContext context,
            EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Tags tag, string valorAdjunto = null, 
            EvvaRex_Tags_EntidadesEtiquetadas etiqueta = null, bool preserveContext = false)
        {
            // An explicit etiqueta takes priority over building a new relation from tag and
            // valorAdjunto.
            var t = etiqueta ?? CrearEtiquetable(etiquetable, tag, valorAdjunto);

            if (preserveContext)
            {
                //Agregar VALIDAR ******
                await Validar(etiquetable, t, context); //El método set revalidara pero mejor no estoy seguro

                // The relation is added to Etiquetas before it is saved, so it stays in the
                // collection even when validation blocks the save.
                if (etiqueta == null) //En multiselect generalmente contolado por el que llama, La relación de etiquetado que acaba de agregar a la lista => Etiquetas
                    etiquetable.Etiquetas.Add(t); //El IEtiquetado la agrega al control cuando es capture y modify => Etiquetables

                // Only a relation with no inconsistencies is saved. SetTag validates again and may
                // still accept an "=" count mismatch.
                if (!t.EstadoValidar.TieneInconsistencias)
                {
                    //Guardar
                    await etiquetable.SetTag(context, t);
                }

                return t;
            }
            else
            {
                using (DapperContext dpCx = Clone(context))
                {
                    //Agregar VALIDAR ******
                    await Validar(etiquetable, t, context); //El método set revalidara pero mejor no estoy seguro

                    if (etiqueta == null) //En multiselect generalmente contolado por el que llama, La relación de etiquetado que acaba de agregar a la lista => Etiquetas
                        etiquetable.Etiquetas.Add(t); //El IEtiquetado la agrega al control cuando es capture y modify => Etiquetables

                    if (!t.EstadoValidar.TieneInconsistencias)
                    {
                        //Guardar
                        await etiquetable.SetTag(context, t);
                    }

                    return t;
                }
            }
        }

        /// <summary>
        /// Produces the IdEntidad string used by the group delete, the group lookups and the new
        /// relations. Other methods use ToString() directly, which for a decimal keeps its scale.
        /// </summary>
        private static string SetIdEntidad(IEtiquetable etiquetable)
        {
            Type type = etiquetable.TagIdEntidad.GetType();

            switch (type.Name)
            {
                case "Decimal":
                    // Decimal ids are written with "G0" so trailing scale is dropped. For example,
                    // 15.000m becomes "15". This keeps the stored IdEntidad the same whichever
                    // scale the value carried.
                    return ((decimal)etiquetable.TagIdEntidad).ToString("G0").Trim(); //G0 quita los decimales sobrantes 1.00000000 = 1
                default:
                    return ((object)etiquetable.TagIdEntidad).ToString().Trim();
            }
        }


        /// <summary>
        /// Reemplaza una etiqueta ya asignada por otra
        /// </summary>
        /// <param name="etiquetable">Referencia a la entidad que soporta tags</param>
        /// <param name="newTag">Nueva etiqueta</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task<EvvaRex.Modelos.Shared.Base.EstadoProceso> ReplaceTag(this IEtiquetable etiquetable, EvvaRexTags newTag, DapperContext context)
        {
            return await etiquetable.ReplaceTag((int)newTag, context);
        }

        /// <summary>
        /// Reemplaza una etiqueta ya asignada por otra
        /// </summary>
        /// <param name="etiquetable">Referencia a la entidad que soporta tags</param>
        /// <param name="newTag">Nueva etiqueta</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task<EvvaRex.Modelos.Shared.Base.EstadoProceso> ReplaceTag(this IEtiquetable etiquetable, int newTag, DapperContext context)
        {
            var estado = new EvvaRex.Modelos.Shared.Base.EstadoProceso();
            // The new tag decides which group is searched. The old tag is the first one the entity
            // has in that same group.
            var tagInfo = await GetTagInfo((int)newTag, context);
            var oldTag = await etiquetable.GetTagByGroup((EvvaRexTagsGroups)tagInfo.IdGrupoTag, context);

            // With no tag in the group yet, this becomes a plain add.
            if (oldTag == null)
                await etiquetable.AddNew((int)newTag, context); //Agregar la etiqueta
            else
            {
                using (DapperContext dpCx = Clone(context))
                {
                    try
                    {
                        // Only the IdTag of the matching row changes; the row's ValorAdjunto is
                        // kept.
                        string cmd = @" update EvvaRex_Tags_EntidadesEtiquetadas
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
                        estado.AddInconsistencia("", "TagExtensions.ReplaceTag()", ex);
                    }

                    etiquetable.EstadoValidar.JoinSimple(estado);
                }
            }

            return estado;
        }

        /// <summary>
        /// Remueve un tag de la entidad
        /// </summary>
        /// <param name="etiquetable">Modelo que puede etiquetarse</param>
        /// <param name="tag">Tag a remover de esta entidad</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task<bool> RemoveTag(this IEtiquetable etiquetable, EvvaRexTags tag, DapperContext context)
        {
            // No id means nothing can be matched, so false is returned without touching the
            // database.
            if (etiquetable.TagIdEntidad != null)
            {
                using (DapperContext dpCx = Clone(context))
                {
                    string cmd = "delete " +
                       "    from EvvaRex_Tags_EntidadesEtiquetadas " +
                       "    where IdEntidad = @IdEntidad " +
                       "        and IdTag = @IdTag " +
                       "        and IdTipoEntidad = @IdTipoEntidad ";

                    var res = await dpCx.ExecuteAsync(cmd, new
                    {
                        IdEntidad = etiquetable.TagIdEntidad.ToString(),
                        IdTag = (int)tag,
                        IdTipoEntidad = etiquetable.TagTipoEntidad
                    });
                    

                    // The first local copy of the tag is also dropped, so the entity's collection
                    // reflects the delete. The return value reflects only the database rows
                    // affected.
                    var existe = etiquetable.Etiquetas?.Where(x => x.IdTag == (int)tag).FirstOrDefault();

                    if (existe != null)
                    {
                        etiquetable.Etiquetas.Remove(existe);
                    }

                    return (res != 0);
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Remueve los tags de la entidad que pertenezcan a un grupo de tags
        /// </summary>
        /// <param name="etiquetable">Modelo que puede etiquetarse</param>
        /// <param name="group">Grupo de los tags a remover de esta entidad</param>
        /// <param name="context">Cx a utilizar</param>
        /// <param name="preserveContext">If true Cx will be no disposed (for use in batching contexts, execute operations are not disposed, generally if this method is accesed from other using (context) {} method)</param>
        /// <returns></returns>
        public static async Task<bool> RemoveTagsByGroup(this IEtiquetable etiquetable, EvvaRexTagsGroups group,
               DapperContext context, bool preserveContext = false)
        {
            // Returns true when at least one row of the group was deleted, and false when none
            // were or when the entity has no id.
            if (etiquetable.TagIdEntidad == null) return false;

            string cmd = @"delete 
                           from EvvaRex_Tags_EntidadesEtiquetadas 
                           where IdEntidad = @IdEntidad 
                           and IdTipoEntidad = @IdTipoEntidad 
                           and IdTag in(select IdTag from EvvaRex_Tags where IdGrupoTag = @IdGrupoTag)";


            // With preserveContext, the delete runs on the caller's context and joins any
            // transaction open there.
            if (preserveContext)
            {
                var res = await context.ExecuteAsync(cmd, new
                {
                    IdEntidad = SetIdEntidad(etiquetable),
                    IdGrupoTag = (int)group,
                    IdTipoEntidad = etiquetable.TagTipoEntidad
                });

                return res != 0;
            }
            else
            {
                using (DapperContext dpCx = Clone(context))
                {
                    var res = await dpCx.ExecuteAsync(cmd, new
                    {
                        IdEntidad = SetIdEntidad(etiquetable),
                        IdGrupoTag = (int)group,
                        IdTipoEntidad = etiquetable.TagTipoEntidad
                    });

                    return res != 0;
                }
            }
        }


        /// <summary>
        /// Remueve un tag de la entidad
        /// </summary>
        /// <param name="etiquetable">Referencia a la entidad que soporta tags</param>
        /// <param name="tag">Tag a remover / de la entidad</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task<EstadoProceso> RemoveTag(this IEtiquetable etiquetable, EvvaRex_Tags_EntidadesEtiquetadas tag, DapperContext context)
        {
            using (DapperContext dpCx = Clone(context))
            {
                EstadoProceso estado = new EstadoProceso();

                try
                {
                    string cmd = @" delete from EvvaRex_Tags_EntidadesEtiquetadas
                                        where IdTipoEntidad = @IdTipoEntidad
                                            and IdEntidad = @IdEntidad
                                            and IdTag = @IdTag ";

                    // The delete uses the relation's own type and entity ids, not the entity's
                    // properties.
                    await dpCx.ExecuteAsync(cmd, new { IdTipoEntidad = tag.IdTipoEntidad, IdEntidad = tag.IdEntidad, IdTag = tag.IdTag }); //Se remueve de la DB
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "TagExtensions.RemoveTag()", ex);
                }

                // The local entry is removed even if the database delete failed.
                etiquetable.Etiquetas.Remove(etiquetable.Etiquetas.Where(x => x.IdTag == tag.IdTag).FirstOrDefault());  //Se remueve de la colección de tags (por si actualizó)
                etiquetable.EstadoValidar.JoinSimple(estado);

                return estado;
            }
        }

        /// <summary>
        /// Remeve todos los tags de la entidad
        /// </summary>
        /// <param name="etiquetable">Modelo que puede etiquetarse</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task<EstadoProceso> RemoveAllTags(this IEtiquetable etiquetable, DapperContext context)
        {
            var vld = etiquetable as IValidable;
            // When the entity is IValidable, errors are written into its own state, which is
            // joined into itself again at the end.
            EstadoProceso estado = vld != null ? vld.EstadoValidar : new EstadoProceso();

            try
            {
                string cmd = @" delete from EvvaRex_Tags_EntidadesEtiquetadas
                                    where IdTipoEntidad = @IdTipoEntidad
                                        and IdEntidad = @IdEntidad ";

                // This uses the given context directly, with no clone. Inside ClonarTags it runs
                // within that transaction.
                await context.ExecuteAsync(cmd, new { IdTipoEntidad = etiquetable.TagTipoEntidad, IdEntidad = etiquetable.TagIdEntidad.ToString() }); //Se remueve de la DB
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "TagExtensions.RemoveTag()", ex); 
            }

            if (etiquetable.Etiquetas != null)
            {
                // The loop walks a copy because items are removed from Etiquetas as it goes.
                foreach (EvvaRex_Tags_EntidadesEtiquetadas tag in etiquetable.Etiquetas.ToList())
                {
                    etiquetable.Etiquetas.Remove(etiquetable.Etiquetas.Where(x => x.IdTag == tag.IdTag).FirstOrDefault());  //Se remueve de la colección de tags (por si actualizó)
                }
            }

            etiquetable.EstadoValidar.JoinSimple(estado);
            return estado;
        }

        #region Etiquetables de una lista
        /// <summary>
        /// Obtiene los tags de la entidad generados por otra
        /// </summary>
        /// <param name="etiquetable">Modelo que puede etiquetarse</param>
        /// <param name="meta">Grupo de meta tags</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task<List<EvvaRex_Tags_EntidadesEtiquetadas>> MetaTags(this IEtiquetable etiquetable,
            MetaTagsEnum meta, DapperContext context)
        {
            using (DapperContext cx = Clone(context))
            {
                string cmd = EtiquetadasQuery() +
                  "      and T.IdTag in (select " +
                  "                      IdMetaTag " +
                  "                      from EvvaRex_TagsXTag with (nolock)" +
                  "                      where IdTag = @IdTag) \n";

                return (await cx.QueryAsync<EvvaRex_Tags_EntidadesEtiquetadas>(cmd, new
                {
                    IdEntidad = etiquetable.TagIdEntidad.ToString().Trim(),
                    IdTag = (int)meta,
                    IdTipoEntidad = etiquetable.TagTipoEntidad
                })).ToList();
            }
        }


        /// <summary>
        /// Indica si el tag pertenece al grupo
        /// </summary>
        /// <param name="etiquetable">Entidad (IEtiquetable)></param>
        /// <param name="grupo">Grupo</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task<bool> IsGroupTagged(this IEtiquetable etiquetable, EvvaRexTagsGroups grupo, DapperContext context)
        {
            var tag = await GetTagByGroup((TipoEntidadEtiquetable)etiquetable.TagTipoEntidad, etiquetable.TagIdEntidad, grupo, context);

            return (tag != null);
        }

        /// <summary>
        /// Obtiene el tag al que pertenece el grupo
        /// </summary>
        /// <param name="etiquetable">Entidad (IEtiquetable)></param>
        /// <param name="grupo">Grupo</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task<EvvaRex_Tags> GetTagByGroup(this IEtiquetable etiquetable, EvvaRexTagsGroups grupo, DapperContext context)
        {
            var tag = await GetTagByGroup((TipoEntidadEtiquetable)etiquetable.TagTipoEntidad, etiquetable.TagIdEntidad, grupo, context);

            return tag;
        }

        /// <summary>
        /// Obtiene un tag en base a código y grupo
        /// </summary>
        /// <param name="grupo">Grupo</param>
        /// <param name="code">Código del tag</param>
        /// <param name="context">Cx a utilizar</param>
        public static async Task<EvvaRex_Tags> GetTagByCodeAsync(this EvvaRexTagsGroups grupo, string code, DapperContext context)
        {
            using (DapperContext dpCx = Clone(context))
            {
                string cmd = "select top 1 *  " +
                         "    from EvvaRex_Tags with (nolock) " +
                         "    where IdGrupoTag = @IdGrupoTag " +
                         "        and ltrim(rtrim(Codigo)) = @Codigo ";

                var tag = (await dpCx.Cx.QueryAsync<EvvaRex_Tags>(cmd,
                    new { IdGrupoTag = (int)grupo, Codigo = code.Trim() })).FirstOrDefault();

                return tag;
            }
        }

        /// <summary>
        /// La entidad debe tener forzosamente el grupo de tags que le indique grupo
        /// </summary>
        public static async Task<EstadoProceso> GroupTagRequerido(this IEtiquetable etiquetable, DapperContext context, EvvaRexTagsGroups grupo, EstadoProceso estado = null)
        {
            estado = estado ?? etiquetable.EstadoValidar;

            if (etiquetable != null)
            {
                if (etiquetable.TagIdEntidad != null)
                {

                    var info = new MerlinTaskInfo(Labels.TAGS_Titulo, TaskInfoType.Merlin)
                    {
                        TaskId = "ADMINISTRATIVO_Etiquetar",
                        Parameters = new System.Collections.Generic.List<string> { etiquetable.TagIdEntidad.ToString(), etiquetable.TagTipoEntidad.ToString() }
                    };

                    estado.HandleError(!await etiquetable.IsGroupTagged(grupo, context),
                        Errors.ETIQUETAS_ItemSinEtiquetaEnGrupo, new object[] { etiquetable.DescripcionEntidad, grupo }, taskInfo: new MerlinTaskInfo[] { info });
                }
            }

            return estado;
        }

        /// <summary>
        /// Obtiene la lista de Tags que pintan a la entidad
        /// </summary>
        /// <param name="etiquetable">Entidad (IEtiquetable)</param>
        /// <param name="grupo">Grupo de tags</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task<List<EvvaRex_Tags>> GetTagsByGroup(this IEtiquetable etiquetable, EvvaRexTagsGroups grupo, DapperContext context = null)
        {
            using (DapperContext dpCx = Clone(context))
            {
                string cmd = "select * " +
                    "   from EvvaRex_Tags " +
                    "   where Idtag in (select IdTag " +
                    "                       from EvvaRex_Tags_EntidadesEtiquetadas " +
                    "                       where IdTipoEntidad = @IdTipoEntidad " +
                    "                           and IdEntidad = @IdEntidad " +
                    "                           and IdTag in (select idTag from EvvaRex_Tags where IdGrupoTag = @IdGrupoTag )) ";

                var tags = (await dpCx.Cx.QueryAsync<EvvaRex_Tags>(cmd, new
                {
                    IdTipoEntidad = (int)etiquetable.TagTipoEntidad,
                    IdEntidad = SetIdEntidad(etiquetable),
                    IdGrupoTag = (int)grupo
                })).ToList();

                return tags;
            }
        }

        /// <summary>
        /// Obtiene la lista de códigos de Tags de la Entidad y del Grupo
        /// </summary>
        /// <param name="etiquetable">Entidad (IEtiquetable)</param>
        /// <param name="grupo">Grupo de tags</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task<List<string>> GetTagCodesByGroup(this IEtiquetable etiquetable, EvvaRexTagsGroups grupo,
            DapperContext context)
        {
            EstadoProceso estado = new EstadoProceso();

            // On failure the result is null rather than an empty list. Callers treat null as zero
            // tags.
            List<string> tagCodes = null;
            try
            {
                using (DapperContext dpCx = Clone(context))
                {
                    string cmd = @"select Codigo 
                       from EvvaRex_Tags with (nolock) 
                       where Idtag in (select IdTag 
                                       from EvvaRex_Tags_EntidadesEtiquetadas with (nolock) 
                                       where IdTipoEntidad = @IdTipoEntidad 
                                           and IdEntidad = @IdEntidad ) 
                       and IdGrupotag = @IdGrupotag ";

                    tagCodes = (await dpCx.Cx.QueryAsync<string>(cmd, new
                    {
                        IdTipoEntidad = etiquetable.TagTipoEntidad,
                        IdEntidad = etiquetable.TagIdEntidad.ToString().Trim(),
                        IdGrupoTag = (int)grupo
                    })).OrderBy(o => o).ToList();
                }
            }
            catch (Exception ex)
            {
                estado.AddInconsistencia("", "TagExtensions.GetTagCodesByGroup()", ex);
            }

            return tagCodes;
        }

        /// <summary>
        /// Valida que la entidad contenga la cantidad de etiquetas correcta, de acuerdo a los grupos de etiquetas que se le pasen
        /// </summary>
        /// <param name="etiquetable"></param>
        /// <param name="context"></param>
        /// <param name="grupos">LIsta de grupos de etiquetas</param>
        /// <returns></returns>
        public static async Task<EstadoProceso> ValidarEtiquetas(this IEtiquetable etiquetable, DapperContext context,
            List<EvvaRexTagsGroups> grupos = null, EstadoProceso estado = null, int? forceQty = null, string forceMultiplicity = null)
        {
            estado = estado ?? new EstadoProceso();

            if (etiquetable != null)
            {
                if (etiquetable.TagIdEntidad != null)
                {
                    var info = new MerlinTaskInfo(Labels.TAGS_Titulo, TaskInfoType.Merlin)
                    {
                        TaskId = "ADMINISTRATIVO_Etiquetar",
                        Parameters = new System.Collections.Generic.List<string> { etiquetable.TagIdEntidad.ToString(), etiquetable.TagTipoEntidad.ToString() }
                    };


                    // With no groups given, every group linked to the entity is checked.
                    grupos = grupos ?? etiquetable.TagGrupos.Select(s => (EvvaRexTagsGroups)s.IdGrupoTag).Cast<EvvaRexTagsGroups>().ToList(); //Si es null que obtenga todos los grupos de la entidad

                    using (DapperContext dpCx = Clone(context))
                    {
                        foreach (EvvaRexTagsGroups tagGroup in grupos)
                        {
                            var etiquetas = await etiquetable.GetTagCodesByGroup(tagGroup, dpCx);
                            // grupo is dereferenced on the next statement. Every requested group
                            // must be linked to the entity in TagGrupos.
                            var grupo = etiquetable.TagGrupos.Where(x => x.IdGrupoTag == (int)tagGroup).FirstOrDefault();

                            // The count is read from the database per group, but the message
                            // argument uses grupo.CantidadActual, which is only as current as the
                            // last ActualizarEstadisticasGrupo call.
                            int cantEtiquetas = (etiquetas == null) ? 0 : etiquetas.Count();

                            estado.HandleError(!cantEtiquetas.IsQualifiedWith(grupo.CantidadEsperada, grupo.Multiplicidad, forceQty, forceMultiplicity),
                                Errors.ETIQUETAS_CantidadEsperadaDeEtiquetasNoEsValida, new object[] { grupo.CantidadActual, grupo.NombreGrupoTag.Trim(), grupo.CantidadEsperada, grupo.Multiplicidad, etiquetable.DescripcionEntidad }, taskInfo: new MerlinTaskInfo[] { info });
                        }
                    }
                }
            }

            return estado;
        }

        /// <summary>
        /// Obtiene el tag al que pertenece el grupo
        /// </summary>
        /// <param name="tipoEntidad">Tipo de entidad</param>
        /// <param name="idEntidad">Id de la entidad</param>
        /// <param name="grupo">Grupo</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task<EvvaRex_Tags> GetTagByGroup(TipoEntidadEtiquetable tipoEntidad, object idEntidad, EvvaRexTagsGroups grupo, DapperContext context = null)
        {
            if (idEntidad != null)
            {
                using (DapperContext dpCx = Clone(context))
                {
                    string cmd = "select * " +
                        "   from EvvaRex_Tags " +
                        "   where Idtag in (select TOP 1 IdTag " +
                        "                       from EvvaRex_Tags_EntidadesEtiquetadas " +
                        "                       where IdTipoEntidad = @IdTipoEntidad " +
                        "                           and IdEntidad = @IdEntidad " +
                        "                           and IdTag in (select idTag from EvvaRex_Tags where IdGrupoTag = @IdGrupoTag )) ";

                    var tag = (await dpCx.Cx.QueryAsync<EvvaRex_Tags>(cmd, new
                    {
                        IdTipoEntidad = (int)tipoEntidad,
                        IdEntidad = idEntidad.ToString().Trim(),
                        IdGrupoTag = (int)grupo
                    })).FirstOrDefault();

                    return tag;
                }
            }
            else
                return null;
        }

        private static async Task<bool> IsTaggedQueryAsync(IEtiquetable etiquetable, int tag, DapperContext context)
        {
            bool ret = false;

            using (DapperContext dpCx = Clone(context))
            {
                try
                {
                    string cmd = QueryIsTagged();

                    // Success is any returned row. Query errors are swallowed and reported as not
                    // tagged.
                    ret = (await dpCx.QueryAsync<bool>(cmd, new
                    {
                        IdTag = tag,
                        IdEntidad = etiquetable.TagIdEntidad.ToString().Trim(),
                        IdTipoEntidad = etiquetable.TagTipoEntidad
                    })).Count() > 0;
                }
                catch (Exception)
                {
                    ret = false;
                }

            }

            return ret;
        }

        private static bool IsTaggedQuery(IEtiquetable etiquetable, int tag, DapperContext context)
        {
            bool ret = false;

            using (DapperContext dpCx = Clone(context))
            {
                try
                {
                    string cmd = QueryIsTagged();

                    ret = dpCx.Cx.Query<int>(cmd, new
                    {
                        IdTag = tag,
                        IdEntidad = etiquetable.TagIdEntidad.ToString(),
                        IdTipoEntidad = etiquetable.TagTipoEntidad
                    }, null, true).Count() > 0;
                }
                catch (Exception)
                {
                    ret = false;
                }

            }

            return ret;
        }

        private static async Task<List<EvvaRex_Tags_EntidadesEtiquetadas>> GetTagsQueryAsync(this IEtiquetable etiquetable, int group, DapperContext context)
        {
            using (DapperContext dpCx = Clone(context))
            {
                string cmd = EtiquetadasQuery();

                // A group of 0 or less means all groups. @IdGrupoTag is still sent but is unused.
                cmd += (group > 0) ? " and T.IdGrupoTag =  @IdGrupoTag " : string.Empty;

                List<EvvaRex_Tags_EntidadesEtiquetadas> tags = null;

                try
                {
                    tags = (await dpCx.QueryAsync<EvvaRex_Tags_EntidadesEtiquetadas>(cmd, new
                    {
                        IdEntidad = etiquetable.TagIdEntidad.ToString().Trim(),
                        IdTipoEntidad = etiquetable.TagTipoEntidad,
                        IdGrupoTag = group
                    })).ToList();
                }
                catch (Exception ex)
                {
                    etiquetable.EstadoValidar = etiquetable.EstadoValidar ?? new EstadoProceso();
                    etiquetable.EstadoValidar.AddInconsistencia("", $"EvvaRex.Modelos.Transaccional.TagExtensions.GetTagsQuery()", ex);
                }

                // Returns null when the query failed. The error is stored on the entity's state,
                // which is created first if missing.
                return tags;
            }
        }

        private static List<EvvaRex_Tags_EntidadesEtiquetadas> GetTagsQuery(this IEtiquetable etiquetable, int group, DapperContext context)
        {
            using (DapperContext dpCx = Clone(context))
            {
                string cmd = EtiquetadasQuery();

                cmd += (group > 0) ? " and T.IdGrupoTag =  @IdGrupoTag " : string.Empty;

                List<EvvaRex_Tags_EntidadesEtiquetadas> tags = null;

                try
                {
                    tags = dpCx.Query<EvvaRex_Tags_EntidadesEtiquetadas>(cmd, new
                    {
                        IdEntidad = etiquetable.TagIdEntidad.ToString().Trim(),
                        IdTipoEntidad = etiquetable.TagTipoEntidad,
                        IdGrupoTag = group
                    }).ToList();
                }
                catch (Exception ex)
                {
                    etiquetable.EstadoValidar = etiquetable.EstadoValidar ?? new EstadoProceso();
                    etiquetable.EstadoValidar.AddInconsistencia("", $"EvvaRex.Modelos.Transaccional.TagExtensions.GetTagsQuery()", ex);
                }

                return tags;
            }
        }
        #endregion

        #region Utilerias
        private static string EtiquetadasQuery()
        {
            return "SELECT E.Id, E.IdTipoEntidad, E.IdTag, E.IdEntidad, E.ValorAdjunto, T.NombreTag , T.IdGrupoTag, T.Codigo , T.RequiereValorAdjunto " +
                   "   FROM EvvaRex_Tags_EntidadesEtiquetadas AS E with(nolock) INNER JOIN " +
                   "       EvvaRex_Tags AS T with(nolock) ON E.IdTag = T.IdTag " +
                   "   WHERE E.IdTipoEntidad = @IdTipoEntidad and E.IdEntidad = @IdEntidad\n";
        }

        private static async Task<EvvaRex_Tags> GetTagInfo(EvvaRexTags tag, DapperContext context)
        {
            return await GetTagInfo((int)tag, context);
        }

        private static async Task<EvvaRex_Tags> GetTagInfo(int idTag, DapperContext context)
        {
            using (DapperContext dpCx = Clone(context))
            {
                string cmd = "select * from EvvaRex_Tags with(nolock) where IdTag = @IdTag ";

                var tag = (await dpCx.Cx.QueryAsync<EvvaRex_Tags>(cmd, new
                {
                    IdTag = idTag
                })).FirstOrDefault();

                return tag;
            }
        }

        /// <summary>
        /// Obtiene los tags que pintan a la entidad
        /// </summary>
        /// <param name="etiquetable">Entidad (IEtiquetable)</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task<List<EvvaRex_Tags>> GetEntityTagsAsync(this IEtiquetable etiquetable, DapperContext context)
        {
            using (DapperContext dpCx = Clone(context))
            {
                string cmd = "select * " +
                   "    from EvvaRex_Tags " +
                   "    where IdTag in (select IdTag " +
                   "                       from EvvaRex_Tags_EntidadesEtiquetadas " + 
                   "                        where IdTipoEntidad = @IdTipoEntidad and IdEntidad = @IdEntidad) ";

                var tags = (await dpCx.QueryAsync<EvvaRex_Tags>(cmd, new
                {
                    IdEntidad = etiquetable.TagIdEntidad,
                    IdTipoEntidad = etiquetable.TagTipoEntidad,
                })).ToList();

                return tags;
            }
        }

        private static async Task<bool> TagNeedsAttachedValue(int idTag, DapperContext context)
        {
            using (DapperContext dpCx = Clone(context))
            {
                string cmd = "select RequiereValorAdjunto from EvvaRex_Tags with(nolock) where IdTag = @IdTag ";

                bool needAttachedValue = (await dpCx.QueryAsync<bool>(cmd, new
                {
                    IdTag = idTag,
                })).FirstOrDefault();

                return needAttachedValue;
            }
        }

        private static async Task GetEtiquetas(IEtiquetable etiquetable, DapperContext context)
        {
            using (DapperContext dpCx = Clone(context))
            {
                // The entity's existing Etiquetas is kept whenever it is not null. Only a missing
                // collection is loaded.
                etiquetable.Etiquetas = etiquetable.Etiquetas ?? new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas>(await dpCx
                .Select<EvvaRex_Tags_EntidadesEtiquetadas>()
                    .Where(etiquetable.TagTipoEntidad, "IdTipoEntidad")
                    .Where(etiquetable.TagIdEntidad.ToString().Trim(), "IdEntidad")
                .ToListAsync() ?? new List<EvvaRex_Tags_EntidadesEtiquetadas>());
            }
        }

        private static async Task<EstadoProceso> Validar(IEtiquetable etiquetable, EvvaRex_Tags_EntidadesEtiquetadas etiquetado, DapperContext context)
        {
            var estado = new EstadoProceso();

            bool requiereValorAdjunto = await TagNeedsAttachedValue(etiquetado.IdTag, context);

            estado.HandleError(requiereValorAdjunto && etiquetado.ValorAdjunto.IsNullOrEmptyOrWhiteSpace(), Errors.TAGS_EtiquetaRequiereValorAdjunto, grupo: GrupoInconsistencias.Etiquetado.ToString());

            await GetEtiquetas(etiquetable, context);

            // Only other rows with Id other than 0 count as already assigned. A new, unsaved relation
            // with the same IdTag is not reported as a duplicate, nor is a saved one against its own row.
            estado.HandleError(etiquetable.Etiquetas.Where(x => x.IdTag == etiquetado.IdTag && x.Id != 0 && x.Id != etiquetado.Id).Count() > 0,
                Errors.TAGS_EtiquetaYaFueAsignada, grupo: GrupoInconsistencias.Etiquetado.ToString());

            // The count comes from the in-memory Etiquetas. GetEtiquetas only loads from the
            // database when Etiquetas is null, so a collection that was loaded earlier may be
            // stale.
            int cantGrupo = etiquetable.Etiquetas.Where(x => x.IdGrupoTag == etiquetado.IdGrupoTag).Count();
            var grupo = etiquetable.TagGrupos.Where(x => x.IdGrupoTag == etiquetado.IdGrupoTag).FirstOrDefault();

            estado.HandleError(grupo == null, Errors.TAGS_FaltaGrupo, grupo: GrupoInconsistencias.Etiquetado.ToString());

            // With no group there is no multiplicity to check. The error is copied to the entity,
            // and to the relation when it is IValidable, and validation stops here.
            if (grupo == null)
            {
                etiquetable.EstadoValidar.Join(estado);

                var etiquetadoValidable = etiquetado as IValidable;
                if (etiquetadoValidable != null && etiquetadoValidable.EstadoValidar != null)
                    etiquetadoValidable.EstadoValidar.Join(estado);

                return estado;
            }


            // Meaning of the rules: "=" requires exactly CantidadEsperada, "+" requires at least
            // that many, and "<=" allows at most that many. Any other text is reported as an
            // invalid multiplicity.
            switch (grupo.Multiplicidad)
            {
                case "=":

                    if (cantGrupo != grupo.CantidadEsperada)
                        estado.HandleError(true, Errors.TAGS_MultiplicidadIgualEsperada, new object[] { grupo.CantidadEsperada, grupo.NombreGrupoTag });

                    break;

                case "+":

                    if (cantGrupo < grupo.CantidadEsperada)
                    {
                        estado.HandleError(true, Errors.TAGS_MultiplicidadMasEsperada, new object[] { grupo.CantidadEsperada, grupo.NombreGrupoTag });
                    }

                    break;


                case "<=":
                    if (cantGrupo > grupo.CantidadEsperada)
                    {
                        estado.HandleError(true, Errors.TAGS_MultiplicidadMasEsperada, new object[] { grupo.CantidadEsperada, grupo.NombreGrupoTag });
                    }

                    break;
                default:
                    estado.HandleError(true, Errors.TAGS_MultiplicidadNoValida, new object[] { grupo.NombreGrupoTag });
                    break;
            }

            etiquetable.EstadoValidar.Join(estado);

            return estado;
        }

        private static string QueryIsTagged()
        {
            return "SELECT IdTag " +
               " FROM EvvaRex_Tags_EntidadesEtiquetadas with(nolock) " +
               " WHERE IdTag = @IdTag and IdEntidad = @IdEntidad and IdTipoEntidad = @IdTipoEntidad ";
        }
        #endregion

        #region Captura por grupo
        /// <summary>
        /// Persiste la información ingresada en la captura de tags (CapturarEtiquetaInfo)
        /// </summary>
        /// <param name="etiquetable">Entidad (IEtiquetable)></param>
        /// <param name="info">Información de la captura</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task SaveInfoCaptura(this IEtiquetable etiquetable, ICapturarEtiquetaInfo info, DapperContext context)
        {
            // Keeps each capture group's SelectedTags in step with what was written, so a second
            // save diffs against the new state. First() requires the tag's group to be present in
            // info.DetalleGrupos and throws if it is not.
            void AddTagToSelection(EvvaRex_Tags tag, EvvaRex_Tags_EntidadesEtiquetadas etiquetado, EvvaRex.Modelos.Shared.Enums.CrudOperation crudOperation)
            {
                var grupoCaptura = info.DetalleGrupos.First(x => x.Grupo.IdGrupoTag == tag.IdGrupoTag);
                var seleccionado = grupoCaptura.SelectedTags.FirstOrDefault(x => x.IdTag == tag.IdTag);

                switch (crudOperation)
                {
                    case EvvaRex.Modelos.Shared.Enums.CrudOperation.Delete:
                        // If the tag is not in the list, seleccionado is null and Remove(null)
                        // simply returns false.
                        grupoCaptura.SelectedTags.Remove(seleccionado);
                        break;
                    case EvvaRex.Modelos.Shared.Enums.CrudOperation.Add:
                        grupoCaptura.SelectedTags.Add(etiquetado);
                        break;
                }
            }

            using (DapperContext dpCx = Clone(context))
            {
                info.Ocupado = true;

                var toRemove = new List<EvvaRex_Tags>();
                var toAdd = new List<EvvaRex_Tags>();

                async Task GetAddRemovedTags()
                {
                    toRemove = new List<EvvaRex_Tags>();
                    toAdd = new List<EvvaRex_Tags>();

                    foreach (var grupo in info.DetalleGrupos)
                    {
                        async Task<List<EvvaRex_Tags_EntidadesEtiquetadas>> GetEtiquetasSeleccionadasAsync()
                        {
                            using (Clone(context))
                            {
                                string cmd = "select * " +
                                    "    from EvvaRex_Tags_EntidadesEtiquetadas " +
                                    "    where IdTipoEntidad = @IdTipoEntidad " +
                                    "        and IdEntidad = @IdEntidad " +
                                    ""; ;

                                return (await dpCx.QueryAsync<EvvaRex_Tags_EntidadesEtiquetadas>(cmd, new 
                                { 
                                    IdTipoEntidad = etiquetable.TagTipoEntidad,
                                    IdEntidad = etiquetable.TagIdEntidad
                                })).ToList();
                            }
                        }

                        //Si SelectedTags es null => Obtener de db
                        //Si no es null, los tag.ocupado se modifico desde el control, contar={a los que esten ocupados} - {grupo.SelectedTags}
                        grupo.SelectedTags = grupo.SelectedTags ?? await GetEtiquetasSeleccionadasAsync();

                        //Quitar
                        var originalSelectedIds = grupo.SelectedTags.Select(s => s.IdTag).ToList();
                        // The diff runs per group. A tag goes to toRemove when it is unselected in
                        // the screen but was in the group's original selection, and to toAdd when
                        // it is selected but was not. For example, an original selection of {5, 7}
                        // with 7 and 9 ticked gives remove {5} and add {9}.
                        toRemove.AddRange(grupo.Tags.Where(x => x.IsSelected == false && originalSelectedIds.Contains(x.IdTag)).ToList());

                        //Agregar
                        toAdd.AddRange(grupo.Tags.Where(x => x.IsSelected == true && !originalSelectedIds.Contains(x.IdTag)).ToList());
                    }

                    //Si el que llama indica to_handleSingleSelect(algo como Capturar Tags) _> DR debe de remueve los que ya han sido agregados para este grupo (en las siguientes instrucciones se agregará el nuevo)
                    //el control no remueve los existentes, sino hasta que se guarda todo.

                }

                async Task PrepararGruposSeleccionUnica()
                {
                    //Borrar tag con IdTag = 0 de la entidad si se están agregando tags reales; 
                    //un tag con id 0 causaría violación de foreign key por no existir en EvvaRex_Tags
                    if (toAdd.Any(t => CanPersistEntityTagAssignment(t.IdTag)))
                        await RemoveOrphanIdTagZeroAssignmentsAsync(etiquetable, dpCx);

                    //En grupos de selección única se remueven los tags actuales del grupo antes de agregar el nuevo
                    foreach (var grupo in info.DetalleGrupos)
                    {
                        if (!IsSingleSelectGroup(grupo.Grupo))
                            continue;

                        // A single-select group is purged only when a real tag (IdTag other than
                        // 0) is about to be added to it. Deselecting the only tag in a group
                        // leaves the purge alone, and that removal goes through toRemove instead.
                        if (!toAdd.Any(t => t.IdGrupoTag == grupo.Grupo.IdGrupoTag && CanPersistEntityTagAssignment(t.IdTag)))
                            continue;

                        // preserveContext: true sends the delete through dpCx itself, so it joins
                        // the open transaction. A cloned context would run outside the transaction
                        // and would not roll back with it.
                        await etiquetable.RemoveTagsByGroup((EvvaRexTagsGroups)grupo.Grupo.IdGrupoTag, dpCx, preserveContext: true);
                        toRemove.RemoveAll(t => t.IdGrupoTag == grupo.Grupo.IdGrupoTag);
                    }
                }

                async Task AddTag()
                {
                    foreach (var tag in toAdd.Where(t => CanPersistEntityTagAssignment(t.IdTag)))
                    {
                        var etiquetado = CrearEtiquetable(etiquetable, tag, tag.ValorAdjunto);

                        await dpCx.InsertAsync(etiquetado);

                        AddTagToSelection(tag, etiquetado, EvvaRex.Modelos.Shared.Enums.CrudOperation.Add);
                    }
                }

                async Task RemoveTag()
                {
                    foreach (var tag in toRemove)
                    {
                        // The lookup uses context rather than dpCx, so it runs outside the open
                        // transaction. A row inserted earlier in this same save would not be seen
                        // here.
                        var etiquetado = await GetEtiquetadoAsync(etiquetable, tag.IdTag, context);

                        // A tag that is no longer assigned is skipped, so a removal that was
                        // already done elsewhere does not stop the save.
                        if (etiquetado == null)
                            continue;

                        await dpCx.DeleteAsync(etiquetado);
                        AddTagToSelection(tag, etiquetado, EvvaRex.Modelos.Shared.Enums.CrudOperation.Delete);
                    }
                }

                //Antes de empezar obtener los tags agregados | removidos de los grupos
                await GetAddRemovedTags();

                try
                {
                    dpCx.BeginTransaction();

                    // This runs before RemoveTag and AddTag because it can clear a whole
                    // single-select group and then drop that group's entries from toRemove.
                    // Without that, RemoveTag would look up rows that are already deleted. If the
                    // order changes, a single-select group would be left with both the old tag and
                    // the new one.
                    await PrepararGruposSeleccionUnica();

                    // Remover tag individuales
                    await RemoveTag();

                    //Agregar tag individuales
                    await AddTag();

                    dpCx.Commit();
                }
                catch (Exception ex)
                {
                    // After a rollback, the SelectedTags lists may already have been changed by
                    // AddTagToSelection for rows that were undone. The error is recorded only when
                    // the entity implements IValidable; otherwise nothing reports it.
                    dpCx.Rollback();

                    var vld = etiquetable as IValidable;

                    if (vld != null)
                    {
                        vld.EstadoValidar.AddInconsistencia("", "", "", ex);
                    }
                }

                // Ocupado is reset on both the success path and the caught-failure path. It is not
                // reset if GetAddRemovedTags throws, because that call sits outside the try.
                info.Ocupado = false;
            }

        }

        private static async Task<EvvaRex_Tags_EntidadesEtiquetadas> GetEtiquetadoAsync(this IEtiquetable etiquetable, int idTag, DapperContext context)
        {
            using (DapperContext dpCx = Clone(context))
            {
                string cmd = EtiquetadasQuery();
                       
                cmd += " and T.IdTag =  @IdTag ";

                EvvaRex_Tags_EntidadesEtiquetadas tag = null;

                try
                {
                    tag = (await dpCx.QueryAsync<EvvaRex_Tags_EntidadesEtiquetadas>(cmd, new
                    {
                        IdEntidad = etiquetable.TagIdEntidad.ToString().Trim(),
                        IdTipoEntidad = etiquetable.TagTipoEntidad,
                        IdTag = idTag
                    })).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    etiquetable.EstadoValidar = etiquetable.EstadoValidar ?? new EstadoProceso();
                    etiquetable.EstadoValidar.AddInconsistencia("", $"EvvaRex.Modelos.Transaccional.TagExtensions.GetTagsQuery()", ex);
                }

                return tag;
            }
        }

        /// <summary>
        /// Obtiene la información para la captura de tags por grupo (CapturarEtiquetaInfo)
        /// </summary>
        /// <param name="etiquetable">Entidad (IEtiquetable)</param>
        /// <param name="grupos">Grupos a capturar (si es null se toman todos los grupos de la entidad)</param>
        /// <param name="context">Cx a utilizar</param>
        /// <returns></returns>
        public static async Task<CapturarEtiquetaInfo> GetInfoCaptura(this IEtiquetable etiquetable, List<EvvaRexTagsGroups> grupos, DapperContext context)
        {
            if (grupos == null)
                grupos = etiquetable.TagGrupos.Select(s => (EvvaRexTagsGroups)s.IdGrupoTag).ToList();

            var info = new CapturarEtiquetaInfo
            {
                Etiquetable = etiquetable,
                DetalleGrupos = new ObservableCollection<GrupoCapturaEtiqueta>()
            };

            var b = etiquetable as BaseModel;
            if (b != null)
                b.Ocupado = true;

            using (DapperContext dpCx = Clone(context))
            {
                // The group ids are numeric enum values joined into the IN list. An empty grupos
                // list would produce "IN()", which is not valid SQL.
                string cmd = "SELECT * FROM EvvaRex_Tags WHERE IdGrupoTag IN(" + grupos.Cast<int>().ToList().NumberListToString(",") + ")";

                var tags = (await dpCx.QueryAsync<EvvaRex_Tags>(cmd)).ToList();

                //Tags del grupo, marcando como seleccionados los que ya tiene la entidad
                async Task<ObservableCollection<EvvaRex_Tags>> GetTagsGrupoAsync(EvvaRexTagsGroups grupo, List<EvvaRex_Tags_EntidadesEtiquetadas> tagsSeleccionados)
                {
                    var tmpTodas = new ObservableCollection<EvvaRex_Tags>(tags.Where(x => x.IdGrupoTag == (int)grupo).ToList());

                    var seleccionadas = await GetTagsByGroup(etiquetable, grupo, dpCx);

                    foreach (var seleccionada in seleccionadas)
                    {
                        var tmpExiste = tmpTodas.Where(x => x.IdTag == seleccionada.IdTag).FirstOrDefault();

                        if (tmpExiste != null)
                        {
                            tmpExiste.IsSelected = true;
                            // The relation is read with context, outside dpCx, to fill the group's
                            // original selection used later by SaveInfoCaptura.
                            tagsSeleccionados.Add(await GetEtiquetadoAsync(etiquetable, tmpExiste.IdTag, context));
                        }
                    }

                    return tmpTodas;
                }

                foreach (var grupo in grupos)
                {
                    var tmpGrupo = etiquetable.TagGrupos.Where(x => x.IdGrupoTag == (int)grupo).FirstOrDefault();
                    bool existe = tmpGrupo != null;

                    if (existe)
                    {
                        var idTagsSeleccionadas = new List<EvvaRex_Tags_EntidadesEtiquetadas>();
                        var todas = await GetTagsGrupoAsync(grupo, idTagsSeleccionadas);

                        //Si son muchas, primero las seleccionadas y luego por código
                        todas = todas.Count() > 12
                            ? new ObservableCollection<EvvaRex_Tags>(todas.OrderByDescending(o => o.IsSelected).ThenBy(o => o.Codigo).ToList())
                            : todas;

                        info.DetalleGrupos.Add(new GrupoCapturaEtiqueta
                        {
                            Etiquetable = etiquetable,
                            Grupo = tmpGrupo,
                            SelectedTags = idTagsSeleccionadas,
                            Tags = LimitarEtiquetas(todas),
                            Todas = todas.ToList(),
                            Context = dpCx
                        });
                    }
                }

                var bm = etiquetable as BaseModel;
                if (bm != null)
                    bm.Ocupado = false;

                return info;
            }
        }

        /// <summary>
        /// Tag 0 is never written to EvvaRex_Tags_EntidadesEtiquetadas, because it has no row in
        /// EvvaRex_Tags.
        /// </summary>
        private static bool CanPersistEntityTagAssignment(int idTag) => idTag != 0;

        private static bool IsSingleSelectGroup(EvvaRex_GrupoTag grupo)
        {
            // Single select means a group expecting exactly one tag, with "=" or "<=". For
            // example, "<=" with 1 allows zero or one tag.
            if (grupo == null || grupo.CantidadEsperada != 1) return false;
            return grupo.Multiplicidad == "=" || grupo.Multiplicidad == "<=";
        }

        private static async Task RemoveOrphanIdTagZeroAssignmentsAsync(IEtiquetable etiquetable, DapperContext dpCx)
        {
            if (etiquetable.TagIdEntidad == null) return;
            string cmd = @"delete 
   from EvvaRex_Tags_EntidadesEtiquetadas 
   where IdTipoEntidad = @IdTipoEntidad 
       and IdEntidad = @IdEntidad 
       and IdTag = 0";

            await dpCx.ExecuteAsync(cmd, new
            {
                IdTipoEntidad = etiquetable.TagTipoEntidad,
                IdEntidad = SetIdEntidad(etiquetable)
            });
        }

        private static EvvaRex_Tags_EntidadesEtiquetadas CrearEtiquetable(this IEtiquetable etiquetable, EvvaRex_Tags tag, string valorAdjunto)
        {
            return new EvvaRex_Tags_EntidadesEtiquetadas
            {
                IdEntidad = SetIdEntidad(etiquetable),
                IdTipoEntidad = etiquetable.TagTipoEntidad,
                IdTag = tag.IdTag,
                NombreTag = tag.NombreTag,
                IdGrupoTag = tag.IdGrupoTag,
                ValorAdjunto = valorAdjunto,
                RequiereValorAdjunto = tag.RequiereValorAdjunto,
                Codigo = tag.Codigo
            };
        }

        /// <summary>
        /// Inserts only when no row exists for the same type, tag and entity, and never for tag 0.
        /// In either case the given instance is returned, not the existing row.
        /// </summary>
        private static async Task<EvvaRex_Tags_EntidadesEtiquetadas> goAndBeDone(EvvaRex_Tags_EntidadesEtiquetadas t, DapperContext tmpContext)
        {
            string cmd = "select * from EvvaRex_Tags_EntidadesEtiquetadas with (nolock) where IdTipoEntidad = @IdTipoEntidad and IdTag = @IdTag and IdEntidad = @IdEntidad ";

            var existe = (await tmpContext.QueryAsync<EvvaRex_Tags_EntidadesEtiquetadas>(cmd, new
            {
                IdTipoEntidad = t.IdTipoEntidad,
                IdTag = t.IdTag,
                IdEntidad = t.IdEntidad,
            })).FirstOrDefault();

            if (existe == null && CanPersistEntityTagAssignment(t.IdTag)) await tmpContext.InsertAsync(t, false);

            return t;
        }

        /// <summary>
        /// Same rules as Validar, applied to a count. forceQty and forceMultiplicity override the
        /// group's values. For example, a count of 3 with "&lt;=" and 2 gives false, and with "+"
        /// and 2 gives true. An unknown multiplicity always fails.
        /// </summary>
        private static bool IsQualifiedWith(this int cantidadActual, int cantidadEsperada, string multiplicidadEsperada, int? forceQty, string forceMultiplicity)
        {
            int cantidad = forceQty.HasValue ? forceQty.Value : cantidadEsperada;
            var multiplicidad = forceMultiplicity ?? multiplicidadEsperada;

            switch (multiplicidad)
            {
                case "+":
                    return cantidadActual >= cantidad;

                case "=":
                    return cantidadActual == cantidad;

                case "<=":
                    return cantidadActual <= cantidad;

                default:
                    return false;
            }
        }

        internal static ObservableCollection<EvvaRex_Tags> LimitarEtiquetas(ObservableCollection<EvvaRex_Tags> todas)
        {
            // At most 30 tags are shown. For 45 available tags, 30 are shown followed by a
            // placeholder with IdTag -1, so the list holds 31 entries.
            var limit = 30;
            var disponibles = todas.Count;
            System.Collections.Generic.List<EvvaRex_Tags> visibles = (todas.Count > limit ? todas.Take(limit) : (IEnumerable<EvvaRex_Tags>)todas).ToList();
            if (disponibles > limit)
            {
                visibles.Add(new EvvaRex_Tags { IdTag = -1, NombreTag = "Hay mas etiquetas, usa la búsqueda", Codigo = "..." });
            }
            return new ObservableCollection<EvvaRex_Tags>(visibles);
        }

        #endregion
    }
}
