/*
 * Serves the contact pages and the contact form's email. Contact lists every stored contact
 * record, Update_Contact loads the record with Id 1 for editing, and Update_Contact_Now saves the
 * edited address, phone and email for a request whose session carries a name. Mail sends the
 * form's four fields to a fixed mailbox over SMTP and returns to Contact. Each controller instance
 * holds its own DatabaseEntities2 context.
 */
using MarriageHall.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Net;
using System.Net.Mail;

namespace MarriageHall.Controllers
{
    public class ContactController : Controller
    {
        DatabaseEntities2 modelobj = new DatabaseEntities2();
        // GET: Contact
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Contact()
        {
            return View(modelobj.Contacts.ToList());
        }

        public ActionResult Update_Contact()
        {
            // First throws when no contact with Id 1 exists, so this page needs that row.
            return View(modelobj.Contacts.First(s => s.Id == 1));
        }

        [HttpPost]
        public ActionResult Update_Contact_Now(int id)
        {
            // Without a session name the request goes to Admin/login and no record is read or
            // changed.
            if (Session["name"] == null)
            {
                return RedirectToAction("login", "Admin");
            }
            // First throws when id matches no row; each form field then overwrites its column as
            // sent, and a missing field stores null.
            Contact c = modelobj.Contacts.First(s => s.Id == id);
            c.Address = Request["Add"];
            c.Phone = Request["Phone"];
            c.Email = Request["Email"];

            modelobj.SaveChanges();
            // The message and type are set only after SaveChanges returns, for the admin home page
            // to show.
            Session["message"] = "Contact Information has been updated";
            Session["type"] = "OK";
            return RedirectToAction("../Admin/Admin_Home");
        }

        public ActionResult Mail()
        {
            MailMessage message = new MailMessage("owner@venue-mail.example", "owner@venue-mail.example");
            SmtpClient smtp = new SmtpClient();
            smtp.EnableSsl = true;
            smtp.Port = 25;
            smtp.UseDefaultCredentials = false;
            smtp.Credentials = new NetworkCredential("owner@venue-mail.example", "<SMTP_PASSWORD>");
            smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
            smtp.Host = "smtp.gmail.com";
            message.Subject = "User Contact";
            // Each field is followed by a newline; a missing field adds nothing after its label.
            message.Body = "Name : " + Request["name-field"] + "\n Email : " + Request["email-field"] + "\n Phone : " + Request["phone-field"] + "\n Message : " + Request["message-field"] + "\n";


            smtp.Timeout = 999999999;
            // Send blocks until done; if it throws, the redirect below is not reached.
            smtp.Send(message);

            return RedirectToAction("Contact");
        }
    }
}
