/*
 * Keeps the components of a substance composition grouped by component type, each group a list of
 * CompositionRecord entries, together with a typed unit. Records enter through AddComponent or its
 * three wrappers, which create the dictionary and lists on first use. Readers get either the
 * stored lists or fresh empty ones, never null. FillKeyData and FillFullData write the base data
 * and then the Additives, Impurities and Constituents groups into a StringBuilder, each group
 * sorted so that the text does not depend on the order in which records were added.
 */
using RENDALOR;
using RENDALOR.UoM.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Toolbox.Declarations;
using Toolbox.Declarations.Chemical;
using Toolbox.Declarations.Data;


namespace Toolbox.General.Substance.Connectivity
{
    [Serializable]
    public class Composition<T, TK> : BaseComposition
        where T : BaseSubstance
    {
        /// <summary>
        /// Kept in its original type TK; the constructor also sets the text form into Units when it
        /// can.
        /// </summary>
        protected readonly TK TypedUnit;
        /// <summary>
        /// Null until the first AddComponent call; every reader treats null as no components.
        /// </summary>
        private Dictionary<ComponentType, List<CompositionRecord<T, TK>>> _components;

        public Composition(TK units, float? degreeOfPuritiMin, float? degreeOfPuritiMax)
            : base(degreeOfPuritiMin, degreeOfPuritiMax, string.Empty)
        {
            TypedUnit = units;
            // Units gets the Unit of an IUnitInfo, or the value itself when TK is a string; for
            // any other unit type it keeps what the base constructor set.
            if (units is IUnitInfo)
                Units = (units as IUnitInfo).Unit;
            else if (units is String)
                Units = (String)(object)units;    
        }

        /// <summary>
        /// Only the base data is taken; the new instance starts with no components and a default
        /// TypedUnit.
        /// </summary>
        public Composition(BaseComposition composition)
            : base(composition)
        {
        }

        public Composition()
            :base()
        {

        }

        public IReadOnlyDictionary<ComponentType, IReadOnlyList<CompositionRecord<T, TK>>> Components
        {
            get
            {
                // A new dictionary is built on each call, so types added later do not show up in
                // it. Its values are the stored lists themselves, so records added later to a type
                // already present do.
                return _components == null ? new Dictionary<ComponentType, IReadOnlyList<CompositionRecord<T, TK>>>()
                    : _components.ToDictionary(x => x.Key, x => (IReadOnlyList<CompositionRecord<T, TK>>)x.Value);
            }
        }

        public IEnumerable<CompositionRecord<T, TK>> AllComponents
        {
            get
            {
                // Lazy, and in the order constituents, additives, impurities; records stored under
                // any other component type are left out.
                foreach (var record in Constituents)
                    yield return record;
                foreach (var record in Additives)
                    yield return record;
                foreach (var record in Impurities)
                    yield return record;
            }
        }

        public IReadOnlyList<CompositionRecord<T, TK>> Constituents { get { return ComponentsByType(ComponentType.Constituent); } }

        public IReadOnlyList<CompositionRecord<T, TK>> Impurities { get { return ComponentsByType(ComponentType.Impurity); } }

        public IReadOnlyList<CompositionRecord<T, TK>> Additives { get { return ComponentsByType(ComponentType.Aditive); } }

        /// <summary>
        /// Counts every list, including types not covered by AllComponents; for example, two
        /// constituents and one impurity give 3.
        /// </summary>
        public int ComponentsCount { get { return _components == null ? 0 : _components.Sum(x => x.Value.Count); } }

        public TK Unit { get { return TypedUnit; } }

        public void AddComponent(ComponentType ctype, CompositionRecord<T, TK> component)
        {
            if (_components == null)
                _components = new Dictionary<ComponentType, List<CompositionRecord<T, TK>>>();
            List<CompositionRecord<T, TK>> list;
            // There is no duplicate check, so the same record added twice is stored and counted
            // twice.
            if (!_components.TryGetValue(ctype, out list))
            {
                list = new List<CompositionRecord<T, TK>>();
                _components.Add(ctype, list);
            }
            list.Add(component);
        }

        public void AddConstituent(CompositionRecord<T, TK> constituent)
        {
            AddComponent(ComponentType.Constituent, constituent);
        }

        public void AddImpurity(CompositionRecord<T, TK> impurity)
        {
            AddComponent(ComponentType.Impurity, impurity);
        }

        public void AddAdditive(CompositionRecord<T, TK> aditive)
        {
            AddComponent(ComponentType.Aditive, aditive);
        }

        public IReadOnlyList<CompositionRecord<T, TK>> ComponentsByType(ComponentType ctype)
        {
            List<CompositionRecord<T, TK>> list;
            if (_components == null || !_components.TryGetValue(ctype, out list))
                return new List<CompositionRecord<T, TK>>();
            else
                return list;
        }
        /// <param name="structKeySelector">Define how the component subtype(structure) will be coded.</param>
        public override void FillKeyData(System.Text.StringBuilder sbuilder, Func<BaseSubstance, String> structKeySelector)
        {
            // The group order here is additives, impurities, constituents, unlike AllComponents,
            // and changing it changes every key that is written.
            base.FillKeyData(sbuilder, structKeySelector);

            FillKeyDataOfComposition(sbuilder, structKeySelector, "Additives", Additives);
            FillKeyDataOfComposition(sbuilder, structKeySelector, "Impurities", Impurities);
            FillKeyDataOfComposition(sbuilder, structKeySelector, "Constituents", Constituents);
        }

        public void FillFullData(System.Text.StringBuilder sbuilder, Func<BaseSubstance, String> structKeySelector)
        {
            // Writes the base key data, the same call FillKeyData makes, before the groups.
            base.FillKeyData(sbuilder, structKeySelector);

            FillFullDataOfComposition(sbuilder, structKeySelector, "Additives", Additives);
            FillFullDataOfComposition(sbuilder, structKeySelector, "Impurities", Impurities);
            FillFullDataOfComposition(sbuilder, structKeySelector, "Constituents", Constituents);
        }

        private void FillKeyDataOfComposition(System.Text.StringBuilder sbuilder, Func<BaseSubstance, String> structKeySelector,
            String compositionName, IEnumerable<CompositionRecord<T, TK>> composition)
        {
            // An empty or null group still writes its name, so every key contains all three group
            // names; for example, no impurities adds just "Impurities".
            if (composition == null || !composition.Any())
                sbuilder.Append(compositionName);
            else
            {
                // Sorted by Component.Cas.Value, then by the selector's text, then by
                // SubstanceTypeTB; OrderBy is stable, so records equal on all three keep their
                // insertion order.
                var ordered = composition
                    .OrderBy(x => x.Component.Cas.Value)
                    .ThenBy(x => structKeySelector(x.Component))
                    .ThenBy(x => x.Component.SubstanceTypeTB)
                    .ToList();

                sbuilder.Append(compositionName);
                // The count follows the name with no separator, so two constituents give
                // "Constituents2" before the records' own data.
                sbuilder.Append(ordered.Count);
                foreach (var item in ordered)
                    item.FillKeyData(sbuilder, structKeySelector);
            }
        }

        private void FillFullDataOfComposition(System.Text.StringBuilder sbuilder, Func<BaseSubstance, String> structKeySelector,
            String compositionName, IEnumerable<CompositionRecord<T, TK>> composition)
        {
            if (composition == null || !composition.Any())
                sbuilder.Append(compositionName);
            else
            {
                // Sorts on the Cas object itself, not on its Value as FillKeyDataOfComposition
                // does.
                var ordered = composition
                    .OrderBy(x => x.Component.Cas)
                    .ThenBy(x => structKeySelector(x.Component))
                    .ThenBy(x => x.Component.SubstanceTypeTB)
                    .ToList();

                sbuilder.Append(compositionName);
                sbuilder.Append(ordered.Count);
                foreach (var item in ordered)
                    item.Component.FillFullData(sbuilder, structKeySelector);
            }
        }
    }
}
