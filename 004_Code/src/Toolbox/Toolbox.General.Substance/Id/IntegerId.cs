namespace Toolbox.General.Substance.Id
{
    /// <summary>
    /// Id record with an int value
    /// </summary>
    [System.Serializable]
    public class IntegerId : IdRecord
    {
        /// <summary>
        /// The value never changes; IDCollection replaces the whole record to update it.
        /// </summary>
        private readonly int _value;
        public IntegerId(string name, int value)
            : base(name)
        {
            _value = value;
        }

        public int Value { get { return _value; } }

    }
}
