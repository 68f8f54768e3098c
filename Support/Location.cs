using System;
using System.Text.RegularExpressions;

namespace CYBEREL.WMS.Common
{
    /// <summary>
    /// A storage location: hall, aisle, rack, floor and window. Its scanned code is
    /// "Hall-Aisle-Rack-Floor-Window", for example "A-01-02-03-04".
    /// </summary>
    public class Location
    {
        private static readonly Regex Code = new Regex(@"^\s*([A-Za-z0-9]+)-([A-Za-z0-9]+)-([A-Za-z0-9]+)-([A-Za-z0-9]+)-([A-Za-z0-9]+)\s*$");

        public int? ID { get; set; }
        public string Hall { get; set; }
        public string Aisle { get; set; }
        public string Rack { get; set; }
        public string Floor { get; set; }
        public string Window { get; set; }
        public bool ToExpedition { get; set; }
        public bool ToReceipt { get; set; }
        public bool Blocked { get; set; }
        public int? RefPickUpZone { get; set; }
        public decimal Amount { get; set; }

        public Location()
        {
        }

        /// <summary>
        /// Parses a scanned location code; throws when the text is no location code.
        /// </summary>
        public Location(string code)
        {
            Match match = Code.Match(code ?? string.Empty);
            if (!match.Success)
                throw new FormatException("Neplatný kód lokace: " + code);
            Hall = match.Groups[1].Value;
            Aisle = match.Groups[2].Value;
            Rack = match.Groups[3].Value;
            Floor = match.Groups[4].Value;
            Window = match.Groups[5].Value;
        }

        /// <summary>
        /// The display text, for example "A 01-02-03-04".
        /// </summary>
        public override string ToString()
        {
            return Hall + " " + Aisle + "-" + Rack + "-" + Floor + "-" + Window;
        }

        /// <summary>
        /// With code true, the scannable code that Location(string) parses back.
        /// </summary>
        public string ToString(bool code)
        {
            return code ? Hall + "-" + Aisle + "-" + Rack + "-" + Floor + "-" + Window : ToString();
        }
    }
}
