using System.IO;
using System.Linq;
using Xunit;

namespace MarriageHall.Tests
{
    public class MailTests
    {
        // The mail stand-in keeps each message as a file here (README).
        static string Received(string text)
        {
            return Directory.GetFiles("/var/mail/marriagehall/new").Select(File.ReadAllText).Single(m => m.Contains(text));
        }

        [Fact]
        public void ContactFormReachesTheOwner()
        {
            string name = Site.Unique("Visitor");
            var answer = new Site().Post("/Contact/Mail", "name-field", name, "email-field", "guest@mail.example", "phone-field", "0301 555", "message-field", "Is June free?");

            Assert.Equal("/Contact/Contact", answer.Path);
            string message = Received(name);
            Assert.Contains("Subject: User Contact", message);
            Assert.Contains("Name : " + name + "\n Email : guest@mail.example\n Phone : 0301 555\n Message : Is June free?", message);
        }

        [Fact]
        public void BookingMailReachesTheOwnerFromTheGuest()
        {
            string name = Site.Unique("Guest");
            new Site().Get("/Booking/Mail?name=" + name + "&email=guest@mail.example&phone=0301&mess=Saturday");

            string message = Received(name);
            Assert.Contains("Subject: Marriage hall Booking", message);
            Assert.Contains("From: guest@mail.example", message);
            Assert.Contains("Message : Saturday", message);
        }

        [Fact]
        public void VisitorBookingIsSavedAndMailsTheOwnerItsMessage()
        {
            string name = Site.Unique("Visitor");
            var answer = new Site().Post("/Booking/Add_Booking_user", "fname", name, "lname", "Khan", "email", "guest@mail.example", "phone", "0301", "city", "Lahore", "address", "Mall Road", "message", "Evening, 300 guests");

            Assert.Equal("/Booking/booking", answer.Path);
            Assert.Contains("Message : Evening, 300 guests", Received(name));
            Assert.Contains("<td>" + name + "</td>", new Site().LogIn().Get("/Booking/View_booking").Html);
        }
    }
}
