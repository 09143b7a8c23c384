// Stand-in for the maker's maths library (RENDALOR.Math.Base): comparing doubles with a tolerance.
using System.Collections.Generic;

namespace RENDALOR.Math.Base
{
    public static class MathBase
    {
        /// <summary>Relative tolerance of <see cref="EqualValues"/>.</summary>
        public const double Epsilon = 1e-10;

        /// <summary>Equal within a relative tolerance (absolute for values below 1).</summary>
        public static bool EqualValues(double a, double b)
        {
            return Near(a, b, Epsilon);
        }

        internal static bool Near(double a, double b, double tolerance)
        {
            if (a == b)
                return true;
            return System.Math.Abs(a - b) <= tolerance * System.Math.Max(1, System.Math.Max(System.Math.Abs(a), System.Math.Abs(b)));
        }
    }

    /// <summary>Orders and groups doubles, taking values within the tolerance as equal.</summary>
    public class DoubleEqualityComparer : IComparer<double>, IEqualityComparer<double>
    {
        private readonly double _tolerance;

        /// <param name="tolerance">Relative tolerance (absolute for values below 1).</param>
        public DoubleEqualityComparer(double tolerance)
        {
            _tolerance = tolerance;
        }

        public int Compare(double x, double y)
        {
            return Equals(x, y) ? 0 : x.CompareTo(y);
        }

        public bool Equals(double x, double y)
        {
            return MathBase.Near(x, y, _tolerance);
        }

        /// <summary>One hash for all values: values equal within the tolerance may lie on both sides of any
        /// rounding step, so no finer hash agrees with <see cref="Equals(double, double)"/>.</summary>
        public int GetHashCode(double obj)
        {
            return 0;
        }
    }
}
