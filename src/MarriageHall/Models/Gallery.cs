/*
 * Gallery image row: an Id and an image Path, listed whole by the gallery page.
 */
using System.ComponentModel.DataAnnotations;

namespace MarriageHall.Models
{
    public class Gallery
    {
        public int Id { get; set; }

        public string Path { get; set; }
      
    }
}
