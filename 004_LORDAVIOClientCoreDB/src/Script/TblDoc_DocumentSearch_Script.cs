/*
 * Builds the SQL script items for the TblDoc_DocumentSearch table and queues them on the base
 * TableScript lists when the script object is constructed. Schema queues the CREATE TABLE at
 * version 1.1. Migration queues the same CREATE at version 2404.2, but only when the table is
 * reported missing. It then queues two index-type items at version int.MaxValue: one turns
 * SearchContent into NTEXT, the other indexes Id.
 */
using System;
using System.Linq;
using LORDAVIO.Client.Core.DB;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Core.DB.Table;

namespace LORDAVIO.Client.Core.DB.Script
{
	public class TblDoc_DocumentSearch_Script : TableScript<TblDoc_DocumentSearch>
    {

        public TblDoc_DocumentSearch_Script() : base()
		{
			Schema();
			Migration();
		}

		private void Schema()
		{
			// Only the Id column's SQL type comes from the current application's column type
			// factory; SearchContent and Timestamp use literal types.
			var typeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
			SchemaItems.Add (new TableScriptItem () {
				Version = 1.1,
				Script = "CREATE TABLE TblDoc_DocumentSearch ("
					+ " [Id] " + typeFactory.Int64().DbDataType + ","
					+ "[SearchContent] [nvarchar](2000),"
					+ "[Timestamp] INTEGER"
					+ ", PRIMARY KEY(Id));",
				Type = ScriptItemType.Schema,
				Name = "TblDoc_DocumentSearch"
			});
		}

		private void Migration()
		{
			var typeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            // The table check runs during construction, so this CREATE is queued only if the table
            // is absent at that moment, which avoids creating it twice.
            if (!IsTableExist(this.TableName))
                MigrationItems.Add(new TableScriptItem()
                {
                    Version = 2404.2,
                    Script = "CREATE TABLE TblDoc_DocumentSearch ("
                        + " [Id] " + typeFactory.Int64().DbDataType + ","
                        + "[SearchContent] [nvarchar](2000),"
                        + "[Timestamp] INTEGER"
                        + ", PRIMARY KEY(Id));",
                    Type = ScriptItemType.Schema,
                    Name = TableName
                });

            // This column change is queued unconditionally and filed under IndexItems with Type
            // Index, not under MigrationItems.
            IndexItems.Add(new TableScriptItem()
            {
                Version = int.MaxValue,
                Script = " ALTER TABLE TblDoc_DocumentSearch alter column [SearchContent] [NTEXT];",
                Type = ScriptItemType.Index,
                Name = "TblDoc_DocumentSearch_INDEX"
            });            

            IndexItems.Add(new TableScriptItem()
            {
                Version = int.MaxValue,
                Script = "CREATE INDEX " + "TblDoc_DocumentSearchIndex1" + " ON " + "TblDoc_DocumentSearch" + "( [Id])",//index on id (pk)
                Type = ScriptItemType.Index,
                Name = "TblDoc_DocumentSearchIndex1"
            });
        }
    }

}
