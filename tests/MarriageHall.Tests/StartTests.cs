using System.Net;
using Xunit;

namespace MarriageHall.Tests
{
    public class StartTests
    {
        [Fact]
        public void HomePageShowsAHallAddedThroughTheSiteBesideTheSliderImages()
        {
            var site = new Site().LogIn();
            string name = Site.Unique("Hall");
            site.Post("/AdminMenu/Create", "Name", name, "Desc", "Garden hall", "Price", "500", "Image", "/images/rooms/thumb/hall.png");

            var home = site.Get("/");
            Assert.Equal(HttpStatusCode.OK, home.Status);
            Assert.Contains("<h3>" + name + "</h3>", home.Html);
            Assert.Contains("<img src=\"/images/slider/slider1.png\"", home.Html);
        }

        [Fact]
        public void WebApiRouteIsRegistered()
        {
            var api = new Site().Get("/api/anything");
            Assert.Equal(HttpStatusCode.NotFound, api.Status);
            Assert.Contains("No type was found that matches the controller named 'anything'.", api.Html);
        }
    }
}
