using System;

namespace Toolbox.General.UserData
{
    /// <summary>
    /// Тип прогноза, полученного любым способом
    /// </summary>
    [Serializable]
    public abstract class PredictionUserDataTB4 : CategoryUserDataTB4, ICloneable
    {
        private string _adequacyOfPrediction;
        private string _author;

        private string _contactDetails;

        /// <summary>
        /// Claimed justification for the elemination of certain chemicals in the calibration and training sets
        /// </summary>
        private string _dataEliminationJustification;

        /// <summary>
        /// An explanation of how the model accounts for the structural features of query chemicals
        /// associated with the predicted response, via a mechanistic hypothesis or other plausible mechanism 
        /// </summary>
        private string _mechanisticInterpretation;

        private int _reportedChemicalsCount;
        private string _summary;

        /// <summary>
        /// Each subclass implements this through its own copy constructor, so the clone keeps the
        /// concrete type.
        /// </summary>
        public abstract object Clone();

        /// <summary>
        /// All string fields start as null here, unlike Qsar's Comment, which starts as "".
        /// </summary>
        protected PredictionUserDataTB4()
        {
        }

        /// <summary>
        /// With a null source, the fields keep their defaults. The null is also passed on to the
        /// base constructor.
        /// </summary>
        protected PredictionUserDataTB4(PredictionUserDataTB4 other)
            : base(other)
        {
            if (other != null)
            {
                _author = other.Author;
                _contactDetails = other.ContactDetails;
                _summary = other.Summary;
                _mechanisticInterpretation = other.MechanisticInterpretation;
                _adequacyOfPrediction = other.AdequacyOfPrediction;
                _dataEliminationJustification = other.DataEliminationJustification;
                _reportedChemicalsCount = other.ReportedChemicalsCount;
            }
        }

        /// <summary>
        /// Author of the prediction
        /// </summary>
        public string Author
        {
            get { return _author; }
            set { _author = value; }
        }

        /// <summary>
        /// Who to contact to learn more about the prediction
        /// </summary>
        public string ContactDetails
        {
            get { return _contactDetails; }
            set { _contactDetails = value; }
        }

        /// <summary>
        /// General summary of the prediction including its purpose and outcome
        /// </summary>
        public string Summary
        {
            get { return _summary; }
            set { _summary = value; }
        }

        public string MechanisticInterpretation
        {
            get { return _mechanisticInterpretation; }
            set { _mechanisticInterpretation = value; }
        }

        /// <summary>
        /// explanations of why, in the modellers judgement, 
        /// the prediction for the chemical fulfils the OECD principles with reference to all publicly available information including the model training set.
        /// </summary>
        public string AdequacyOfPrediction
        {
            get { return _adequacyOfPrediction; }
            set { _adequacyOfPrediction = value; }
        }

        /// <summary>
        /// More details
        /// </summary>
        public string DataEliminationJustification
        {
            get { return _dataEliminationJustification; }
            set { _dataEliminationJustification = value; }
        }

        /// <summary>
        /// Not validated, so any int, including a negative one, is stored.
        /// </summary>
        public int ReportedChemicalsCount
        {
            get { return _reportedChemicalsCount; }
            set { _reportedChemicalsCount = value; }
        }
    }

    [Serializable]
    public class QsarPredictionUserDataTB4 : PredictionUserDataTB4
    {
        /// <summary>
        /// Starts as an empty string, so a fresh or converted instance never has a null Comment.
        /// </summary>
        private string _comment = "";

        public QsarPredictionUserDataTB4()
        {
        }

        /// <summary>
        /// The source may be any prediction subtype. Comment is copied only from a Qsar source;
        /// from an RA source it stays "".
        /// </summary>
        public QsarPredictionUserDataTB4(PredictionUserDataTB4 other)
            : base(other)
        {
            var qsarData = other as QsarPredictionUserDataTB4;
            if (qsarData != null)
                Comment = qsarData.Comment;
        }

        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// Shallow copy: strings are shared, which is harmless since they are immutable.
        /// </summary>
        public override object Clone()
        {
            return new QsarPredictionUserDataTB4(this);
        }
    }

    [Serializable]
    public class RAPredictionUserDataTB4 : PredictionUserDataTB4
    {
        public RAPredictionUserDataTB4()
        {
        }

        /// <summary>
        /// RA adds no fields, so converting a Qsar instance with this constructor drops its
        /// Comment.
        /// </summary>
        public RAPredictionUserDataTB4(PredictionUserDataTB4 other)
            : base(other)
        {
        }

        public override object Clone()
        {
            return new RAPredictionUserDataTB4(this);
        }
    }
}
