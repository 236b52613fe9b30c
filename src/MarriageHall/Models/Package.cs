/*
 * Package row written from form fields by PackagesController: the Dish field fills OneDish and the
 * Room field fills BrideRoom. Price is nullable, though both controller writes set it.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MarriageHall.Models
{
    public class Package
    {
        public int Id { get; set; }

        public string Name { get; set; }


        public Nullable<int> Price { get; set; }


        public string Stage { get; set; }


        public string OneDish { get; set; }


        public string Band { get; set; }


        public string Salad { get; set; }


        public string Hall { get; set; }


        public string BrideRoom { get; set; }
    }
}
