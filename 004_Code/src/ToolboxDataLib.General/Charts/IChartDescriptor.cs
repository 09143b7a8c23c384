/*
 * Describes a chart to build: its title and tooltip, axis labels and the builder id it asks for.
 * It enumerates its context objects, and InitializeContext prepares them.
 */
using System.Collections;
using System.Collections.Generic;

namespace Toolbox.General.Charts
{
    public interface IChartDescriptor: IEnumerable<IChartContextObject>
    {
        string Title { get; set; }
        string TitleTooltip { get; set; }
        string XLabel { get; set; }
        string YLabel { get; set; }
        string GetBuilderId();
        void InitializeContext();
    }
}
