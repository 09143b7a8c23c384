/*
 * A data point that bundles its data, its data type and a designation exposed as MetataData.
 */
using Toolbox.General.Data;
using Toolbox.General.EndpointTree;

namespace Toolbox.General.Server
{
    public interface IDataPoint
    {
        IData Data { get; }
        DataType DataType { get; }
        IDesignation MetataData { get; }
    }
}
