/*
 * Checks sign-in: the login form, redirects for anonymous and wrong-password requests, a 404 for
 * non-AJAX posts to AJAX actions, and that logout ends the admin session.
 */
using System.Net;
using Xunit;

namespace DrasaVex.Tests
{
    [Collection("site")]
    public class SignInTests
    {
        [Fact]
        public void Login_page_renders_the_sign_in_form()
        {
            var page = new Browser().Page("Admin/Login");
            Assert.Contains("action=\"/Admin/Login_Check\"", page);
            Assert.Contains("name=\"password\"", page);
        }

        [Fact]
        public void Admin_page_without_sign_in_is_sent_to_login()
        {
            // Browser follows no redirects, so the 302 and its Location can be checked directly.
            var r = new Browser().Get("Admin/Users");
            Assert.Equal(HttpStatusCode.Found, r.StatusCode);
            Assert.EndsWith("/Admin/Login", r.Headers.Location.OriginalString);
        }

        [Fact]
        public void Ajax_only_action_answers_a_plain_request_with_404()
        {
            // PostForm sends no X-Requested-With header, so even a signed-in admin gets 404 here.
            var r = Browser.Admin().PostForm("Admin/Whyus_delete", "whyusid", "1");
            Assert.Equal(HttpStatusCode.NotFound, r.StatusCode);
        }

        [Fact]
        public void Right_password_reaches_admin_index_and_logout_ends_the_session()
        {
            var b = Browser.Admin();
            Assert.Contains("(admin)", b.Page("Admin/Index"));
            b.Get("Admin/Logout");
            // After logout the same cookies no longer open the admin index, which redirects again.
            Assert.Equal(HttpStatusCode.Found, b.Get("Admin/Index").StatusCode);
        }

        [Fact]
        public void Wrong_password_goes_back_to_login()
        {
            var b = new Browser();
            var r = b.PostForm("Admin/Login_Check", "username", "admin", "password", "wrong");
            Assert.EndsWith("/Admin/Login", r.Headers.Location.OriginalString);
            Assert.Equal(HttpStatusCode.Found, b.Get("Admin/Index").StatusCode);
        }
    }
}
