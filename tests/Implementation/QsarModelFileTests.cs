/*
 * Round-trips the QSAR model's data-contract records through XML and checks the domain objects
 * rebuilt from them. Read and Write wrap DataContractSerializer over strings, so assertions can
 * match exact XML fragments. Units come from the family group registered in the StructureMap
 * container. Several assertions use Assert.Same, so looking up the same unit text must return one
 * shared instance. Chemical, Descriptor and Value build training and test-set XML by plain
 * concatenation, so their arguments must already be valid XML fragments.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml;
using RENDALOR.StructureMap;
using RENDALOR.Toolbox.Qsars.Serialization.Common;
using RENDALOR.Toolbox.Qsars.Serialization.Regression;
using RENDALOR.UoM.Interfaces;
using Toolbox.Declarations.Data;
using Toolbox.General.Data;
using Toolbox.General.EndpointTree;
using Toolbox.General.Metadata;
using Xunit;

namespace Toolbox.Tests.Implementation
{
  public class QsarModelFileTests
  {
    /// <summary>
    /// Resolves the family group from the global container on every call. Lookups use FAMILY:unit
    /// text, while the serialized XML writes FAMILY^unit.
    /// </summary>
    private static IUnitInfo Unit(string text) => StructureMapContainer.Container.GetInstance<IFamilyGroup>().Unit(text);

    /// <summary>
    /// T must be a data contract whose root element name matches the XML, otherwise ReadObject
    /// throws.
    /// </summary>
    private static T Read<T>(string xml)
    {
      using (var reader = XmlReader.Create(new StringReader(xml)))
        return (T)new DataContractSerializer(typeof(T)).ReadObject(reader);
    }

    /// <summary>
    /// OmitXmlDeclaration leaves out the &lt;?xml ...?&gt; prefix. The root element still carries
    /// namespace attributes, which is why the statistics test matches with EndsWith.
    /// </summary>
    private static string Write<T>(T value)
    {
      var text = new StringBuilder();
      using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
        new DataContractSerializer(typeof(T)).WriteObject(writer, value);
      return text.ToString();
    }

    /// <summary>
    /// descriptors is a run of Descriptor elements and endpoint a run of DataValue elements. Both
    /// are inserted unchanged.
    /// </summary>
    private static string Chemical(string cas, string descriptors, string endpoint) =>
      "<ChemicalSet><Chemical><Names><Name>Formaldehyde</Name></Names><Cas>" + cas + "</Cas><Smiles>C=O</Smiles><DescriptorsData>"
      + descriptors + "</DescriptorsData><EndpointData><DataValueList>" + endpoint + "</DataValueList></EndpointData></Chemical></ChemicalSet>";

    /// <summary>
    /// One Descriptor element may hold several DataValue entries.
    /// </summary>
    private static string Descriptor(params string[] values) =>
      "<Descriptor><DataValueList>" + string.Concat(values) + "</DataValueList></Descriptor>";

    private static string Value(string unit, string value) => "<DataValue><Unit>" + unit + "</Unit><Value>" + value + "</Value></DataValue>";

    [Fact]
    public void DesignationWithTextAndNumericMetadataSurvivesItsXmlForm()
    {
      var hours = Unit("TIME:h");
      // One text and one measured metadata item. Both must survive Write then Read, and the
      // rebuilt value must keep the very same hours unit.
      var description = new Description(new[] { new MetaDText("Species", "Rat") },
        new[] { new MeasuredData("Exposure", new ToolboxData(96, DataQualifier.Equal, hours)) });

      var xml = Write(new XmlDesignation(new RigidPath(new[] { "Ecotox", "LC50" }), description));
      var designation = Read<XmlDesignation>(xml).CreateDesignationFromXml();

      // These fragments fix element names and nesting of the stored form, so renaming a data
      // member breaks existing files and this test.
      Assert.Contains("<RigidPath><NodeName>Ecotox</NodeName><NodeName>LC50</NodeName></RigidPath>", xml);
      Assert.Contains("<StringDescription><StringMetaData><Name>Species</Name><Value>Rat</Value></StringMetaData></StringDescription>", xml);
      // Measured metadata is stored as an encoded payload in MeasuredDataSerialized, not as plain
      // elements.
      Assert.Contains("<ValueDescription><ValueMetaData><Name>Exposure</Name><MeasuredDataSerialized>", xml);
      Assert.Equal(new[] { "Ecotox", "LC50" }, designation.RigidPath);
      Assert.Equal("Rat", designation.Description.StringDescription["Species"].Value);
      var exposure = designation.Description.ValueDescription["Exposure"];
      Assert.Equal(96, exposure.Value);
      Assert.Same(hours, exposure.Unit);
    }

    [Fact]
    public void DesignationWithoutDescriptionElementGetsAnEmptyOne()
    {
      // With no Description element, CreateDesignationFromXml must still give a non-null, empty
      // Description.
      var xml = "<Designation><RigidPath><NodeName>Ecotox</NodeName></RigidPath></Designation>";

      var designation = Read<ToolboxQsarDesignation>(xml).CreateDesignationFromXml();

      Assert.Equal(new[] { "Ecotox" }, designation.RigidPath);
      Assert.True(designation.Description.IsEmpty());
    }

    [Fact]
    public void NumericMetadataStoredWithoutNameIsReadAsDuration()
    {
      // Stored with an empty name; reading it back must supply the name Duration and keep the
      // value 4.
      var stored = new XmlValueDescription(new[] { new MeasuredData("", new ToolboxData(4, DataQualifier.Equal, Unit("TIME:d"))) });

      var read = stored.GetAsObjects().Single();

      Assert.Equal("Duration", read.Name);
      Assert.Equal(4, read.Value);
    }

    [Fact]
    public void StoredValueOfAnotherTypeIsRefused()
    {
      using (var stream = new MemoryStream())
      {
        // The payload is a binary-formatted Version, not measured data. GetAsObjects must reject
        // it with SerializationException rather than return it.
        new BinaryFormatter().Serialize(stream, new Version(1, 0));
        var stored = new XmlValueDescription { new XmlValueMetaData { Name = "Version", MeasuredDataSerialized = Convert.ToBase64String(stream.ToArray()) } };

        Assert.Throws<SerializationException>(() => stored.GetAsObjects());
      }
    }

    [Fact]
    public void TrainingSetChemicalGivesOneItemPerEndpointValueAndDescriptor()
    {
      // Worked example: endpoint values 12 and 14; descriptors [0.35] and [30, 31]. Each endpoint
      // value pairs with each descriptor, endpoint outermost, giving four items: (12,[0.35]),
      // (12,[30,31]), (14,[0.35]), (14,[30,31]).
      var xml = "<TrainingSet><Availability>public</Availability>" + Chemical("50-00-0",
        Descriptor(Value("KOW^log", "0.35")) + Descriptor(Value("MASSCONC^g/L", "30"), Value("MASSCONC^g/L", "31")),
        Value("MASSCONC^mg/L", "12") + Value("MASSCONC^mg/L", "14")) + "</TrainingSet>";

      var set = Read<QsarTrainingSetSerializable>(xml);
      var items = set.ChemicalSet.Single().ToApiChemicalWithData().ToList();

      Assert.Equal("public", set.Availability);
      Assert.Equal(4, items.Count);
      // The CAS text 50-00-0 becomes the integer 50000 with the dashes removed.
      Assert.All(items, i => Assert.Equal(50000, i.Cas));
      Assert.Equal(new[] { "Formaldehyde" }, items[0].Names);
      Assert.Equal("C=O", items[0].Smiles);
      Assert.Equal(new double?[] { 12, 12, 14, 14 }, items.Select(i => i.Endpoint.Data.Scalar.Value));
      Assert.Equal(new double?[] { 0.35 }, items[2].Descriptors.Select(d => d.Data.Scalar.Value));
      Assert.Equal(new double?[] { 30, 31 }, items[3].Descriptors.Select(d => d.Data.Scalar.Value));
    }

    [Fact]
    public void TestSetChemicalWithBadCasGetsNoCasAndKeepsItsCategoryEndpoint()
    {
      // The endpoint has a category unit (SOLCLASS^High) and no Value element.
      var xml = "<TestSet>" + Chemical("123-45-6", Descriptor(Value("KOW^log", "-0.3")),
        "<DataValue><Unit>SOLCLASS^High</Unit></DataValue>") + "</TestSet>";

      var item = Read<QsarTestSetSerializable>(xml).ChemicalSet.Single().ToApiChemicalWithData().Single();

      // A CAS text the conversion rejects and a missing Cas element both end as 0.
      Assert.Equal(0, item.Cas);
      Assert.Equal(0, Read<QsarTestSetSerializable>(xml.Replace("<Cas>123-45-6</Cas>", "")).ChemicalSet.Single().ToApiChemicalWithData().Single().Cas);
      Assert.Null(item.Endpoint.Data.Scalar.Value);
      Assert.Equal("High", item.Endpoint.Data.Scalar.Unit.Unit);
    }

    [Fact]
    public void ScalarDataWritesItsUnitAsText()
    {
      // Worked: the unit looked up as MOLCONC:mmol/L is written as MOLCONC^mmol/L. Reading
      // resolves the text back to the same instance.
      var xml = Write(new SerializableScalarData(Unit("MOLCONC:mmol/L"), 2.5));

      Assert.Contains("<Unit>MOLCONC^mmol/L</Unit><Value>2.5</Value></DataValue>", xml);
      Assert.Same(Unit("MOLCONC:mmol/L"), Read<SerializableScalarData>(xml).Unit);
    }

    /// <summary>
    /// Continuous unit with a value: valid. Continuous unit without one: invalid, yet both
    /// conversions still give a scalar with a null value. Category unit: valid, and its Value is
    /// discarded as null. No unit: invalid, and both conversions return null.
    /// </summary>
    [Theory]
    [InlineData("<DataValue><Unit>MASSCONC^mg/L</Unit><Value>5</Value></DataValue>", true, 5.0, "MASSCONC:mg/L")]
    [InlineData("<DataValue><Unit>MASSCONC^mg/L</Unit></DataValue>", false, null, "MASSCONC:mg/L")]
    [InlineData("<DataValue><Unit>SOLCLASS^Low</Unit><Value>2</Value></DataValue>", true, null, "SOLCLASS:Low")]
    [InlineData("<DataValue><Value>5</Value></DataValue>", false, null, null)]
    public void ScalarDataNeedsAUnitAndForContinuousUnitsAValue(string xml, bool valid, double? value, string unit)
    {
      var data = Read<SerializableScalarData>(xml);

      var scalar = data.ToNewScalarData();
      var tb = data.ToTbScalarData();

      Assert.Equal(valid, data.IsValid());
      // FullString already uses the ':' form. The other conversion's unit is rebuilt from Family
      // and Unit to compare with the same expected text.
      Assert.Equal(unit, scalar?.Unit.FullString);
      Assert.Equal(value, scalar?.Value);
      Assert.Equal(unit, tb == null ? null : tb.Unit.Family + ":" + tb.Unit.Unit);
      Assert.Equal(value, tb?.Value);
    }

    [Fact]
    public void QsarRecordsAreReadFromTheirElementNames()
    {
      // Element and property names differ in places: Endpoint maps to Name, Version to
      // ModelVersion, OtherQMRFs to OtherQmrFs, Type to ToolboxType.
      var endpoint = Read<ToolboxQsarEndpoint>("<Endpoint><Endpoint>LC50</Endpoint><Units>mg/L</Units><Species>Fish</Species>"
        + "<DependentVariable>log(1/LC50)</DependentVariable></Endpoint>");
      var domain = Read<ToolboxQsarDomain>("<Domain><FileName>domain.xml</FileName><ApplicabilityLimits>logKow 0-6</ApplicabilityLimits></Domain>");
      var info = Read<ToolboxQsarGeneralInfo>("<GeneralInfo><Name>Fish LC50</Name><Version>2.1</Version><OtherQMRFs>none</OtherQMRFs></GeneralInfo>");
      var misc = Read<ToolboxQsarMiscellaneous>("<Miscellaneous><MechanisticBasis>narcosis</MechanisticBasis>"
        + "<QmrfDateOfDrafting>2014-01-20T00:00:00</QmrfDateOfDrafting><UrlLinkInfo>http://localhost/qmrf</UrlLinkInfo></Miscellaneous>");
      var @internal = Read<ToolboxQsarInternal>("<Internal><IsToolboxQsar>true</IsToolboxQsar><Type>Regression</Type>"
        + "<Guid>6f1c2a4e-0b7d-4e55-9c3a-2d8e1f0a7b64</Guid></Internal>");

      Assert.Equal(new[] { "LC50", "mg/L", "Fish", "log(1/LC50)" }, new[] { endpoint.Name, endpoint.Units, endpoint.Species, endpoint.DependentVariable });
      Assert.Equal(new[] { "domain.xml", "logKow 0-6" }, new[] { domain.FileName, domain.ApplicabilityLimits });
      Assert.Equal(new[] { "Fish LC50", "2.1", "none" }, new[] { info.Name, info.ModelVersion, info.OtherQmrFs });
      Assert.Equal(new DateTime(2014, 1, 20), misc.QmrfDateOfDrafting);
      Assert.Equal(new[] { "narcosis", "http://localhost/qmrf" }, new[] { misc.MechanisticBasis, misc.UrlLinkInfo });
      Assert.True(@internal.IsToolboxQsar);
      Assert.Equal("Regression", @internal.ToolboxType);
      Assert.Equal(new Guid("6f1c2a4e-0b7d-4e55-9c3a-2d8e1f0a7b64"), @internal.Guid);
    }

    [Fact]
    public void RegressionStatisticsReadTheCountsBeforeTheirOwnValues()
    {
      // DataContractSerializer skips members that appear out of the contract's order, so these
      // elements follow that order. The absent data counts stay null.
      var stats = Read<ToolboxRegressionStatistics>("<Statistic><TrainingSetCount>25</TrainingSetCount><TestSetCount>5</TestSetCount>"
        + "<R2>0.81</R2><LOF>0.4</LOF><Fisher_tab>4.2</Fisher_tab><s>0.3</s><Sdev>9</Sdev></Statistic>");

      Assert.Equal(new int?[] { 25, null, 5, null }, new[] { stats.TrainingSetCount, stats.TrainingSetDataCount, stats.TestSetCount, stats.TestSetDataCount });
      Assert.Equal(new double?[] { 0.81, 0.4, 4.2, 0.3, 9 }, new[] { stats.R2, stats.Lof, stats.FisherThreshold, stats.S, stats.Sdev });
      // The written form repeats the same elements in the same order and leaves out both null data
      // counts.
      Assert.EndsWith("\"><TrainingSetCount>25</TrainingSetCount><TestSetCount>5</TestSetCount>"
        + "<R2>0.81</R2><LOF>0.4</LOF><Fisher_tab>4.2</Fisher_tab><s>0.3</s><Sdev>9</Sdev></Statistic>", Write(stats));
    }
  }
}
