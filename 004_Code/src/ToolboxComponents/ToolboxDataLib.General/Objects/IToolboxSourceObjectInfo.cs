/*
 * Source object info that adds a substance QA flag and an inventory flag to the shared info and
 * id.
 */
using Toolbox.Declarations.Objects;
using Toolbox.General.Substance.QA;

namespace Toolbox.General.Objects
{
    public interface IToolboxSourceObjectInfo : IToolboxObjectInfo, IToolboxObjectId
    {
        SubstanceSourceQaFlag QaFlag { get; }
        bool IsInventory { get; }
    }
}
