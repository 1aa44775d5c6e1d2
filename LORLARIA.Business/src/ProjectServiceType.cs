namespace LORLARIA.Business
{
    /// <summary>
    /// Project service ids with a meaning of their own: NoService (0) names no service, so
    /// BLProjectServices.DeleteProjectServices skips the dependency check and clears every service
    /// of the project object.
    /// </summary>
    public enum ProjectServiceType
    {
        NoService = 0
    }
}
