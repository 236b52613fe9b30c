/*
 * Hall row listed by the home page and the rooms page. Price is nullable, so a hall may have none.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MarriageHall.Models
{
    public class Hall
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Desc { get; set; }

        public Nullable<int> Price { get; set; }

        public string Image { get; set; }
    }
}
