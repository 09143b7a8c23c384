using System.Threading;
using Toolbox.General.EndpointTree;
using Toolbox.General.Objects;

namespace Toolbox.General.Server
{
    /// <summary>
    /// Interface of communication layer between Client and Server aimed on
    /// supporting such a behaviour of server as if it would be a part of Client itself.
    /// It encapsulates all serilization/deserialization stuff if any is needed.
    /// </summary>
    public interface IToolboxClientSerever : IToolboxServer
    {
        /// <summary>
        /// All three client calls take a CancellationToken to stop long work.
        /// </summary>
        void DisplayProfile(IChem chemical, string categoryName, IProfilerToolboxObjectInfo profilerName, IMetabolismToolboxObjectInfo metabolism, CancellationToken token);

        /// <summary>
        /// targetEndpoint is passed by ref, so the caller's designation may be replaced; the bool
        /// reports the outcome.
        /// </summary>
        bool EditTargetEndpoing(ref IDesignation targetEndpoint, CancellationToken token);

        IDataPoint RequestCalculation(IChem chemical, IDesignation targetEndpoint, CancellationToken token);
    }
}
