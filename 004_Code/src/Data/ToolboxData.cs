using RENDALOR.UoM.Interfaces;
using RENDALOR.UoM.Interfaces.Operations;
using RENDALOR.UoM.Interfaces.SmoothConvert;
using Toolbox.Declarations.Data;
using Toolbox.General.Helper;

namespace Toolbox.General.Data
{
    public class ToolboxConverData : ConvertData
    {
        public ToolboxConverData(){}

        public ToolboxConverData(ConvertData data)
        {
            MeanValue = data.MeanValue;
            MinValue  = data.MinValue;
            MaxValue  = data.MaxValue;
            Unit      = data.Unit;
        }

        public ToolboxConverData(IData data)
        {
            MeanValue     = data.OwnValue;
            MinValue      = data.MinValue;
            MaxValue      = data.MaxValue;
            Qualifier     = data.Qualifier;
            MinQualifier  = data.MinQualifier;
            MaxQualifier  = data.MaxQualifier;
            Unit          = data.Unit;
        }
        
        public DataQualifier      Qualifier    { get; set;  }  = DataQualifier.Unknown;
        public DataQualifier      MinQualifier { get; set;  }  = DataQualifier.Unknown;
        public DataQualifier      MaxQualifier { get; set;  }  = DataQualifier.Unknown;

        /// <summary>
        ///  Ensure that value with higher magnitude for this unit is also higher
        ///  Example: bar- and psi- pressure
        ///
        ///  SwapMax and swapMin requires descending order
        /// </summary>
        /// <param name="otherUnit"></param>
        public void CheckOrderOfValues(IUnitInfo otherUnit)
        {           
            if (Unit != null && MathOperationClass.ShouldSwapMinMax(Unit.Operations, otherUnit.Operations))
            {
                Qualifier = Qualifier.GetReversedDataQualifier();
                if (MinValue > MaxValue) SwapMinAndMax(true);
                else if (MinQualifier != DataQualifier.Unknown)
                {
                    MaxQualifier = MinQualifier.GetReversedDataQualifier();
                    MinQualifier = DataQualifier.Unknown;
                } else if (MaxQualifier != DataQualifier.Unknown)
                {
                    MinQualifier = MaxQualifier.GetReversedDataQualifier();
                    MaxQualifier = DataQualifier.Unknown;
                }
            }
        }
    }
}
