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
            if (Session["name"] == null)
            {
                return RedirectToAction("login", "Admin");
            }
            string name = Request["name"];
            int price = int.Parse(Request["Price"]);
            string hall = Request["Hall"];
            string stage = Request["Stage"];
            string dish = Request["Dish"];
            string band = Request["Band"];
            string salad = Request["Salad"];
            string BrideRoom = Request["Room"];


            Package hh = new Package();
            hh.Name = name;
            hh.Price = price;
            hh.Hall = hall;
            hh.Stage = stage;
            hh.OneDish = dish;
            hh.Band = band;
            hh.Salad = salad;
            hh.BrideRoom = BrideRoom;

            modelobj.Packages.Add(hh);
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


            return View(modelobj.Packages.First(s => s.Name == name));
        }
        [HttpPost]
        public ActionResult Update_Now(int id)
        {
            if (Session["name"] == null)
            {
                return RedirectToAction("login", "Admin");
            }
            Package hh = modelobj.Packages.First(s => s.Id == id);
            hh.Name = Request["name"];
            hh.Price = int.Parse(Request["Price"]);
            hh.Hall = Request["Hall"];
            hh.Stage = Request["Stage"];
            hh.OneDish = Request["Dish"];
            hh.Band = Request["Band"];
            hh.Salad = Request["Salad"];
            hh.BrideRoom = Request["Room"];

            modelobj.SaveChanges();
            return RedirectToAction("price_table");
        }

        public ActionResult Delete()
        {
            return View();
        }
    }
}
