namespace RENDALOR.Toolbox.Interfaces.Predictions.Specific
{
    /// <summary>
    /// Text item of a report explaining a prediction
    /// </summary>
    public interface IReportExplainTextItem : IReportExplainItem
    {
        string Text { get; }

        bool IsCentered { get; }

        bool IsUnderlined { get; }

        bool IsBold { get; }

        bool IsItalic { get; }

        sbyte RelativeSize { get; }
    }
}
