/*
 * Finds the session user. One key names the session slot, Cast turns any value that is not a User
 * (null included) into null, and SessionPersister reads that slot for the current request, so it
 * fails outside a request.
 */
using System.Web;

namespace DrasaVex.Filters
{
    /// <summary>
    /// Oturum açan kullanıcı Login_Check tarafından Session["User"] içinde tutulur.
    /// </summary>
    public static class AlvetraVariables
    {
        public const string ActiveUser = "User";
    }

    public static class Cast
    {
        public static Models.User User(object sessionvalue)
        {
            return sessionvalue as Models.User;
        }
    }

    public static class SessionPersister
    {
        public static Models.User User
        {
            get { return Cast.User(HttpContext.Current.Session[AlvetraVariables.ActiveUser]); }
        }
    }
}
