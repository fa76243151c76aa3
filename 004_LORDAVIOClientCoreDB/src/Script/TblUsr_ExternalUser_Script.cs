/*
 * Builds the script items for TblUsr_ExternalUser. The constructor runs Schema and then Migration,
 * and each adds to the base TableScript lists. Schema queues a CREATE TABLE at version 5.5 whose
 * column types come from the current application's column type factory. Migration queues two items
 * at version 5.51 that add the PrjCompanyId and ProjectId columns.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using System;
    using LORDAVIO.Client.Core.DB;
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblUsr_ExternalUser_Script : TableScript<TblUsr_ExternalUser>
    {
        public TblUsr_ExternalUser_Script() : base()
        {
            Schema();
            Migration();
        }

        private void Schema()
        {
            var typeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            // Placeholder mapping: {0} is Int32 for Id, Status and ContactId; {1} is Int64 for
            // Timestamp; {2} is String for the text columns; {3} is Int16 for Type.
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 5.5,
                Script = string.Format(""
                    + "CREATE TABLE TblUsr_ExternalUser ("
					+ " [Id] {0},"
					+ "[Timestamp] {1},"
					+ "[ExternalUsercode] {2},"
					+ "[FirstName] {2},"
					+ "[LastName] {2},"
					+ "[DisplayName] {2},"
					+ "[Status] {0},"
					+ "[ContactId] {0},"
					+ "[EmailAddress] {2} ,"
					+ "[UserInitial] {2},"
					+ "[Title] {2},"
					+ "[Type] {3}"
					+ ", PRIMARY KEY(Id));",
                    typeFactory.Int32().DbDataType, typeFactory.Int64().DbDataType, typeFactory.String().DbDataType, typeFactory.Int16().DbDataType),
                Type = ScriptItemType.Schema,
                Name = this.TableName
            });
        }

        private void Migration()
        {
            var typeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            // The SQL is produced by the base helper AddColumnIfNotExists at construction time.
            // The two items share a version and a name and differ only in the column they add.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 5.51,
                Script = this.AddColumnIfNotExists(this.TableName, "PrjCompanyId", typeFactory.Int32()),
                Type = ScriptItemType.Schema,
                Name = this.TableName
            });

			MigrationItems.Add(new TableScriptItem()
			{
				Version = 5.51,
				Script = this.AddColumnIfNotExists(this.TableName, "ProjectId", typeFactory.Int32()),
				Type = ScriptItemType.Schema,
				Name = this.TableName
			});
		}
    }
}
