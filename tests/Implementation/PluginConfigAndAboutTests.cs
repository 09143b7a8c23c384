/*
 * Tests three metadata readers and pins three resource strings. The readers are a check that finds
 * a plugin header in a data-contract XML file, a key=value about-file parser, and an XML about
 * record that merges defaults into itself. Each test instance owns one temp file, created when the
 * field initializes and deleted in Dispose. xUnit builds a new instance for every test, so no file
 * content carries over from one test to the next.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using RENDALOR.Toolbox;
using RENDALOR.Toolbox.Extensions;
using RENDALOR.Toolbox.Qsars.Serialization.Common;
using Toolbox.Declarations.Objects;
using Toolbox.General.Plugin;
using Xunit;

namespace Toolbox.Tests.Implementation
{
  public class PluginConfigAndAboutTests : IDisposable
  {
    /// <summary>
    /// Path.GetTempFileName creates an empty file on disk, so the path exists before any test
    /// writes to it.
    /// </summary>
    readonly string _file = Path.GetTempFileName();

    /// <summary>
    /// Runs after each test because xUnit disposes the per-test instance.
    /// </summary>
    public void Dispose() => File.Delete(_file);

    /// <summary>
    /// Always returns the same path, and a later call replaces the earlier content. The about test
    /// relies on this when it reuses the file for its bare one-key case.
    /// </summary>
    string Write(params string[] lines)
    {
      File.WriteAllLines(_file, lines);
      return _file;
    }

    /// <summary>
    /// Deserializes straight from a string so each test controls which elements are present.
    /// </summary>
    static XmlAboutInfo ReadAbout(string xml)
    {
      using (var reader = XmlReader.Create(new StringReader(xml)))
        return (XmlAboutInfo)new DataContractSerializer(typeof(XmlAboutInfo)).ReadObject(reader);
    }

    [Fact]
    public void PluginConfigFileGivesItsHeader()
    {
      // The header follows an unrelated Caption element under the data-contract namespace root.
      // Only the header's name and GUID are asserted.
      Write("<?xml version=\"1.0\" encoding=\"utf-8\"?>",
        "<PluginConfig xmlns=\"http://schemas.datacontract.org/2004/07/RENDALOR.Toolbox.General.Metadata\">",
        "  <Caption>ignored</Caption>",
        "  <PluginConfigHeader><ModuleGuid>0b7e4d1a-52f1-4bd6-9d61-3c2e5f6a7b80</ModuleGuid><ModuleName>Carbon tools</ModuleName></PluginConfigHeader>",
        "</PluginConfig>");

      Assert.True(FileConfigurableToolboxObjectFactory.IsPluginConfig(_file, out PluginConfigHeader header));
      Assert.Equal(("Carbon tools", new Guid("0b7e4d1a-52f1-4bd6-9d61-3c2e5f6a7b80")), (header.ModuleName, header.ModuleGuid));
    }

    /// <summary>
    /// A non-matching XML root and a plain key=value file must both give false and leave the out
    /// header null.
    /// </summary>
    [Theory]
    [InlineData("<Settings><Module>Carbon tools</Module></Settings>")]
    [InlineData("Name=Carbon tools")]
    public void OtherFilesAreNoPluginConfig(string content)
    {
      Write(content);

      Assert.False(FileConfigurableToolboxObjectFactory.IsPluginConfig(_file, out PluginConfigHeader header));
      Assert.Null(header);
    }

    [Fact]
    public void AboutFileGivesKnownKeysIgnoringCaseWithExtrasInFixedOrder()
    {
      // Key case differs from the expected names (name, URL, PDF_FILE), and the description itself
      // contains '='. The whole text after the first '=' must survive as the value.
      Write("[About]", "name=Carbon logKow", "Description=Counts carbons; a=b", "URL=http://localhost/carbon",
        "RTF=carbon.rtf", "Version=1.2", "PDF_FILE=carbon.pdf", "Unknown=x");

      var about = AboutFileParser.ParseAboutFile(_file);

      // Authors and Donator are absent from the file and must come back as empty strings, not
      // null.
      Assert.Equal(("Carbon logKow", "Counts carbons; a=b", "http://localhost/carbon", "", ""), (about.Name, about.Description, about.Url, about.Authors, about.Donator));
      // Extras come out as PDF File, Version, RTF whatever their order in the file. PDF_FILE is
      // relabelled "PDF File" and Unknown is dropped.
      Assert.Equal(new[] { "PDF File=carbon.pdf", "Version=1.2", "RTF=carbon.rtf" }, about.AdditionalInfo.Select(p => p.Label + "=" + p.Value));
      // A file with no extra keys gives an empty, not null, AdditionalInfo.
      Assert.Empty(AboutFileParser.ParseAboutFile(Write("Name=Bare")).AdditionalInfo);
    }

    [Fact]
    public void XmlAboutFillsEmptyPropertiesKeepingItsOwnAndMergingPairsByLabel()
    {
      // own has a Name, an empty Description and a CAS pair. defaults supplies every field plus a
      // conflicting CAS pair and a Source pair.
      var own = ReadAbout("<AboutInfo><Name>Carbon</Name><Description></Description>" +
        "<AdditionalTextPairs><TextPair><Label>CAS</Label><Value>64-17-5</Value></TextPair></AdditionalTextPairs></AboutInfo>");
      var defaults = ReadAbout("<AboutInfo><Name>Default</Name><Version>2.0</Version><Authors>Lab</Authors><Description>Shared</Description>" +
        "<AdditionalTextPairs><TextPair><Label>CAS</Label><Value>0</Value></TextPair><TextPair><Label>Source</Label><Value>Lab</Value></TextPair></AdditionalTextPairs>" +
        "<DocumentationFilePath>doc.pdf</DocumentationFilePath></AboutInfo>");
      var bare = new XmlAboutInfo();

      // Only empty values are filled: Name stays Carbon while the empty Description takes Shared.
      // Passing null must not throw.
      own.FillEmptyProperties(defaults);
      own.FillEmptyProperties(null);
      bare.FillEmptyProperties(defaults);
      ITbObjectAbout about = own;

      Assert.Equal(("Carbon", "2.0", "Lab", "Shared", "doc.pdf"), (own.Name, own.Version, own.Authors, own.Description, own.DocumentationFilePath));
      // Pairs merge by label: own CAS value 64-17-5 beats the default 0, and Source is appended
      // after it.
      Assert.Equal(new[] { "CAS=64-17-5", "Source=Lab" }, about.AdditionalInfo.Select(p => p.Label + "=" + p.Value));
      Assert.Equal(new[] { "CAS", "Source" }, ((ITbObjectAbout)bare).AdditionalInfo.Select(p => p.Label));
      // A freshly constructed record exposes an empty AdditionalInfo through the interface.
      Assert.Empty(((ITbObjectAbout)new XmlAboutInfo()).AdditionalInfo);
    }

    [Fact]
    public void ResourceStringsAreShipped()
    {
      // Pins the exact English text of the three null-reference messages.
      Assert.Equal("IChemical is a nullreference", RENDALOR.Toolbox.Properties.Resources.Exception_NullChemical);
      Assert.Equal("IData is a nullreference", RENDALOR.Toolbox.Properties.Resources.Exception_NullData);
      Assert.Equal("IDataDescriptor is a nullreference", RENDALOR.Toolbox.Properties.Resources.Exception_NullDataDescriptor);
    }
  }
}
