/*
 * Gives a module's descriptive strings: donator, description, author and version.
 */
namespace Toolbox.General.System
{
    public interface IToolboxModuleAbout
    {
        string Donator { get; }

        string Description { get; }

        string Author { get; }

        string Version { get; }
    }
}
