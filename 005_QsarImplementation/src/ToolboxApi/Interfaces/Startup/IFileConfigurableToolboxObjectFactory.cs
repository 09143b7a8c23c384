using System;

namespace RENDALOR.Toolbox.Interfaces.Startup
{
    /// <summary>
    /// Factory that is able to make a Toolbox plugin from a given filename
    /// </summary>
    public interface IFileConfigurableToolboxObjectFactory
    {
        /// <summary>
        /// Determines whether this instance can handle the specified filename.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="caption">The caption to use when information is needed, might return <c>null</c>.</param>
        /// <returns><c>true</c> if this instance can handle the file; otherwise, <c>false</c>.</returns>
        bool CanHandleThis(string filename, out string caption);

        /// <summary>
        /// Gets the implementation type of this factory.
        /// </summary>
        Type FileConfigurableImplementer { get; }
    }
}
