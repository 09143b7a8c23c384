using System.Runtime.Serialization;
using Toolbox.General.EndpointTree;
using Toolbox.General.Metadata;

namespace RENDALOR.Toolbox.Qsars.Serialization.Common
{
    #region Format
    /*
    <Designation>
    <Path>
    <Name>EC_Classification_ANTARES</Name>
    <Description>Toxicity Classification according to European Commission.
    </Description>
    <Category />
    </Path>
    <Caption>EC Classification</Caption>
    <Description>Toxicity Classification according to European Commission.
    </Description>
    <CellId xsi:nil="true" />
    </Designation>
    */
    #endregion

    /// <summary>
    /// Class ToolboxQsarDesignation
    /// </summary>
    [DataContract(Namespace = "", Name = "Designation")]
    public class ToolboxQsarDesignation : XmlDesignation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolboxQsarDesignation"/> class.
        /// </summary>
        public ToolboxQsarDesignation()
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolboxQsarDesignation"/> class.
        /// </summary>
        /// <param name="rigidPath"></param>
        /// <param name="description"></param>
        public ToolboxQsarDesignation(IRigidPath rigidPath, IDescription description) : base(rigidPath, description)
        {
        }
    }
}
