using RENDALOR.Toolbox.Interfaces.Predictions.Specific;

namespace RENDALOR.Toolbox.Interfaces.Predictions
{
    /// <summary>
    /// Image item of a report explaining a prediction
    /// </summary>
    public interface IReportExplainImageItem : IReportExplainItem
    {
        float? WidthScalePercentage { get; }

        IToolboxPredictionImage Image { get; }
    }
}
