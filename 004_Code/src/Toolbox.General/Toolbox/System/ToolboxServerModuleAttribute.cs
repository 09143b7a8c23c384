/*
 * Server-side counterpart of the client module attribute, which passes its arguments straight to
 * the base, plus a marker attribute allowed only on methods.
 */
using System;
using Toolbox.General.Attributes;

namespace Toolbox.General.System
{
    public sealed class ToolboxServerModuleAttribute : ToolboxModuleAttribute
    {
        public ToolboxServerModuleAttribute(bool required, bool allowMultipleImlementations, string displayName)
            : base(required, allowMultipleImlementations, displayName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ToolboxServiceAttribute : Attribute
    {
        public ToolboxServiceAttribute()
        {
        }
    }
}
