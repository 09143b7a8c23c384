using RENDALOR.Tools;

namespace Toolbox.General.ChemicalList
{
	/// <summary>
	///  type of chemicallist
	/// </summary>
	[PublicAPI.PublicApi]
	[System.Serializable]
	public enum ChemListType
	{
		/// <summary>
		/// Only DummyList has an explicit value. Each following member is the previous one plus
		/// one, so WorkList is 1 and Document2D is 2. The enum is Serializable and marked as used
		/// by the database, so inserting, removing or reordering members changes the stored
		/// numbers. Add new members at the end.
		/// </summary>
		[PublicAPI.UsedByDatabase("Quick list generator")]
		DummyList = 0,

		[PublicAPI.UsedByDatabase("WorkList")]
		WorkList,

		[PublicAPI.UsedByDatabase("ChemicalList is created from 2D document")]
		Document2D,

		[PublicAPI.UsedByDatabase("ChemicalList is created from 2.5D document")]
		Document25D,

		[PublicAPI.UsedByDatabase("ChemicalList is created from TautomericSet document")]
		DocumentTautoSet,

		[PublicAPI.UsedByDatabase("ChemicalList is created from database")]
		Database,

		[PublicAPI.UsedByDatabase("ChemicalList is created from inventory")]
		Inventory,

		[PublicAPI.UsedByDatabase("ChemicalList is created from file")]
		File,


		[PublicAPI.UsedByDatabase("ChemicalList is created from search by substance identifier")]
		SearchByCas,

		[PublicAPI.UsedByDatabase("ChemicalList is created from search by structure")]
		SearchByStructure,

		[PublicAPI.UsedByDatabase("ChemicalList is created from search by SMART")]
		SearchBySmart,

		[PublicAPI.UsedByDatabase("ChemicalList is created from search by name")]
		SearchByName,

		[PublicAPI.UsedByDatabase("ChemicalList is created from query tool")]
		SearchQueryTool,

		[PublicAPI.UsedByDatabase("ChemicalList is created from substance name, reference substance dialog")]
		SearchBySubstance,

		[PublicAPI.UsedByDatabase("ChemicalList is created from selected chemicals in CL")]
		UserSelection,

		/// <summary>
		///  chemicalList consists of results from chare and/or collect
		/// </summary>
		ListMerge,

		/// <summary>
		///  chemicalList is created from structure + descriptors
		/// </summary>
		Cluster,

		/// <summary>
		///  chemicalList is created from read-across filling where user can remove some targets
		/// </summary>
		GapFilling,

		///<summary>chemicalList is created from read-across filling where category is targat on subcategory</summary>
		GapFillSubCategory,

		///<summary>chemicalList is created from read-across filling where category is targat on subcategory metabolites</summary>
		GapFillSubCategoryMetabo,

		///<summary>chemicalList is created by user-based filtration of dataensemble</summary>
		GapFillDataFilter,


		/// <summary>
		/// TrainingSet is 21 and TestSet is 22, by position.
		/// </summary>
		[PublicAPI.UsedByDatabase("chemicalList created for training set")]
		TrainingSet,

		[PublicAPI.UsedByDatabase("chemicalList created for test set")]
		TestSet,

		/// <summary>
		///  chemicalList is a product of mask serie cycles
		/// </summary>
		MixtureList,

		/// <summary>
		///  chemicalList is a product of mask serie cycles
		/// </summary>
		Metabolites,

		/// <summary>
		///  chemicalList is a product of mask serie cycles
		/// </summary>
		Tautomers,

		/// <summary>
		///  chemicalList is an item of a mask serie
		/// </summary>
		MixtureItem,

		Category,

		SubCategory,

		SubCategoryMetabo,

		/// <summary>
		/// CustomCategory is 30. MakeOrphan follows as 31, and no ChemListTypeHelper method handles
		/// it, so every one of them throws for it.
		/// </summary>
		CustomCategory,

		/// <summary>
		/// Dummy list that allows toolbox objects that operate over single Target (set on its constructor) to process Targets from other lists
		/// </summary>
		MakeOrphan,
	}

	/// <summary>
	/// General is 0, so an unset purpose reads as General. The rest run from ListSort at 1 to
	/// LogicalCombination at 7.
	/// </summary>
	public enum ListCreatePurpose
	{
		General = 0,
		ListSort,
		PrimaryGrouping,
		ChemicalFilter,
		DataFilter,
		GapFillingEnter,
		GapFillingRecalculation,
		LogicalCombination,
	}
}
