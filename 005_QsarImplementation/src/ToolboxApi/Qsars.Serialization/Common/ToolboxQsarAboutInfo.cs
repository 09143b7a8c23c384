using System.Runtime.Serialization;

namespace RENDALOR.Toolbox.Qsars.Serialization.Common
{
    /// <summary>
    /// Class ToolboxQsarAboutInfo
    /// </summary>
    [DataContract(Namespace = "", Name = "AboutInfo")]
    public class ToolboxQsarAboutInfo:XmlAboutInfo
    {
        /// <summary>
        /// The root node
        /// </summary>
        public const string RootNode = "AboutInfo";
    }
}
