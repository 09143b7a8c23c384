/*
 * Wraps a metadata description for data-contract XML as two ordered parts. The text entries are
 * copied into plain name/value pairs, and the value entries go to the value wrapper, which stores
 * them as encoded bytes.
 */
namespace RENDALOR.Toolbox.Qsars.Serialization.Common
{
    using System.Linq;
    using System.Runtime.Serialization;

    using global::Toolbox.General.Metadata;

    [DataContract(Name = "Description", Namespace = "")]
    public class XmlDescription
    {
        public XmlDescription()
        {
        }

        public XmlDescription(IDescription description)
        {
            // Only each dictionary entry's value is read, and its Name and Value are copied, so
            // the key is dropped.
            StringDescription = new XmlStringDescription(description.StringDescription.Select(kvp=>new XmlStringMetaData{Name = kvp.Value.Name, Value = kvp.Value.Value}));
            ValueDescription = new XmlValueDescription(description.ValueDescription.Values);
        }

        [DataMember(Order = 0)]
        public XmlStringDescription StringDescription { get; set; }

        [DataMember(Order = 1)]
        public XmlValueDescription ValueDescription { get; set; }
    }
}
