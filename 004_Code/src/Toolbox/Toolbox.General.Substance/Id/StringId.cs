namespace Toolbox.General.Substance.Id
{
    /// <summary>
    /// Id record with a string value
    /// </summary>
    [System.Serializable]
    public class StringId : IdRecord
    {
        /// <summary>
        /// The value never changes; IDCollection replaces the whole record to update it.
        /// </summary>
        private readonly string _value;
        public StringId(string name, string value)
            : base(name)
        {
            _value = value;
        }

        public string Value { get { return _value; } }

    }
}
