/*
 * Declares TblUsr_GlobalUser as a version 1.00 CREATE script that includes a Password column. Two
 * sets of migrations then remove that column: a four-step rebuild at 5.30 and a column drop at
 * 2304.2. The 5.30 items depend on each other, so they must keep their order in MigrationItems.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblUsr_GlobalUser_Script : TableScript<TblUsr_GlobalUser>
    {
        public TblUsr_GlobalUser_Script() : base()
        {
            
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
            Version = 1.00,
            Script = @"CREATE TABLE TblUsr_GlobalUser ( [Id] INTEGER,[PreferCode] TEXT,[Password] TEXT,[UserInitial] TEXT,[FirstName] TEXT,[LastName] TEXT,[DisplayName] TEXT,[ContactId] INTEGER,[IsActive] BIT,[VerifyToken] TEXT,[HasAcceptedAgreement] BIT, PRIMARY KEY(Id));",
            Type = ScriptItemType.TableScript,
            Name = "TblUsr_GlobalUser"
            });
        }

        private void Upgrade()
        {
            
            // First of four 5.30 steps. Renaming the live table to TblUsr_GlobalUser_Temp frees
            // the original name, so the next step can create the new shape under it while the old
            // rows are kept.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 5.30,
                Script = @"ALTER TABLE TblUsr_GlobalUser RENAME TO TblUsr_GlobalUser_Temp;",
                Type = ScriptItemType.TableScript,
                Name = TableName
            });

            // The new table has the original columns minus Password; the remaining ten columns
            // keep their order and types.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 5.30,
                Script = @"CREATE TABLE TblUsr_GlobalUser ( [Id] INTEGER,[PreferCode] TEXT,[UserInitial] TEXT,[FirstName] TEXT,[LastName] TEXT,[DisplayName] TEXT,[ContactId] INTEGER,[IsActive] BIT,[VerifyToken] TEXT,[HasAcceptedAgreement] BIT, PRIMARY KEY(Id));",
                Type = ScriptItemType.TableScript,
                Name = TableName
            });

            // Copies the ten kept columns by name from the temp table. This must run after the
            // CREATE and before the DROP, or the rows would have no target or no source.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 5.30,
                Script = @"INSERT INTO TblUsr_GlobalUser ([Id], [PreferCode], [UserInitial], [FirstName], [LastName], [DisplayName], [ContactId], [IsActive], [VerifyToken], [HasAcceptedAgreement]) SELECT [Id], [PreferCode], [UserInitial], [FirstName], [LastName], [DisplayName], [ContactId], [IsActive], [VerifyToken], [HasAcceptedAgreement] FROM TblUsr_GlobalUser_Temp",
                Type = ScriptItemType.TableScript,
                Name = TableName
            });

            // Dropping the temp table completes the rebuild, and with it any Password values that
            // were stored.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 5.30,
                Script = @"DROP TABLE TblUsr_GlobalUser_Temp",
                Type = ScriptItemType.TableScript,
                Name = TableName
            });            
                        
            // Removes Password through the script that DropColumnIfExists builds for
            // TblUsr_GlobalUser; the 5.30 rebuild targets the same column.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 2304.2,
                Script = DropColumnIfExists("TblUsr_GlobalUser", "Password"),
                Type = ScriptItemType.TableScript,
                Name = TableName
            });
        }
    }
}
