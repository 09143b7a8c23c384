/*
 * Serializable aggregation kinds, from none through minimum, maximum, means, medians and modes;
 * None is 0 and is therefore the default value.
 */
namespace Toolbox.General.Data
{
	[System.Serializable]
	public enum DataAggregationType
	{
		None = 0,
		Minimal,
		Maximal,
		ArithmeticMean,
		GeometricMean,
		Median,
		LowerMedian,
		HigherMedian,
		Mode,
		LowestMode,
		HighestMode
	}
}
