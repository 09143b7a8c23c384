/*
 * Stores the free-text fields a user fills in to justify a chemical category, as a
 * binary-serializable subclass of UserData. A copy constructor carries over every field declared
 * here. Five comment fields are marked OptionalField(VersionAdded = 2), so data saved before they
 * existed still loads, with those fields left null. The properties pass straight through to their
 * fields with no checks.
 */
using System;
using Toolbox.Declarations.Objects.Qsars;
using System.Runtime.Serialization;

namespace Toolbox.General.UserData
{
	/// <summary>
	/// Serializable makes the binary formatter store the private fields by name, so renaming any
	/// field, including the misspelled _experimenatalDataJustification, stops saved data from
	/// loading into it.
	/// </summary>
	[Serializable]
	public class CategoryUserDataTB4 : Toolbox.Declarations.Objects.Qsars.UserData
	{
		private string _categoryDefinition;
		private string _endpointsCovered;
		private string _experimenatalDataJustification;
		private string _hypothesis;
		private string _mechanisticSimilarityJustification;
		private string _physicochemicalPropertiesJustification;
		private string _purity;
		private string _structureSimilarityJustification;
		private string _summaryJustificationFreeText;

		/// <summary>
		/// These fields are absent from older streams and nothing here fills them after loading, so
		/// code reading them must handle null.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private string _physicochemicalSimilarityComments;

		[OptionalField(VersionAdded = 2)]
		private string _structureSimilarityComments;

		[OptionalField(VersionAdded = 2)]
		private string _mechanisticSimilarityComments;

		[OptionalField(VersionAdded = 2)]
		private string _additionalEndpointsComments;

		[OptionalField(VersionAdded = 2)]
		private string _additionalComments;

        /// <summary>
        /// Leaves every field null.
        /// </summary>
        public CategoryUserDataTB4()
		{
		}

		/// <summary>
		/// Copies all fourteen properties declared in this class by reference; strings are
		/// immutable, so the copy does not change when the source is later assigned new text. A
		/// null source gives an instance with all of these fields null instead of throwing.
		/// </summary>
		public CategoryUserDataTB4(CategoryUserDataTB4 other)
		{
			if (other != null)
			{
				CategoryDefinition = other.CategoryDefinition;
				Hypothesis = other.Hypothesis;
				EndpointsCovered = other.EndpointsCovered;
				Purity = other.Purity;
				PhysicochemicalPropertiesJustification = other.PhysicochemicalPropertiesJustification;
				StructureSimilarityJustification = other.StructureSimilarityJustification;
				MechanisticSimilarityJustification = other.MechanisticSimilarityJustification;
				SummaryJustificationFreeText = other.SummaryJustificationFreeText;
				ExperimenatalDataJustification = other.ExperimenatalDataJustification;
				// The version-2 comment fields are copied too, so a copy keeps them; a field added
				// later must be added here as well.
				PhysicochemicalSimilarityComments = other.PhysicochemicalSimilarityComments;
				StructureSimilarityComments = other.StructureSimilarityComments;
				MechanisticSimilarityComments = other.MechanisticSimilarityComments;
				AdditionalEndpointsComments = other.AdditionalEndpointsComments;
				AdditionalComments = other.AdditionalComments;
			}
		}

		public string Hypothesis
		{
			get { return _hypothesis; }
			set { _hypothesis = value; }
		}

		public string CategoryDefinition
		{
			get { return _categoryDefinition; }
			set { _categoryDefinition = value; }
		}

		public string EndpointsCovered
		{
			get { return _endpointsCovered; }
			set { _endpointsCovered = value; }
		}

		public string Purity
		{
			get { return _purity; }
			set { _purity = value; }
		}

		public string PhysicochemicalPropertiesJustification
		{
			get { return _physicochemicalPropertiesJustification; }
			set { _physicochemicalPropertiesJustification = value; }
		}

		public string StructureSimilarityJustification
		{
			get { return _structureSimilarityJustification; }
			set { _structureSimilarityJustification = value; }
		}

		public string MechanisticSimilarityJustification
		{
			get { return _mechanisticSimilarityJustification; }
			set { _mechanisticSimilarityJustification = value; }
		}

		public string ExperimenatalDataJustification
		{
			get { return _experimenatalDataJustification; }
			set { _experimenatalDataJustification = value; }
		}

		public string SummaryJustificationFreeText
		{
			get { return _summaryJustificationFreeText; }
			set { _summaryJustificationFreeText = value; }
		}

		public string PhysicochemicalSimilarityComments
		{
			get
			{
				return _physicochemicalSimilarityComments;
			}
			set
			{
				_physicochemicalSimilarityComments = value;
			}
		}
		public string StructureSimilarityComments
		{
			get
			{
				return _structureSimilarityComments;
			}
			set
			{
				_structureSimilarityComments = value;
			}
		}
		public string MechanisticSimilarityComments
		{
			get
			{
				return _mechanisticSimilarityComments;
			}
			set
			{
				_mechanisticSimilarityComments = value;
			}
		}
		public string AdditionalEndpointsComments
		{
			get
			{
				return _additionalEndpointsComments;
			}
			set
			{
				_additionalEndpointsComments = value;
			}
		}
		public string AdditionalComments
		{
			get
			{
				return _additionalComments;
			}
			set
			{
				_additionalComments = value;
			}
		}
    }
}
