namespace Toolbox.General
{
    /// <summary>
    /// Holder of the EPI calculator related constants (ToolboxConsts.EpiCalculatorConsts)
    /// </summary>
    public class EpiCalculatorGuids
    {
    }
}
