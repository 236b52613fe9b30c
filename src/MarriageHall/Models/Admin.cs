namespace MarriageHall.Models
{
    /// <summary>
    /// Login row; SP matches both Name and Password exactly against the posted values.
    /// </summary>
    public class Admin
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Password { get; set; }
    }
}
