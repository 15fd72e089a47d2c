using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace EvvaRex.Modelos.DataRepository
{
    /// <summary>
    /// Reading an entity set: filtered and ordered, or by key.
    /// </summary>
    public interface IEvvaRexRepositoryBasic<T> where T : class
    {
        IEnumerable<T> Get(Expression<Func<T, bool>> filter = null, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null, string includeProperties = "");

        T GetByID(object id);
    }
}
