/*
 * Checks how a substance gets its identity: the CAS-and-SMILES hash and the composition key built
 * from its components, their roles and proportions. It also checks how the ID collection lists
 * identifiers, how names compare, how input substance types map to declared types, and how an
 * IUCLID UUID is handed out. Each expected hash is recomputed here with the 128-bit CityHash from
 * System.Data.HashFunction over the same text the substance uses, so a change to the key format
 * shows up as a hash mismatch.
 */
using System;
using System.Data.HashFunction;
using System.Linq;
using System.Text;
using Toolbox.Declarations.Data;
using Toolbox.General;
using Toolbox.General.ChemId;
using Toolbox.General.Substance;
using Toolbox.General.Substance.Connectivity;
using Toolbox.General.Substance.Id;
using Xunit;
using DeclaredType = Toolbox.Declarations.Chemical.SubstanceType;
using Record = Toolbox.General.Substance.Connectivity.CompositionRecord<Toolbox.General.Substance.AbstractSubstance<string, string>, string>;

namespace Toolbox.Tests.General
{
  public class SubstanceTests
  {
    [Fact]
    public void SubstanceIsIdentifiedByCasAndStructureAndHashedFromThem()
    {
      var substance = new InputSubstance(50000, "Formaldehyde", "C=O");

      Assert.Equal(50000, substance.Cas.Value);
      Assert.Equal(new[] { "Formaldehyde" }, substance.AllNames);
      Assert.Equal(ToolboxConsts.ChemIdCas + ":50000", substance.SubstanceIDs.ToText("; ", 10));
      // The hashed text is the CAS number, the SMILES and a trailing "Unknown" joined with no
      // separator; a substance without CAS contributes 0.
      Assert.Equal(new CityHash(128).ComputeHashGuid("50000C=OUnknown"), substance.Hash);
      Assert.Equal(new CityHash(128).ComputeHashGuid("0C=OUnknown"), new InputSubstance("C=O").Hash);
    }

    [Fact]
    public void CompositionKeyListsComponentsByRoleOrderedByCasWithTheirProportions()
    {
      var substance = new InputSubstance(50000, "Formaldehyde", "C=O");
      // The composition unit and its 95 to 99 range open the key as "9599%".
      var composition = substance.Composition = new Composition<AbstractSubstance<string, string>, string>("%", 95f, 99f);
      composition.AddConstituent(new Record(new InputSubstance(7732185, "Water", "O"),
        DataQualifier.None, null, DataQualifier.None, null, DataQualifier.Equal, 60f, "%", null));
      composition.AddConstituent(new Record(new InputSubstance(64175, "Ethanol", "CCO"),
        DataQualifier.GreaterOrEqual, 30f, DataQualifier.Lower, 40f, DataQualifier.None, null, null, "%"));
      composition.AddImpurity(new Record(new InputSubstance(67561, "Methanol", "CO"),
        DataQualifier.None, null, DataQualifier.LessOrEqual, 3f, DataQualifier.None, null, "%", "%"));
      composition.AddAdditive(new Record(new InputSubstance(7647145, "Salt", "[Na+].[Cl-]")));

      var key = new StringBuilder();
      // The key lists additives, then impurities, then constituents, each group with its count;
      // inside a group lower CAS numbers come first, so ethanol 64175 precedes water 7732185. Each
      // bound adds its value and qualifier, as GreaterOrEqual 30 becomes "PRMi30PRMiQ>=", while
      // the Equal 60 of water leaves its qualifier text empty.
      composition.FillKeyData(key, s => s.StructureAsSmiles);

      const string expected = "9599%" + "Additives1" + "7647145[Na+].[Cl-]Unknown" + "Impurities1" + "PRMa3PRMaQ<=PTU%PRU%67561COUnknown"
        + "Constituents2" + "PRMi30PRMiQ>=PRMa40PRMaQ<PRU%64175CCOUnknown" + "PT60PTQPTU%7732185OUnknown";
      Assert.Equal(expected, key.ToString());
      Assert.Equal(new CityHash(128).ComputeHashGuid(expected), substance.HashComposition);
      Assert.Equal(4, substance.ComponentsCount);
      // AllComponents keeps insertion order with constituents first, then the additive, then the
      // impurity, which differs from the key order.
      Assert.Equal(new[] { "O", "CCO", "[Na+].[Cl-]", "CO" }, composition.AllComponents.Select(r => r.Component.Smiles));
      // UnitAsText follows the eighth constructor argument: ethanol has only the ninth set to "%"
      // and so shows an empty unit.
      Assert.Equal(new[] { "%", "", "", "%" }, composition.AllComponents.Select(r => r.UnitAsText));
    }

    [Theory]
    [InlineData(2, "EINECS", "CAS Number:50000; InChIKey:WSFSSNUMVMOOMR")]
    [InlineData(1, null, "CAS Number:50000")]
    public void IdListingSkipsLabelsAndStopsAtTheLimit(int limit, string skip, string expected)
    {
      // The CAS of 1 is replaced by SetCas(50000), the EC id with no value is never listed, and
      // merging replaces the old InChIKey. The limit counts listed entries after skipped labels
      // are removed, so limit 2 with EINECS skipped gives CAS and InChIKey.
      var ids = new IDCollection();
      ids.AddIntId(ToolboxConsts.ChemIdCas, 1);
      ids.AddIntId("EINECS", 2000018);
      ids.SetCas(50000);
      ids.AddIntId("EC", null);
      ids.AddStringId("InChIKey", "old key");
      var merged = new IDCollection();
      merged.AddStringId("InChIKey", "WSFSSNUMVMOOMR");
      ids.Add(merged);

      Assert.Equal(expected, ids.ToText("; ", limit, skip == null ? new string[0] : new[] { skip }));
      Assert.Equal(50000, ids.Cas.Value);
    }

    [Fact]
    public void NamesAreEqualWhenTheSameNamesInAnyRole()
    {
      // Names match regardless of whether each one is the chemical name or a synonym. Synonyms are
      // compared case-sensitively, and an extra IUPAC name makes the sets differ.
      var substance = new InputSubstance(50000, new[] { "Formalin", "Methanal" }, "C=O");
      var names = new NamesCollection { ChemicalName = "Methanal" };
      names.AddSynonim("Formalin");
      var otherCase = new NamesCollection { ChemicalName = "Methanal" };
      otherCase.AddSynonim("formalin");

      Assert.True(substance.Equals(names));
      Assert.False(substance.Equals(otherCase));
      names.IupacName = "Formaldehyde";
      Assert.False(substance.Equals(names));
    }

    [Fact]
    public void EveryInputSubstanceTypeMapsToTheSubstanceTypeOfItsName()
    {
      // Each member maps to the declared type with the same name; a value with no member, such as
      // 5, throws.
      foreach (InputSubstanceType type in Enum.GetValues(typeof(InputSubstanceType)))
        Assert.Equal(type.ToString(), type.ToSusbtanceType().ToString());
      Assert.Equal(DeclaredType.Other, InputSubstanceType.Other.ToSusbtanceType());
      Assert.Throws<ArgumentOutOfRangeException>(() => ((InputSubstanceType)5).ToSusbtanceType());
    }

    [Fact]
    public void IuclidUuidIsTakenOnceAndKeptPerSubstance()
    {
      var substance = new InputSubstance(50000, "Formaldehyde", "C=O");
      var same = new InputSubstance(50000, "Formaldehyde", "C=O");
      // Only the last UUID added is kept. GetUUID hands it out once and returns the empty string
      // afterwards, and a substance built from the same data has none of its own.
      substance.AddUUID("IUC5-old");
      substance.AddUUID("IUC5-7d1b");

      Assert.Equal(string.Empty, same.GetUUID());
      Assert.Equal("IUC5-7d1b", substance.GetUUID());
      Assert.Equal(string.Empty, substance.GetUUID());
    }
  }
}
