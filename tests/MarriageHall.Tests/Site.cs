using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace MarriageHall.Tests
{
    // The running site as one browser sees it: its own cookies, redirects followed.
    public class Site
    {
        public static readonly string WebRoot = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../src/MarriageHall"));

        readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
        {
            BaseAddress = new Uri("http://127.0.0.1:8080")
        };

        public (HttpStatusCode Status, string Path, string Html) Get(string path)
        {
            return Read(client.GetAsync(path).Result);
        }

        // fields: name, value, name, value, ...
        public (HttpStatusCode Status, string Path, string Html) Post(string path, params string[] fields)
        {
            var form = new MultipartFormDataContent();
            for (int i = 0; i < fields.Length; i += 2)
            {
                form.Add(new StringContent(fields[i + 1]), fields[i]);
            }
            return Post(path, form);
        }

        public (HttpStatusCode Status, string Path, string Html) Post(string path, MultipartFormDataContent form)
        {
            return Read(client.PostAsync(path, form).Result);
        }

        static (HttpStatusCode, string, string) Read(HttpResponseMessage response)
        {
            return (response.StatusCode, response.RequestMessage.RequestUri.AbsolutePath, response.Content.ReadAsStringAsync().Result);
        }

        // Adds an admin the way the README says, and logs in as that admin.
        public Site LogIn()
        {
            string name = Unique("admin");
            Sql($"INSERT INTO \"Admins\" (\"Name\", \"Password\") VALUES ('{name}', 'secret')");
            Assert.Equal("/Admin/Admin_Home", Post("/Admin/SP", "username", name, "pass", "secret").Path);
            return this;
        }

        public static string Sql(string command)
        {
            var psql = Process.Start(new ProcessStartInfo("psql", new[] { "postgresql://marriagehall:marriagehall@127.0.0.1/marriagehall", "-tAqc", command }) { RedirectStandardOutput = true });
            string output = psql.StandardOutput.ReadToEnd().Trim();
            psql.WaitForExit();
            Assert.Equal(0, psql.ExitCode);
            return output;
        }

        public static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        // The id in the first link to action that follows text on the page.
        public static int IdAfter(string html, string text, string action)
        {
            return int.Parse(Regex.Match(html, Regex.Escape(text) + "[\\s\\S]*?" + action + "/(\\d+)").Groups[1].Value);
        }
    }
}
