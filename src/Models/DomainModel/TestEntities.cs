/*
 * EF context over the state and user tables, using the connection string named TestEntities in the
 * config file.
 */
namespace test.Models.DomainModel
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.ComponentModel.DataAnnotations.Schema;

    public class TestEntities : DbContext
    {
        public TestEntities()
            : base("name=TestEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Code First model building is refused, so the connection string must supply the model
            // metadata.
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<tbl_State> tbl_State { get; set; }
        public virtual DbSet<tbl_user> tbl_user { get; set; }
    }
}
