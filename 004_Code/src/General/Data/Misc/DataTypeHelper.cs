/*
 * Extension methods on DataType that classify a value as measured, predicted, mixture-predicted or
 * QSAR data, and map it to a short display prefix and a longer description. Each method is a
 * standalone check or lookup on the enum value, so they can be called in any order.
 */
using Toolbox.Declarations.Data;

namespace Toolbox.General.Data
{
    public static class DataTypeHelper
    {
        public static bool IsMixturePrediction(this DataType dataType)
        {
            return dataType == DataType.PredictionIndependentMoa || dataType == DataType.PredictionSimilarMoa;
        }

        /// <summary>
        /// Works by exclusion, so every DataType other than the three listed counts as a
        /// prediction, including any member added later that is not added to this list.
        /// </summary>
        public static bool IsPrediction(this DataType dataType)
        {
            return dataType != DataType.Undefined &&
                dataType != DataType.Measured &&
                dataType != DataType.QsarMeasured;
        }


        /// <summary>
        /// True only for QsarMeasured, which IsPrediction treats as non-prediction data;
        /// PredictionQsar returns false here.
        /// </summary>
        public static bool IsQsarData(this DataType dataType)
        {
            return dataType == DataType.QsarMeasured;
        }

        public static string GetDataTypePrefix(this DataType dtType)
        {
            switch (dtType)
            {
                case DataType.Measured:
                    return "M: ";
                case DataType.PredictionQsar:
                    return "Q: ";
                // Both read-across kinds share one prefix, so "R: " alone cannot tell them apart.
                case DataType.PredictionReadAcross:
                case DataType.PredictionSimpleReadAcross:
                    return "R: ";
                case DataType.PredictionTrendAnalysis:
                    return "T: ";
                case DataType.PredictionIndependentMoa:
                    return "IMOA: ";
                case DataType.PredictionSimilarMoa:
                    return "SMOA: ";
                case DataType.QsarMeasured:
                    return "MQ: ";
                case DataType.Undefined:
                    return "n/a: ";
                // An unlisted value gets an empty prefix, whereas Undefined gets "n/a: ".
                default:
                    return "";
            }
        }
        /// <summary>
        /// Cases are grouped the same way as the prefixes above, so each prefix has one matching
        /// description.
        /// </summary>
        public static string GetDataTypeDesription(this DataType dtType)
        {
            switch (dtType)
            {
                case DataType.Measured:
                    return "Measured value.";
                case DataType.PredictionQsar:
                    return "Qsar prediction.";
                case DataType.PredictionReadAcross:
                case DataType.PredictionSimpleReadAcross:
                    return "Read-across prediction.";
                case DataType.PredictionTrendAnalysis:
                    return "Trend analysis prediction.";
                case DataType.PredictionIndependentMoa:
                    return "Independent mode of action prediction.";
                case DataType.PredictionSimilarMoa:
                    return "Similar mode of action prediction.";
                case DataType.QsarMeasured:
                    return "QSAR training/test set value.";
                case DataType.Undefined:
                    return "Undefined value type!";
                default:
                    return "";
            }
        }
    }
}
