/*
 * Holds a place record and derives its display text: the name with its country, an image file
 * name, and either the code or a fallback label, depending on whether Code is empty.
 */
using System;

namespace PriraTia
{
    public class Location
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Name_en { get; set; }
        public string Code { get; set; }
        public string Name_country { get; set; }
        public string NameWithCountry { get { return Name_en + ", " + Name_country; } set { } }
        public string ImagePath { get { return (String.IsNullOrEmpty(Code)) ? "hotel.png" : "engine.png"; } set { } }
        public string CodeEnh { get { return (String.IsNullOrEmpty(Code)) ? "All airports near " + Name_en : Code; } set { } }
    }
}
