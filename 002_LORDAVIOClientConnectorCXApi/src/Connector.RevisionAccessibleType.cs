/*
 * Enumerates revision accessibility states as plain integers 0 to 4, with one alias name.
 */
namespace LORDAVIO.Client.Connector.CXApi
{

    /// <summary>
    /// RevisionAccessibleType
    /// </summary>
    public enum RevisionAccessibleType
    {

        NotLatestAccessible = 0,

        LatestAccessible = 1,

        NotAccessible = 2,

        /// <summary>
        /// Alias sharing value 2 with NotAccessible, so comparisons cannot tell these two names
        /// apart.
        /// </summary>
        NotAccessibleOrNotExist = NotAccessible,

        LatestRevisionIsSourceRevision = 3,

        LatestRevisionAndSourceRevision = 4,
    }
}
