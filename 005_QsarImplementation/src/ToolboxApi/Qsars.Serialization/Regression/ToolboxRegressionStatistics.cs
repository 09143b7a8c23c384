using System.Runtime.Serialization;
using RENDALOR.Toolbox.Qsars.Serialization.Common;
using Toolbox.General.Statistics;

namespace RENDALOR.Toolbox.Qsars.Serialization.Regression
{
    /// <summary>
    /// Statistics are written under element "Statistic" with no namespace. The Name values
    /// ("R2adj", "LOF", "Fisher_tab", "s", and so on) are the XML element names, so C# properties
    /// can be renamed freely. Changing a Name or an Order breaks existing files. Order restarts at
    /// 0 because base class members are written before these. Null values are omitted, and absent
    /// elements read back as null.
    /// </summary>
    [DataContract(Namespace = "", Name = "Statistic")]
    public class ToolboxRegressionStatistics : ToolboxQsarStatistics, IToolboxRatioModelStatistics
    {
        /// <summary>
        /// Gets or Sets the R2.
        /// </summary>
        /// <value>
        /// The R2.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 0, Name = "R2")]
        public double? R2 { get; set; }

        /// <summary>
        /// Gets or sets the r2adj.
        /// </summary>
        /// <value>
        /// The r2adj.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 1, Name = "R2adj")]
        public double? R2adj { get; set; }

        /// <summary>
        /// Gets or sets the lof.
        /// </summary>
        /// <value>
        /// The lof.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 2, Name = "LOF")]
        public double? Lof { get; set; }

        /// <summary>
        /// Gets or sets the aic.
        /// </summary>
        /// <value>
        /// The aic.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 3, Name = "AIC")]
        public double? Aic { get; set; }

        /// <summary>
        /// Gets or sets the fit.
        /// </summary>
        /// <value>
        /// The fit.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 4, Name = "FIT")]
        public double? Fit { get; set; }

        /// <summary>
        /// Gets or sets the fisher.
        /// </summary>
        /// <value>
        /// The fisher.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 5, Name = "Fisher")]
        public double? Fisher { get; set; }

        /// <summary>
        /// Gets or sets the q2.
        /// </summary>
        /// <value>
        /// The q2.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 6, Name = "Q2")]
        public double? Q2 { get; set; }

        /// <summary>
        /// Gets or sets the confidence level.
        /// </summary>
        /// <value>
        /// The confidence level.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 7, Name = "ConfLevel")]
        public double? ConfLevel { get; set; }

        /// <summary>
        /// Gets or sets the fisher threshold.
        /// </summary>
        /// <value>
        /// The fisher threshold.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 8, Name = "Fisher_tab")]
        public double? FisherThreshold { get; set; }

        /// <summary>
        /// Gets or sets the SSR.
        /// </summary>
        /// <value>
        /// The SSR.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 9, Name = "SSR")]
        public double? SSR { get; set; }

        /// <summary>
        /// Gets or sets the s.
        /// </summary>
        /// <value>
        /// The s.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 10, Name = "s")]
        public double? S { get; set; }

        /// <summary>
        /// Gets or sets sdev.
        /// </summary>
        /// <value>
        /// The sdev.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 11, Name = "Sdev")]
        public double? Sdev { get; set; }
    }
}
