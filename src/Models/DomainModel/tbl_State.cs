namespace test.Models.DomainModel
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tbl_State
    {
        public int State_ID { get; set; }
        public string State_Name { get; set; }

        /// <summary>
        /// Virtual so Entity Framework can lazy-load the users of this state through a proxy.
        /// </summary>
        public virtual ICollection<tbl_user> tbl_user { get; set; }
    }
}
