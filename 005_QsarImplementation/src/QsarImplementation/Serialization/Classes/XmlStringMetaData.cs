/*
 * Carries one text metadata entry as a name and value pair for XML. GetAsObject turns it back into
 * a MetaDText with the same two strings.
 */
namespace RENDALOR.Toolbox.Qsars.Serialization.Common
{
    using System.Runtime.Serialization;

    using global::Toolbox.General.Metadata;

    [DataContract(Name = "StringMetaData", Namespace = "")]
    public class XmlStringMetaData
    {
        [DataMember(Order = 0)]
        public string Name { get; set; }

        [DataMember(Order = 1)]
        public string Value { get; set; }

        public IStringMetaData GetAsObject()
        {
            return new MetaDText(this.Name,this.Value);
        }
    }
}
