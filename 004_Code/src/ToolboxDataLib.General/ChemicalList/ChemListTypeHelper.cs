/*
 * Answers, for a chemical list type, what the list may do, and, for a stereo mode, which document
 * list type it becomes, each through one exhaustive switch with no shared state. Every
 * ChemListType method names all 31 list types except MakeOrphan case by case. Any other value,
 * MakeOrphan and cast-in numbers included, throws ArgumentOutOfRangeException. A new ChemListType
 * value must therefore be added to every switch here before these calls accept it. All members
 * except the first are extension methods.
 */
using System;

namespace Toolbox.General.ChemicalList
{
	public static class ChemListTypeHelper
	{
		/// <summary>
		/// Maps a stereo mode to its document list type: AccountStereo gives Document25D,
		/// IgnoreStereo gives Document2D and TautomericSet gives DocumentTautoSet. AsItIs has no
		/// case, so it throws ArgumentOutOfRangeException just like 0 or any other undefined value.
		/// </summary>
		public static ChemListType DocumentTypeFromStereoMode(StereoMode stereoMode)
		{
			switch (stereoMode)
			{
				case StereoMode.AccountStereo:
					return ChemListType.Document25D;
				case StereoMode.IgnoreStereo:
					return ChemListType.Document2D;
				case StereoMode.TautomericSet:
					return ChemListType.DocumentTautoSet;
				default:
					throw new ArgumentOutOfRangeException(nameof(stereoMode), stereoMode, null);
			}
		}

		/// <summary>
		/// True only for MixtureList, Metabolites and Tautomers, and false for the other 28 listed
		/// types. GatherDataForTarget returns the exact negation for each of the 31 listed types,
		/// so when one of the two sets changes, check the other as well.
		/// </summary>
		public static bool ListContainsComponentsLists(this ChemListType listType)
		{
			switch (listType)
			{
				case ChemListType.MixtureList:
				case ChemListType.Metabolites:
				case ChemListType.Tautomers:
					return true;
				case ChemListType.DummyList:
				case ChemListType.WorkList:
				case ChemListType.Document2D:
				case ChemListType.Document25D:
				case ChemListType.DocumentTautoSet:
				case ChemListType.Database:
				case ChemListType.Inventory:
				case ChemListType.File:
				case ChemListType.SearchByCas:
				case ChemListType.SearchByStructure:
				case ChemListType.SearchBySmart:
				case ChemListType.SearchByName:
				case ChemListType.SearchQueryTool:
				case ChemListType.SearchBySubstance:
				case ChemListType.UserSelection:
				case ChemListType.ListMerge:
				case ChemListType.Cluster:
				case ChemListType.GapFilling:
				case ChemListType.GapFillSubCategory:
				case ChemListType.GapFillSubCategoryMetabo:
				case ChemListType.GapFillDataFilter:
				case ChemListType.TrainingSet:
				case ChemListType.TestSet:
				case ChemListType.MixtureItem:
				case ChemListType.Category:
				case ChemListType.SubCategory:
				case ChemListType.SubCategoryMetabo:
				case ChemListType.CustomCategory:
					return false;
				default:
					throw new ArgumentOutOfRangeException(nameof(listType), listType, null);
			}
		}
		/// <summary>
		/// False for MixtureList, Metabolites, Tautomers, Category and SubCategory, and true for
		/// the other 26 listed types. SubCategoryMetabo and CustomCategory answer true here, unlike
		/// Category and SubCategory, so the category types cannot be treated as one group in this
		/// method.
		/// </summary>
		public static bool CanBeMultipliedByTarget(this ChemListType listType)
		{
			switch (listType)
			{
				case ChemListType.MixtureList:
				case ChemListType.Metabolites:
				case ChemListType.Tautomers:
				case ChemListType.Category:
				case ChemListType.SubCategory:
					return false;
				case ChemListType.DummyList:
				case ChemListType.WorkList:
				case ChemListType.Document2D:
				case ChemListType.Document25D:
				case ChemListType.DocumentTautoSet:
				case ChemListType.Database:
				case ChemListType.Inventory:
				case ChemListType.File:
				case ChemListType.SearchByCas:
				case ChemListType.SearchByStructure:
				case ChemListType.SearchBySmart:
				case ChemListType.SearchByName:
				case ChemListType.SearchQueryTool:
				case ChemListType.SearchBySubstance:
				case ChemListType.UserSelection:
				case ChemListType.ListMerge:
				case ChemListType.Cluster:
				case ChemListType.GapFilling:
				case ChemListType.GapFillSubCategory:
				case ChemListType.GapFillSubCategoryMetabo:
				case ChemListType.GapFillDataFilter:
				case ChemListType.TrainingSet:
				case ChemListType.TestSet:
				case ChemListType.MixtureItem:
				case ChemListType.SubCategoryMetabo:
				case ChemListType.CustomCategory:
					return true;
				default:
					throw new ArgumentOutOfRangeException(nameof(listType), listType, null);
			}
		}

		/// <summary>
		/// False for the three document types and the four gap-filling types (GapFilling,
		/// GapFillSubCategory, GapFillSubCategoryMetabo, GapFillDataFilter), and true for the other
		/// 24. Unlike GatherDataForTarget, MixtureList, Metabolites and Tautomers return true here.
		/// Metabolites, for example, gives true from this method and false from
		/// GatherDataForTarget.
		/// </summary>
		public static bool CanGatherData(this ChemListType listType)
		{
			switch (listType)
			{
				case ChemListType.Document2D:
				case ChemListType.Document25D:
				case ChemListType.DocumentTautoSet:
				case ChemListType.GapFilling:
				case ChemListType.GapFillSubCategory:
				case ChemListType.GapFillSubCategoryMetabo:
				case ChemListType.GapFillDataFilter:
					return false;
				case ChemListType.DummyList:
				case ChemListType.WorkList:
				case ChemListType.Database:
				case ChemListType.Inventory:
				case ChemListType.File:
				case ChemListType.SearchByCas:
				case ChemListType.SearchByStructure:
				case ChemListType.SearchBySmart:
				case ChemListType.SearchByName:
				case ChemListType.SearchQueryTool:
				case ChemListType.SearchBySubstance:
				case ChemListType.UserSelection:
				case ChemListType.ListMerge:
				case ChemListType.Cluster:
				case ChemListType.TrainingSet:
				case ChemListType.TestSet:
				case ChemListType.MixtureList:
				case ChemListType.Metabolites:
				case ChemListType.Tautomers:
				case ChemListType.MixtureItem:
				case ChemListType.Category:
				case ChemListType.SubCategory:
				case ChemListType.SubCategoryMetabo:
				case ChemListType.CustomCategory:
					return true;
				default:
					throw new ArgumentOutOfRangeException(nameof(listType), listType, null);
			}
		}

		/// <summary>
		/// True for the three document types, File, the six search types, UserSelection and
		/// MixtureItem, which makes 12, and false for the other 19. Database and Inventory answer
		/// false even though File and the searches answer true. The document types are true here
		/// although CanGatherData gives false for them.
		/// </summary>
		public static bool CanDefineGroup(this ChemListType listType)
		{
			switch (listType)
			{
				case ChemListType.Document2D:
				case ChemListType.Document25D:
				case ChemListType.DocumentTautoSet:

				case ChemListType.File:
				case ChemListType.SearchByCas:
				case ChemListType.SearchByStructure:
				case ChemListType.SearchBySmart:
				case ChemListType.SearchByName:
				case ChemListType.SearchQueryTool:
				case ChemListType.SearchBySubstance:
				case ChemListType.UserSelection:
				case ChemListType.MixtureItem:
					return true;
				case ChemListType.DummyList:
				case ChemListType.WorkList:
				case ChemListType.Database:
				case ChemListType.Inventory:
				case ChemListType.ListMerge:
				case ChemListType.Cluster:
				case ChemListType.GapFilling:
				case ChemListType.GapFillSubCategory:
				case ChemListType.GapFillSubCategoryMetabo:
				case ChemListType.GapFillDataFilter:
				case ChemListType.TrainingSet:
				case ChemListType.TestSet:
				case ChemListType.MixtureList:
				case ChemListType.Metabolites:
				case ChemListType.Tautomers:
				case ChemListType.Category:
				case ChemListType.SubCategory:
				case ChemListType.SubCategoryMetabo:
				case ChemListType.CustomCategory:
					return false;
				default:
					throw new ArgumentOutOfRangeException(nameof(listType), listType, null);
			}
		}

		/// <summary>
		/// True for 16 types: Database, Inventory, File, the six search types, UserSelection,
		/// TrainingSet, TestSet, MixtureList, Metabolites, Tautomers and MixtureItem. It is false
		/// for the other 15, which include the dummy, work, document, merge, cluster, gap-filling
		/// and category types.
		/// </summary>
		public static bool CanRunWorkflow(this ChemListType listType)
		{
			switch (listType)
			{
				case ChemListType.Database:
				case ChemListType.Inventory:
				case ChemListType.File:
				case ChemListType.SearchByCas:
				case ChemListType.SearchByStructure:
				case ChemListType.SearchBySmart:
				case ChemListType.SearchByName:
				case ChemListType.SearchQueryTool:
				case ChemListType.SearchBySubstance:
				case ChemListType.UserSelection:
				case ChemListType.TrainingSet:
				case ChemListType.TestSet:
				case ChemListType.MixtureList:
				case ChemListType.Metabolites:
				case ChemListType.Tautomers:
				case ChemListType.MixtureItem:
					return true;
				case ChemListType.DummyList:
				case ChemListType.WorkList:
				case ChemListType.Document2D:
				case ChemListType.Document25D:
				case ChemListType.DocumentTautoSet:
				case ChemListType.ListMerge:
				case ChemListType.Cluster:
				case ChemListType.GapFilling:
				case ChemListType.GapFillSubCategory:
				case ChemListType.GapFillSubCategoryMetabo:
				case ChemListType.GapFillDataFilter:
				case ChemListType.Category:
				case ChemListType.SubCategory:
				case ChemListType.SubCategoryMetabo:
				case ChemListType.CustomCategory:
					return false;
				default:
					throw new ArgumentOutOfRangeException(nameof(listType), listType, null);
			}
		}

		/// <summary>
		/// True only for Cluster, MixtureList, Metabolites, Tautomers and MixtureItem, and false
		/// for the other 26 listed types. Of these five, all except Cluster also return true from
		/// CanRunWorkflow.
		/// </summary>
		public static bool CanSetDifferentTarget(this ChemListType listType)
		{
			switch (listType)
			{
				case ChemListType.Cluster:
				case ChemListType.MixtureList:
				case ChemListType.Metabolites:
				case ChemListType.Tautomers:
				case ChemListType.MixtureItem:
					return true;
				case ChemListType.DummyList:
				case ChemListType.WorkList:
				case ChemListType.Document2D:
				case ChemListType.Document25D:
				case ChemListType.DocumentTautoSet:
				case ChemListType.Database:
				case ChemListType.Inventory:
				case ChemListType.File:
				case ChemListType.SearchByCas:
				case ChemListType.SearchByStructure:
				case ChemListType.SearchBySmart:
				case ChemListType.SearchByName:
				case ChemListType.SearchQueryTool:
				case ChemListType.SearchBySubstance:
				case ChemListType.UserSelection:
				case ChemListType.ListMerge:
				case ChemListType.GapFilling:
				case ChemListType.GapFillSubCategory:
				case ChemListType.GapFillSubCategoryMetabo:
				case ChemListType.GapFillDataFilter:
				case ChemListType.TrainingSet:
				case ChemListType.TestSet:
				case ChemListType.Category:
				case ChemListType.SubCategory:
				case ChemListType.SubCategoryMetabo:
				case ChemListType.CustomCategory:
					return false;
				default:
					throw new ArgumentOutOfRangeException(nameof(listType), listType, null);
			}
		}

		/// <summary>
		/// True only for File and CustomCategory; the other 29 listed types answer false. That
		/// includes every search, document and generated list type.
		/// </summary>
		public static bool CanDeleteChemicals(this ChemListType listType)
		{
			switch (listType)
			{
				case ChemListType.File:
				case ChemListType.CustomCategory:
					return true;
				case ChemListType.DummyList:
				case ChemListType.WorkList:
				case ChemListType.Document2D:
				case ChemListType.Document25D:
				case ChemListType.DocumentTautoSet:
				case ChemListType.Database:
				case ChemListType.Inventory:
				case ChemListType.SearchByCas:
				case ChemListType.SearchByStructure:
				case ChemListType.SearchBySmart:
				case ChemListType.SearchByName:
				case ChemListType.SearchQueryTool:
				case ChemListType.SearchBySubstance:
				case ChemListType.UserSelection:
				case ChemListType.ListMerge:
				case ChemListType.Cluster:
				case ChemListType.GapFilling:
				case ChemListType.GapFillSubCategory:
				case ChemListType.GapFillSubCategoryMetabo:
				case ChemListType.GapFillDataFilter:
				case ChemListType.TrainingSet:
				case ChemListType.TestSet:
				case ChemListType.MixtureList:
				case ChemListType.Metabolites:
				case ChemListType.Tautomers:
				case ChemListType.MixtureItem:
				case ChemListType.Category:
				case ChemListType.SubCategory:
				case ChemListType.SubCategoryMetabo:
					return false;
				default:
					throw new ArgumentOutOfRangeException(nameof(listType), listType, null);
			}
		}

		/// <summary>
		/// False only for MixtureList, Metabolites and Tautomers, and true for the other 28 listed
		/// types. It mirrors ListContainsComponentsLists case by case and differs from
		/// CanGatherData, which returns true for those three types.
		/// </summary>
		public static bool GatherDataForTarget(this ChemListType listType)
		{
			switch (listType)
			{
				case ChemListType.MixtureList:
				case ChemListType.Metabolites:
				case ChemListType.Tautomers:
					return false;
				case ChemListType.DummyList:
				case ChemListType.WorkList:
				case ChemListType.Document2D:
				case ChemListType.Document25D:
				case ChemListType.DocumentTautoSet:
				case ChemListType.Database:
				case ChemListType.Inventory:
				case ChemListType.File:
				case ChemListType.SearchByCas:
				case ChemListType.SearchByStructure:
				case ChemListType.SearchBySmart:
				case ChemListType.SearchByName:
				case ChemListType.SearchQueryTool:
				case ChemListType.SearchBySubstance:
				case ChemListType.UserSelection:
				case ChemListType.ListMerge:
				case ChemListType.Cluster:
				case ChemListType.GapFilling:
				case ChemListType.GapFillSubCategory:
				case ChemListType.GapFillSubCategoryMetabo:
				case ChemListType.GapFillDataFilter:
				case ChemListType.TrainingSet:
				case ChemListType.TestSet:
				case ChemListType.MixtureItem:
				case ChemListType.Category:
				case ChemListType.SubCategory:
				case ChemListType.SubCategoryMetabo:
				case ChemListType.CustomCategory:
					return true;
				default:
					throw new ArgumentOutOfRangeException(nameof(listType), listType, null);
			}
		}
	}
}
