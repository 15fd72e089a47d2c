/*
 * Tests the search helpers: the SQL predicate built for a key value, the defaults and select list
 * of a new search, the hooks run on filter and selection changes, and the extra WHERE text each
 * specialised search writes for its filter. The specialised searches are made by SinConstructor,
 * so their database-reading constructors never run, and only the Procesar methods set
 * WhereAdicional.
 */
using System;
using System.Runtime.CompilerServices;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.SearchHelper;
using Xunit;
using TipoBodega = EvvaRex.Modelos.Shared.Enums.TipoBodega;

namespace EvvaRex.Tests.Search
{
    /// <summary>
    /// The searches' constructors read a sample row from SQL Server; the filter text they build is
    /// tested on instances made without them.
    /// </summary>
    public class BusquedasTests
    {
        /// <summary>
        /// GetUninitializedObject skips every constructor and field initialiser, leaving all fields
        /// null or zero. Only members that need no constructor state can be exercised on the
        /// result.
        /// </summary>
        private static T SinConstructor<T>() => (T)RuntimeHelpers.GetUninitializedObject(typeof(T));

        [Fact]
        public void The_key_predicate_quotes_strings_and_writes_numbers_bare()
        {
            var b = new BusquedaDummie { KeyField = "StrCodigoGeo" };
            // A string is wrapped in single quotes with each inner quote doubled, so O'x becomes
            // 'O''x'.
            Assert.Equal("StrCodigoGeo='O''x'", b.ConstruirPredicado("O'x"));
            b.KeyField = "IntIdBodega";
            Assert.Equal("IntIdBodega=5", b.ConstruirPredicado(5));
            // int and short values are written bare, while a long is refused with
            // InvalidCastException rather than converted.
            Assert.Equal("IntIdBodega=7", b.ConstruirPredicado((short)7));
            Assert.Throws<InvalidCastException>(() => b.ConstruirPredicado(5L));
        }

        [Fact]
        public void A_new_search_has_its_defaults_and_refuses_adding()
        {
            var b = new BusquedaDummie { SearchField = "StrNombre", KeyField = "IntIdArchivo", SearchClass = new Merlin_INV_Bodegas() };
            // A new search defaults to 15 rows, 5 characters typed before searching starts, no
            // extra filter and "*" as the select list.
            Assert.Equal(15, b.TopN);
            Assert.Equal(5, b.MinLengtToStart);
            Assert.Equal(string.Empty, b.WhereAdicional);
            Assert.Equal("*", b.Select);
            // BuildSelect replaces "*" with the search field and then the key field.
            b.BuildSelect();
            Assert.Equal("StrNombre,IntIdArchivo", b.Select);
            Assert.Throws<EvvaRexException>(() => b.AddNew("x"));
        }

        [Fact]
        public void Filter_and_selection_changes_run_their_hooks_once()
        {
            var b = new BusquedaDummie();
            int limpiar = 0, seleccion = 0;
            // The hook assigns Filtro again; the test expects it to run once and leave "ABC".
            b.TransformarFiltro = () => b.Filtro = b.Filtro.ToUpper();
            b.LimpiarFiltro = () => limpiar++;
            b.SelectedItemChanged += (s, e) => seleccion++;
            b.Filtro = "abc";
            Assert.Equal("ABC", b.Filtro);
            // A non-null selection raises SelectedItemChanged, bringing seleccion to 1, and does
            // not clear the filter.
            b.SelectedItem = "x";
            Assert.Equal(0, limpiar);
            // Setting null runs LimpiarFiltro but, while FireWhenNull is false, does not raise
            // SelectedItemChanged.
            b.SelectedItem = null;
            Assert.Equal(1, limpiar);
            Assert.Equal(1, seleccion);
            b.FireWhenNull = true;
            // Once FireWhenNull is set, a null selection raises the event as well.
            b.SelectedItem = null;
            Assert.Equal(2, seleccion);
        }

        [Fact]
        public void Warehouse_search_filters_by_type_unless_all_types()
        {
            var b = SinConstructor<BusquedaBodega>();
            b.ProcesarTipoBodega(TipoBodega.MateriasPrimas);
            // The expected text keeps its trailing space, so it must match exactly.
            Assert.Equal("IntIdTipoBodega = 3 ", b.WhereAdicional);
            b.ProcesarTipoBodega(TipoBodega.TodosLosTipos);
            Assert.Equal(string.Empty, b.WhereAdicional);
        }

        [Fact]
        public void Document_and_document_type_searches_filter_by_module()
        {
            var d = SinConstructor<BusqDocumento>();
            d.ProcesarModulo(Modules.Ventas);
            Assert.Equal(" IntIdModulo = 1 ", d.WhereAdicional);
            d.ProcesarModulo(Modules.Todos);
            Assert.Equal(string.Empty, d.WhereAdicional);

            var t = SinConstructor<BusquedaTiposDocumentos>();
            t.ProcesarModulo(Modules.ReciboDeCaja);
            // The two module searches write different text: documents filter on IntIdModulo only,
            // while document types also accept rows whose IntIdmodulo is null.
            Assert.Equal(" (IntIdmodulo = 4 or  IntIdmodulo is null) ", t.WhereAdicional);
        }

        [Fact]
        public void Price_list_search_filters_by_list_type()
        {
            var b = SinConstructor<BusquedaListaPrecios>();
            b.ProcesarTipoLista(TiposListaPrecios.Compras);
            Assert.Equal("IntIdTipoLista=2", b.WhereAdicional);
            b.ProcesarTipoLista(TiposListaPrecios.Ninguna);
            Assert.Equal(string.Empty, b.WhereAdicional);
        }

        [Fact]
        public void Tag_search_filters_by_group_meta_tag_or_entity_table()
        {
            var b = SinConstructor<BusquedaTags>();
            // NoDefinido adds no group filter.
            b.ProcesarGrupoTag(EvvaRexTagsGroups.NoDefinido);
            Assert.Equal(string.Empty, b.WhereAdicional);
            b.ProcesarObjectName("Merlin_'x");
            // The quote in the object name is doubled inside the subquery, as in key predicates.
            Assert.EndsWith("where Tabla = 'Merlin_''x'))", b.WhereAdicional);
            Assert.StartsWith("IdGrupoTag in ( select Grupo", b.WhereAdicional);
        }

        [Fact]
        public void Third_party_search_filters_by_role_and_refuses_an_unknown_one()
        {
            var b = SinConstructor<BusquedaTerceros>();
            Assert.Equal("BitCliente = 1", b.ProcearRol(RolDelTercero.Cliente));
            // An undefined role is refused with EvvaRexException rather than producing an empty
            // filter.
            Assert.Throws<EvvaRexException>(() => b.ProcearRol(RolDelTercero.RolNoDefinido));
        }
    }
}
