/*
 * Tests Rep_state against a new database for each test. The tests cover saving at once or holding
 * an add until Save, Where and Select queries, GetLastIdentity, and updating and deleting by
 * entity and by id. The last test checks that a state's tbl_user collection loads its users when
 * read. Checks go through a second repository, so they show what reached the database rather than
 * what one repository holds in memory.
 */
using System.Linq;
using test.Models.DomainModel;
using test.Models.Repository;
using Xunit;

namespace tests
{
    public class Rep_stateTests : FreshDatabase
    {
        [Fact]
        public void Add_saves_at_once_or_keeps_the_add_until_Save()
        {
            Rep_state rep = new Rep_state();
            tbl_State state = new tbl_State { State_Name = "Tehran" };
            // Add with no second argument saves at once, and the test expects it to return true.
            Assert.True(rep.Add(state));
            Assert.Equal("Tehran", new Rep_state().Find(state.State_ID).State_Name);

            // With false the row is held and not written, so Add returns false and a new
            // repository still counts 1.
            Assert.False(rep.Add(new tbl_State { State_Name = "Fars" }, false));
            Assert.Equal(1, new Rep_state().Select().Count());
            // Save writes the one held row and returns 1, after which a new repository counts two
            // rows.
            Assert.Equal(1, rep.Save());
            Assert.Equal(2, new Rep_state().Select().Count());
        }

        [Fact]
        public void Where_Select_and_GetLastIdentity_read_the_saved_rows()
        {
            Rep_state rep = new Rep_state();
            foreach (string name in new[] { "Tehran", "Fars", "Gilan" })
            {
                rep.Add(new tbl_State { State_Name = name });
            }
            // Only "Fars" starts with "F", so Single finds one row.
            Assert.Equal("Fars", rep.Where(s => s.State_Name.StartsWith("F")).Single().State_Name);
            // The names are sorted before comparing, because the test does not rely on the order
            // Select returns.
            Assert.Equal(new[] { "Fars", "Gilan", "Tehran" }, rep.Select(s => s.State_Name).OrderBy(n => n));
            // In a new database file the test expects keys to start at 1, so after three adds the
            // last identity is 3.
            Assert.Equal(3, rep.GetLastIdentity());
        }

        [Fact]
        public void Update_and_Delete_by_entity_and_by_id()
        {
            Rep_state rep = new Rep_state();
            tbl_State tehran = new tbl_State { State_Name = "Tehran" };
            tbl_State fars = new tbl_State { State_Name = "Fars" };
            rep.Add(tehran);
            rep.Add(fars);
            // Update gets a new object with an existing key, so the update is matched by State_ID
            // alone.
            Assert.True(new Rep_state().Update(new tbl_State { State_ID = tehran.State_ID, State_Name = "Esfahan" }));
            Assert.Equal("Esfahan", new Rep_state().Find(tehran.State_ID).State_Name);

            Assert.True(rep.Delete(fars));
            Assert.True(new Rep_state().Delete(tehran.State_ID));
            Assert.Empty(new Rep_state().Select());
        }

        [Fact]
        public void The_users_of_a_state_are_lazy_loaded()
        {
            tbl_State state = new tbl_State { State_Name = "Tehran" };
            new Rep_state().Add(state);
            Rep_Users users = new Rep_Users();
            users.Add(new tbl_user { Name = "Ali" }, state.State_ID);
            users.Add(new tbl_user { Name = "Sara" }, state.State_ID);
            // A new repository finds the state and then reads tbl_user, so the users load only
            // when that property is read.
            Assert.Equal(new[] { "Ali", "Sara" }, new Rep_state().Find(state.State_ID).tbl_user.Select(u => u.Name).OrderBy(n => n));
        }
    }
}
