/*
 * Holds an image for a prediction report together with an optional width scale, and both can be
 * replaced after construction. Caption and Description can be set only by derived classes and stay
 * null in this class.
 */
using RENDALOR.Toolbox.Interfaces.Predictions;
using RENDALOR.Toolbox.Interfaces.Predictions.Specific;

namespace RENDALOR.Toolbox.Predictions.Specific
{
	public class ReportExplainImageItem: IReportExplainImageItem
	{
		/// <summary>
		/// Null when no scale is given, as with the single-argument constructor.
		/// </summary>
		private float? _widthScalePercentage;
		private IToolboxPredictionImage _image;
		public ReportExplainImageItem(IToolboxPredictionImage image,float? widthScalePercentage)
		{
			_image=image;
			_widthScalePercentage = widthScalePercentage;

		}
		public ReportExplainImageItem(IToolboxPredictionImage image)
			: this(image, null)
		{
		}

		#region Implementation of IReportExplainImageItem
        public float? WidthScalePercentage
        {
            get { return _widthScalePercentage;}
            set { _widthScalePercentage = value; }
        }

        public IToolboxPredictionImage Image
        {
            get { return _image; } set { _image = value; }
        }
        public string Caption
        {
            get; protected set;
        }

        public string Description
        {
            get; protected set;
        }

        #endregion
    }
}
