using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Toolbox.General.EndpointTree
{
    /// <summary>
    /// Node names ordered from root to leaf. PathKey caches the lowercased nodes joined by " | ",
    /// and equality and hashing use it.
    /// </summary>
    [DataContract]
    public class RigidPath : IRigidPath{
        [DataMember]
        readonly List<string> _endpointPath;

        /// <summary>
        /// "A#B#C" gives [A, B, C]. An empty string gives one empty node, not an empty path.
        /// </summary>
        public RigidPath(string path, char delimiter = '#')
        {
            _endpointPath   = path.Split(delimiter).ToList();
            PathKey          = ToKey(_endpointPath);
        }

        public RigidPath(IEnumerable<string> nodes)
        {
            _endpointPath   = new List<string>(nodes);
            PathKey          = ToKey(_endpointPath);
        }

        public RigidPath(RigidPath path)
        {
            // Same nodes, so the cached key can be reused.
            _endpointPath = new List<string>(path);
            PathKey        = path.PathKey;
        }

        /// <summary>
        /// Both throw on an empty path.
        /// </summary>
        public           string Leaf => _endpointPath.Last();
        public           string Root => _endpointPath.First();

        //To establish equality of endpoint path
        public string PathKey { get; private set;} = null;

        public static string PathKeyDelimiter => " | ";
        
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<string> GetEnumerator()
        {
            return _endpointPath.GetEnumerator();
        }

        public int Count => _endpointPath.Count;

        public string this[int index] => _endpointPath[index];

        public bool Equals(IReadOnlyList<string> other)
        {
            // This if checks if you have "skipped" through the hierarchy by comparing count, example
            // Country#Site#Host and Germany#Host. Whilst Germany is part of Germany#SiteA#HostA, the GP object
            // this querie should bring back has the hierarcy Germany#Site#Host
            // So we need the exact amount of nodes in the hierarchy else we don't accept the other as matching the case.
            if (other == null || !(Count == other.Count)) return false;
            // Node by node, ignoring case.
            for (int i = 0; i < Count; i++)
                if (!this[i].Equals(other[i], StringComparison.InvariantCultureIgnoreCase))
                    return false;
            return true;
        }

        public bool Equals(IRigidPath other)
        {
            if (other == null) return false;
            // Copies the nodes so any IRigidPath implementation can go through the list
            // comparison.
            var path = new List<string>(other);
            return Equals(path);
        }

        /// <summary>
        /// Checks if other is completely contained starting from root towards leaf
        /// <example>If We have: A#B#C, then A (yes), A#B (yes), A#B#C (yes), B#C (no), Z#B#C (no)
        ///          So we Test If our route has "other" starting from Root.
        /// </example>
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Contains(IRigidPath other)
        {
            // Prefix check: a longer other is never contained, an empty other always is.
            if (Count < other.Count)
                return false;

            for (int i = 0; i < other.Count; i++)
                if (!string.Equals(this[i], other[i], StringComparison.InvariantCultureIgnoreCase))
                    return false;

            return true;
        }

        [OnDeserialized]
        void restoreSerialized(StreamingContext sc)
        {
            // the behaviour of non serialiazble fields are undefined, thus we need a restore point
            PathKey   = ToKey(_endpointPath);
        }

        public override string ToString()
        { 
            return DelimitedString("#");
        }

        public string DelimitedString(string delimiter = "#")
        {
            return string.Join(delimiter, _endpointPath);
        }

        public override bool Equals (Object obj)
        {
            if (obj == null)          return false;
            if (ReferenceEquals(this, obj)) return true;
            if ((obj as RigidPath) == null) return false;
            
            RigidPath p = (RigidPath)obj;
            // The keys are already lowercase, so this matches the case-insensitive node
            // comparison.
            return PathKey.Equals(p.PathKey, StringComparison.InvariantCultureIgnoreCase);
        }

        public override int GetHashCode ()
        {
            // Hashing the lowercased key keeps equal paths on the same hash.
            return (PathKey!=null) ? PathKey.GetHashCode() : 0;
        }
        
        public static bool operator==(RigidPath left, RigidPath right)
        {
            // Goes through Object.Equals, so two nulls are equal and one null is never equal to a
            // path.
            return Object.Equals(left, right);
        }

        public static bool operator !=(RigidPath left, RigidPath right)
        {
            return !Object.Equals(left, right);
        }


        /// <summary>
        ///  Create a string from full route description.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string ToKey(IEnumerable<string> path)
        {
            // e.g. ["Germany", "Site"] gives "germany | site".
            return String.Join(PathKeyDelimiter, path.Select(x => x.ToLower()) );
        }
    }
}
