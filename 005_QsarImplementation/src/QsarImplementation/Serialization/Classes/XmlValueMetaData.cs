/*
 * Holds one stored value entry: its name and the Base64 text of its binary-serialized form, as
 * written and read back by XmlValueDescription.
 */
namespace RENDALOR.Toolbox.Qsars.Serialization.Common
{
    using System.Runtime.Serialization;

    [DataContract(Name = "ValueMetaData", Namespace = "")]
    public class XmlValueMetaData
    {
        [DataMember(Order = 0)]
        public string Name { get; set; }

        [DataMember(Order = 1)]
        public string MeasuredDataSerialized { get; set; }
    }
}
