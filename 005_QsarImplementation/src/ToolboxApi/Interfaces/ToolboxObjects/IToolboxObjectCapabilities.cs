namespace RENDALOR.Toolbox.Interfaces.ToolboxObjects
{
    /// <summary>
    /// Capabilities of a toolbox object
    /// </summary>
    public interface IToolboxObjectCapabilities
    {
        /// <summary>
        /// Gets whether the object works with mixtures.
        /// </summary>
        bool WorkWithMixtures { get; }

        /// <summary>
        /// Gets whether the object works with tautomeric sets.
        /// </summary>
        bool WorkWithTautomericSets { get; }

        /// <summary>
        /// Gets whether the object is thread safe.
        /// </summary>
        bool IsThreadSafe { get; }

        /// <summary>
        /// Gets whether the object can be deleted.
        /// </summary>
        bool CanBeDeleted { get; }
    }
}
