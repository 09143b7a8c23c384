/*
 * Holds, as a compile-time constant, the string key of the default chart builder; changing it only
 * reaches other assemblies once they are rebuilt.
 */
namespace Toolbox.General.Charts
{
    public static class ChartBuilderGuids
    {
        public const string Default = "CHART-BUILDER-DEFAULT";
    }
}
