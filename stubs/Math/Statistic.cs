// Stand-in for the maker's maths library (RENDALOR.Math.Statistics): the inverse of Student's t distribution,
// handed on to MathNet.Numerics.
using MathNet.Numerics.Distributions;

namespace RENDALOR.Math.Statistics
{
    public static class Statistic
    {
        /// <summary>The t value below which the given probability lies, for Student's t distribution.</summary>
        public static double CumulativeDistribution_T_Inverse(double probability, int degreesOfFreedom)
        {
            return StudentT.InvCDF(0, 1, degreesOfFreedom, probability);
        }
    }
}
