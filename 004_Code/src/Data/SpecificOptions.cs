/*
 * Wraps one options string in a serializable, cloneable value whose equality and hash code ignore
 * letter case under the invariant culture, so "Fast" and "FAST" compare equal and hash alike.
 */
using System;

namespace Toolbox.General.Data
{ 
    [Serializable]
    public class SpecificOptions : ICloneable
    {
        private string _options = "";

        public SpecificOptions() { }
        public SpecificOptions(SpecificOptions other)
        {
            // Copies only the string reference, which is enough because strings are immutable.
            Options = other.Options;
        }

        public string Options
        {
            get { return _options; }
            set { _options = value; }
        }
        
        #region ICloneable Members   
        public virtual object Clone()
        {
            SpecificOptions clone = new SpecificOptions();
            clone.Options         = _options;
            return clone;
        }
        #endregion // ICloneable Members
        
        #region Overrides

        public override string ToString()
        {
            return _options;
        }
        
        public override bool Equals(object obj)
        {
            var other = obj as SpecificOptions;
            return Equals(other);
        }

        public bool Equals(SpecificOptions other)
        {
           if (other == null) return false;
           // A null Options equals only another null Options; otherwise the two strings are
           // compared case-insensitively.
           return Options == null ? other.Options == null : Options.Equals(other.Options, StringComparison.InvariantCultureIgnoreCase);
        }

        public override int GetHashCode() 
        {
            // Uses the same case-insensitive comparer as Equals so that equal instances hash
            // alike; null maps to 0.
            return _options == null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(_options); 
        }

        #endregion        
    }
}
