/*
 * Entity Framework 6 context exposing the customer, endpoint and settings tables as DbSets, with
 * its connection string resolved by name from the application configuration.
 */
namespace EvvaRex.Soa.Models.Server
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public class EvvaRex_SOA_CustomersEntities : DbContext
    {
        public EvvaRex_SOA_CustomersEntities()
            : base("name=EvvaRex_SOA_CustomersEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here blocks Code First model building, so the mapping must come from a
            // designer-generated model.
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<EvvaRex_SoaSettings> EvvaRex_SoaSettings { get; set; }
        public virtual DbSet<EvvaRex_SoaCustomer> EvvaRex_SoaCustomer { get; set; }
        public virtual DbSet<EvvaRex_SoaEndPoints> EvvaRex_SoaEndPoints { get; set; }
    }
}
