/*
 * Holds internal QSAR markers for XML. Since default values are not written, false and a default
 * Guid are left out and read back as those same defaults.
 */
namespace RENDALOR.Toolbox.Qsars.Serialization.Common
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "Internal", Namespace = "")]
    public class ToolboxQsarInternal
    {
        [DataMember(Order = 0, EmitDefaultValue = false)]
        public bool IsToolboxQsar { get; set; }

        [DataMember(Name = "Type", Order = 1, EmitDefaultValue = false)]
        public string ToolboxType { get; set; }

        [DataMember(Order = 2, EmitDefaultValue = false)]
        public Guid Guid { get; set; }
    }
}
