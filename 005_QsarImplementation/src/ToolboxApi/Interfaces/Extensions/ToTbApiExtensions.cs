using RENDALOR.UoM.Interfaces;
using Toolbox.Docking.Api.Data;
using Toolbox.Docking.Api.Units;
using Toolbox.General.Data;

namespace RENDALOR.Toolbox.Interfaces.Extensions
{
    /// <summary>
    /// Turns units and values into those of the host
    /// </summary>
    public static class ToTbApiExtensions
    {
        /// <summary>
        /// Makes the scale of measure of a unit.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <returns>The scale</returns>
        public static TbScale ToScale(this IUnitInfo unit)
        {
            return new TbScale(ToTbUnit(unit));
        }

        /// <summary>
        /// Makes the value of the host from a value.
        /// </summary>
        /// <param name="data">The value.</param>
        /// <returns>The value in a <see cref="TbUnit"/></returns>
        public static TbScalarData ToScalarData(this IScalarData data)
        {
            return new TbScalarData(data.Value, ToTbUnit(data.Unit));
        }

        private static TbUnit ToTbUnit(IUnitInfo unit)
        {
            return new TbUnit(unit.Family.InvCode, unit.Unit);
        }
    }
}
