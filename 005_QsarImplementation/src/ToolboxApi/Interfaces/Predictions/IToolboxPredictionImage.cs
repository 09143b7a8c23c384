namespace RENDALOR.Toolbox.Interfaces.Predictions
{
    /// <summary>
    /// An image explaining a prediction
    /// </summary>
    public interface IToolboxPredictionImage
    {
    }
}
