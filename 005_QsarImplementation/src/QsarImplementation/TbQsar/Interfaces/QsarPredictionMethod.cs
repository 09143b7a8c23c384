namespace RENDALOR.Toolbox.Qsars
{
	/// <summary>
	/// Enumerates the methods used for QSAR prediction in the calculation setting.
	/// </summary>
	public enum QsarPredictionMethod
	{
		/// <summary>
		/// Prediction by equation
		/// </summary>
		Equation,
		/// <summary>
		/// Prediction by UrlLink
		/// </summary>
		UrlLink
	}
}
