using System.Runtime.Serialization;

namespace RENDALOR.Toolbox.Qsars.Serialization.Common
{
    /// <summary>
    /// Serializable domain object
    /// </summary>
    [DataContract(Namespace = "", Name = "Domain")]
    public class ToolboxQsarDomain
    {
        /// <summary>
        /// The root node
        /// </summary>
        public const string RootNode = "Domain";
        /// <summary>
        /// Gets or sets the filename
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        [DataMember(Name = "FileName", EmitDefaultValue = false, Order = 0)]
        public string FileName { get; set; }

        /// <summary>
        /// Descrption of the applicability domain
        /// </summary>
        /// <value>
        /// The applicability domain description.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string ApplicabilityDomainDescription { get; set; }

        /// <summary>
        /// Assessment Method of the applicability domain
        /// </summary>
        /// <value>
        /// The applicability domain assessment method.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 2)]
        public string ApplicabilityDomainAssessmentMethod { get; set; }

        /// <summary>
        /// Name and version of an applicability domain assessment software
        /// </summary>
        /// <value>
        /// The applicability domain assessment software name version.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 3)]
        public string ApplicabilityDomainAssessmentSoftwareNameVersion { get; set; }

        /// <summary>
        /// Applicability limits
        /// </summary>
        /// <value>
        /// The applicability limits.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 4)]
        public string ApplicabilityLimits { get; set; }

    }
}
