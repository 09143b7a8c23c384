/*
 * Declares the assembly-level marker for Toolbox module assemblies and a reflection helper that
 * lists module types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Toolbox.General.Attributes;

namespace Toolbox.General.System
{
    /// <summary>
    /// Marks assembly as containing Toolbox module.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AssemblyToolboxModuleAttribute : Attribute
    {
        public AssemblyToolboxModuleAttribute()
        {
        }
    }

    public static class DeclaredModules
    {
        public static IEnumerable<Type> GetDeclaredModules<T>() where T : ToolboxModuleAttribute
        {
            // Scans only the assembly that contains this code, not the caller's, for types that
            // carry attribute T.
            var types = from type in Assembly.GetExecutingAssembly().GetTypes()
                        where type.GetCustomAttributes<T>().Any()
                        select type;
            // Always returns a list, which is empty when nothing matches.
            return !types.Any() ? new List<Type>() : (from x in types select x).ToList();
        }
    }
}
