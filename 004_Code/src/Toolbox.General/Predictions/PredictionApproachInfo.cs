
namespace Toolbox.General.Predictions
{
    #region Helper
    /// <summary>
    /// Prediction approach helper
    /// </summary>
    public static class PredictionApproachHelper
    {
        #region LoadDbData
        /// <summary>
        /// Every approach loads database data. The argument is not read, so this returns true for
        /// all values.
        /// </summary>
        public static bool LoadDbData(this ToolboxPredictionApproach approach)
        {
            return true;
        }
        #endregion

        #region LoadQsarData
        /// <summary>
        /// Specifies if the given approach requires to load QSAR data
        /// </summary>
        public static bool LoadQsarData(this ToolboxPredictionApproach approach)
        {
            // RegressionQsar is also continuous-only, so a caller may see both this and
            // IsContinuousApproachOnly return true.
            return
                approach == ToolboxPredictionApproach.ExternalQsar || approach == ToolboxPredictionApproach.RegressionQsar;
        }
        #endregion

        #region LoadPredic

        /// <summary>
        /// Specifies if the given approach requires to load single predictions
        /// </summary>
        public static bool LoadPredictions(this ToolboxPredictionApproach approach)
        {
            // This uses the same two values as IsMixtureApproach. Changing one set without the
            // other makes the two checks disagree.
            return
                approach == ToolboxPredictionApproach.IndependentMoa || approach == ToolboxPredictionApproach.SimilarMoa;
        }

        #endregion
        #region IsMixturePredApproach
        /// <summary>
        /// Is approach mixture based
        /// </summary>
        public static bool IsMixtureApproach(this ToolboxPredictionApproach approach)
        {
            return
                approach == ToolboxPredictionApproach.IndependentMoa || approach == ToolboxPredictionApproach.SimilarMoa;
        }
        /// <summary>
        /// Is approach mixture based
        /// </summary>
        public static bool IsMixtureApproach(this ToolboxPredictionApproach? approach)
        {
            // A null approach compares unequal to both values through lifted equality, so null
            // returns false.
            return
                approach == ToolboxPredictionApproach.IndependentMoa || approach == ToolboxPredictionApproach.SimilarMoa;
        }
        #endregion

        #region ContinApproach
        /// <summary>
        /// Is continous approach only
        /// </summary>
        public static bool IsContinuousApproachOnly(this ToolboxPredictionApproach approach)
        {
            // SimilarMoa counts as both a mixture and a continuous-only approach. IndependentMoa
            // is a mixture approach but is not in this set.
            return approach == ToolboxPredictionApproach.TrendAnalysis
                || approach == ToolboxPredictionApproach.SimilarMoa
               || approach == ToolboxPredictionApproach.RegressionQsar;
        }
        #endregion
    }
    #endregion
}
