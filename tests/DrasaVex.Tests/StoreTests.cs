/*
 * Tests the site's storage through its admin endpoints. Each test signs in with Browser.Admin,
 * writes records with Ajax posts and reads them back from list endpoints or rendered pages.
 * Records are found again by the names passed in. The tests share the "site" collection, so they
 * run against the same site.
 */
using System.Linq;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>The PostgreSQL stand-in under the site's own repositories.</summary>
    [Collection("site")]
    public class StoreTests
    {
        [Fact]
        public void Whyus_card_is_added_changed_deleted_and_read_back_in_order()
        {
            var b = Browser.Admin();
            string late = Make.Name("Soru"), early = Make.Name("Soru");
            // Whyusid 0 adds a new card; late gets the larger Order value even though it is added
            // first.
            Assert.True((bool)b.Ajax("Admin/Whyus_addupdate", "Whyusid", 0, "Question", late, "Answer", "ilk", "Order", 900002)["result"]);
            Assert.True((bool)b.Ajax("Admin/Whyus_addupdate", "Whyusid", 0, "Question", early, "Answer", "ikinci", "Order", 900001)["result"]);

            var cards = b.List("Admin/Get_whyuses").Select(w => (string)w["Question"]).ToList();
            // Passes only if the list is sorted by Order ascending: early (900001) must come
            // before late (900002).
            Assert.True(cards.IndexOf(early) >= 0 && cards.IndexOf(early) < cards.IndexOf(late));

            // Reads back the stored id of late, so the next call changes that card instead of
            // adding one.
            var id = (int)b.List("Admin/Get_whyuses").Single(w => (string)w["Question"] == late)["Whyusid"];
            Assert.True((bool)b.Ajax("Admin/Whyus_addupdate", "Whyusid", id, "Question", late, "Answer", "değişti", "Order", 900002)["result"]);
            Assert.Equal("değişti", b.List("Admin/Get_whyuses").Single(w => (int)w["Whyusid"] == id)["Answer"]);

            Assert.True((bool)b.Ajax("Admin/Whyus_delete", "whyusid", id)["result"]);
            Assert.DoesNotContain(b.List("Admin/Get_whyuses"), w => (int)w["Whyusid"] == id);
            // A second delete of an id that is already gone returns false.
            Assert.False((bool)b.Ajax("Admin/Whyus_delete", "whyusid", id)["result"]);
        }

        [Fact]
        public void Include_and_find_read_a_service_with_its_category()
        {
            var b = Browser.Admin();
            var category = Make.Name("Kategori");
            var service = Make.Name("Hizmet");
            // The category is created first, and its result is passed to Catalog.Service to link
            // the new service to it.
            var id = Catalog.Service(b, Catalog.Category(b, "Servicecategory", "Servicecategories", category), service);

            var row = Read.Row(b.Page("Admin/Services"), service);
            // The service's row on the Services page must show the category name, which shows the
            // read includes the category.
            Assert.Contains(category, row);
            Assert.Contains("value=\"" + service + "\"", b.Page("Admin/Servicedetail/" + id));
        }

        [Fact]
        public void A_restart_keeps_what_was_stored()
        {
            var b = Browser.Admin();
            var question = Make.Name("Kalıcı");
            b.Ajax("Admin/Whyus_addupdate", "Whyusid", 0, "Question", question, "Answer", "a", "Order", 1);
            new Site(); // serve/start.sh stops the running site before it starts it again
            // After the restart, a new admin session must still list the card added before it.
            Assert.Contains(Browser.Admin().List("Admin/Get_whyuses"), w => (string)w["Question"] == question);
        }
    }
}
