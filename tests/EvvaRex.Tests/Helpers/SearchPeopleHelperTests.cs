/*
 * Checks that one SearchPeopleHelper, used for a second search with a different first word, still
 * finds people for it. An EvvaRexEntities subclass serves the people view from a fixed two-name
 * list.
 */
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Xunit;

namespace EvvaRex.Tests.Helpers
{
    public class SearchPeopleHelperTests
    {
        /// <summary>
        /// Backs the DbSet with a list through explicit IQueryable members, so LINQ over it runs in
        /// memory. Each key fills both the search key and the name.
        /// </summary>
        class PeopleSet : DbSet<Merlin_vw_TercerosInfoBasica>, IQueryable<Merlin_vw_TercerosInfoBasica>
        {
            readonly IQueryable<Merlin_vw_TercerosInfoBasica> q;
            public PeopleSet(params string[] keys) => q = keys.Select(k => new Merlin_vw_TercerosInfoBasica { StrSearchKey = k, StrNombreUsuario = k }).ToList().AsQueryable();
            Type IQueryable.ElementType => q.ElementType;
            Expression IQueryable.Expression => q.Expression;
            IQueryProvider IQueryable.Provider => q.Provider;
            IEnumerator<Merlin_vw_TercerosInfoBasica> IEnumerable<Merlin_vw_TercerosInfoBasica>.GetEnumerator() => q.GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => q.GetEnumerator();
        }

        class PeopleDb : EvvaRexEntities
        {
            public PeopleDb() : base("Data Source=none;Initial Catalog=none") { }
            /// <summary>
            /// Each read builds a new set with the same two people, and assignments are ignored.
            /// </summary>
            public override DbSet<Merlin_vw_TercerosInfoBasica> Merlin_vw_TercerosInfoBasica { get => new PeopleSet("JUAN PEREZ", "PEDRO GOMEZ"); set { } }
        }

        [Fact]
        public void SecondSearchWithAnotherFirstWord_FindsItsPeople()
        {
            using var db = new PeopleDb();
            var helper = new SearchPeopleHelper();
            // "juan p" matches only JUAN PEREZ; the same helper must then return PEDRO GOMEZ for
            // "pedro g".
            Assert.Single(helper.SearchPeople(db, "juan p"));
            Assert.Equal("PEDRO GOMEZ", Assert.Single(helper.SearchPeople(db, "pedro g")).StrNombreUsuario);
        }
    }
}
