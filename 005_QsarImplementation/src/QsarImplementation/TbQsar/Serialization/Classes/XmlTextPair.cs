/*
 * One label and value pair of about information. Both members are written even when null.
 */
namespace RENDALOR.Toolbox.Qsars.Serialization.Common
{
    using System.Runtime.Serialization;

    [DataContract(Name = "TextPair", Namespace = "")]
    public class XmlTextPair
    {
        [DataMember(Order = 0, Name = "Label")]
        public string Label { get; set; }

        [DataMember(Order = 1, Name = "Value")]
        public string Value { get; set; }
    }
}
