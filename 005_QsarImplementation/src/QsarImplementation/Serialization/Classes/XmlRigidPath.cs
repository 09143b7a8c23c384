/*
 * Stores an endpoint path as an ordered list of node names, written as a RigidPath element with
 * one NodeName element per entry.
 */
namespace RENDALOR.Toolbox.Qsars.Serialization.Common
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [CollectionDataContract(Name = "RigidPath", ItemName = "NodeName", Namespace = "")]
    public class XmlRigidPath : List<string>
    {
        public XmlRigidPath()
        {
        }

        public XmlRigidPath(IEnumerable<string> rigidPath)
            : base(rigidPath)
        {
        }
    }
}
