using System;
using System.IO;
using test.Models.DomainModel;

namespace tests
{
    /// <summary>
    /// Gives each test of a class that derives from it a new database file made from the site's
    /// schema.
    /// </summary>
    public abstract class FreshDatabase
    {
        protected FreshDatabase()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
            using (TestEntities db = new TestEntities())
            {
                db.Database.ExecuteSqlCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
            }
        }
    }
}
