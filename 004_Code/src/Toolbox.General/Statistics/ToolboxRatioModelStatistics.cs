/*
 * Extends the model counts with nine nullable regression figures, each kept in its own field
 * behind a get/set property. The copy constructor lets the base copy the four counts first and
 * then copies the nine figures from the source. Clear resets both levels, so a cleared instance
 * has all thirteen values null.
 */
using System;

namespace Toolbox.General.Statistics
{
    [Serializable]
    public class ToolboxRatioModelStatistics: ToolboxModelStatistics, IToolboxRatioModelStatistics
    {
        private double? _r2;
        private double? _r2adj;
        private double? _q2;
        private double? _ssr;
        private double? _sdev;
        private double? _s;
        private double? _fisher;
        private double? _fisherThreshold;
        private double? _confLevel;

        public ToolboxRatioModelStatistics()
            : base()
        { }

        /// <summary>
        /// Used by ToolboxStatisticsFactory.GetObject when the input implements
        /// IToolboxRatioModelStatistics; the counts come through base(other) and the figures
        /// through the assignments below.
        /// </summary>
        public ToolboxRatioModelStatistics(IToolboxRatioModelStatistics other) : base(other)
        {
            R2 = other.R2;
            R2adj = other.R2adj;
            Q2 = other.Q2;
            SSR = other.SSR;
            Sdev = other.Sdev;
            S = other.S;
            Fisher = other.Fisher;
            FisherThreshold = other.FisherThreshold;
            ConfLevel = other.ConfLevel;
        }

        /// <summary>
        /// Overrides the base Clear, so a call made through a ToolboxModelStatistics reference also
        /// resets these nine figures.
        /// </summary>
        public override void Clear()
        {
            // Nulls the four counts through their properties; the nine figures below are reset
            // directly through their fields.
            base.Clear();

            _r2 = default(double?);
            _r2adj = default(double?);
            _q2 = default(double?);
            _ssr = default(double?);
            _sdev = default(double?);
            _s = default(double?);
            _fisher = default(double?);
            _fisherThreshold = default(double?);
            _confLevel = default(double?);
        }

        public double? R2
        {
            get { return _r2; }
            set { _r2 = value; }
        }

        public double? R2adj
        {
            get { return _r2adj; }
            set { _r2adj = value; }
        }

        public double? Q2
        {
            get { return _q2; }
            set { _q2 = value; }
        }

        public double? SSR
        {
            get { return _ssr; }
            set { _ssr = value; }
        }

        public double? Sdev
        {
            get { return _sdev; }
            set { _sdev = value; }
        }

        public double? S
        {
            get { return _s; }
            set { _s = value; }
        }

        public double? Fisher
        {
            get { return _fisher; }
            set { _fisher = value; }
        }

        public double? FisherThreshold
        {
            get { return _fisherThreshold; }
            set { _fisherThreshold = value; }
        }

        public double? ConfLevel
        {
            get { return _confLevel; }
            set { _confLevel = value; }
        }
    }
}
