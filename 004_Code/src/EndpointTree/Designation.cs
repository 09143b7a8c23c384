/*
 * Designation pairs a rigid path with a description, and both are data-contract members.
 * Constructors wrap their inputs in new RigidPath and Description objects. Equality needs equal
 * paths and equal descriptions, while containment needs equal paths and the other description
 * containing this one. ToString delegates to DesignationHelper.ToREF17.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Toolbox.General.Helper;
using Toolbox.General.Metadata;

namespace Toolbox.General.EndpointTree
{
    [DataContract]
    public class Designation : IDesignation {
        [DataMember]
        public readonly Description DescriptionObject;
        [DataMember]
        public readonly RigidPath   RigidPathObject;

        
        public Designation()
        {
            // Splitting the empty string yields a path with a single empty node, not an empty
            // path.
            RigidPathObject   = new RigidPath("");
            DescriptionObject = new Description();
        }

        /// <summary>
        ///  Creates a Designation by providing both RigidPath and Descriptions
        /// </summary>
        /// <param name="rigidPath"></param>
        /// <param name="desc"></param>
        public Designation(IEnumerable<string> rigidPath, IDescription desc)
        {
            RigidPathObject   = new RigidPath(rigidPath);
            DescriptionObject = new Description(desc);
        }

        /// <summary>
        ///  Creates a deep copy of provided Designation
        /// </summary>
        /// <param name="sourcePosition"></param>
        public Designation(IDesignation sourcePosition)
        {
            // A null source is rejected explicitly with NullReferenceException.
            if (sourcePosition == null) throw new NullReferenceException();

            RigidPathObject   = new RigidPath(sourcePosition.RigidPath);
            DescriptionObject = new Description(sourcePosition.Description);
        }

        /// <summary>
        /// Behaves equivalently to method above:
        /// Designation (IEnumerable&lt;string&gt; rigidPath, IDescription desc)
        /// Description passed has string descriptors only
        /// </summary>
        /// <param name="path"></param>
        /// <param name="stringMetadata"></param>
        public Designation(string path, Dictionary<string,string> stringMetadata)
        {
            // The path string is split on the default '#' delimiter.
            RigidPathObject   = new RigidPath(path);
            var desc          = new Description();
            
            // Every entry becomes a string descriptor; multi-valued or numeric metadata cannot be
            // passed this way.
            foreach (KeyValuePair<string,string> kvp in stringMetadata)
                desc.AddStringMatadata(kvp.Key, kvp.Value);
            
            DescriptionObject = desc;
        }

        public IRigidPath     RigidPath   => RigidPathObject;
        public IDescription   Description => DescriptionObject;

        public bool IsContainedIn(IDesignation otherPos)
        {
            // The paths must match node for node, case-insensitively and with the same count; the
            // description test runs from the other side, so this designation's description must be
            // contained in otherPos's description.
            return RigidPath.Equals(otherPos.RigidPath) && otherPos.Description.Contains(Description);
        }
        public bool Equals (IDesignation other)
        {
            return other != null && RigidPath.Equals(other.RigidPath) && other.Description.Equals(Description);
        }

        public override string ToString()
        {
            return DesignationHelper.ToREF17(this);
        }
    }
}
