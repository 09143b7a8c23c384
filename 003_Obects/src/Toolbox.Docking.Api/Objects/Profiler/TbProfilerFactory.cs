/*
 * Declares combinable profiling-run flags and a profiler factory contract that adds a category
 * type, a category set, an optional hash, a per-category literature lookup and profiler creation.
 */
using System;

using Toolbox.Declarations.Objects;
using Toolbox.Declarations.Objects.Profiling;
using Toolbox.Docking.Api.Control;


namespace Toolbox.Docking.Api.Objects.Profiler
{
	[Serializable]
	[Flags]
	public enum ProfileRunFlags
		{
			/// <summary>
			/// Each value is a separate bit, so 0x03 sets both named options.
			/// </summary>
			Default = 0x00,
			NoCounterCategory = 0x01,
			NoNotApplicableCatgory = 0x02
		}

	public interface IProfilerFactory : IObjectFactory
		{
			EnCategoryType ProfilerType { get; }
			ProfilingCategories AllCategories { get; }

			/// <summary>
			/// Nullable, so a factory may supply no hash.
			/// </summary>
			int? Hash { get; }

			string GetLiteratureForCategory(string category);
			ITbProfiler GetProfiler(ITbInitTask task, bool stereoMode);
		}
}
