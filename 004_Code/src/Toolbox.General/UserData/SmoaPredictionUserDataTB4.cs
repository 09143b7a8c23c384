using System;
using Newtonsoft.Json;
using Toolbox.Declarations.Objects.Qsars;

namespace Toolbox.General.UserData
{
	/// <summary>
	///     Represents the user data for a <see cref="PredictionResult" />.
	/// </summary>
	[Serializable]
    public class SmoaPredictionUserDataTB4 : PredictionUserDataTB4
	{
		public SmoaPredictionUserDataTB4()
		{
		}

        /// <summary>
        /// Creates a deep clone.
        /// </summary>
		public SmoaPredictionUserDataTB4(PredictionUserDataTB4 other) : base(other)
		{
		
		}

		/// <summary>
		///    Covariant clone
		/// </summary>
		public override object Clone()
		{
			// This class adds no fields of its own, so the copy constructor's base call copies all
			// of the clone's state.
			return new SmoaPredictionUserDataTB4(this);
		}
	}
}
