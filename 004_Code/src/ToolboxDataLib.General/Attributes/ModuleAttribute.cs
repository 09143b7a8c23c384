/*
 * Base for attributes placed on interfaces, stating how many implementations of a module are
 * acceptable. Subclasses pass the required flag, the multiple-implementations flag and the module
 * name through the protected constructor. Satisfies then checks a count found against these flags,
 * and ExpectedImplementations renders the rule as text.
 */
using System;

namespace Toolbox.General.Attributes
{
	[AttributeUsage(AttributeTargets.Interface)]
	public abstract class ToolboxModuleAttribute : Attribute
	{
		protected ToolboxModuleAttribute(bool required, bool allowMultipleImlementations, string moduleName)
		{
			Required = required;
			AllowMultipleImlementations = allowMultipleImlementations;
			ModuleName = moduleName;
		}

		public string ExpectedImplementations => LogicToString();

		public string ModuleName { get; private set; }
		public bool Required { get; private set; }
		public bool AllowMultipleImlementations { get; private set; }

		/// <summary>
		/// Required and single means exactly 1; required and multiple means 1 or more. Optional and
		/// single accepts 0 or 1, so 2 fails. Optional and multiple accepts any count.
		/// </summary>
		public bool Satisfies(int foundImplementations)
		{
			if (Required)
				return AllowMultipleImlementations ? foundImplementations >= 1 : foundImplementations == 1;
			if (foundImplementations == 0) return true;
			if (!AllowMultipleImlementations && foundImplementations == 1) return true;
			return AllowMultipleImlementations;
		}

		/// <summary>
		/// The texts keep their surrounding spaces, and the optional-multiple case gives an empty
		/// string.
		/// </summary>
		private string LogicToString()
		{
			if (Required && AllowMultipleImlementations) return " at least one";
			if (Required && !AllowMultipleImlementations) return " exact one ";
			if (!Required && !AllowMultipleImlementations) return "  one or any ";
			return "";
		}
	}
}
