/*
 * Creates TblPrj_Project at version 1.0 and later adds two integer day columns at 5.1. The
 * constructor registers schema items before migration items.
 */
using LORDAVIO.Client.Database;
using System;
using LORDAVIO.Client.Core.DB.Table;


namespace LORDAVIO.Client.Core.DB.Script
{
    /// <summary>
    /// Script the table [TblPrj_Project]
    /// </summary>
	public class TblPrj_Project_Script: TableScript<TblPrj_Project>
	{
		public TblPrj_Project_Script()
		{
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1.0,
                Script = "CREATE TABLE TblPrj_Project ( [Id] INTEGER,[Name] TEXT,[Title] TEXT,[AlternateName] TEXT,[ValueInMillion] REAL,[Note] TEXT,[CreatedByPrjUserId] INTEGER,[CreatedDate] TEXT,[ClosedByPrjUserId] INTEGER,[ClosedDate] TEXT,[IsClosed] INTEGER,[IsLite] INTEGER,[Type] INTEGER,[Phone] TEXT,[Fax] TEXT,[Email] TEXT,[PostCode] TEXT,[Status] INTEGER,[Timestamp] NUMERIC, PRIMARY KEY(Id));",
                Name = "TblPrj_Project"
            });
        }

        private void Upgrade()
        {
            ICXColumnTypeFactory db = CXDatabaseApplication.Current.ColumnTypeFactory;
            // WeekStartDay and WeekEndDay are two separate 5.1 items with no default, so existing
            // projects hold NULL in both. The factory's Int32 name is concatenated after the
            // column name.
            MigrationItems.Add(new TableScriptItem() { Version = 5.1, Script = "ALTER TABLE TblPrj_Project ADD [WeekStartDay] " + db.Int32().DbDataType, Name = TableName });
            MigrationItems.Add(new TableScriptItem() { Version = 5.1, Script = "ALTER TABLE TblPrj_Project ADD [WeekEndDay] " + db.Int32().DbDataType, Name = TableName });

        }
	}
}
