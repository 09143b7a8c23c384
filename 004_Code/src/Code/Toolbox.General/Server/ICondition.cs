/*
 * A search condition that pairs a stereo mode with a target endpoint designation.
 */
using Toolbox.General.EndpointTree;

namespace Toolbox.General.Server
{
    public interface ICondition
    {
        StereoMode StereoMode { get; }
        IDesignation TargetEndpoint { get; }
    }
}
