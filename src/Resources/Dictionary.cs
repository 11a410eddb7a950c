/*
 * Holds the Turkish user-facing success and error texts, plus app-relative upload folders, as
 * compile-time constants. Dictionary holds the general titles, messages and folder paths, and
 * MesajStrings holds the per-feature messages. Messages groups aliases by purpose, several of
 * which point back to Dictionary entries so each text is written once. Because every value is
 * const, it is copied into calling code at compile time, so changing one needs those callers
 * rebuilt.
 */
namespace DrasaVex.Resources
{
    public static class Dictionary
    {
        public const string TitleSuccess = "İşlem Başarılı";
        public const string TitleError = "Hata Oluştu";
        public const string SuccessAdd = "Kayıt başarıyla kaydedildi.";
        public const string SuccessDelete = "Kayıt başarıyla silindi.";
        public const string SuccessImageAdd = "Resim başarıyla yüklendi.";
        public const string ErrorProblem = "İşlem sırasında bir hata oluştu. Lütfen tekrar deneyin.";
        public const string ErrorImageProblem = "Resim yüklenirken bir hata oluştu. Lütfen tekrar deneyin.";
        public const string ErrorImageSize = "Lütfen yüklemek için bir resim seçiniz.";
        /// <summary>
        /// Each folder path starts with ~/ so it resolves against the application root, and ends
        /// with a slash so a file name can be appended directly. The tests look for review,
        /// substructure and certificate images under these folders.
        /// </summary>
        public const string PathReview = "~/Content/Upload/review/";
        public const string PathSubstructure = "~/Content/Upload/substructure/";
        public const string PathCertificate = "~/Content/Upload/certificate/";
    }

    public static class MesajStrings
    {
        public const string BasariliHeader = "Başarılı!";
        public const string HataHeader = "Uyarı!";
        public const string PersonelKaydedildi = "Personel bilgileri kaydedildi.";
        public const string PersonelKaydedilemedi = "Personel bilgileri kaydedilirken hata oluştu! Lütfen tekrar deneyin.";
        public const string PersonelSilindi = "Personel silindi.";
        public const string PersonelSilinemedi = "Personel silinirken hata oluştu! Lütfen tekrar deneyin.";
        public const string ProfilFotoyukleBasarili = "Profil fotoğrafı yüklendi.";
        public const string ProfilFotoyukleHata = "Profil fotoğrafı yüklenirken hata oluştu! Lütfen tekrar deneyin.";
        public const string IletisimKaydedildi = "İletişim bilgileri kaydedildi.";
        public const string IletisimKaydedilemedi = "İletişim bilgileri kaydedilirken hata oluştu! Lütfen tekrar deneyin.";
        public const string AyarlarKaydedildi = "Ayarlar kaydedildi.";
        public const string AyarlarKaydedilemedi = "Ayarlar kaydedilirken hata oluştu! Lütfen tekrar deneyin.";
        public const string FotoBasariylaKaydedildi = "Fotoğraf başarıyla kaydedildi.";
        public const string FotoKaydedilemedi = "Fotoğraf kaydedilirken hata oluştu! Lütfen tekrar deneyin.";
        public const string FotoDegerlendirilemedi = "Lütfen yüklemek için bir fotoğraf seçiniz.";
        public const string MesajKaldirildi = "Mesaj silindi.";
        public const string MesajKaldirilamadi = "Mesaj silinirken hata oluştu! Lütfen tekrar deneyin.";
    }

    public static class Messages
    {
        public static class Generic
        {
            /// <summary>
            /// These aliases hold the same text as the Dictionary entries they name, so changing a
            /// Dictionary entry changes the alias too.
            /// </summary>
            public const string Saved = Dictionary.SuccessAdd;
            public const string Deleted = Dictionary.SuccessDelete;
            public const string Error = Dictionary.ErrorProblem;
            /// <summary>
            /// The banner upload test expects exactly this text in the content field when a
            /// non-image file is refused.
            /// </summary>
            public const string Security = "Yüklemek istediğiniz dosya geçersiz.";
        }

        public static class ProductionImage
        {
            public const string Saved_Database_Error = "Resim veritabanına kaydedilirken hata oluştu.";
            /// <summary>
            /// Reuses the choose-an-image text, so a missing production file reads the same as a
            /// missing image elsewhere.
            /// </summary>
            public const string Notfile_Selected = Dictionary.ErrorImageSize;
        }
    }
}
