/*
 * Lists, adds and edits price packages. price_table shows every package; Add_Now and Update_Now
 * copy eight form fields onto a Package and save it, then return to price_table. Update_Check
 * finds a package by the submitted name so its edit form can post back the Id that Update_Now
 * uses. Both write actions first require a session name and otherwise send the request to
 * Admin/login.
 */
using MarriageHall.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace MarriageHall.Controllers
{
    public class PackagesController : Controller
    {
        DatabaseEntities2 modelobj = new DatabaseEntities2();
        // GET: Packages
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult price_table()
        {
            return View(modelobj.Packages.ToList());
        }

        public ActionResult Add()
        {
            return View();
        }
        [HttpPost]
        public ActionResult Add_Now()
        {
            // Checked before any form value is parsed, so a request without a session name changes
            // nothing.
            if (Session["name"] == null)
            {
                return RedirectToAction("login", "Admin");
            }
            string name = Request["name"];
            // int.Parse throws on an empty or non-numeric price and on a missing field, so nothing
            // is saved then; "1500" gives 1500.
            int price = int.Parse(Request["Price"]);
            string hall = Request["Hall"];
            string stage = Request["Stage"];
            string dish = Request["Dish"];
            string band = Request["Band"];
            string salad = Request["Salad"];
            // The Dish field fills OneDish and the Room field fills BrideRoom below.
            string BrideRoom = Request["Room"];


            Package p = new Package();
            p.Name = name;
            p.Price = price;
            p.Hall = hall;
            p.Stage = stage;
            p.OneDish = dish;
            p.Band = band;
            p.Salad = salad;
            p.BrideRoom = BrideRoom;

            modelobj.Packages.Add(p);
            // SaveChanges inserts the row, and the database assigns its Id.
            modelobj.SaveChanges();
            return RedirectToAction("price_table");
        }
        public ActionResult Update()
        {
            return View();
        }
        public ActionResult Update_Check()
        {
            var name = Request["name"];


            // First throws when no package has this name; when several share it, the first one the
            // database returns is shown.
            return View(modelobj.Packages.First(s => s.Name == name));
        }
        [HttpPost]
        public ActionResult Update_Now(int id)
        {
            if (Session["name"] == null)
            {
                return RedirectToAction("login", "Admin");
            }
            // First throws when id matches no row; the fields below overwrite every column,
            // including the name.
            Package p = modelobj.Packages.First(s => s.Id == id);
            p.Name = Request["name"];
            // Parsed the same way as in Add_Now, so a bad price throws before SaveChanges.
            p.Price = int.Parse(Request["Price"]);
            p.Hall = Request["Hall"];
            p.Stage = Request["Stage"];
            p.OneDish = Request["Dish"];
            p.Band = Request["Band"];
            p.Salad = Request["Salad"];
            p.BrideRoom = Request["Room"];

            modelobj.SaveChanges();
            return RedirectToAction("price_table");
        }

        public ActionResult Delete()
        {
            return View();
        }
    }
}
