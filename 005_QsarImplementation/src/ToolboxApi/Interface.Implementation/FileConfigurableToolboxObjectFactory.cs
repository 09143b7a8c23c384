using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using RENDALOR.Toolbox.Interfaces.Startup;
using Toolbox.General.Plugin;

namespace RENDALOR.Toolbox
{
    /// <summary>
    /// Factory that is able to make a Toolbox plugin from a given filename
    /// </summary>
    public abstract class FileConfigurableToolboxObjectFactory : IFileConfigurableToolboxObjectFactory
    {

        /// <summary>
        /// Handles the reading and reporting of a Plugin configuration
        /// </summary>
        /// <param name="filename">The full path of a file</param>
        /// <param name="header">The header of this plugin configuration</param>
        /// <returns>Whether or not this is a plugin configuration file</returns>
        /// <remarks>
        /// Plugin packages are simple ASCII or UTF text files containing a serialised XML representation
        /// of a PluginConfig object.
        /// </remarks>
        public static bool IsPluginConfig(string filename, out PluginConfigHeader header)
        {
            // The header stays null on every path that returns false.
            header = null;

            // Any failure, such as a missing file, malformed XML or a header that does not
            // deserialize, returns false instead of throwing. This lets arbitrary files be probed.
            try
            {
                using (XmlReader r = XmlReader.Create(new StringReader(File.ReadAllText(filename))))
                {
                    // The first PluginConfigHeader element at any depth is used. Without one, the
                    // file is not a plugin configuration.
                    if (!r.ReadToDescendant("PluginConfigHeader"))
                        return false;

                    // The namespace is taken from the element found, so the serializer matches
                    // whichever namespace the file declares.
                    DataContractSerializer serializer = new DataContractSerializer(typeof(PluginConfigHeader), "PluginConfigHeader", r.NamespaceURI);

                    header = (PluginConfigHeader)serializer.ReadObject(r);

                    return true;
                }
            }
            catch (Exception)
            {

                return false;
            }
        }

        /// <summary>
        /// Determines whether this instance [can handle this] the specified filename.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="caption">The caption to use when information is needed, might return <c>null</c>.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can handle this] the specified filename; otherwise, <c>false</c>.
        /// </returns>
        public abstract bool CanHandleThis(string filename, out string caption);

        /// <summary>
        /// Returns the implementation type of this <see cref="T:IToolboxFactory"/> through its <see cref="P:FileConfigurableImplementer"/>
        /// optionally flagged with a <see cref="T:FileConfigurableObjectFactoryImplementerAttribute"/>.
        /// </summary>
        public virtual Type FileConfigurableImplementer
        {
            // The default is null, meaning no implementer type is declared.
            get { return null; }
        }
    }
}
