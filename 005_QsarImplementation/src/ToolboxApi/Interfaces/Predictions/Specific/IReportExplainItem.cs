namespace RENDALOR.Toolbox.Interfaces.Predictions.Specific
{
    /// <summary>
    /// Item of a report explaining a prediction
    /// </summary>
    public interface IReportExplainItem
    {
        string Caption { get; }

        string Description { get; }
    }
}
