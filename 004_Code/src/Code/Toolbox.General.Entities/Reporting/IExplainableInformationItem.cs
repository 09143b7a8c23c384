/*
 * Adds a read-only Editor string to everything an IInformationItem exposes.
 */
namespace Toolbox.General.Reporting
{
    public interface IExplainableInformationItem : IInformationItem
    {
        string Editor { get; }
    }
}
