/*
 * A generic repository that reads entities of type T from one DbSet of an EvvaRexEntities context,
 * either through a filtered, optionally ordered query or by primary key.
 */
using EvvaRex.Modelos.Transaccional;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace EvvaRex.Modelos.DataRepository
{
    public class GenericReporitory<T> : IEvvaRexRepositoryBasic<T> where T : class
    {
        internal EvvaRexEntities context;
        internal DbSet<T> dbSet;
        /// <summary>
        /// Binds to Credentials.Db instead of a context supplied by the caller.
        /// </summary>
        public GenericReporitory()
        {
            this.context = Credentials.Db;
            this.dbSet = context.Set<T>();
        }

        public GenericReporitory(EvvaRexEntities Context)
        {
            this.context = Context;
            this.dbSet = context.Set<T>();
        }

        public IEnumerable<T> Get(
            Expression<Func<T, bool>> filter = null,
            Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null,
            string includeProperties = "")
        {
            IQueryable<T> query = dbSet;

            // The filter is added to the query before ordering. ToList then runs the query at
            // once, so callers get a materialized list, not a deferred query.
            if (filter != null)
            {
                query = query.Where(filter);
            }
            if (orderBy != null)
            {
                return orderBy(query).ToList();
            }
            else
            {
                return query.ToList();
            }
        }
        public T GetByID(object id)
        {
            return dbSet.Find(id);
        }

        /// <summary>
        /// Looks up the key in the given context's set, ignoring the repository's own context and
        /// dbSet fields.
        /// </summary>
        public T GetByID(object id, EvvaRexEntities Context)
        {
            DbSet<T> dbSet = Context.Set<T>();
            return dbSet.Find(id);
        }
    }
}
