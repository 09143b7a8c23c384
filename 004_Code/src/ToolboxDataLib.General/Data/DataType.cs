// ReSharper disable InconsistentNaming

namespace Toolbox.General.Data
{
	[System.Serializable]
	public enum DataType
	{
		/// <summary>
		/// Undefined is 0 and the rest follow by position, so reordering changes the stored
		/// numbers. Several prediction kinds share one export label.
		/// </summary>
		Undefined = 0,

		///<summary>Export to excel: Measured</summary>
		Measured,

		///<summary>Export to excel: Transferred</summary>
		PredictionReadAcross,

		///<summary>Export to excel: Transferred</summary>
		PredictionSimpleReadAcross,

		///<summary>Export to excel: Transferred</summary>
		PredictionTrendAnalysis,

		///<summary>Export to excel: Calculated</summary>
		PredictionQsar,

		///<summary>Export to excel: Transferred</summary>
		PredictionIndependentMoa,

		///<summary>Export to excel: Transferred</summary>
		PredictionSimilarMoa,

		///<summary>Export to excel: Measured</summary>
		QsarMeasured
	}
}
