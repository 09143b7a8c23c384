/*
 * Carries training and test set counts as a Statistic XML element. The counts are nullable, so a
 * null count is written as no element at all, while zero is still written because it is not the
 * default.
 */
namespace RENDALOR.Toolbox.Qsars.Serialization.Common
{
    using System.Runtime.Serialization;

    using global::Toolbox.General.Statistics;

    [DataContract(Name = "Statistic", Namespace = "")]
    public class ToolboxQsarStatistics : IToolboxModelStatistics
    {
        [DataMember(Order = 0, EmitDefaultValue = false, Name = "TrainingSetCount")]
        public int? TrainingSetCount { get; set; }

        [DataMember(Order = 1, EmitDefaultValue = false, Name = "TrainingSetDataCount")]
        public int? TrainingSetDataCount { get; set; }

        [DataMember(Order = 2, EmitDefaultValue = false, Name = "TestSetCount")]
        public int? TestSetCount { get; set; }

        [DataMember(Order = 3, EmitDefaultValue = false, Name = "TestSetDataCount")]
        public int? TestSetDataCount { get; set; }
    }
}
