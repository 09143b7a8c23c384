/*
 * Holds a description's text entries as a list that serializes to a StringDescription element,
 * with one StringMetaData element per entry in list order.
 */
namespace RENDALOR.Toolbox.Qsars.Serialization.Common
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [CollectionDataContract(Name = "StringDescription", Namespace = "")]
    public class XmlStringDescription : List<XmlStringMetaData>
    {
        public XmlStringDescription()
        {
        }

        public XmlStringDescription(IEnumerable<XmlStringMetaData> other)
            : base(other)
        {
        }
    }
}
