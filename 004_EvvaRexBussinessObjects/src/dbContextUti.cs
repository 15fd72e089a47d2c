/*
 * Discards pending changes in an Entity Framework context without going to the database. Added
 * entities are detached, and modified or deleted ones are set back to Unchanged.
 */
using EvvaRex.Modelos.Transaccional;
using System.Linq;

namespace EvvaRex.BussinessObjects
{
    public static class dbContextUti
    {
        public static void CancelChanges(EvvaRexEntities dbContext)
        {
            // The entries are materialized with ToList so the loop walks a fixed snapshot while
            // their states change.
            var changedEntries = dbContext.ChangeTracker
                    .Entries()
                    .Where(e => (e.State == System.Data.Entity.EntityState.Added)
                             || (e.State == System.Data.Entity.EntityState.Modified)
                             || (e.State == System.Data.Entity.EntityState.Deleted))
                    .ToList();
            foreach (var entry in changedEntries)
            {
                if (entry.State == System.Data.Entity.EntityState.Added)
                {
                    dbContext.Entry(entry.Entity).State = System.Data.Entity.EntityState.Detached;
                }
                else
                {
                    // Setting Unchanged keeps the entity's current in-memory values, so edits stay
                    // on the object, and a deleted entry is tracked again.
                    entry.State = System.Data.Entity.EntityState.Unchanged;
                }
            }
        }
    }
}
