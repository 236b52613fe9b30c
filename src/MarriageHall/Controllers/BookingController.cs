/*
 * Takes hall bookings. Visitors see the hall list and submit a booking, which is stored and then
 * mailed out. A logged-in admin (Session["name"] set) can list, add, edit and delete Booking rows.
 * Each write reads the same six form fields (fname, lname, email, phone, city, address) into a
 * Booking and saves through the shared context. Add_Booking_user is the only write without the
 * session check, and it calls Mail after saving.
 */
using MarriageHall.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Web;
using System.Web.Mvc;

namespace MarriageHall.Controllers
{
    public class BookingController : Controller
    {
        DatabaseEntities2 modelobj = new DatabaseEntities2();
        
        //
        // GET: /Booking/

        public ActionResult Index()
        {
            return View();
        }


        public ActionResult booking()
        {
            return View(modelobj.Halls.ToList());
        }

        public ActionResult View_booking()
        {
            if (Session["name"] != null)
            {
                return View(modelobj.Bookings.ToList());
            }
            else
            {
                return RedirectToAction("login", "Admin");
            }
        }

        public ActionResult Edit_Booking(int id)
        {
            if (Session["name"] != null)
            {
                return View(modelobj.Bookings.First(s => s.Id == id));
            }
            else
            {
                return RedirectToAction("login", "Admin");
            }
        }

        [HttpPost]
        public ActionResult Edit_Booking_Now(int id)
        {
            if (Session["name"] == null)
            {
                return RedirectToAction("login", "Admin");
            }
            // First throws when the id is unknown, so no field below is touched.
            Booking b = modelobj.Bookings.First(s => s.Id == id);
            var fname = Request["fname"];
            var lname = Request["lname"];
            var email = Request["email"];
            var phone = Request["phone"];
            var city = Request["city"];
            var add = Request["address"];
            // Form fields that are absent arrive as null and overwrite the stored values.
            b.FirstName = fname;
            b.LastName = lname;
            b.Email = email;
            b.Phone = phone;
            b.City = city;
            b.Address = add;

            modelobj.SaveChanges();
            return RedirectToAction("View_booking");
        }

        [HttpPost]
        public ActionResult Delete_Booking(int id)
        {
            if (Session["name"] != null)
            {
                // An unknown id throws here before anything is removed.
                var b = modelobj.Bookings.First(s => s.Id == id);
                modelobj.Bookings.Remove(b);
                modelobj.SaveChanges();
                return RedirectToAction("View_booking");
            }
            else
            {
                return RedirectToAction("login", "Admin");
            }
        }

        public ActionResult Add()
        {
            if (Session["name"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("login", "Admin");
            }
        }

        public void Mail(String name,String email,String phone,String mess)
        {
            // Builds a mail whose sender is the submitted email and whose body puts each field on
            // its own line; for name X Y and phone 123 it starts "Name : X Y" and later holds "
            // Phone : 123".
            MailMessage msg = new MailMessage(email, "owner@hall.example");
            SmtpClient smtp = new SmtpClient();
            smtp.EnableSsl = true;
            smtp.Port = 25;
            smtp.UseDefaultCredentials = false;
            smtp.Credentials = new NetworkCredential("bookings@hall.example", "PASSWORD_PLACEHOLDER");
            smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
            smtp.Host = "smtp.gmail.com";
            msg.Subject = "Marriage hall Booking";
            msg.Body = "Name : " + name + "\n Email : " + email + "\n Phone : " + phone + "\n Message : " + mess + "\n";
            smtp.Timeout = 999999999;
            // Send blocks until the message is handed off or an exception is thrown, and any
            // exception reaches the caller.
            smtp.Send(msg);
        }

        [HttpPost]
        public ActionResult Add_booking()
        {
            if (Session["name"] == null)
            {
                return RedirectToAction("login", "Admin");
            }
            var fname = Request["fname"];
            var lname = Request["lname"];
            var email = Request["email"];
            var phone = Request["phone"];
            var city = Request["city"];
            var add = Request["address"];
            Booking b = new Booking();
            b.FirstName = fname;
            b.LastName = lname;
            b.Email = email;
            b.Phone = phone;
            b.City = city;
            b.Address = add;
            modelobj.Bookings.Add(b);
            modelobj.SaveChanges();
            // The fragment makes the browser land on the booking-confirmation anchor of the
            // booking page.
            return Redirect(Url.Action("booking") + "#booking-confirmation");
        }

        public ActionResult Add_Booking_user()
        {
            var fname = Request["fname"];
            var lname = Request["lname"];
            var email = Request["email"];
            var phone = Request["phone"];
            var city = Request["city"];
            var add = Request["address"];
            // The message text only goes into the mail; none of the Booking fields set here comes
            // from it.
            var msg = Request["message"];
            Booking b = new Booking();
            b.FirstName = fname;
            b.LastName = lname;
            b.Email = email;
            b.Phone = phone;
            b.City = city;
            b.Address = add;
            modelobj.Bookings.Add(b);
            modelobj.SaveChanges();
            // The booking is saved before mailing, so if Mail throws, the row is already stored
            // but the visitor gets the exception instead of the redirect.
            Mail(fname + " " + lname, email, phone, msg);
            return Redirect(Url.Action("booking") + "#booking-confirmation");
        }
    }
}
