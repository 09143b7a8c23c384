namespace Toolbox.Declarations.Objects.Qsars
{
  /// <summary>
  /// An enumeration of the valid results of outcomes of the status of a particular chemical substance with respect to an applicability domain.
  /// </summary>
  public enum DomainStatus
  {
    /// <summary>
    /// Not specified.
    /// </summary>
    Undefined = 0,
    /// <summary>
    /// The applicability domain of the model does not apply to this chemical, because not all of the information required to assess the applicability domain is present.
    /// </summary>
    NotAplicable = 1,
    /// <summary>
    /// The chemical substance is not within the applicability domain of the model.
    /// </summary>
    OutOfDomain = 2,
    /// <summary>
    /// The chemical substance is within the applicability domain of the model.
    /// </summary>
    InDomain = 3
  }
}
