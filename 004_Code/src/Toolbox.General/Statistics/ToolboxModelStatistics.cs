/*
 * Holds the training and test set counts of a model and builds fresh copies of them. Each count is
 * a nullable int, where null means not known. The copy constructor reads any
 * IToolboxModelStatistics, and ToolboxStatisticsFactory.GetObject picks the type of the copy from
 * the input's runtime interface.
 */
using System;

namespace Toolbox.General.Statistics
{
    [Serializable]
    public class ToolboxModelStatistics : IToolboxModelStatistics
    {
        private int? _testSetCount;
        private int? _testSetDataCount;
        private int? _trainingSetCount;
        private int? _trainingSetDataCount;

        public ToolboxModelStatistics() { }

        /// <summary>
        /// A null source is allowed and leaves all four counts null, the same state that Clear
        /// produces.
        /// </summary>
        public ToolboxModelStatistics(IToolboxModelStatistics other)
        {
            TrainingSetCount = other == null ? default(Int32?) : other.TrainingSetCount;
            TrainingSetDataCount = other == null ? default(Int32?) : other.TrainingSetDataCount;
            TestSetCount = other == null ? default(Int32?) : other.TestSetCount;
            TestSetDataCount = other == null ? default(Int32?) : other.TestSetDataCount;
        }

        public int? TrainingSetCount
        {
            get { return _trainingSetCount; }
            set { _trainingSetCount = value; }
        }

        public int? TrainingSetDataCount
        {
            get { return _trainingSetDataCount; }
            set { _trainingSetDataCount = value; }
        }

        public int? TestSetCount
        {
            get { return _testSetCount; }
            set { _testSetCount = value; }
        }

        public int? TestSetDataCount
        {
            get { return _testSetDataCount; }
            set { _testSetDataCount = value; }
        }

        /// <summary>
        /// Virtual so that a subclass can clear its own values too; it resets the counts to null,
        /// not to the zeros held by EmptyModelStatistics.
        /// </summary>
        public virtual void Clear()
        {
            TrainingSetCount = default(Int32?);
            TrainingSetDataCount = default(Int32?);
            TestSetCount = default(Int32?);
            TestSetDataCount = default(Int32?);
        }
    }

    public static class ToolboxStatisticsFactory
    {
        /// <summary>
        /// Built once in the static constructor with all four counts set to zero; every reader of
        /// the field gets this same instance.
        /// </summary>
        public static readonly ToolboxModelStatistics EmptyModelStatistics;

        static ToolboxStatisticsFactory()
        {
            EmptyModelStatistics = new ToolboxModelStatistics();
            EmptyModelStatistics.TestSetCount = 0;
            EmptyModelStatistics.TestSetDataCount = 0;
            EmptyModelStatistics.TrainingSetCount = 0;
            EmptyModelStatistics.TrainingSetDataCount = 0;
        }

        /// <summary>
        /// Always returns a new object. A ratio input becomes a ToolboxRatioModelStatistics copy;
        /// anything else, null included because the is test fails on null, becomes a plain copy,
        /// with null counts for a null input.
        /// </summary>
        public static ToolboxModelStatistics GetObject(IToolboxModelStatistics inputStatistics)
        {
            if (inputStatistics is IToolboxRatioModelStatistics)
                return new ToolboxRatioModelStatistics(inputStatistics as IToolboxRatioModelStatistics);

            return new ToolboxModelStatistics(inputStatistics);
        }
    }
}
