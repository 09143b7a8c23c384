namespace RENDALOR.Toolbox.Qsars.Serialization.Common
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;

    using global::Toolbox.General.Metadata;

    [CollectionDataContract(Name = "ValueDescription", Namespace = "")]
    public class XmlValueDescription : List<XmlValueMetaData>
    {
        private IEnumerable<IDataMetaData> _toolboxObjects;

        public XmlValueDescription()
        {
        }

        public XmlValueDescription(IEnumerable<IDataMetaData> other)
        {
            _toolboxObjects = other;
            InitializeFromTbObjects();
        }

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
            BinaryFormatter bf = new BinaryFormatter();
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
    }
}
