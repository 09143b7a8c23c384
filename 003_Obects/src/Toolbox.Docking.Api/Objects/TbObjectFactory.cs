/*
 * Base contract for the calculator, metabolism, profiler and QSAR factories: flags, identity,
 * about data, client module names and an initialization step that returns success as a bool.
 */
using System;
using System.Collections.Generic;

using Toolbox.Declarations.Objects;
using Toolbox.Docking.Api.Control;


namespace Toolbox.Docking.Api.Objects
{
	public interface IObjectFactory
		{
			TbObjectFlags Flags { get; }
			TbObjectId ObjectId { get; }
			ToolboxObjectAbout ObjectAbout { get; }

			string ClientOptionsModule { get; }
			string ClientExplainModule { get; }

			bool InitFactory(IList<string> errorLog, ITbInitTask initTask);
		}
}
