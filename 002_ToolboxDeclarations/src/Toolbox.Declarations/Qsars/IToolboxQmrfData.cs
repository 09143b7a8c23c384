/*
 * Extends the basic QMRF identity (caption, version, content location) with the full QMRF text,
 * exposed as read-only properties grouped in four regions: QSAR identifier, purpose of the model,
 * mechanistic basis and miscellaneous information. Almost every field is a plain string; only
 * QmrfDate is typed as a DateTime.
 */
using System;

namespace Toolbox.Declarations.Objects.Qsars
{
  /// <summary>
  /// Provides whole QMRF for loading
  /// </summary>
  public interface IToolboxQmrfData : IToolboxQmrf
  {
    #region 1. QSAR identifier
    /// <summary>
    /// Identifier section: related models, software, QMRF authorship, update history and model
    /// developer details.
    /// </summary>
    string OtherRelatedModels { get; }
    string SoftwareNameVersion { get; }
    DateTime QmrfDate { get; }
    string QmrfAuthorsNamesContacts { get; }
    string QmrfUpdates { get; }
    /// <summary>
    /// Unlike QmrfDate, the update date is kept as free text rather than a DateTime.
    /// </summary>
    string DateOfQmrfUpdates { get; }
    string ModelDevelopersNamesContacts { get; }
    string ModelYearOfReleaseOrPublication { get; }

    string ModelReferencesToPapersAndSoftware { get; }
    string ModelInformationAvailability { get; }
    string AnotherQmrfForTheSameModel { get; }
    #endregion

    #region 2. Purpose of QSAR model

    /// <summary>
    /// Purpose section starts with the endpoint, its units, dependent variable and experimental
    /// protocol.
    /// </summary>
    string EndpointSpecies { get; }
    string Endpoint { get; }
    string EndpointComment { get; }
    string EndpointUnits { get; }
    string DependentVariable { get; }
    string ExperimentalProtocol { get; }
    string EndpointDataQualityAndVariability { get; }
    string Type { get; }

    string AlgorithmDescription { get; }

    /// <summary>
    /// Descriptor fields cover which descriptors are used, how they were selected and what
    /// generated them.
    /// </summary>
    string Descriptors { get; }
    string DescriptorSelection { get; }
    string DescriptorGenerationAlgorithm { get; }
    string DescriptorGenerationSoftwareNameVersion { get; }
    
    /// <summary>
    /// Applicability domain fields describe the domain, how it is assessed, with what software and
    /// its limits.
    /// </summary>
    string ApplicabilityDomainDescription { get; }
    string ApplicabilityDomainAssessmentMethod { get; }
    string ApplicabilityDomainAssessmentSoftwareNameVersion { get; }
    string ApplicabilityLimits { get; }

    /// <summary>
    /// Training set fields cover availability, description, descriptor data, response data and
    /// other details.
    /// </summary>
    string TrainingSetAvailability { get; }
    string TrainingSetInformation { get; }
    string TrainingSetDescriptorsData { get; }
    string TrainingSetResponseData { get; }
    string TrainingSetOtherInformation { get; }

    string PreprocessingBeforeModeling { get; }

    /// <summary>
    /// Internal validation statistics, one text field per technique.
    /// </summary>
    string StatisticsGoodnessOfFit { get; }
    string StatisticsLeaveOneOutCrossValidation { get; }
    string StatisticsLeaveManyOutCrossValidation { get; }
    string StatisticsYScrambling { get; }
    string StatisticsBootstrap { get; }
    string StatisticsOther { get; }

    /// <summary>
    /// External validation fields mirror the training set fields, followed by predictivity and
    /// comments.
    /// </summary>
    string ExternalValidationSetAvailability { get; }
    string ExternalValidationSetInformation { get; }
    string ExternalValidationSetDescriptorsData { get; }
    string ExternalValidationSetResponseData { get; }
    string ExternalValidationSetOtherInfo { get; }

    string TestSetExperimentalDesign { get; }
    string ExternalValidationPredictivityStatistics { get; }

    string ExternalValidationSetPredictivityAssessment { get; }
    string ExternalValidationComments { get; }

    #endregion

    #region 3. Mechanistic basis

    /// <summary>
    /// Mechanistic basis section: the basis itself and whether its interpretation is a priori or a
    /// posteriori.
    /// </summary>
    string MechanisticBasis { get; }

    string MechanisticInterpretationPrioriOrPosteriori { get; }
    string MechanisticInterpretationOtherInfo { get; }

    #endregion

    #region 4. Miscellaneous information

    /// <summary>
    /// Miscellaneous section: free comments, bibliography and supporting information.
    /// </summary>
    string Comments { get; }

    string Bibliography { get; }
    string SupportingInfo { get; }


    #endregion

  }
}
