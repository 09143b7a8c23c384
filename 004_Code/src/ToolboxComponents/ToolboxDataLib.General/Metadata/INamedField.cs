/*
 * Anything that exposes a read-only Name string.
 */
namespace Toolbox.General.Metadata
{
        public interface INamedField
        {
            string Name { get; }
    }
}
