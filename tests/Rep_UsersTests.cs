/*
 * Tests Rep_Users against a new database for each test: xUnit builds a new instance per test, and
 * the FreshDatabase base constructor creates the database file before this class's constructor
 * adds one state. Each test therefore starts with one state named "Tehran" and no users. The tests
 * check adding with a state id, finding, updating, deleting by entity and by id, GetLastIdentity,
 * and the results for ids that do not exist.
 */
using test.Models.DomainModel;
using test.Models.Repository;
using Xunit;

namespace tests
{
    public class Rep_UsersTests : FreshDatabase
    {
        /// <summary>
        /// The tests read State_ID after the constructor's Add, so they expect Add to fill in the
        /// generated key.
        /// </summary>
        private readonly tbl_State state = new tbl_State { State_Name = "Tehran" };

        public Rep_UsersTests()
        {
            // The base constructor has already run, so this row goes into this test's own database
            // file.
            new Rep_state().Add(state);
        }

        [Fact]
        public void Add_gives_the_user_the_state_passed()
        {
            tbl_user user = new tbl_user { Name = "Ali", Family = "Rezaei" };
            // The test expects Add to set user.ID, which Find then uses from a second repository.
            Assert.True(new Rep_Users().Add(user, state.State_ID));
            Assert.Equal("Tehran", new Rep_Users().Find(user.ID).tbl_State.State_Name);
        }

        [Fact]
        public void Update_Delete_and_GetLastIdentity()
        {
            Rep_Users rep = new Rep_Users();
            // The users table is empty here, and the test expects 0 in that case.
            Assert.Equal(0, rep.GetLastIdentity());
            tbl_user ali = new tbl_user { Name = "Ali" };
            tbl_user sara = new tbl_user { Name = "Sara" };
            rep.Add(ali, state.State_ID);
            rep.Add(sara, state.State_ID);
            Assert.Equal(sara.ID, rep.GetLastIdentity());

            // The entity passed to Update is a new object that carries only an existing ID, not
            // the one that was added.
            Assert.True(new Rep_Users().Update(new tbl_user { ID = ali.ID, Name = "Reza", Family = "Karimi", State_ID = state.State_ID }));
            Assert.Equal("Karimi", new Rep_Users().Find(ali.ID).Family);
            Assert.True(rep.Delete(sara));
            Assert.True(new Rep_Users().Delete(ali.ID));
            Assert.Empty(new Rep_Users().Select());
        }

        [Fact]
        public void An_unknown_id_gives_null_from_Find_and_false_from_Delete()
        {
            // Only one state exists, so its id plus one matches no row.
            Assert.Null(new Rep_state().Find(state.State_ID + 1));
            Assert.False(new Rep_state().Delete(state.State_ID + 1));
            Assert.Null(new Rep_Users().Find(1));
            Assert.False(new Rep_Users().Delete(1));
        }

        [Fact]
        public void Add_with_an_unknown_state_returns_false_and_stores_nothing()
        {
            // The test expects false and no row when the state id matches no state.
            Assert.False(new Rep_Users().Add(new tbl_user { Name = "Ali" }, state.State_ID + 1));
            Assert.Empty(new Rep_Users().Select());
        }
    }
}
