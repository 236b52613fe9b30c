namespace MarriageHall.Models
{
    /// <summary>
    /// Contact record with address, phone and email, stored in the Contacts set.
    /// </summary>
    public class Contact
    {
        public int Id { get; set; }

        public string Address { get; set; }

        public string Phone { get; set; }

        public string Email { get; set; }
    }
}
