/*
 * Serializable holder of a profiler category type, set once in the constructor and exposed through
 * a get-only property.
 */
using System;

using Toolbox.Declarations.Objects.Profiling;


namespace Toolbox.Docking.Api.Objects.Profiler
{
	[Serializable]
	public sealed class ProfilerInfo
		{
			public ProfilerInfo(EnCategoryType profilerType)
				{
					ProfilerType = profilerType;
				}

			public EnCategoryType ProfilerType { get; }

			private IProfilingCategories AllCategories { get; }
		}
}
