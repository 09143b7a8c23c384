namespace RENDALOR.Toolbox.Interfaces.ToolboxObjects.Qsars
{
    /// <summary>
    /// Statistics of a parameter of a regression QSAR
    /// </summary>
    public class ParameterStatistics
    {
    }
}
