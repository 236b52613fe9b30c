using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Xunit;

namespace MarriageHall.Tests
{
    public class AdminTests
    {
        /// <summary>
        /// A one-part upload named "image" with real PNG bytes under any file name, so each test
        /// chooses the stored name.
        /// </summary>
        static MultipartFormDataContent Image(string fileName)
        {
            var form = new MultipartFormDataContent();
            form.Add(new ByteArrayContent(File.ReadAllBytes(Site.WebRoot + "/images/slider/slider1.png")), "image", fileName);
            return form;
        }

        // What a browser sends when no file is chosen.
        static MultipartFormDataContent NoFile()
        {
            var empty = new ByteArrayContent(new byte[0]);
            // Zero bytes with an empty filename give ContentLength 0, which the upload loops skip.
            empty.Headers.Add("Content-Disposition", "form-data; name=\"image\"; filename=\"\"");
            return new MultipartFormDataContent { empty };
        }

        [Fact]
        public void WrongPasswordGoesHomeWithAMessageThatShowsOnce()
        {
            var site = new Site();
            var answer = site.Post("/Admin/SP", "username", "nobody", "pass", "wrong");
            Assert.Equal("/Home/Index", answer.Path);
            Assert.Contains("Incorrect User Name or Password", answer.Html);
            // The notice is gone on the next page, so it shows only once.
            Assert.DoesNotContain("Incorrect User Name or Password", site.Get("/").Html);
        }

        [Fact]
        public void PagesBehindTheSessionCheckSendAVisitorToLogin()
        {
            Assert.Equal("/Admin/login", new Site().Get("/Admin/Slider_Images").Path);
        }

        [Fact]
        public void AdminLogsInReachesAdminHomeAndLogsOut()
        {
            var site = new Site().LogIn();
            Assert.Contains("href=\"/Booking/View_booking\"", site.Get("/Admin/Admin_Home").Html);
            Assert.Contains("You are now logged out", site.Get("/Admin/logout").Html);
            Assert.Equal("/Admin/login", site.Get("/Admin/Admin_Home").Path);
        }

        [Fact]
        public void SliderImageIsUploaded()
        {
            var site = new Site().LogIn();
            // Seeds its own row and removes it afterwards, so the id does not depend on existing
            // data.
            string id = Site.Sql("INSERT INTO \"Sliders\" (\"Path\") VALUES ('/images/slider/slider2.png') RETURNING \"Id\"");
            // A unique name keeps reruns and other tests from colliding over files.
            string file = Site.Unique("slide") + ".png";

            Assert.Equal("/Admin/Admin_Home", site.Post("/Admin/Update_Slider_Images_Now/" + id, Image(file)).Path);
            Assert.True(File.Exists(Site.WebRoot + "/images/slider/" + file));
            Assert.Contains("<img src=\"/images/slider/" + file + "\"", site.Get("/").Html);
            // Posting no file must keep the image from the previous upload.
            Assert.Equal("/Admin/Admin_Home", site.Post("/Admin/Update_Slider_Images_Now/" + id, NoFile()).Path);
            Assert.Contains("<img src=\"/images/slider/" + file + "\"", site.Get("/").Html);

            Site.Sql("DELETE FROM \"Sliders\" WHERE \"Id\" = " + id);
            File.Delete(Site.WebRoot + "/images/slider/" + file);
        }

        [Fact]
        public void GalleryImageIsReplacedAndAnotherDeleted()
        {
            var site = new Site().LogIn();
            string kept = Site.Sql("INSERT INTO \"Galleries\" (\"Path\") VALUES ('/images/gallery/gallery2.png') RETURNING \"Id\"");
            string deleted = Site.Sql("INSERT INTO \"Galleries\" (\"Path\") VALUES ('/images/gallery/gallery2.png') RETURNING \"Id\"");
            string file = Site.Unique("photo") + ".png";

            // The "camera/" prefix checks that only the bare file name is kept.
            site.Post("/Admin/Update_Gallery_Images_Now/" + kept, Image("camera/" + file));
            // The delete action is POST only, so a GET must be 404.
            Assert.Equal(HttpStatusCode.NotFound, site.Get("/Admin/Delete_Gallery_Images_Now/" + deleted).Status);
            site.Post("/Admin/Delete_Gallery_Images_Now/" + deleted);
            string html = site.Get("/Admin/Gallery_Images").Html;
            Assert.Contains("<img src=\"/images/gallery/" + file + "\"", html);
            // Only the kept row needs cleanup; the action removed the other one.
            Assert.DoesNotContain("Delete_Gallery_Images/" + deleted + "\"", html);

            Site.Sql("DELETE FROM \"Galleries\" WHERE \"Id\" = " + kept);
            File.Delete(Site.WebRoot + "/images/gallery/" + file);
        }

        [Fact]
        public void HallIsAddedUpdatedAndDeleted()
        {
            var site = new Site().LogIn();
            string name = Site.Unique("Hall");
            string first = Site.Unique("room") + ".png", file = Site.Unique("room") + ".png";
            var form = Image(first);
            // Two uploads: the second one, with a folder, must become the thumbnail because the
            // last upload wins.
            form.Add(Image("camera/" + file).First());
            form.Add(new StringContent(name), "Name");
            form.Add(new StringContent("Lawn"), "Desc");
            form.Add(new StringContent("300"), "Price");
            site.Post("/Admin/Add_Hall_Now", form);
            Assert.Contains("<img src=\"/images/rooms/thumb/" + file + "\" alt=\"" + name + "\"", site.Get("/Home/rooms_simple").Html);
            // The first file is on disk but referenced by no row, so it is removed here.
            File.Delete(Site.WebRoot + "/images/rooms/thumb/" + first);
            File.Delete(Site.WebRoot + "/images/rooms/thumb/" + file);

            string bareName = Site.Unique("Hall");
            var bare = NoFile();
            bare.Add(new StringContent(bareName), "Name");
            bare.Add(new StringContent("Bare"), "Desc");
            bare.Add(new StringContent("200"), "Price");
            // A hall with no image must still be saved.
            Assert.Equal("/Admin/Admin_Home", site.Post("/Admin/Add_Hall_Now", bare).Path);
            Assert.Contains("<h3>" + bareName + "</h3>", site.Get("/Home/rooms_simple").Html);

            // The id is read from the Update_Hall_Now link on the check page.
            int id = Site.IdAfter(site.Post("/Admin/Update_Hall_Check", "Name", name).Html, "", "Update_Hall_Now");
            site.Post("/Admin/Update_Hall_Now/" + id, "name", name + "x", "desc", "Roof", "Price", "350");
            Assert.Contains("<h3>" + name + "x</h3>\n<p>Roof</p>\n<p>350</p>", site.Get("/Home/rooms_simple").Html);

            site.Post("/Admin/Delete_Hall_Now", "name", name + "x");
            Assert.DoesNotContain(name, site.Get("/Home/rooms_simple").Html);
        }
    }
}
