using RENDALOR.Toolbox.Interfaces.ToolboxObjects;
using Toolbox.Docking.Api.Objects;

namespace RENDALOR.Toolbox.Interfaces.Extensions
{
    /// <summary>
    /// Maps the capabilities of a toolbox object to the flags of the host
    /// </summary>
    public static class ToTbObjectFlags
    {
        /// <summary>
        /// Gets the flags.
        /// </summary>
        /// <param name="capabilities">The capabilities.</param>
        /// <returns>The flags of the capabilities</returns>
        public static TbObjectFlags GetFlags(IToolboxObjectCapabilities capabilities)
        {
            TbObjectFlags flags = TbObjectFlags.None;
            if (capabilities.WorkWithMixtures)
                flags |= TbObjectFlags.WorkWithMixtures;
            if (capabilities.WorkWithTautomericSets)
                flags |= TbObjectFlags.WorkWithTautomericSets;
            if (capabilities.IsThreadSafe)
                flags |= TbObjectFlags.IsThreadSafe;
            if (capabilities.CanBeDeleted)
                flags |= TbObjectFlags.CanBeDeleted;
            return flags;
        }
    }
}
