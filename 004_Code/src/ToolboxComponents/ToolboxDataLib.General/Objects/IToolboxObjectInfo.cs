/*
 * Common info for every toolbox object: flags for options, mixtures, tautomeric sets and deletion,
 * the names of a client options module and a results explainer, an about record, and its extra
 * actions.
 */
using System.Collections.Generic;
using Toolbox.Declarations.Objects;
using Toolbox.General.ExtraAction;

namespace Toolbox.General.Objects
{
	public interface IToolboxObjectInfo : IToolboxObjectId
	{
		bool HasOptions { get; }
		bool WorkWithMixtures { get; }
		bool WorkWithTautomericSets { get; }
		string ClientOptionsModule { get; }
		string ResultsExplainer { get; }
		ITbObjectAbout ObjectAbout { get; }

		IEnumerable<ExtraActionInfo> ExtraActions { get; }
		bool CanBeDeleted { get; }
	}
}
