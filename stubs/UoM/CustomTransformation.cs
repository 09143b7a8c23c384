// Stand-in for the maker's units-of-measure library (RENDALOR.UoM.Interfaces.CustomTransformation): the serializers of
// custom families and transformations, only named by IToolboxUnitsModule (no member of them is called).
namespace RENDALOR.UoM.Interfaces.CustomTransformation
{
    public interface ICustomFamilySerializator
    {
    }

    public interface ICustomTransformJsonSerializator
    {
    }
}
