/*
 * Describes a QSAR model's endpoint as an Endpoint XML element of optional text fields, written in
 * the order given. Because EmitDefaultValue is false, a null field is left out of the XML and
 * reads back as null.
 */
namespace RENDALOR.Toolbox.Qsars.Serialization.Common
{
    using System.Runtime.Serialization;

    using RENDALOR.Toolbox.Interfaces.ToolboxObjects.Qsars;

    [DataContract(Name = "Endpoint", Namespace = "")]
    public class ToolboxQsarEndpoint : IToolboxQsarEndpoint
    {
        /// <summary>
        /// Same text as the data contract name above.
        /// </summary>
        public const string RootNode = "Endpoint";

        /// <summary>
        /// Written as an element named Endpoint, so an Endpoint child element nests inside the
        /// Endpoint element.
        /// </summary>
        [DataMember(Order = 0, Name = "Endpoint", EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember(Order = 1, Name = "Units", EmitDefaultValue = false)]
        public string Units { get; set; }
        
        [DataMember(Order = 2, Name = "Scale", EmitDefaultValue = false)]
        public string Scale { get; set; }
        
        [DataMember(Order = 3, Name = "Species", EmitDefaultValue = false)]
        public string Species { get; set; }
        
        [DataMember(Order = 4, Name = "ExperimentalProtocol", EmitDefaultValue = false)]
        public string ExperimentalProtocol { get; set; }

        [DataMember(Order = 5, Name = "Comments", EmitDefaultValue = false)]
        public string Comments { get; set; }

        [DataMember(Order = 6, Name = "DataQuality", EmitDefaultValue = false)]
        public string DataQuality { get; set; }

        [DataMember(Order = 7, Name = "DependentVariable", EmitDefaultValue = false)]
        public string DependentVariable { get; set; }
    }
}
