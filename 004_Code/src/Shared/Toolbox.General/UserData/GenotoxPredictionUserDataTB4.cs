using System;
using Toolbox.Declarations.Objects.Qsars;

namespace Toolbox.General.UserData
{
	/// <summary>
	///     Represents the user data for a <see cref="PredictionResult" />.
	/// </summary>
	[Serializable]
	public class GenotoxPredictionUserDataTB4 : PredictionUserDataTB4
	{
		private string _strainInformationComments = "";

		public GenotoxPredictionUserDataTB4()
		{
		}

        /// <summary>
        /// Creates a deep clone.
        /// </summary>
		public GenotoxPredictionUserDataTB4(PredictionUserDataTB4 other) : base(other)
		{
			// The strain comments are copied only from another genotox instance. From any other
			// PredictionUserDataTB4, they keep the default "".
			if (other != null && other is GenotoxPredictionUserDataTB4)
				StrainInformationComments = (other as GenotoxPredictionUserDataTB4).StrainInformationComments;
		}

		public string StrainInformationComments
		{
			get { return _strainInformationComments; }
			set { _strainInformationComments = value; }
		}

		/// <summary>
		///    Covariant clone
		/// </summary>
		public override object Clone()
		{
			// Goes through the copy constructor, so the clone gets both the base state and the
			// strain comments.
			return new GenotoxPredictionUserDataTB4(this);
		}
	}
}
