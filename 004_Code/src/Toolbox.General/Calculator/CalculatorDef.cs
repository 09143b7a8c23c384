using System;

namespace Toolbox.General
{
    /// <summary>
    /// Defines the json file that must be shipped for a calculator.
    /// </summary>
    public class CalculatorDef
    {
        /// <summary>
        /// Defaults shared by every definition that does not set its own values. Donator is copied
        /// from Author here, so setting Author later in an object initializer leaves Donator at the
        /// default author.
        /// </summary>
        public CalculatorDef()
        {
            // Version has a private setter, so callers building definitions this way cannot change
            // it from 2.0.
            Version = new Version(2,0);
            Adopted = "Toolbox 1.0";
            WebSite = "http://modelling-group.example";
            Author = "Northwind Modelling Group (NMG), Springfield";
            Donator = Author;
            // Empty string rather than null, so a definition without a disclaimer still gives a
            // non-null value.
            Disclaimer = "";
        }
        /// <summary>
        /// Name of the calculator, not necessary to be equal to the assembly name. 
        /// Ex: Log Kow does not define a user nice name but AopWin v1.9x
        /// </summary>
        public String Name { get; set; }
        /// <summary>
        /// Unique in the calculator database identity.
        /// </summary>
        public Guid Guid { get; set; }
        /// <summary>
        /// Version in the form MAJOR.MINOR.
        /// If the Guid of the calculator is same the version must be incremented
        /// </summary>
        public Version Version { get; private set; }
        /// <summary>
        /// Description of the calculator if any etc...
        /// </summary>
        public String Description { get; set; }
        /// <summary>
        /// Describes pitches that will be removed in future versions
        /// Ex: Our version of Leadscope is adopted in Toolbox 2.1. but will probably be removed in future version because of lack of descent metadata.
        /// The minor version will reflect the year and month are adopted this version.
        /// This is additional info it does not bind to any functional behavior.
        /// </summary>
        public String Disclaimer { get; set; }
        /// <summary>
        /// The version of Toolbox when this calculator has been adopted.
        /// Usually this fields is even not present but in case there 2 version of the same calculator and they have different GUIDs.
        /// </summary>
        public String Adopted { get; set; }
        /// <summary>
        /// A web site where to find more info
        /// </summary>
        public String WebSite { get; set; }
        /// <summary>
        /// Who is the author of the calculator org may be any etc... Default is RENDALOR
        /// </summary>
        public String Author { get; set; }
        /// <summary>
        /// Who permit us to integrate this calculator with default is author.
        /// </summary>
        public String Donator { get; set; }
    }
}
