/*
 * Pairs one substance with its proportion data and units, and adds text and range views over the
 * base record's values. The unit getters turn a TK unit into text. Min, Max and UnitRangeAsText
 * expose the real proportion range through IQuantitativeRange. FillKeyData writes the proportions,
 * qualifiers and units that are present as tagged text, followed by the substance's own key data;
 * Composition calls it for each record when it builds a composition key.
 */
using System;
using System.Text;
using RENDALOR.Tools.IDNumbers;
using Toolbox.Declarations;
using Toolbox.Declarations.Data;

namespace Toolbox.General.Substance.Connectivity
{
    [Serializable]
    public class CompositionRecord<T, TK> : BaseCompositionRecord<TK>, IComponentQuantity, IQuantitativeRange
        where T : BaseSubstance
    {
        /// <summary>
        /// Set only in the constructors and read through Component.
        /// </summary>
        private readonly T _structure;

        #region Constructors
        public CompositionRecord(T structure, BaseCompositionRecord<TK> quanitity)
            : base(quanitity)
        {
            _structure = structure;
        }

        /// <summary>
        /// Leaves all proportions to the base parameterless constructor.
        /// </summary>
        public CompositionRecord(T structure)
        {
            _structure = structure;
        }

        public CompositionRecord(T structure,
            DataQualifier proportionRealMinQualifier, float? proportionRealMin,
            DataQualifier proportionRealMaxQualifier, float? proportionRealMax,
            DataQualifier proportionTypicalQualifier, float? proportionTypical,
            TK proportionUnitTypical, TK proportionUnitReal)
            : base(proportionRealMinQualifier, proportionRealMin,
                    proportionRealMaxQualifier, proportionRealMax,
                    proportionTypicalQualifier, proportionTypical,
                    proportionUnitTypical, proportionUnitReal)
        {
            _structure = structure;
        }
        #endregion

        public T Component { get { return _structure; } }

        public virtual string UnitAsText
        {
            get 
            { 
                // A string unit is returned as it is, any other unit through ToString, and a null
                // unit as an empty string; a null string fails the is test and also gives "".
                return UnitTypical is string ? (String)Convert.ChangeType(UnitTypical, typeof(String)) : UnitTypical == null ? "" : UnitTypical.ToString(); 
            }
        }

        public virtual string UnitRealAsText
        {
            get
            {
                // Same conversion as UnitAsText, applied to the real unit instead of the typical
                // one.
                return UnitReal is string ? (String)Convert.ChangeType(UnitReal, typeof(String)) : UnitReal == null ? "" : UnitReal.ToString();
            }
        }

        public float? Min
        {
            get { return ProportionRealMin; }
        }

        public float? Max
        {
            get { return ProportionRealMax; }
        }

        /// <summary>
        /// The range view is over the real proportion, so its unit is the real unit, matching Min
        /// and Max.
        /// </summary>
        public string UnitRangeAsText
        {
            get { return UnitRealAsText; }
        }

        public virtual string UnitTypicalAsText
        {
            get
            {
                return UnitTypical is string ? (String)Convert.ChangeType(UnitTypical, typeof(String)) : UnitTypical == null ? "" : UnitTypical.ToString();
            }
        }

        /// <param name="structKeySelector">Define export record for component</param>
        public void FillKeyData(StringBuilder sbuilder, Func<BaseSubstance, String> structKeySelector)
        {
            //for non existing value insert empty string
            if (ProportionRealMin.HasValue)
            {
                // Each value is tagged and written only when present. For example, a real minimum
                // of 10 with no qualifier and a real unit "%", with nothing else set, gives
                // "PRMi10PRU%" before the component data. The number's text follows the current
                // culture's formatting.
                sbuilder.Append("PRMi");
                sbuilder.Append(ProportionRealMin);
                //for no qualifier, insert no data
                if (ProportionRealMinQualifier != Declarations.Data.DataQualifier.NotAvailable)
                {
                    // The qualifier tag follows its value directly, so it can only appear after a
                    // value that was written.
                    sbuilder.Append("PRMiQ");
                    sbuilder.Append(ProportionRealMinQualifier.ToText());
                }
            }
            //for non existing value insert empty string
            if (ProportionRealMax.HasValue)
            {
                sbuilder.Append("PRMa");
                sbuilder.Append(ProportionRealMax);
                //for no qualifier, insert no data
                if (ProportionRealMaxQualifier != Declarations.Data.DataQualifier.NotAvailable)
                {
                    sbuilder.Append("PRMaQ");
                    sbuilder.Append(ProportionRealMaxQualifier.ToText());
                }
            }
            //for non existing value insert empty string
            if (ProportionTypical.HasValue)
            {
                sbuilder.Append("PT");
                sbuilder.Append(ProportionTypical);
                //for no qualifier, insert no data
                if (ProportionTypicalQualifier != Declarations.Data.DataQualifier.NotAvailable)
                {
                    sbuilder.Append("PTQ");
                    sbuilder.Append(ProportionTypicalQualifier.ToText());
                }
            }
            //for empty value insert no value
            if (!String.IsNullOrEmpty(UnitTypicalAsText))
            {
                // Uses the typical unit text, which has the same body as UnitAsText.
                sbuilder.Append("PTU");
                sbuilder.Append(UnitTypicalAsText);
            }
            //for empty value insert no value
            if (!String.IsNullOrEmpty(UnitRealAsText))
            {
                sbuilder.Append("PRU");
                sbuilder.Append(UnitRealAsText);
            }

            // The component data comes last, after all the proportion and unit text, using the
            // same selector.
            Component.FillKeyData(sbuilder, structKeySelector);
        }
    }
}
