using System.Configuration;
using Microsoft.EntityFrameworkCore;

namespace MarriageHall.Models
{
    /// <summary>
    /// EF Core context over PostgreSQL; each controller creates its own instance.
    /// </summary>
    public class DatabaseEntities2 : DbContext
    {
        public DbSet<Admin> Admins { get; set; }
        public DbSet<Booking> Bookings { get; set; }
        public DbSet<Contact> Contacts { get; set; }
        public DbSet<Gallery> Galleries { get; set; }
        public DbSet<Hall> Halls { get; set; }
        public DbSet<Package> Packages { get; set; }
        public DbSet<Slider> Sliders { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Throws if no connection string named "DatabaseEntities2" is configured, because the
            // indexer then returns null.
            optionsBuilder.UseNpgsql(ConfigurationManager.ConnectionStrings["DatabaseEntities2"].ConnectionString);
        }
    }
}
