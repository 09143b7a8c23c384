/*
 * Marker attribute with no members; code that reads it gives its meaning.
 */
using System;

namespace Toolbox.General.Metadata
{
    public class ExportQualifier : Attribute
    {
    }
}
