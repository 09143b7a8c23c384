/*
 * QSAR object info adding a settable designation, a unit and a qualitative scale. It also tells
 * whether the object has a domain, names its explainer, and says whether it can be edited or
 * exported.
 */
using RENDALOR.UoM.Interfaces;
using Toolbox.Declarations.Objects;
using Toolbox.General.EndpointTree;

namespace Toolbox.General.Objects
{
    public interface IQsarToolboxObjectInfo : IToolboxObjectInfo, IToolboxObjectId
    {
        Designation Position { get; set; }
        IUnitInfo Unit { get; }
        IQualitativeFamily Scale { get; }
        bool HasDomain { get; }
        string DomainExplainer { get; }
        bool CanBeEdited { get; }
        bool CanBeExported { get; }
    }
}
