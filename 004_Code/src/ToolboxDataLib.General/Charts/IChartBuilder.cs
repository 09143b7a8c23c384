/*
 * Creates a chart object from a chart descriptor.
 */
namespace Toolbox.General.Charts
{
    public interface IChartBuilder
    {
        IAbstractChart CreateChart(IChartDescriptor descr);
    }
}
