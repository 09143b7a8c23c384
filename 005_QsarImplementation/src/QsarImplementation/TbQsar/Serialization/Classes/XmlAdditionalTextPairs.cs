/*
 * Lists label/value pairs, serialized as AdditionalTextPairs with one TextPair element per item.
 */
namespace RENDALOR.Toolbox.Qsars.Serialization.Common
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [CollectionDataContract(Name = "AdditionalTextPairs", Namespace = "", ItemName = "TextPair")]
    public class XmlAdditionalTextPairs : List<XmlTextPair>
    {
    }
}
