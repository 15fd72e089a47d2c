/*
 * Renumbers tags and keeps tag groups in step with code-list files. MigrarEtiquetasPorNumero
 * copies every tag whose id is between 10000 and 100000000 to a new id above 100000000. It then
 * points every listed referencing column at the copy and deletes the originals, with a single
 * commit at the end. UpdateFACE_Tags loads each group's XML code list from TablesPath and parses
 * its rows with GetListElement. It inserts or updates one tag per code, then deletes the group's
 * tags whose code is not in the list. Failures are collected in the returned EstadoProceso rather
 * than thrown, except errors from loading the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Data;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_ImportTagsHelper
    {
        /// <summary>
        /// Base folder; UpdateFACE_Tags(grupo) joins it with the group's ReferenceTable to find the
        /// XML list to load.
        /// </summary>
        private string TablesPath { get; set; }
            = @"O:\OneDrive\Desarrollo\FacturacionElectronica\Caja de herramienta\Listas de valores";

        /// <summary>
        /// MigrarEtiquetasPorNumero and the parameterless UpdateFACE_Tags open their connections
        /// with Cx.Clone on this context; the per-group overload opens Cx.Default() instead.
        /// </summary>
        public FACE_ImportTagsHelper(DapperContext context)
        {
            Context = context;
        }

        DapperContext Context { get; set; }

        /// <summary>
        /// Works in three passes that must run in this order: insert all copies, rewrite all
        /// references, then delete the originals. Deleting earlier would leave referencing rows
        /// pointing at ids that no longer exist.
        /// </summary>
        public async Task<EvvaRex.Modelos.Shared.Base.EstadoProceso> MigrarEtiquetasPorNumero()
        {
            var estado = new Modelos.Shared.Base.EstadoProceso();
            using (var dpCx = Cx.Clone(Context))
            {
                // Commit is reached only after every insert, update and delete; any exception
                // sends control to the catch, which rolls back.
                using (var transaction = dpCx.BeginTransaction())
                {
                    try
                    {
                        // First new id; it sits above the upper bound of the selected range and above
                        // any earlier clone, so the clones are never picked up by the range query.
                        var newTagIdBase = ((await dpCx.QueryAsync<int?>(
                            "select max(IdTag) from EvvaRex_Tags where IdTag > 100000000 ")).First() ?? 100000000) + 1;
                        // BETWEEN includes both ends, so ids 10000 and 100000000 are selected; new
                        // ids start at 100000001 or higher, so no copy collides with a selected
                        // id.
                        var cmd =
                            $@"select * 
                            from   EvvaRex_Tags
                            where Idtag between 10000 and 100000000 ";
                        var parents =
                            (await dpCx.QueryAsync<EvvaRex_Tags>
                              (
                                  cmd
                              )
                            ).ToList();

                        // Keeps each parent paired with its copy so the later passes know which
                        // old id maps to which new one.
                        var clons = new List<TagClon>();
                        foreach (var parent in parents)
                        {
                            // The clone copies every listed column but gets a new IdTag; on a first
                            // run with three parents the ids become 100000001, 100000002 and 100000003.
                            var newClon = new TagClon
                            {
                                Parent = parent,
                                Child = new EvvaRex_Tags
                                {
                                    IdGrupoTag = parent.IdGrupoTag,
                                    IdTag = newTagIdBase,
                                    NombreTag = parent.NombreTag,
                                    RequiereValorAdjunto = parent.RequiereValorAdjunto,
                                    Asset = parent.Asset,
                                    Color = parent.Color,
                                    Codigo = parent.Codigo,
                                    Descripcion = parent.Descripcion,
                                }
                            };
                            newTagIdBase++;
                            clons.Add(newClon);
                            // The copy is inserted while the parent still exists, so both ids are
                            // valid while references are moved.
                            await dpCx.InsertAsync(newClon.Child, false, null, typeof(EvvaRex_Tags));
                        }

                        // Every clone id is above 100000000 and every parent id is at most
                        // 100000000, so a value already rewritten can never match a later ParentId
                        // and be moved twice.
                        foreach (var clon in clons)
                        {
                            // Dapper binds these two properties to @ClonId and @ParentId in each
                            // update below.
                            var parms = new
                            {
                                ClonId = clon.Child.IdTag,
                                ParentId = clon.Parent.IdTag
                            };


                            #region update EvvaRex_TagsXTag
                            // A tag-to-tag link holds a tag id in two columns, so IdTag and
                            // IdMetaTag are each rewritten.
                            cmd = "update EvvaRex_TagsXTag set IdTag = @ClonId where IdTag = @ParentId ";
                            await dpCx.ExecuteAsync(cmd, parms);

                            cmd = "update EvvaRex_TagsXTag set IdMetaTag = @ClonId where IdMetaTag = @ParentId ";
                            await dpCx.ExecuteAsync(cmd, parms);

                            #endregion

                            #region update Merlin_Movimientos_Kit_Componentes_Pedidos
                            cmd = "update Merlin_Movimientos_Kit_Componentes_Pedidos set IdTag = @ClonId where IdTag = @ParentId ";
                            await dpCx.ExecuteAsync(cmd, parms);
                            #endregion

                            #region update CertificadosPorDocumento
                            cmd = "update CertificadosPorDocumento set IdTag = @ClonId where IdTag = @ParentId ";
                            await dpCx.ExecuteAsync(cmd, parms);
                            #endregion

                            #region update EvvaRex_Tags_EntidadesEtiquetadas
                            cmd = "update EvvaRex_Tags_EntidadesEtiquetadas set IdTag = @ClonId where IdTag = @ParentId ";
                            await dpCx.ExecuteAsync(cmd, parms);
                            #endregion

                            #region update Merlin_ConceptosFacturacion
                            cmd = "update Merlin_ConceptosFacturacion set IdTagAdiciones = @ClonId where IdTagAdiciones = @ParentId ";
                            await dpCx.ExecuteAsync(cmd, parms);
                            #endregion

                            #region update Merlin_ConceptosFacturacion_Kit_Componentes
                            cmd = "update Merlin_ConceptosFacturacion_Kit_Componentes set IdTag = @ClonId where IdTag = @ParentId ";
                            await dpCx.ExecuteAsync(cmd, parms);
                            #endregion

                            #region update EvvaRex_GrupoTag
                            // Groups also hold a tag id of their own, so they are repointed like
                            // any other referencing row.
                            cmd = "update EvvaRex_GrupoTag set IdTag = @ClonId where IdTag = @ParentId ";
                            await dpCx.ExecuteAsync(cmd, parms);
                            #endregion

                            #region update EvvaRex_TagsEmpresa
                            cmd = "update EvvaRex_TagsEmpresa set IdTag = @ClonId where IdTag = @ParentId ";
                            await dpCx.ExecuteAsync(cmd, parms);
                            #endregion

                            #region update EvvaRex_TagsXTercero
                            cmd = "update EvvaRex_TagsXTercero set IdTag = @ClonId where IdTag = @ParentId ";
                            await dpCx.ExecuteAsync(cmd, parms);
                            #endregion

                            #region update EvvaRex_TagsXItem
                            cmd = "update EvvaRex_TagsXItem set IdTag = @ClonId where IdTag = @ParentId ";
                            await dpCx.ExecuteAsync(cmd, parms);
                            #endregion

                            #region update Merlin_Produccion_FT_Materiales
                            cmd = "update Merlin_Produccion_FT_Materiales set IdTagOpcionesCompVariable = @ClonId where IdTagOpcionesCompVariable = @ParentId ";
                            await dpCx.ExecuteAsync(cmd, parms);
                            #endregion

                            #region update EvvaRex_Tags_Transitions
                            // Transitions refer to tags in three columns (authorized profile,
                            // source and target), each rewritten separately.
                            cmd = "update EvvaRex_Tags_Transitions set IdtagPerfilAutorizado = @ClonId where IdtagPerfilAutorizado = @ParentId ";
                            await dpCx.ExecuteAsync(cmd, parms);

                            cmd = "update EvvaRex_Tags_Transitions set IdTagSource = @ClonId where IdTagSource = @ParentId ";
                            await dpCx.ExecuteAsync(cmd, parms);

                            cmd = "update EvvaRex_Tags_Transitions set IdTagtarget = @ClonId where IdTagtarget = @ParentId ";
                            await dpCx.ExecuteAsync(cmd, parms);
                            #endregion

                            #region update Merlin_BR_Mesas
                            cmd = "update Merlin_BR_Mesas set TagEstado = @ClonId where TagEstado = @ParentId ";
                            await dpCx.ExecuteAsync(cmd, parms);
                            #endregion

                            #region update EvvaRex_Hotel_CambiosDeEstado
                            // Hotel state changes carry three tag columns, each moved to the
                            // clone.
                            cmd = "update EvvaRex_Hotel_CambiosDeEstado set IdTagAppMode = @ClonId where IdTagAppMode = @ParentId ";
                            await dpCx.ExecuteAsync(cmd, parms);

                            cmd = "update EvvaRex_Hotel_CambiosDeEstado set IdTagEstadoActual = @ClonId where IdTagEstadoActual = @ParentId ";
                            await dpCx.ExecuteAsync(cmd, parms);

                            cmd = "update EvvaRex_Hotel_CambiosDeEstado set IdTagEstadoFinal = @ClonId where IdTagEstadoFinal = @ParentId ";
                            await dpCx.ExecuteAsync(cmd, parms);
                            #endregion

                        }

                        // Runs only after every reference has been moved, so deleting a parent
                        // leaves nothing pointing at its old id.
                        foreach (var clon in clons)
                        {
                            await dpCx.DeleteAsync(clon.Parent);
                        }
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // The exception is stored in the result before the rollback. The caller
                        // finds out about the failure only through the returned EstadoProceso.
                        estado.AddInconsistencia("", "", ex);
                        transaction.Rollback();
                    }
                }
                return estado;
            }
        }

        /// <summary>
        /// Pairs an original tag with its renumbered copy for the duration of
        /// MigrarEtiquetasPorNumero.
        /// </summary>
        private class TagClon
        {
            public EvvaRex_Tags Parent { get; set; }
            public EvvaRex_Tags Child { get; set; }
        }

        /// <summary>
        /// Finds the groups tagged with FACEIncoterms.FaceElemento and syncs each one in turn
        /// through the per-group overload. It merges each result into one EstadoProceso with
        /// JoinSimple; the cloned connection here is used only for the group lookup.
        /// </summary>
        public async Task<EvvaRex.Modelos.Shared.Base.EstadoProceso> UpdateFACE_Tags()
        {
            var estado = new Modelos.Shared.Base.EstadoProceso();
            using (var dpCx = Cx.Clone(Context))
            {
                var grupos =
                    await Funcs.GetGroupsByTag(FACEIncoterms.FaceElemento, dpCx);

                foreach (var grupo in grupos)
                {
                    estado.JoinSimple
                    (
                        await UpdateFACE_Tags(grupo)
                    );
                }

            }
            return estado;
        }

        /// <summary>
        /// Load and parse run outside any try, so a missing or malformed file throws to the caller.
        /// Later per-code errors and the cleanup error are recorded in the result instead.
        /// </summary>
        public async Task<EvvaRex.Modelos.Shared.Base.EstadoProceso> UpdateFACE_Tags(EvvaRex_GrupoTag grupo)
        {
            var estado = new Modelos.Shared.Base.EstadoProceso();
            var tablePath = Path.Combine(TablesPath, grupo.ReferenceTable);
            var tbl = XDocument.Load(tablePath);
            var elements = tbl.Root.Element("SimpleCodeList").Elements("Row").ToList();
            var elementos = new List<ListElement>();
            foreach (var element in elements)
            {
                elementos.Add(GetListElement(element));
            }

            using (var dpCx = Cx.Default())
            {
                var cmd =
                    $@"select max(Idtag) 
                       from EvvaRex_tags
                       where IdTag < 100000000 ";
                // Read once; each insert takes the next id below the migrated range. For example,
                // with a max of 5230 and two missing codes, the new tags get 5231 and 5232.
                var maxTag = (await dpCx.QueryAsync<int>(cmd)).First();

                //recorrer en orden descendente por codigo
                foreach (var element in elementos.OrderByDescending(o => o.Code).ToList())
                {
                    // Each code has its own try, so one failing row is logged and the remaining
                    // codes are still processed.
                    try
                    {
                        cmd =
                            $@"select *
                            from EvvaRex_Tags
                            where IdGrupoTag = @IdGrupoTag
                                and Codigo = @Codigo ";
                        // The tag is matched by group and code; if duplicates exist, the first row
                        // returned is the one updated.
                        var tag =
                            (await dpCx.QueryAsync<EvvaRex_Tags>
                              (
                                  cmd,
                                  new
                                  {
                                      IdGrupoTag = grupo.IdGrupoTag,
                                      Codigo = element.Code
                                  }
                              )
                            ).FirstOrDefault();

                        if (tag == null)
                        {
                            maxTag++;
                            tag = tag ?? new EvvaRex_Tags
                            {
                                IdGrupoTag = grupo.IdGrupoTag,
                                IdTag = maxTag,
                                Codigo = element.Code,
                                NombreTag = element.Name,
                                Descripcion = element.Description
                            };

                            await dpCx.InsertAsync(tag);
                        }
                        else
                        {
                            tag.NombreTag = element.Name;
                            tag.Descripcion = element.Description;
                            tag.Codigo = element.Code;
                            // Only NombreTag, Descripcion and Codigo are written; other columns
                            // such as Color or Asset keep their stored values.
                            await dpCx.UpdateAsync(tag,
                                tag.GetMemberNames(
                                    p => new
                                    {
                                        p.NombreTag,
                                        p.Descripcion,
                                        p.Codigo
                                    }
                                    )
                            );
                        }

                    }
                    catch (Exception ex)
                    {
                        estado.AddInconsistencia("", $"Error procesando {element.Code.Trim()} de {grupo.NombreGrupoTag.Trim()} ", ex);
                    }
                }

                //Revisar tags que no estén en la lista (eliminar si les sobra)
                try
                {
                    cmd =
                        $@"select *
                            from EvvaRex_Tags
                            where IdGrupoTag = @IdGrupoTag ";
                    // Reloads the group after the upserts, so tags inserted above are included and
                    // match their codes.
                    var tags = (await dpCx.QueryAsync<EvvaRex_Tags>(cmd,
                        new
                        {
                            IdGrupoTag = grupo.IdGrupoTag
                        })).ToList();
                    foreach (var tag in tags.ToList())
                    {

                        // Codes are compared by exact, case-sensitive string equality against the
                        // trimmed codes read from the file.
                        var encontrado = elementos.Where(x => x.Code == tag.Codigo).FirstOrDefault();
                        if
                        (
                            encontrado == null &&
                            tag.IdTag != 147
                        ) //Caso especial: se dejó el tag de crédito con soporte firmado, que aún está vigente. Raro, pero es cierto.
                        {
                            // The whole loop sits inside one try, so a failed delete stops the
                            // remaining deletions and records a single inconsistency.
                            await dpCx.DeleteAsync(tag);
                        }

                    }

                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia("", "", ex);
                }

            }


            return estado;
        }

        /// <summary>
        /// One Row of the code list, holding the code, name and description read from that row.
        /// </summary>
        class ListElement
        {
            public string Code { get; set; }
            public string Name { get; set; }
            public string Description { get; set; }
        }

        /// <summary>
        /// Each child of the Row is classified by the value of its first attribute. Values "code",
        /// "name" and "description" fill the matching property with the child's trimmed text; any
        /// other value is ignored, and missing fields stay null. For example, a child whose first
        /// attribute is "name" and whose text is " Foo " sets Name to "Foo".
        /// </summary>
        private ListElement GetListElement(XElement element)
        {
            var elem = new ListElement();
            var rowItems = element.Elements();
            foreach (var item in rowItems)
            {
                var value = item.FirstAttribute.Value;
                switch (value)
                {
                    case "code":
                        elem.Code = item.FirstAttribute.Parent.Value.Trim();
                        break;
                    case "name":
                        elem.Name = item.FirstAttribute.Parent.Value.Trim();
                        break;
                    case "description":
                        elem.Description = item.FirstAttribute.Parent.Value.Trim();
                        break;
                }

            }
            return elem;
        }

    }
}
