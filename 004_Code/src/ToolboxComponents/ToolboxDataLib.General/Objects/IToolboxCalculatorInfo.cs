/*
 * Calculator object info that adds a unit, a 3D flag and an experimental flag to the shared info
 * and id.
 */
using RENDALOR.UoM.Interfaces;
using Toolbox.Declarations.Objects;

namespace Toolbox.General.Objects
{
    public interface IToolboxCalculatorInfo: IToolboxObjectInfo, IToolboxObjectId
    {
        IUnitInfo Unit { get; }
        bool Is3D { get; }
        bool IsExperimental { get; }
    }
}
