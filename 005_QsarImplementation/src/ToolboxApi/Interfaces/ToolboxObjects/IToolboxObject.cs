using System;
using System.Collections.Generic;
using RENDALOR.Toolbox.Interfaces.Control;
using Toolbox.Declarations.Objects;

namespace RENDALOR.Toolbox.Interfaces.ToolboxObjects
{
    /// <summary>
    /// A toolbox object, which the host wraps in an object factory
    /// </summary>
    public interface IToolboxObject
    {
        /// <summary>
        /// Gets the caption.
        /// </summary>
        string Caption { get; }

        /// <summary>
        /// Gets the GUID.
        /// </summary>
        Guid Guid { get; }

        /// <summary>
        /// Gets the version.
        /// </summary>
        Version Version { get; }

        /// <summary>
        /// Gets the <see cref="IToolboxObjectCapabilities" /> of this object.
        /// </summary>
        IToolboxObjectCapabilities Capabilities { get; }

        /// <summary>
        /// Gets the about information of this object.
        /// </summary>
        ITbObjectAbout AboutInfo { get; }

        /// <summary>
        /// Gets the client module explaining the results of this object.
        /// </summary>
        string ResultsExplainer { get; }

        /// <summary>
        /// Called just before the object is used; errors are added to the errorLog.
        /// </summary>
        /// <param name="errorLog">The error log.</param>
        /// <param name="initTask">The task running this initialisation.</param>
        /// <returns><see langword="true" /> if the object could be made ready</returns>
        bool Initialize(IList<string> errorLog, IInitTask initTask);
    }
}
