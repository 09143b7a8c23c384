using RENDALOR.Toolbox.Interfaces.ToolboxObjects;

namespace RENDALOR.Toolbox
{
    /// <summary>
    /// Capabilities of a toolbox object
    /// </summary>
    public class ToolboxObjectCapabilities : IToolboxObjectCapabilities
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolboxObjectCapabilities"/> class.
        /// </summary>
        public ToolboxObjectCapabilities()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolboxObjectCapabilities"/> class.
        /// </summary>
        /// <param name="workWithMixtures">if set to <c>true</c> [work with mixtures].</param>
        /// <param name="workWithTautomericSets">if set to <c>true</c> [work with tautomeric sets].</param>
        /// <param name="isThreadSafe">if set to <c>true</c> [is thread safe].</param>
        public ToolboxObjectCapabilities(bool workWithMixtures, bool workWithTautomericSets, bool isThreadSafe)
        {
            // Neither constructor sets CanBeDeleted, so it is false unless assigned. The
            // parameterless constructor leaves all four flags false, and the setters allow later
            // changes.
            WorkWithMixtures = workWithMixtures;
            WorkWithTautomericSets = workWithTautomericSets;
            IsThreadSafe = isThreadSafe;
        }

        /// <summary>
        /// Gets or sets whether the object works with mixtures.
        /// </summary>
        public bool WorkWithMixtures { get; set; }

        /// <summary>
        /// Gets or sets whether the object works with tautomeric sets.
        /// </summary>
        public bool WorkWithTautomericSets { get; set; }

        /// <summary>
        /// Gets or sets whether the object is thread safe.
        /// </summary>
        public bool IsThreadSafe { get; set; }

        /// <summary>
        /// Gets or sets whether the object can be deleted.
        /// </summary>
        public bool CanBeDeleted { get; set; }
    }
}
