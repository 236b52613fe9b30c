/*
 * Lists, shows, creates, edits and deletes Hall rows through one context per controller. GET
 * actions look the hall up by id with Find and return 404 when it is absent. The POST actions
 * first redirect to the Admin controller's login when Session["name"] is null, then validate and
 * save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using MarriageHall.Models;

namespace MarriageHall.Controllers
{
    public class AdminMenuController : Controller
    {
        private DatabaseEntities2 db = new DatabaseEntities2();

        //
        // GET: /AdminMenu/

        public ActionResult Index()
        {
            return View(db.Halls.ToList());
        }

        //
        // GET: /AdminMenu/Details/5

        public ActionResult Details(int id = 0)
        {
            // A missing id falls back to 0; when no hall has key 0, Find returns null and the
            // request gets a 404.
            Hall hall = db.Halls.Find(id);
            if (hall == null)
            {
                return HttpNotFound();
            }
            return View(hall);
        }

        //
        // GET: /AdminMenu/Create

        public ActionResult Create()
        {
            return View();
        }

        //
        // POST: /AdminMenu/Create

        [HttpPost]
        public ActionResult Create(Hall hall)
        {
            if (Session["name"] == null)
            {
                return RedirectToAction("login", "Admin");
            }
            // Invalid input redisplays the form with the posted values and validation errors
            // instead of saving.
            if (ModelState.IsValid)
            {
                db.Halls.Add(hall);
                db.SaveChanges();
                return RedirectToAction("Index");
            }

            return View(hall);
        }

        //
        // GET: /AdminMenu/Edit/5

        public ActionResult Edit(int id = 0)
        {
            Hall hall = db.Halls.Find(id);
            if (hall == null)
            {
                return HttpNotFound();
            }
            return View(hall);
        }

        //
        // POST: /AdminMenu/Edit/5

        [HttpPost]
        public ActionResult Edit(Hall hall)
        {
            if (Session["name"] == null)
            {
                return RedirectToAction("login", "Admin");
            }
            if (ModelState.IsValid)
            {
                // Marks the posted hall as modified, so SaveChanges writes all its columns as an
                // update keyed by its Id without loading the row first.
                db.Entry(hall).State = EntityState.Modified;
                db.SaveChanges();
                return RedirectToAction("Index");
            }
            return View(hall);
        }

        //
        // GET: /AdminMenu/Delete/5

        public ActionResult Delete(int id = 0)
        {
            Hall hall = db.Halls.Find(id);
            if (hall == null)
            {
                return HttpNotFound();
            }
            return View(hall);
        }

        //
        // POST: /AdminMenu/Delete/5

        [HttpPost, ActionName("Delete")]
        public ActionResult DeleteConfirmed(int id)
        {
            // Reached as POST Delete through ActionName, because a second Delete(int) method could
            // not sit beside the GET one.
            if (Session["name"] == null)
            {
                return RedirectToAction("login", "Admin");
            }
            Hall hall = db.Halls.Find(id);
            db.Halls.Remove(hall);
            db.SaveChanges();
            return RedirectToAction("Index");
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the context together with the controller, so its resources are freed when
            // MVC disposes the controller.
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
