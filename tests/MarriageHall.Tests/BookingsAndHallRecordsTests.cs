using System.Net;
using Xunit;

namespace MarriageHall.Tests
{
    public class BookingsAndHallRecordsTests
    {
        [Fact]
        public void BookingsNeedTheAdminLogin()
        {
            Assert.Equal("/Admin/login", new Site().Get("/Booking/View_booking").Path);
        }

        [Fact]
        public void BookingIsAddedEditedAndDeleted()
        {
            var site = new Site().LogIn();
            string name = Site.Unique("Sara");
            // Add_booking needs the login; the posted message is not stored.
            var added = site.Post("/Booking/Add_booking", "fname", name, "lname", "Khan", "email", "sara@mail.example", "phone", "0302", "city", "Lahore", "address", "Mall Road", "message", "Evening");
            Assert.Equal("/Booking/booking", added.Path);
            string list = site.Get("/Booking/View_booking").Html;
            Assert.Contains("<td>" + name + "</td><td>Khan</td><td>sara@mail.example</td><td>0302</td><td>Lahore</td><td>Mall Road</td>", list);

            // The id is read from the Edit_Booking link in the row that holds this name.
            int id = Site.IdAfter(list, name, "Edit_Booking");
            var edited = site.Post("/Booking/Edit_Booking_Now/" + id, "fname", name + "x", "lname", "Ali", "email", "ali@mail.example", "phone", "0303", "city", "Multan", "address", "Canal Road", "message", "");
            Assert.Equal("/Booking/View_booking", edited.Path);
            Assert.Contains("<td>" + name + "x</td><td>Ali</td><td>ali@mail.example</td><td>0303</td><td>Multan</td><td>Canal Road</td>", edited.Html);

            // Delete is POST only; a GET must be 404.
            Assert.Equal(HttpStatusCode.NotFound, site.Get("/Booking/Delete_Booking/" + id).Status);
            Assert.DoesNotContain(name, site.Post("/Booking/Delete_Booking/" + id).Html);
        }

        [Fact]
        public void HallRecordIsCreatedEditedAndDeleted()
        {
            var site = new Site().LogIn();
            string name = Site.Unique("Hall");
            var visitor = new Site();
            // A visitor without a session is redirected before anything is created.
            Assert.Equal("/Admin/login", visitor.Post("/AdminMenu/Create", "Name", name, "Desc", "Old", "Price", "100").Path);
            var created = site.Post("/AdminMenu/Create", "Name", name, "Desc", "Old", "Price", "100", "Image", "/images/rooms/thumb/hall.png");
            // On success the redirect goes to Index, whose URL drops the default action name.
            Assert.Equal("/AdminMenu", created.Path);
            int id = Site.IdAfter(created.Html, name, "Details");
            Assert.Contains("<p>Old</p>", site.Get("/AdminMenu/Details/" + id).Html);
            Assert.Equal("/Admin/login", visitor.Post("/AdminMenu/Edit/" + id, "Id", id.ToString(), "Name", name, "Desc", "Any", "Price", "1").Path);
            Assert.Equal("/Admin/login", visitor.Post("/AdminMenu/Delete/" + id).Path);

            site.Post("/AdminMenu/Edit/" + id, "Id", id.ToString(), "Name", name, "Desc", "New", "Price", "200", "Image", "/images/rooms/thumb/hall.png");
            Assert.Contains("<p>New</p>\n<p>200</p>", site.Get("/AdminMenu/Details/" + id).Html);

            Assert.DoesNotContain(name, site.Post("/AdminMenu/Delete/" + id).Html);
            // Once the row is gone, Find returns null and Details answers 404.
            Assert.Equal(HttpStatusCode.NotFound, site.Get("/AdminMenu/Details/" + id).Status);
        }

        [Fact]
        public void CreateWithAPriceThatIsNotANumberShowsTheFormAgain()
        {
            var site = new Site().LogIn();
            string name = Site.Unique("Hall");
            // "cheap" cannot bind to an int Price, so ModelState is invalid and the form returns
            // with the typed value.
            var answer = site.Post("/AdminMenu/Create", "Name", name, "Desc", "Any", "Price", "cheap", "Image", "");
            Assert.Equal("/AdminMenu/Create", answer.Path);
            Assert.Contains("value=\"cheap\"", answer.Html);
            // Nothing may be saved after a failed bind.
            Assert.DoesNotContain(name, site.Get("/AdminMenu/Index").Html);
        }
    }
}
