/*
 * Data shapes for scraping: a target to visit, a collected lead with contact and location fields,
 * a timestamped log entry, and two empty classes.
 */
using System;

namespace Obsalin
{
    public class LeadTarget
    {
        public string ExtId { get; set; }
        public string Url { get; set; }
        public string Name { get; set; }
    }

    public class Lead
    {
        /// <summary>
        /// ResultGrid makes a column from each property of Lead, so adding a property adds a
        /// column.
        /// </summary>
        public string ExtId { get; set; }
        public string Url { get; set; }
        public string Name { get; set; }
        public string Username { get; set; }
        public string Phone { get; set; }
        public string Phone2 { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Coordinates are kept as text, not numbers.
        /// </summary>
        public string Longitude { get; set; }
        public string Latitude { get; set; }
        public string Country { get; set; }
        public string Search { get; set; }
        public string Category { get; set; }
        public int Progres { get; set; }
    }

    public class Log
    {
        public DateTime Time { get; set; }
        public string Type { get; set; }
        public string Message { get; set; }
    }

    public class SyreDorUserImages { }

    public class SyreDorShowroomAddress { }
}
