/*
 * Starts the site with bash running start.sh and waits until the home page answers. It then
 * follows the link to the Add_User form and checks the form's fields. It points this process at
 * the site's own database, adds a state, and posts the form twice: once with that state's id and
 * once with the next id. The test expects only the first post to store a user. It removes what it
 * added, then stops the site.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using test.Models.DomainModel;
using test.Models.Repository;
using Xunit;

namespace tests
{
    /// <summary>
    /// Runs the README's start command and uses the site over HTTP as a browser would.
    /// </summary>
    public class SiteTests
    {
        [Fact]
        public void The_home_page_leads_to_the_form_that_adds_a_user_to_an_existing_state()
        {
            // Goes four folders up from the test binaries to the folder that holds start.sh and
            // src.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            // With UseShellExecute false, bash is started directly as a child process, so its Id
            // can later be passed to kill.
            Process site = Process.Start(new ProcessStartInfo("bash", Path.Combine(root, "start.sh")) { UseShellExecute = false });
            try
            {
                WebClient browser = new WebClient { BaseAddress = "http://127.0.0.1:8080" };
                string home = null;
                // The start builds the site, and the first request compiles the views.
                for (int i = 0; home == null && i < 180; i++)
                {
                    try
                    {
                        // A refused connection or an error status throws WebException. After 180
                        // tries of one second each, home stays null and the assertion below fails.
                        home = browser.DownloadString("/");
                    }
                    catch (WebException)
                    {
                        Thread.Sleep(1000);
                    }
                }
                Assert.Contains("href=\"/Home/Add_User\"", home);
                string form = browser.DownloadString("/Home/Add_User");
                // The form inputs must be named after the entity's properties so a post can bind
                // to them.
                Assert.All(new[] { "Name", "Family", "State_ID" }, input => Assert.Contains("name=\"" + input + "\"", form));

                // The repositories in this process then use the same App_Data folder as the
                // running site, so the site sees the state added below.
                AppDomain.CurrentDomain.SetData("DataDirectory", Path.Combine(root, "src", "App_Data"));
                tbl_State state = new tbl_State { State_Name = "Site test" };
                new Rep_state().Add(state);
                // The Guid prefix keeps this run's names apart from other rows, so the Where below
                // finds only users posted here.
                string name = Guid.NewGuid().ToString();
                foreach (int State_ID in new[] { state.State_ID, state.State_ID + 1 })
                {
                    NameValueCollection post = new NameValueCollection { { "Name", name + State_ID }, { "Family", "Rezaei" }, { "State_ID", State_ID.ToString() } };
                    // Both posts, with a valid or an unknown state id, must answer with a page
                    // that still holds the form.
                    Assert.Contains("name=\"State_ID\"", Encoding.UTF8.GetString(browser.UploadValues("/Home/Add_User", post)));
                }
                // Single fails if the post with the unknown state id also stored a user.
                tbl_user user = new Rep_Users().Where(u => u.Name.StartsWith(name)).Single();
                Assert.Equal(name + state.State_ID, user.Name);
                Assert.Equal(state.State_ID, user.State_ID);
                // The user is deleted before its state.
                new Rep_Users().Delete(user.ID);
                new Rep_state().Delete(state.State_ID);
            }
            finally
            {
                // Stops the bash process started above and waits for kill to finish, then waits
                // for the site process to exit.
                Process.Start("kill", site.Id.ToString()).WaitForExit();
                site.WaitForExit();
            }
        }
    }
}
