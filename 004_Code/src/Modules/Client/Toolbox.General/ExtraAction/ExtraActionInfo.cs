/*
 * Describes an extra action offered to the client: a caption, an identifying Guid, a plugin
 * binding target, an optional client module name and a system flag, all fixed at construction.
 * MyObject is a public field that is set separately.
 */
using System;
using Toolbox.General.Plugin;

namespace Toolbox.General.ExtraAction
{
    [Serializable]
    public class ExtraActionInfo
    {
        private readonly string _caption;
        private readonly string _clientModule;
        private readonly Guid _guid;
        private readonly bool _systemAction;
        private readonly ToolboxPluginBindingTarget _target;

        public Guid MyObject;

        /// <summary>
        /// Omitted arguments give an empty client module and a non-system action.
        /// </summary>
        public ExtraActionInfo(
            string caption,
            Guid guid,
            ToolboxPluginBindingTarget target,
            string clientModule = "",
            bool systemAction = false)
        {
            _caption = caption;
            _guid = guid;
            _target = target;
            _systemAction = systemAction;
            _clientModule = clientModule;
        }

        public string Caption
        {
            get { return _caption; }
        }

        public Guid Guid
        {
            get { return _guid; }
        }

        public bool SystemAction
        {
            get { return _systemAction; }
        }

        public string ClientModule
        {
            get { return _clientModule; }
        }

        public ToolboxPluginBindingTarget Target
        {
            get { return _target; }
        }

        public override string ToString()
        {
            // Returns the caption, so the object shows as its caption whenever it is converted to
            // text.
            return Caption;
        }
    }
}
