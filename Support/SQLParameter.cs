namespace CYBEREL.WMS.Database
{
    /// <summary>
    /// A named value for a SQL text; the name may be given with or without the leading '@'.
    /// </summary>
    public class SQLParameter
    {
        public string Name { get; set; }

        public object Value { get; set; }

        /// <summary>
        /// The name with its leading '@'.
        /// </summary>
        internal string ParameterName
        {
            get { return Name.StartsWith("@") ? Name : "@" + Name; }
        }

        public SQLParameter()
        {
        }

        public SQLParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }
    }
}
