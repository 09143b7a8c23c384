namespace RENDALOR.Toolbox.Interfaces.ExtraActions
{
    /// <summary>
    /// Parameters of an extra action
    /// </summary>
    public interface IExtraActionParameters
    {
    }
}
