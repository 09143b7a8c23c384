/*
 * Pairs a rigid endpoint path with its description for XML, and turns a designation read back from
 * XML into a live Designation. Writing goes through the constructor, which copies the path into a
 * string list and wraps the description. Reading goes through the extension methods, which rebuild
 * each text entry and decode each value entry, after the deserialization hook has filled any parts
 * left null.
 */
namespace RENDALOR.Toolbox.Qsars.Serialization.Common
{
    using System.Linq;
    using System.Runtime.Serialization;

    using global::Toolbox.General.EndpointTree;
    using global::Toolbox.General.Metadata;

    public static class XmlDesignationExtentions
    {
        public static IDesignation CreateDesignationFromXml(this XmlDesignation xmlDesignation)
        {
            Description description = CreateDescriptionFromXmlDesignation(xmlDesignation);
            return new Designation(xmlDesignation.RigidPath, description);
        }

        public static Description CreateDescriptionFromXmlDesignation(this XmlDesignation xmlDesignation)
        {
            // Text entries are rebuilt one at a time through GetAsObject, while value entries are
            // decoded in one call, which throws if any stored entry fails to decode.
            return new Description(xmlDesignation.Description.StringDescription.Select(d => d.GetAsObject()),xmlDesignation.Description.ValueDescription.GetAsObjects());
        }
    }

    [DataContract(Name = "Designation", Namespace = "")]
    public class XmlDesignation
    {
        public XmlDesignation()
        {
        }

        public XmlDesignation(IRigidPath rigidPath, IDescription description)
        {
            RigidPath = new XmlRigidPath(rigidPath);
            Description = new XmlDescription(description);
        }

        [DataMember(Order = 0)]
        public XmlRigidPath RigidPath { get; set; }

        [DataMember(Order = 1)]
        public XmlDescription Description { get; set; }

        /// <summary>
        /// The data-contract serializer does not run constructors and leaves absent elements unset.
        /// This hook fills those members with empty parts, so an empty Designation element yields
        /// an empty path and an empty description instead of nulls.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext sc)
        {
            if (RigidPath == null) RigidPath = new XmlRigidPath();
            if (Description == null) Description = new XmlDescription();
            if (Description.StringDescription == null) Description.StringDescription = new XmlStringDescription();
            if (Description.ValueDescription == null) Description.ValueDescription = new XmlValueDescription();
        }
    }
}
