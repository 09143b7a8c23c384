/*
 * String keys naming the parts of a measured value: the mean, minimum and maximum values with
 * their qualifiers, plus unit, scale and scale value. Each key's text equals its constant name,
 * for example MeanValue is "MeanValue".
 */
namespace Toolbox.General.Data
{
	public static class MeasuredDataTypeConsts
	{
		public const string MeanValue = "MeanValue";
		public const string MaxValue = "MaxValue";
		public const string MinValue = "MinValue";
		public const string MinQualifier = "MinQualifier";
		public const string MaxQualifier = "MaxQualifier";
		public const string MeanQualifier = "MeanQualifier";
		public const string Unit = "Unit";
		public const string ScaleValue = "ScaleValue";
		public const string Scale = "Scale";
	}
}
