// Stand-in for the maker's container library (RENDALOR.StructureMap): the program's StructureMap container, handed
// on to the StructureMap package and set up as the program's start-up would, with the default family group
// (RENDALOR.UoM.Interfaces.DefaultFamilyGroup) as the one IFamilyGroup.
using System;
using RENDALOR.UoM.Interfaces;

namespace RENDALOR.StructureMap
{
    public static class StructureMapContainer
    {
        private static readonly Lazy<global::StructureMap.IContainer> _container = new Lazy<global::StructureMap.IContainer>(
            () => new global::StructureMap.Container(c => c.For<IFamilyGroup>().Singleton().Use<DefaultFamilyGroup>()));

        public static global::StructureMap.IContainer Container
        {
            get { return _container.Value; }
        }
    }
}
