/*
 * Runs AreItemsTagedByGroup against an in-memory SQLite database holding two Impuestos-group tags
 * on item 5. The check must report exactly one inconsistency, naming the item, the tag count and
 * the group.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.BussinessObjects;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;
using Microsoft.Data.Sqlite;
using Xunit;

namespace EvvaRex.Tests.Etiquetas
{
    public class EtiquetasPorGrupoTests
    {
        [Fact]
        public async Task An_item_with_two_tags_of_a_unique_group_is_reported_as_carrying_several()
        {
            // A named shared-cache memory database lasts while cx stays open, so the new
            // connections opened through the swapped CloneOrDefault see the same tables.
            using var cx = new SqliteConnection("Data Source=etiquetasPorGrupo;Mode=Memory;Cache=Shared");
            cx.Open();
            cx.Execute("create table EvvaRex_Tags (IdTag int, IdGrupoTag int); create table EvvaRex_Tags_EntidadesEtiquetadas (IdTag int, IdEntidad int, IdTipoEntidad int);" +
                       "insert into EvvaRex_Tags values (1, @g), (2, @g); insert into EvvaRex_Tags_EntidadesEtiquetadas values (1, 5, 1), (2, 5, 1);", new { g = (int)EvvaRexTagsGroups.Impuestos });
            var cloneOrDefault = Cx.CloneOrDefault;
            Cx.CloneOrDefault = _ => new DapperContext(new SqliteConnection(cx.ConnectionString));
            try
            {
                var estado = await Funcs.AreItemsTagedByGroup(new List<decimal> { 5m }, EvvaRexTagsGroups.Impuestos, true, null);

                // Item 5, count 2 and the group are formatted into the error description.
                Assert.Equal(string.Format(Errors.TAGS_ItemVariasEtiquetasDeGrupo.Descripcion, 5m, 2m, EvvaRexTagsGroups.Impuestos), estado.ListaInconsistencias.Single().Descripcion);
            }
            finally { Cx.CloneOrDefault = cloneOrDefault; }
        }
    }
}
