using System.Net;
using Xunit;

namespace MarriageHall.Tests
{
    public class PublicPagesTests
    {
        [Fact]
        public void GalleryShowsTheSeededImages()
        {
            string html = new Site().Get("/Home/gallery").Html;
            Assert.Contains("<img src=\"/images/gallery/gallery1.png\"", html);
            Assert.Contains("<img src=\"/images/gallery/gallery3.png\"", html);
        }

        [Theory]
        [InlineData("Packages")]
        [InlineData("Admin")]
        public void PackageIsAddedToThePriceTableAndUpdated(string controller)
        {
            string name = Site.Unique("Gold");
            Assert.Equal("/Admin/login", new Site().Post("/" + controller + "/Add_Now", "name", name, "Price", "1").Path);
            Assert.Equal("/Admin/login", new Site().Post("/" + controller + "/Update_Now/1", "name", name, "Price", "1").Path);
            var site = new Site().LogIn();
            site.Post("/" + controller + "/Add_Now", "name", name, "Price", "900", "Hall", "Main", "Stage", "Flowers", "Dish", "Rice", "Band", "Drums", "Salad", "Green", "Room", "Yes");
            Assert.Contains("<td>" + name + "</td><td>900</td><td>Main</td><td>Flowers</td><td>Rice</td><td>Drums</td><td>Green</td><td>Yes</td>", site.Get("/" + controller + "/price_table").Html);

            int id = Site.IdAfter(site.Post("/" + controller + "/Update_Check", "name", name).Html, "", "Update_Now");
            var updated = site.Post("/" + controller + "/Update_Now/" + id, "name", name + "x", "Price", "950", "Hall", "Side", "Stage", "Lights", "Dish", "Fish", "Band", "Flute", "Salad", "Fruit", "Room", "No");
            Assert.Equal("/" + controller + "/price_table", updated.Path);
            Assert.Contains("<td>" + name + "x</td><td>950</td><td>Side</td><td>Lights</td><td>Fish</td><td>Flute</td><td>Fruit</td><td>No</td>", updated.Html);
        }

        [Fact]
        public void UpdatedContactDetailsShowOnTheContactPage()
        {
            var site = new Site();
            string phone = Site.Unique("Phone");
            Assert.Equal("/Admin/login", site.Post("/Contact/Update_Contact_Now/1", "Add", "Nowhere", "Phone", phone, "Email", "x@venue.example").Path);
            Assert.DoesNotContain(phone, site.Get("/Contact/Contact").Html);
            site.LogIn().Post("/Contact/Update_Contact_Now/1", "Add", "Lake Road 7", "Phone", phone, "Email", "hall@venue.example");

            string html = site.Get("/Contact/Contact").Html;
            Assert.Contains("<p>Lake Road 7</p>", html);
            Assert.Contains("<p>" + phone + "</p>", html);
            Assert.Contains("<p>hall@venue.example</p>", html);
        }

        [Fact]
        public void PlainPagesAndTheBookingPageAnswerWithTheirHeading()
        {
            var site = new Site();
            string[] pages =
            {
                "Home/About", "Home/Contact", "Home/alerts", "Home/columns", "Home/elements", "Home/events", "Home/posts",
                "Home/price_table", "Home/room_detail", "Home/room_2", "Home/rooms", "Home/single_post", "Home/staff_boxes",
                "Home/staff", "Home/timeline", "Home/typography", "Home/register", "Home/Developer"
            };
            foreach (string page in pages)
            {
                var answer = site.Get("/" + page);
                Assert.Equal(HttpStatusCode.OK, answer.Status);
                Assert.Contains("<h2>" + page.Substring(5) + "</h2>", answer.Html);
            }
            foreach (string controller in new[] { "Admin", "Booking", "Contact", "Packages" })
            {
                Assert.Contains("<h2>" + controller + "</h2>", site.Get("/" + controller + "/Index").Html);
            }
            Assert.Contains("<h2>Delete</h2>", site.Get("/Packages/Delete").Html);
            string booking = site.Get("/Booking/booking").Html;
            Assert.Contains("<div id=\"booking-confirmation\">", booking);
            Assert.Contains("action=\"/Booking/Add_Booking_user\"", booking);
        }
    }
}
