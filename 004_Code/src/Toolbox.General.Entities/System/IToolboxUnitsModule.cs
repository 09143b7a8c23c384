/*
 * A units module attributed as both a client and a server module, whose three
 * ToolboxService-marked methods return the default family groups and the serializers for custom
 * families and custom transforms, all typed by the unit-of-measure library's interfaces.
 */
using RENDALOR.UoM.Interfaces;
using RENDALOR.UoM.Interfaces.CustomTransformation;

namespace Toolbox.General.System
{
    [ToolboxClientModule(true, false, "Unit intepreter")]
    [ToolboxServerModule(true, false, "Unit intepreter")]
    public interface IToolboxUnitsModule : IToolboxModule, IToolboxModuleAbout
    {
        [ToolboxService]
        IFamilyGroup DefaultGroups();

        [ToolboxService]
        ICustomFamilySerializator CuctomFamilyConverter();

        [ToolboxService]
        ICustomTransformJsonSerializator CustomTransformConverter();
    }
}
