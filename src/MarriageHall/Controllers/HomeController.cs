/*
 * Renders the public site pages from one DatabaseEntities2 context per controller instance. Index
 * reads every hall and every slider and passes both lists through ViewData under the keys "Halls"
 * and "Sliders". The index view reads them there, not from a model. gallery passes every gallery
 * row as its model, and rooms_simple passes every hall. Every other action returns its view with
 * no model and reads nothing from the database, so those pages depend only on their views. No
 * action here checks the session, so each page is open to any request.
 */
using MarriageHall.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace MarriageHall.Controllers
{
    public class HomeController : Controller
    {
        DatabaseEntities2 modelobj = new DatabaseEntities2();
        public ActionResult Index()
        {

            // ToList runs the query now, so the view gets loaded rows, not a deferred query.
            ViewData["Halls"] = modelobj.Halls.ToList();
            ViewData["Sliders"] = modelobj.Sliders.ToList();
            return View();
        }

        public ActionResult alerts()
        {
            return View();
        }
        public ActionResult About()
        {
            return View();
        }
        public ActionResult columns()
        {
            return View();
        }
        public ActionResult Contact()
        {
            return View();
        }
        public ActionResult elements()
        {
            return View();
        }
        public ActionResult events()
        {
            return View();
        }
        public ActionResult gallery()
        {
            // The whole table is loaded with no paging or ordering, in whatever order the database
            // returns.
            return View(modelobj.Galleries.ToList());
        }
        public ActionResult posts()
        {
            return View();
        }
        public ActionResult price_table()
        {
            return View();
        }
        public ActionResult room_detail()
        {
            return View();
        }
        public ActionResult room_2()
        {
            return View();
        }
        public ActionResult rooms_simple()
        {
            // The same hall rows Index loads, passed here as the model.
            return View(modelobj.Halls.ToList());
        }
        public ActionResult rooms()
        {
            return View();
        }
        public ActionResult single_post()
        {
            return View();
        }
        public ActionResult staff_boxes()
        {
            return View();
        }
        public ActionResult staff()
        {
            return View();
        }
        public ActionResult timeline()
        {
            return View();
        }
        public ActionResult typography()
        {
            return View();
        }
        public ActionResult register()
        {
            return View();
        }
        public ActionResult Developer()
        {
            return View();
        }

    }
}
