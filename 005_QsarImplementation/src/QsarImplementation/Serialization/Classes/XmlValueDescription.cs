/*
 * Stores a description's value entries in XML by binary-serializing each entry and keeping the
 * result as a Base64 string next to its name. The constructor encodes the entries once, at
 * creation. GetAsObjects reverses this: it decodes each string through a binder that limits which
 * types the bytes may create, and it fills an empty parameter on decoded measured data.
 */
namespace RENDALOR.Toolbox.Qsars.Serialization.Common
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;

    using global::Toolbox.Declarations.Data;
    using global::Toolbox.General.Data;
    using global::Toolbox.General.Metadata;

    [CollectionDataContract(Name = "ValueDescription", Namespace = "")]
    public class XmlValueDescription : List<XmlValueMetaData>
    {
        /// <summary>
        /// Holds the source entries given to the constructor, which InitializeFromTbObjects reads;
        /// for a list read from XML it stays null.
        /// </summary>
        private IEnumerable<IDataMetaData> _toolboxObjects;

        public XmlValueDescription()
        {
        }

        public XmlValueDescription(IEnumerable<IDataMetaData> other)
        {
            _toolboxObjects = other;
            InitializeFromTbObjects();
        }

        /// <summary>
        /// Adds one item per source entry, in source order, and a null source adds nothing. Each
        /// entry is written whole by BinaryFormatter, so if its runtime type or fields are not
        /// binary-serializable, Serialize throws and construction fails.
        /// </summary>
        private void InitializeFromTbObjects()
        {
            if (_toolboxObjects != null)
            {
                foreach (IDataMetaData metaData in _toolboxObjects)
                {
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    using (MemoryStream memStream = new MemoryStream())
                    {
                        binaryFormatter.Serialize(memStream, metaData);
                        this.Add(new XmlValueMetaData {Name = metaData.Name, MeasuredDataSerialized = Convert.ToBase64String(memStream.ToArray())});
                    }
                }
            }
        }

        public List<IDataMetaData> GetAsObjects()
        {
            List<IDataMetaData> retVal = new List<IDataMetaData>();
            // One formatter with the binder is reused for every item. Invalid Base64 throws before
            // any decoding, and a type outside the binder's list stops the whole call with a
            // SerializationException.
            BinaryFormatter bf = new BinaryFormatter { Binder = new ValueMetaDataBinder() };
            foreach (XmlValueMetaData xmlValueMetaData in this)
            {
                byte[] buffer = Convert.FromBase64String(xmlValueMetaData.MeasuredDataSerialized);
                using (MemoryStream ms = new MemoryStream(buffer))
                {
                    object obj = bf.Deserialize(ms);
                    // measured data stored without a parameter value is a duration
                    if (obj is MeasuredData && string.IsNullOrEmpty(((MeasuredData)obj).Parameter))
                    {
                        ((MeasuredData)obj).Parameter = "Duration";
                    }
                    retVal.Add(obj as IDataMetaData);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Lets the stored bytes make only the types that a serialized <see cref="MeasuredData"/> is made of.
        /// </summary>
        private sealed class ValueMetaDataBinder : SerializationBinder
        {
            private static readonly Type[] AllowedTypes = { typeof(MeasuredData), typeof(ToolboxData), typeof(DataQualifier), typeof(double?) };

            /// <summary>
            /// Matches on the full type name and on the assembly's simple name only, so a stored
            /// version or culture that differs from the loaded assembly still binds. Any other type
            /// met in the stored object graph throws.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                foreach (Type type in AllowedTypes)
                    if (type.FullName == typeName && type.Assembly.GetName().Name == new AssemblyName(assemblyName).Name)
                        return type;
                throw new SerializationException("Stored value metadata holds a type that is not allowed: " + typeName);
            }
        }
    }
}
