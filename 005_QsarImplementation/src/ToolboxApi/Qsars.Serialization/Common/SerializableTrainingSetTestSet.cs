using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using RENDALOR.Toolbox.Qsars.Serialization.Common;
using Toolbox.Docking.Api.Chemical;
using Toolbox.Docking.Api.Data;
using Toolbox.General.Data;
using Toolbox.General.Tools;
using RENDALOR.Toolbox.Interfaces.Extensions;
using RENDALOR.UoM.Interfaces;

namespace RENDALOR.Toolbox.Qsars.Serialization.Common
{
    /// <summary>
    /// A set of QSAR Chemicals
    /// </summary>
    [CollectionDataContract(Name = "ChemicalSet", Namespace = "", ItemName = "Chemical")]
    public class QsarSetSerializable : List<QsarChemicalSerializable>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QsarSetSerializable"/> class.
        /// </summary>
        public QsarSetSerializable()
        {
            
        }
    }

    /// <summary>
    /// A serialized modelling set
    /// </summary>
    [DataContract(Namespace = "", Name = "TrainingSet")]
    public class QsarTrainingSetSerializable : IQsarChemicalSetSerializable
    {
        /// <summary>
        /// Gets or Sets the availability of the dataset. (e.g. from the public literature).
        /// </summary>
        /// <value>
        /// The availability.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string Availability { get; set; }

        /// <summary>
        /// Gets or Sets some information on the modelling set.
        /// </summary>
        /// <value>
        /// The information.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string Information { get; set; }

        /// <summary>
        /// Gets or sets the descriptors data description.
        /// </summary>
        /// <value>
        /// The descriptors data description.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 2)]
        public string DescriptorsDataDescription { get; set; }

        /// <summary>
        /// Gets or sets the response data description.
        /// </summary>
        /// <value>
        /// The response data description.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 3)]
        public string ResponseDataDescription { get; set; }

        /// <summary>
        /// Gets or sets some other info about the dataset.
        /// </summary>
        /// <value>
        /// The other info.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 4)]
        public string OtherInfo { get; set; }

        /// <summary>
        /// Gets or sets the data preprocessing information
        /// </summary>
        /// <value>
        /// The data preprocessing.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 5)]
        public string DataPreprocessing { get; set; }

        /// <summary>
        /// Gets or Sets the information on the goodness of fit test data values (%).
        /// </summary>
        /// <value>
        /// The goodness of fit.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 6)]
        public string GoodnessOfFit { get; set; }

        /// <summary>
        /// Gets or Sets the information on the leave one out cross-validation data values (%).
        /// </summary>
        /// <value>
        /// The leave one out cross validation.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 7)]
        public string LeaveOneOutCrossValidation { get; set; }

        /// <summary>
        /// Gets or Sets the information on the leave many out cross-validation data values (%).
        /// </summary>
        /// <value>
        /// The leave many out cross validation.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 8)]
        public string LeaveManyOutCrossValidation { get; set; }

        /// <summary>
        /// Gets or Sets the Y-scrambling info.
        /// </summary>
        /// <value>
        /// The y scrambling.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 9)]
        public string YScrambling { get; set; }

        /// <summary>
        /// Gets or Sets the bootstrap information.
        /// </summary>
        /// <value>
        /// The bootstrap.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 10)]
        public string Bootstrap { get; set; }

        /// <summary>
        /// Gets or Sets other validation info.
        /// </summary>
        /// <value>
        /// The other.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 11)]
        public string Other { get; set; }

        /// <summary>
        /// Gets or sets the set of <see cref="QsarChemicalSerializable"/> for this <see cref="QsarTrainingSetSerializable"/>.
        /// </summary>
        /// <value>
        /// The chemical set.
        /// </value>
        [DataMember(EmitDefaultValue = true, Order = 12)]
        public QsarSetSerializable ChemicalSet { get; set; }

        /// <summary>
        /// The filesource
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 13)]
        public string FileSource { get; set; }
    }

    /// <summary>
    /// This is the test set contract: element "TestSet" with no namespace. With
    /// DataContractSerializer, Order fixes the element sequence, and elements out of that sequence
    /// are not read. Renaming a Name or reordering therefore breaks existing files. Null strings
    /// are omitted (EmitDefaultValue = false), while a null ChemicalSet is still written as a nil
    /// element.
    /// </summary>
    [DataContract(Namespace = "", Name = "TestSet")]
    public class QsarTestSetSerializable : IQsarChemicalSetSerializable
    {
        /// <summary>
        /// Gets or Sets the availability of the dataset. (e.g. from the public literature).
        /// </summary>
        /// <value>
        /// The availability.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 0)]
        public string Availability { get; set; }

        /// <summary>
        /// Gets or Sets some information on the modelling set.
        /// </summary>
        /// <value>
        /// The information.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 1)]
        public string Information { get; set; }

        /// <summary>
        /// Gets or sets the descriptors data description.
        /// </summary>
        /// <value>
        /// The descriptors data description.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 2)]
        public string DescriptorsDataDescription { get; set; }

        /// <summary>
        /// Gets or sets the response data description.
        /// </summary>
        /// <value>
        /// The response data description.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 3)]
        public string ResponseDataDescription { get; set; }

        /// <summary>
        /// Gets or sets some other info about the dataset.
        /// </summary>
        /// <value>
        /// The other info.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 4)]
        public string OtherInfo { get; set; }

        /// <summary>
        /// Gets or sets the design information
        /// </summary>
        /// <value>
        /// The design.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 5)]
        public string Design { get; set; }

        /// <summary>
        /// Gets or Sets the statistic information.
        /// </summary>
        /// <value>
        /// The statistic.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 6)]
        public string Statistic { get; set; }

        /// <summary>
        /// Gets or Sets the assessment information.
        /// </summary>
        /// <value>
        /// The assessment.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 7)]
        public string Assessment { get; set; }

        /// <summary>
        /// Gets or Sets the comments.
        /// </summary>
        /// <value>
        /// The comments.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 8)]
        public string Comments { get; set; }

        /// <summary>
        /// Gets or sets the set of <see cref="QsarChemicalSerializable"/> for this <see cref="QsarTestSetSerializable"/>.
        /// </summary>
        /// <value>
        /// The chemical set.
        /// </value>
        [DataMember(EmitDefaultValue = true, Order = 9)]
        public QsarSetSerializable ChemicalSet { get; set; }

        /// <summary>
        /// The filesource
        /// </summary>
        [DataMember(EmitDefaultValue = false, Order = 10)]
        public string FileSource { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="QsarTestSetSerializable"/> class.
        /// </summary>
        public QsarTestSetSerializable()
        {
            
        }
    }

    /// <summary>
    /// Class QsarChemicalSerializable is the serialized representation of a <see cref="IChemicalQsarInput"/>
    /// </summary>
    [DataContract(Namespace = "", Name = "Chemical")]
    public class QsarChemicalSerializable
    {
        /// <summary>
        /// Gets or sets the names of the <see cref="QsarChemicalSerializable"/>.
        /// </summary>
        /// <value>
        /// The chem names.
        /// </value>
        [DataMember(Name = "Names", Order = 0)] 
        public QsarChemicalNamesListSerializable ChemNames { get; set; }

        /// <summary>
        /// The Cas number
        /// </summary>
        [DataMember(Name = "Cas", Order = 1)]
        public string Cas { get; set; }

  
        /// <summary>
        /// Gets or sets the smiles.
        /// </summary>
        /// <value>
        /// The smiles.
        /// </value>
        [DataMember(Name = "Smiles", Order = 2)] 
        public string Smiles { get; set; }

        /// <summary>
        /// object containing all the QsarDescriptorSerializable datafor this QsarChemicalSerializable
        /// </summary>
        /// <value>
        /// The calculators data.
        /// </value>
        [DataMember(Name = "DescriptorsData", Order = 3)]
        public QsarDescriptorListSerializable CalculatorsData { get; set; }

        /// <summary>
        /// Gets or sets the endpoint data for this <see cref="QsarChemicalSerializable"/>
        /// </summary>
        /// <value>
        /// The endpoint data.
        /// </value>
        [DataMember(Name = "EndpointData", Order = 4)] 
        public QsarDescriptorSerializable EndpointData { get; set; }

        /// <summary>
        /// The chemical is flattened into one entry per endpoint value and descriptor pair. Each
        /// entry holds all values of one descriptor. For example, 2 endpoint values and 3
        /// descriptors give 6 entries. EndpointData, its DataList and CalculatorsData must be
        /// non-null. An empty list on either side yields no entries.
        /// </summary>
        public IEnumerable<ChemicalWithData> ToApiChemicalWithData()
        {
            List<ChemicalWithData> ret = new List<ChemicalWithData>();

            
            // Dashes are stripped before parsing, so "12-34-5" becomes "12345". A null Cas stays
            // null.
            string cas = this.Cas?.Replace("-", string.Empty);
            // A missing or unparseable CAS number becomes 0 rather than failing the chemical.
            if (!RENDALOR.Tools.IDNumbers.CasNumber.TryParse(cas, out int casNumber))
                casNumber = 0;

            for (int endpointIdx = 0; endpointIdx < EndpointData.DataList.Count; endpointIdx++)
            {
                // ToTbScalarData returns null when the unit is missing or neither continuous nor
                // categorical; that null is passed on into TbData.
                TbDescribedData endpoint = new TbDescribedData(new TbData(EndpointData.DataList[endpointIdx].ToTbScalarData()), null);

                for (int descriptorIdx = 0; descriptorIdx < CalculatorsData.Count; descriptorIdx++)
                {
                    var descriptorsDataValueList = CalculatorsData[descriptorIdx];
                    // Select is deferred, but ToArray below materialises it separately for each
                    // entry.
                    IEnumerable<TbDescribedData> descriptors = descriptorsDataValueList.DataList.Select(
                        dataValue => new TbDescribedData(new TbData(dataValue.ToTbScalarData()), null));

                    // All entries for one endpoint value share the same endpoint object and the
                    // same names list instance.
                    ret.Add(new ChemicalWithData(casNumber,this.ChemNames,this.Smiles,descriptors.ToArray(), endpoint));
                }
                
                
            }

            // The result is built eagerly, so errors surface on the call itself rather than during
            // enumeration.
            return ret;
        }
    }

    /// <summary>
    /// A list of serializable chemical names
    /// </summary>
    [CollectionDataContract(ItemName = "Name", Namespace = "")]
    public class QsarChemicalNamesListSerializable : List<string>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QsarChemicalNamesListSerializable"/> class.
        /// </summary>
        public QsarChemicalNamesListSerializable()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QsarChemicalNamesListSerializable"/> class.
        /// </summary>
        /// <param name="names">The names.</param>
        public QsarChemicalNamesListSerializable(IEnumerable<string> names) : base(names)
        {
        }
    }

    /// <summary>
    /// A set of Serializable Qsar Descriptors
    /// </summary>
    [CollectionDataContract( Namespace = "")]
    public class QsarDescriptorListSerializable : List<QsarDescriptorSerializable>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QsarDescriptorListSerializable"/> class.
        /// </summary>
        public QsarDescriptorListSerializable()
        {
        }
    }


    /// <summary>
    /// Serialized descriptor
    /// </summary>
    [DataContract(Namespace = "", Name = "Descriptor")]
    public class QsarDescriptorSerializable
    {
        /// <summary>
        /// Gets or sets the data list of the qsar <see cref="QsarDescriptorSerializable"/>.
        /// </summary>
        /// <value>
        /// The data list.
        /// </value>
        [DataMember(Name = "DataValueList")] 
        public QsarDescriptorDataValueListSerializable DataList { get; set; }
    }

    /// <summary>
    /// Serialized list of ScalarValues
    ///</summary>
    [CollectionDataContract( Namespace = "")]
    public class QsarDescriptorDataValueListSerializable : List<SerializableScalarData>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QsarDescriptorDataValueListSerializable"/> class.
        /// </summary>
        public QsarDescriptorDataValueListSerializable()
        {
            
        }
    }

    /// <summary>
    /// Serializable scalardata element
    /// </summary>
    [DataContract(Namespace = "", Name = "DataValue")]
    public class SerializableScalarData
    {
        /// <summary>
        /// Gets or sets the unit as string.
        /// </summary>
        /// <value>
        /// The unit as string.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 0, Name = "Unit")]
        public string UnitAsString { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        [DataMember(EmitDefaultValue = false, Order = 1, Name = "Value")]
        public double? Value { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="IUnitInfo"/>
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        public IUnitInfo Unit { get; set; }

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </returns>
        public bool IsValid()
        {
            // Unit is not a data member and travels only as UnitAsString. After reading, it is set
            // only when that string was non-empty, so a value read without a unit is invalid.
            if (Unit == null) return false;

            // Continuous data needs a value. Other value types are valid without one.
            if (Unit.ValueType.IsContinuousData())
            {
                return Value.HasValue;

            }
            return true;
        }

        /// <summary>
        /// Called when [deserialized].
        /// </summary>
        /// <param name="sc">The sc.</param>
        [OnDeserialized]
        void InitializeUnit(StreamingContext sc)
        {
            // This runs after members are read. A missing or empty unit string leaves Unit null.
            if (!string.IsNullOrEmpty(this.UnitAsString))
            {
                Unit = SerializableUnitInfo.Deserialize(this.UnitAsString);
            }
        }

        /// <summary>
        /// Called when [serializing].
        /// </summary>
        /// <param name="sc">The sc.</param>
        [OnSerializing]
        void InitializeUnitAsString(StreamingContext sc)
        {
            if (Unit != null)
            {
                // The string is refreshed from Unit just before writing. When Unit is null, any
                // earlier UnitAsString is kept and written.
                this.UnitAsString = SerializableUnitInfo.SerializeUnit(Unit);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializableScalarData"/> class.
        /// </summary>
        public SerializableScalarData()
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializableScalarData"/> class.
        /// </summary>
        /// <param name="unit">The unit.</param>
        /// <param name="value">The value.</param>
        public SerializableScalarData(IUnitInfo unit, double? value)
        {
            // UnitAsString is not set here; it is filled in when serializing.
            this.Unit = unit;
            this.Value = value;
        }

        /// <summary>
        /// Converts to new scalardata.
        /// </summary>
        /// <returns></returns>
        public IScalarData ToNewScalarData()
        {
            // Without a unit there is no scalar to build.
            if (Unit == null) return null;

            if (Unit.ValueType.IsContinuousData())
            {
                // A null Value is passed through as a missing continuous value.
                return new ScalarData(Value, this.Unit);

            }

            if (Unit.IsCategoricalData())
            {
                // For categorical data the stored Value is dropped and always null here.
                return new ScalarData(null, this.Unit);
            }

            //otherwise ignore
            return null;
        }

        public TbScalarData ToTbScalarData()
        {
            var ret = this.ToNewScalarData();
            // A null from ToNewScalarData is propagated as null.
            return ret?.ToScalarData();
        }
    }
    
}
