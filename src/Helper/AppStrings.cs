/*
 * Shared string constants: a route key name and the app-relative folder for staff images.
 */
namespace DrasaVex.Helper
{
    public static class AppStrings
    {
        public const string CONTROLLER = "controller";
    }

    public static class GlobalOptions
    {
        public const string PersonelImagesPath = "~/Content/Upload/personel/";
    }
}
