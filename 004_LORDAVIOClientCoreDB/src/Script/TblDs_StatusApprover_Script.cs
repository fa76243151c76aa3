/*
 * Declares the TblDs_StatusApprover table as versioned script items: a version 1.00 CREATE script
 * with an identity Id and three integer reference columns, then three column additions at versions
 * 4.65 and 5.41. The constructor fills SchemaItems first and then MigrationItems, and the
 * TableScript base holds both lists.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDs_StatusApprover_Script : TableScript<TblDs_StatusApprover>
    {
        public TblDs_StatusApprover_Script() : base()
        {
            
            Schema(); 
            Upgrade();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
            Version = 1.00,
            Script = @"CREATE TABLE TblDs_StatusApprover( [Id] INTEGER IDENTITY,[PrjDocSettingId] INTEGER,[CompanyId] INTEGER,[PrjUserId] INTEGER, PRIMARY KEY(Id));",
            Type = ScriptItemType.TableScript,
            Name = "TblDs_StatusApprover"
            });
        }

        private void Upgrade()
        {
            // The SQL type text for new columns comes from the current database application's
            // column type factory rather than a literal, so the 4.65 ALTER string and both 5.41
            // add-column calls take their types from one source.
            var columnTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            MigrationItems.Add(new TableScriptItem
            {
                Version = 4.65,
                Script = @"ALTER TABLE TblDs_StatusApprover ADD [PrjDocSettingDocStatusId] " + columnTypeFactory.Int32().DbDataType,
                Type = ScriptItemType.TableScript,
                Name = TableName
            });

            // The two 5.41 items share a version and arguments and differ only in the column name;
            // each adds a Boolean column through AddColumnIfNotExists with false and "0" as its
            // last two arguments.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 5.41,
                Script = AddColumnIfNotExists("TblDs_StatusApprover", "CanApprovalAuthor", columnTypeFactory.Boolean(), false, "0"),
                Type = ScriptItemType.TableScript,
                Name = TableName
            });

            MigrationItems.Add(new TableScriptItem
            {
                Version = 5.41,
                Script = AddColumnIfNotExists("TblDs_StatusApprover", "CanApprovalNotAuthor", columnTypeFactory.Boolean(), false, "0"),
                Type = ScriptItemType.TableScript,
                Name = TableName
            });

        }
        

    }
}
