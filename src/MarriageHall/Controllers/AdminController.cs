/*
 * Runs the admin area of the site. An admin logs in, and that name is stored in the session. Once
 * logged in, the admin can replace slider and gallery images, delete gallery entries, and add,
 * edit or delete halls and price packages. Most actions first check Session["name"] and redirect
 * to login when it is null. Write actions load the row, apply form fields or uploaded files, and
 * save through the shared context. Each one then leaves a message and a type ("OK" or "NOT_OK") in
 * the session before redirecting, mostly to Admin_Home or price_table.
 */
using MarriageHall.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Web;
using System.Web.Mvc;

namespace MarriageHall.Controllers
{
    public class AdminController : Controller
    {
        /// <summary>
        /// One context per controller instance, which MVC creates for each request; every action
        /// reads and saves through it.
        /// </summary>
        DatabaseEntities2 modelobj = new DatabaseEntities2();
        
        //
        // GET: /Admin/

        public ActionResult Index()
        {
            // Rendered without the login check.
            return View();
        }

        public ActionResult Slider_Images()
        {
            // Session["name"] is set by a successful SP login and serves as the logged-in flag for
            // the guarded actions in this controller.
            if (Session["name"] != null)
            {
                return View(modelobj.Sliders.ToList());
            }
            else
            {
               return RedirectToAction("login");
            }
        }

        public ActionResult Update_Slider_Images(int id)
        {
            if (Session["name"] != null)
            {
                // First throws when no slider has this id, so an unknown id ends in an exception
                // rather than a redirect.
                return View(modelobj.Sliders.First(s => s.Id == id));
            }
            else
            {
                return RedirectToAction("login");
            }
        }

        public ActionResult Update_Slider_Images_Now(int id)
        {
            if (Session["name"] != null)
            {
                // The row is loaded once before the loop, and its Path is overwritten for each
                // non-empty upload.
                Slider s = modelobj.Sliders.First(x => x.Id == id);

                // With several uploads the last non-empty one wins: files a.jpg then b.jpg leave
                // Path as /images/slider/b.jpg, though both files are written to disk.
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    HttpPostedFileBase image = Request.Files[i];
                    // A file input left empty arrives with ContentLength 0 and is skipped, leaving
                    // Path unchanged.
                    if (image.ContentLength == 0)
                    {
                        continue;
                    }
                    // Path.GetFileName drops any client-side folders, so an uploaded C:\pics\a.jpg
                    // is stored as /images/slider/a.jpg.
                    string imagepath = "/images/slider/" + Path.GetFileName(image.FileName);
                    s.Path = imagepath;
                    // The row is saved before the file is written, so if SaveAs throws, the
                    // database already points at the new path.
                    modelobj.SaveChanges();
                    image.SaveAs(Server.MapPath(imagepath));
                }

                // Reached also when no upload was non-empty; in that case nothing changed and this
                // save writes nothing.
                modelobj.SaveChanges();
                // Message and type stay in the session for the page reached after the redirect;
                // "OK" marks success, and SP uses "NOT_OK" for failure.
                Session["message"] = "Slider Image has been Updated";
                Session["type"] = "OK";
                return RedirectToAction("Admin_Home");
            }
            else
            {
                return RedirectToAction("login");
            }
        }

        //Gallery

        public ActionResult Gallery_Images()
        {
            if (Session["name"] != null)
            {
                return View(modelobj.Galleries.ToList());
            }
            else
            {
                return RedirectToAction("login");
            }
        }

        public ActionResult Update_Gallery_Images(int id)
        {
            if (Session["name"] != null)
            {
                return View(modelobj.Galleries.First(s => s.Id == id));
            }
            else
            {
                return RedirectToAction("login");
            }
        }

        public ActionResult Update_Gallery_Images_Now(int id)
        {
            if (Session["name"] != null)
            {
                // Same flow as the slider update, with files stored under /images/gallery/ and the
                // gallery row's Path replaced.
                Gallery s = modelobj.Galleries.First(x => x.Id == id);

                for (int i = 0; i < Request.Files.Count; i++)
                {
                    HttpPostedFileBase image = Request.Files[i];
                    if (image.ContentLength == 0)
                    {
                        continue;
                    }
                    string imagepath = "/images/gallery/" + Path.GetFileName(image.FileName);
                    s.Path = imagepath;
                    modelobj.SaveChanges();
                    image.SaveAs(Server.MapPath(imagepath));
                }

                modelobj.SaveChanges();
                Session["message"] = "Gallery Image has been Updated";
                Session["type"] = "OK";
                return RedirectToAction("Admin_Home");
            }
            else
            {
                return RedirectToAction("login");
            }
        }

        public ActionResult Delete_Gallery_Images(int id)
        {
            if (Session["name"] != null)
            {
                return View(modelobj.Galleries.First(s => s.Id == id));
            }
            else
            {
                return RedirectToAction("login");
            }
        }

        [HttpPost]
        public ActionResult Delete_Gallery_Images_Now(int id)
        {
            if (Session["name"] != null)
            {
                // Only the database row is removed; the image file under /images/gallery/ is left
                // on disk.
                Gallery s = modelobj.Galleries.First(x => x.Id == id);
                modelobj.Galleries.Remove(s);
                modelobj.SaveChanges();

                Session["message"] = "Gallery image has been Deleted";
                Session["type"] = "OK";
                return RedirectToAction("Admin_Home");
            }
            else
            {
                return RedirectToAction("login");
            }
        }

        public ActionResult login()
        {
            // Opening the login page logs out the current admin by clearing the name, while other
            // session values stay.
            Session["name"] = null;
            return View();
        }

        public ActionResult SP()
        {
            var name = Request["username"];
            var pass = Request["pass"];

            // Name and password are compared exactly against the Admins table, and any matching
            // row counts as a successful login.
            var check = modelobj.Admins.Where(n => n.Name == name).Where(n => n.Password == pass);
            if (check.Any())
            {
                // The typed user name becomes the logged-in flag read by the guarded actions.
                Session["name"] = name;
                return RedirectToAction("Admin_Home");
            }
            else
            {
                // On failure the message goes to the session with type NOT_OK and the visitor is
                // sent out of the admin area instead of back to login.
                Session["message"] = "Incorrect User Name or Password";
                Session["type"] = "NOT_OK";
                return RedirectToAction("../Home/Index");
            }
        }

        public ActionResult Admin_Home()
        {
            if (Session["name"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("login");
            }
        }

        public ActionResult Update_Hall()
        {
            if (Session["name"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("login");
            }
        }

        public ActionResult Update_Hall_Check(Hall h)
        {
            if (Session["name"] != null)
            {
                // Only h.Name from the bound Hall is used; the first hall with that name is shown,
                // and an unknown name throws.
                return View(modelobj.Halls.First(s => s.Name == h.Name));
            }
            else
            {
                return RedirectToAction("login");
            }
        }


        public ActionResult logout()
        {
            // Clear runs first so the logout message set next survives into the following page.
            Session.Clear();
            Session["message"] = "You are now logged out";
            Session["type"] = "OK";
            return RedirectToAction("../Home/Index");
        }

        [HttpPost]
        public ActionResult Update_Hall_Now(int id)
        {
            if (Session["name"] != null)
            {
                // Form fields name, desc and Price replace the stored values; int.Parse throws on
                // a missing or non-numeric Price before SaveChanges, so the stored row stays
                // unchanged then.
                Hall value = modelobj.Halls.First(s => s.Id == id);
                value.Name = Request["name"];
                value.Desc = Request["desc"];
                value.Price = int.Parse(Request["Price"]);
                modelobj.SaveChanges();
                Session["message"] = "Hall Information has been Updated";
                Session["type"] = "OK";
                return RedirectToAction("Admin_Home");
            }
            else
            {
                return RedirectToAction("login");
            }
        }

        public ActionResult Add_Hall()
        {
            if (Session["name"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("login");
            }
        }

        [HttpPost]
        public ActionResult Add_Hall_Now(Hall h)
        {
            if (Session["name"] != null)
            {
                // Adding the hall before the loop lets the SaveChanges inside it insert the row
                // together with its Image path.
                modelobj.Halls.Add(h);
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    HttpPostedFileBase image = Request.Files[i];
                    if (image.ContentLength == 0)
                    {
                        continue;
                    }
                    string imagepath = "/images/rooms/thumb/" + Path.GetFileName(image.FileName);
                    // As with sliders, the last non-empty upload sets Image; an uploaded a.jpg
                    // becomes /images/rooms/thumb/a.jpg.
                    h.Image = imagepath;
                    modelobj.SaveChanges();
                    image.SaveAs(Server.MapPath(imagepath));
                }
                // Inserts the hall when no file was uploaded, leaving Image as bound from the
                // form.
                modelobj.SaveChanges();

                Session["message"] = "Information has been Updated";
                Session["type"] = "OK";
                return RedirectToAction("Admin_Home");
            }
            else
            {
                return RedirectToAction("login");
            }
        }

        public ActionResult Delete_Hall()
        {
            if (Session["name"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("login");
            }
        }

        [HttpPost]
        public ActionResult Delete_Hall_Now()
        {
            if (Session["name"] != null)
            {
                var name = Request["name"];
                // The hall is found by the posted name; with duplicate names only the first match
                // is removed, and an unknown name throws.
                Hall s = modelobj.Halls.First(x => x.Name == name);
                modelobj.Halls.Remove(s);
                modelobj.SaveChanges();
                Session["message"] = "Hall information has been deleted";
                Session["type"] = "OK";
                return RedirectToAction("Admin_Home");
            }
            else
            {
                return RedirectToAction("login");
            }
        }

        public ActionResult View_Hall()
        {
            if (Session["name"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("login");
            }
        }

   
        public ActionResult price_table()
        {
            // Lists all packages without the login check; Add_Now and Update_Now return here after
            // saving.
            return View(modelobj.Packages.ToList());
        }

        public ActionResult Add()
        {
            if (Session["name"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("login");
            }
        }

        [HttpPost]
        public ActionResult Add_Now()
        {
            if (Session["name"] != null)
            {
                var name = Request["name"];
                // Price is parsed before the Package is built, so a non-numeric value throws
                // before anything is added.
                var price = int.Parse(Request["Price"]);
                var Hall = Request["Hall"];
                var Stage = Request["Stage"];
                var Dish = Request["Dish"];
                var Band = Request["Band"];
                var Salad = Request["Salad"];
                var Room = Request["Room"];

                // Form keys map onto columns of the same name, except Dish goes to OneDish and
                // Room goes to BrideRoom.
                Package p = new Package();
                p.Name = name;
                p.Price = price;
                p.Hall = Hall;
                p.Stage = Stage;
                p.OneDish = Dish;
                p.Band = Band;
                p.Salad = Salad;
                p.BrideRoom = Room;
                modelobj.Packages.Add(p);
                modelobj.SaveChanges();

                Session["message"] = "Package information has been added";
                Session["type"] = "OK";

                return RedirectToAction("price_table");
            }
            else
            {
                return RedirectToAction("login");
            }
        }


        public ActionResult Update()
        {
            if (Session["name"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("login");
            }
        }

        public ActionResult Update_Check()
        {
            if (Session["name"] != null)
            {
                var name = Request["name"];
                // The package is chosen by the request's name field, first match only; no match
                // throws.
                return View(modelobj.Packages.First(s => s.Name == name));
            }
            else
            {
                return RedirectToAction("login");
            }
        }

        [HttpPost]
        public ActionResult Update_Now(int id)
        {
            if (Session["name"] != null)
            {
                Package value = modelobj.Packages.First(s => s.Id == id);
                value.Name = Request["name"];
                // Uses the same key mapping as Add_Now; a bad Price throws before SaveChanges, so
                // the stored row stays unchanged.
                value.Price = int.Parse(Request["Price"]);
                value.Hall = Request["Hall"];
                value.Stage = Request["Stage"];
                value.OneDish = Request["Dish"];
                value.Band = Request["Band"];
                value.Salad = Request["Salad"];
                value.BrideRoom = Request["Room"];
                modelobj.SaveChanges();
                Session["message"] = "Package information has been updated";
                Session["type"] = "OK";
                return RedirectToAction("price_table");
            }
            else
            {
                return RedirectToAction("login");
            }
        }

        public ActionResult Delete()
        {
            // Only renders the view after the login check; no package is removed by this action.
            if (Session["name"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("login");
            }
        }
    }
}
