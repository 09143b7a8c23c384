/*
 * Abstract serializable base that gives derived id records a name, set once at construction.
 */
namespace Toolbox.General.Substance.Id
{
    /// <summary>
    /// Named id record
    /// </summary>
    [System.Serializable]
    public abstract class IdRecord
    {
        private readonly string _name;
        protected IdRecord(string name)
        {
            _name = name;
        }

        public string Name { get { return _name; } }

    }
}
