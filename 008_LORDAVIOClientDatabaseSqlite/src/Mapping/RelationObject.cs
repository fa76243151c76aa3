namespace LORDAVIO.Client.Database.Sqlite.Mapping
{
    /// <summary>
    /// One loaded row: its key, the materialized object and, for child rows, the parent key.
    /// </summary>
    public class RelationObject
    {
        #region Properties

        public long Id { get; set; }

        public object Instance { get; set; }

        /// <summary>
        /// A reference of Another Object Id.
        /// It is used in HasMany Relationship.
        /// </summary>
        /// <value>The foreign key.</value>
        public long ForeignKey { get; set; }

        #endregion
    }
}
