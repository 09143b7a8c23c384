/*
 * A variant of Designation whose description also records a caption order. It compares by rigid
 * path and description in the same way as Designation, and prints the path and the ordered
 * description joined by a backslash.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Toolbox.General.Metadata;

namespace Toolbox.General.EndpointTree
{
    [DataContract]
    public class DesignationOrdered : IDesignation {
        [DataMember]
        readonly RigidPath _rigidPathObject;
        [DataMember]
        public readonly DescriptionOrdered DescriptionOrdered;

        public DesignationOrdered(IEnumerable<string> rigidPath, IDescription desc, IReadOnlyCollection<string> captionOrder)
        {
            _rigidPathObject    = new RigidPath(rigidPath);
            // Builds a new RigidPath from the nodes and hands the caption order to
            // DescriptionOrdered.
            DescriptionOrdered  = new DescriptionOrdered(desc, captionOrder);
        }

        /// <summary>
        /// Create Deep copy object
        /// </summary>
        /// <param name="other"></param>
        public DesignationOrdered(DesignationOrdered other)
        {
            // Rebuilds both the path and the ordered description from other, reusing its ordered
            // captions.
            _rigidPathObject    = new RigidPath(other.RigidPath);
            DescriptionOrdered  = new DescriptionOrdered(other.Description, other.DescriptionOrdered.OrderedCaptions);
        }
        
        public IRigidPath            RigidPath   => _rigidPathObject;
        public IDescription          Description => DescriptionOrdered;
        
        public bool Equals(IDesignation other)
        {
            return other != null && RigidPath.Equals(other.RigidPath) && other.Description.Equals(Description);
        }

        public override string ToString()
        {
            // For example, path A#B gives "A#B\" followed by the description's text.
            return _rigidPathObject+"\\"+DescriptionOrdered;
        }

    }
}
