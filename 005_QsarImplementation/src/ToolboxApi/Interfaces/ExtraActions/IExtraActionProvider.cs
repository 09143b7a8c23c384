using System;
using System.Collections.Generic;
using Toolbox.General.ExtraAction;

namespace RENDALOR.Toolbox.Interfaces.ExtraActions
{
    /// <summary>
    /// Object that can execute "extra actions"
    /// </summary>
    public interface IExtraActionProvider
    {
        /// <summary>
        /// Provides the extra actions.
        /// </summary>
        /// <returns>The extra actions of this object</returns>
        IEnumerable<ExtraActionInfo> GetExtraActions();

        /// <summary>
        /// Executes the extra action.
        /// </summary>
        /// <param name="actionId">The action identifier.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The result of the action</returns>
        ExtraActionResult ExecuteExtraAction(Guid actionId, IExtraActionParameters parameters);
    }
}
