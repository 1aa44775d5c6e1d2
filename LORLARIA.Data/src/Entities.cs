/*
 * Entity Framework context bound to the pidevEntities connection string, for a model defined
 * outside code-first.
 */
namespace LORLARIA.Data
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class Entities : DbContext
    {
        public Entities()
            : base("name=pidevEntities")
        {
            // With both settings off, related data is not loaded on access.
            Configuration.LazyLoadingEnabled = false;
            Configuration.ProxyCreationEnabled = false;
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    }
}
