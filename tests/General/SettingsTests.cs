/*
 * Checks that the server endpoint, named pipe address and configuration paths, and the local
 * connect default, are read as fixed expected values.
 */
using Toolbox.General;
using Xunit;

namespace Toolbox.Tests.General
{
  // The values come from tests/App.config (Toolbox.Tests.dll.config)
  public class SettingsTests
  {
    [Fact]
    public void ServerEndpointsAndFoldersComeFromTheApplicationConfiguration()
    {
      Assert.Equal("localhost", ToolboxConsts.DefaultToolboxServerHost);
      Assert.Equal(8804, ToolboxConsts.DefaultToolboxPort);
      Assert.Equal("net.pipe://localhost/Toolbox/Service", ToolboxConsts.NamedPipeAddress);
      Assert.Equal("ToolboxConfig/", ToolboxConsts.ConfigDirectory);
      // The expected path mixes a forward slash and a backslash and is compared exactly as
      // written.
      Assert.Equal(@"ToolboxConfig/Other\DataCalculators.calculator.plugin.config", ToolboxConsts.DataCalculatorsFilePath);
      Assert.Equal("ToolboxConfig/EndpointTree_Info.xlsx", ToolboxConsts.EndpointTreeInfoFilePath);
    }

    [Fact]
    public void LocalConnectSetToOneTurnsTheDefaultOff()
    {
      Assert.False(ToolboxConsts.LocalConnectDefaultValue);
    }
  }
}
