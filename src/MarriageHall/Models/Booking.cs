namespace MarriageHall.Models
{
    /// <summary>
    /// Contact details of a booking; a visitor's message is mailed, not stored here.
    /// </summary>
    public class Booking
    {
        public int Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string Phone { get; set; }

        public string City { get; set; }

        public string Address { get; set; }
    }
}
