/*
 * Describes a profiler object on top of the shared object info and id. It exposes its category
 * names, a colour for each category name, its category type and toxicological extra info. It also
 * gives a counter-profile string and a flag for whether its results arrive already ordered.
 */
using System.Collections.Generic;
using System.Drawing;
using RENDALOR.UoM.Interfaces;
using Toolbox.Declarations.Objects;
using Toolbox.Declarations.Objects.Profiling;

// ReSharper disable once CheckNamespace
namespace Toolbox.General.Objects
{
	public interface IProfilerToolboxObjectInfo : IToolboxObjectInfo, IToolboxObjectId
	{
		ToxicologicalProfilerExtraInfo ToxProfilerExtraInfo { get; }
		IReadOnlyList<string> AllCategories { get; }
		IReadOnlyDictionary<string, Color> CategoryColors { get; }
		EnCategoryType ProfilerType { get; }
		string CounterProfile { get; }
		bool ReturnsPreorderedResults { get; }
	}
}
