/*
 * Constants and helpers that repeat the session key and user cast from the Filters namespace, plus
 * the app-relative folder for staff photos.
 */
namespace DrasaVex.Helper
{
    public static class AppStrings
    {
        public const string CONTROLLER = "controller";
        public const string USER = Filters.AlvetraVariables.ActiveUser;
    }

    public static class GlobalOptions
    {
        public const string PersonelImagesPath = "~/Content/Upload/personel/";
    }

    public class Config
    {
        /// <summary>
        /// One shared instance; KullaniciOturum returns AlvetraVariables.ActiveUser.
        /// </summary>
        public static readonly Config Current = new Config();

        public string KullaniciOturum
        {
            get { return Filters.AlvetraVariables.ActiveUser; }
        }
    }

    public static class SessionHelper
    {
        public static Models.User KullaniciGetir(object sessionvalue)
        {
            return Filters.Cast.User(sessionvalue);
        }
    }
}
