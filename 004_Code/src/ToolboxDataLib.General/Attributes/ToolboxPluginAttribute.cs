/*
 * Assembly-level plugin marker; its public field records whether the plugin is a global service
 * and is false unless the constructor is given true.
 */
using System;

namespace Toolbox.General.Attributes
{
	[AttributeUsage(AttributeTargets.Assembly)]
	public class ToolboxPluginAttribute : Attribute
	{
		public bool IsGlobalService;

		public ToolboxPluginAttribute(bool isGlobalService = false)
		{
			IsGlobalService = isGlobalService;
		}
	}
}
