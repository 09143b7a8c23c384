/*
 * Contract for listing extra actions and running one, chosen by Guid plus an integer command,
 * against a target basket.
 */
using System;
using System.Collections.Generic;

using Toolbox.Docking.Api.Control;
using Toolbox.General.ExtraAction;


namespace Toolbox.Docking.Api.Objects
{
	public interface ITbExtraActionProvider
		{
			ExtraActionResult ExecuteExtraAction(Guid action, int command, string payload, ITbWorkTask task, ITbBasket target);
			IEnumerable<ExtraActionInfo> GetExtraActions();
		}
}
