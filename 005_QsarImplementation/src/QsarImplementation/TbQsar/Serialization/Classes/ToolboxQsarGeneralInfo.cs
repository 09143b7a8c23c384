/*
 * Holds a QSAR model's general text details as a GeneralInfo XML element. Each null field is left
 * out when written and stays null when read.
 */
namespace RENDALOR.Toolbox.Qsars.Serialization.Common
{
    using System.Runtime.Serialization;

    [DataContract(Name = "GeneralInfo", Namespace = "")]
    public class ToolboxQsarGeneralInfo
    {
        [DataMember(Order = 0, EmitDefaultValue = false, Name = "Name")]
        public string Name { get; set; }

        [DataMember(Order = 1, EmitDefaultValue = false, Name = "Type")]
        public string Type { get; set; }

        [DataMember(Order = 2, EmitDefaultValue = false, Name = "ChemicalClass")]
        public string ChemicalClass { get; set; }

        /// <summary>
        /// Written and read under the element name Version, not under the property name.
        /// </summary>
        [DataMember(Order = 3, EmitDefaultValue = false, Name = "Version")]
        public string ModelVersion { get; set; }

        [DataMember(Order = 4, EmitDefaultValue = false, Name = "DevelopmentDate")]
        public string DevelopmentDate { get; set; }

        [DataMember(Order = 5, EmitDefaultValue = false, Name = "Software")]
        public string Software { get; set; }

        /// <summary>
        /// The element name is OtherQMRFs, which differs from the property spelling only in case.
        /// </summary>
        [DataMember(Order = 6, EmitDefaultValue = false, Name = "OtherQMRFs")]
        public string OtherQmrFs { get; set; }

        [DataMember(Order = 7, EmitDefaultValue = false, Name = "RelatedModels")]
        public string RelatedModels { get; set; }
    }
}
