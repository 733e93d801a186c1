/*
 * Entity for one user row: Name, Family and the State_ID of its state, whose tbl_State row EF can
 * lazy-load through the virtual navigation property.
 */
namespace test.Models.DomainModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tbl_user
    {

        public int ID { get; set; }
        public string Name { get; set; }
        public string Family { get; set; }
        public int State_ID { get; set; }

        public virtual tbl_State tbl_State { get; set; }
    }
}
