using System;
using System.Collections.Generic;
using RENDALOR.Toolbox.Interfaces.ExtraActions;
using RENDALOR.Toolbox.Interfaces.ToolboxObjects;
using Toolbox.General.ExtraAction;

namespace RENDALOR.Toolbox
{
    /// <summary>
    /// Toolbox object that can execute "extra actions"
    /// </summary>
    public class ExtraActionToolboxObject: ToolboxObject, IExtraActionProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtraActionToolboxObject"/> class.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="guid">The guid.</param>
        /// <param name="version">The version</param>
        /// <param name="workWithMixtures">if set to <c>true</c> [work with mixtures].</param>
        /// <param name="workWithTautomericSets">if set to <c>true</c> [work with tautomeric sets].</param>
        /// <param name="isThreadSafe">if set to <c>true</c> [is thread safe].</param>
        public ExtraActionToolboxObject(string caption, Guid guid, Version version, bool workWithMixtures, bool workWithTautomericSets,
                             bool isThreadSafe)
            : base(caption, guid, version, workWithMixtures, workWithTautomericSets, isThreadSafe)
        {
        }

        /// <summary>
        /// Executes the extra action.
        /// </summary>
        /// <param name="actionId">The action identifier.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The result of the action</returns>
        /// <exception cref="System.InvalidOperationException">The action is not known to this object.</exception>
        public virtual ExtraActionResult ExecuteExtraAction(Guid actionId, IExtraActionParameters parameters)
        {
            // This base object declares no actions, so any id reaching this method is unknown. An
            // override should handle its own ids and pass other ids here so the same exception is
            // raised.
            throw new InvalidOperationException(Caption + " executes an unknown extra action: " + actionId);
        }

        /// <summary>
        /// Provides the extra actions.
        /// </summary>
        /// <returns>The extra actions of this object</returns>
        public virtual IEnumerable<ExtraActionInfo> GetExtraActions()
        {
            // The default is an empty sequence. Being an iterator, it runs only when enumerated.
            yield break;
        }
    }
}
