namespace CYBEREL.WMS.Terminal
{
    /// <summary>
    /// One filter of the Dotování list: a hall and a range of its aisles.
    /// </summary>
    public class FilterItem
    {
        public int RefHall { get; set; }

        public string Hall { get; set; }

        public string AisleFrom { get; set; }

        public string AisleTo { get; set; }

        /// <summary>
        /// The list box text, also what tells two filters apart.
        /// </summary>
        public override string ToString()
        {
            return Hall + ": " + AisleFrom + " - " + AisleTo;
        }
    }
}
