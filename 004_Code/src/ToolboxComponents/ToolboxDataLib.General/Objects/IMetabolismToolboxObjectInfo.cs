/*
 * Object info that adds an observed flag and a product name to the shared object info and id.
 */
using Toolbox.Declarations.Objects;

namespace Toolbox.General.Objects
{
    public interface IMetabolismToolboxObjectInfo : IToolboxObjectInfo, IToolboxObjectId
    {
        bool IsObserved { get; }
        string ProductName { get; }
    }
}
