/*
 * Declares TblUsr_LoginInfo, which holds project, email, user code, backup location and company
 * code entries, as a version 1.00 CREATE script plus two added TEXT columns. ProjectTitle is added
 * at 2.50 and CompanyCode at 4.02.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblUsr_LoginInfo_Script : TableScript<TblUsr_LoginInfo>
    {
        public TblUsr_LoginInfo_Script() : base()
        {
            
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
            Version = 1.00,
            Script = @"CREATE TABLE TblUsr_LoginInfo ( [Id] INTEGER,[ProjectName] TEXT,[Email] TEXT,[UserCode] TEXT,[Password] TEXT,[BackupLocation] TEXT,[ServerVersionId] INTEGER,[CompanyCode] TEXT, PRIMARY KEY(Id));",
            Type = ScriptItemType.TableScript,
            Name = "TblUsr_LoginInfo"
            });
        }

        private void Upgrade()
        {
            
            // Unlike the scripts that use TableName, these items set Name to the table name as a
            // literal string, so renaming the table means editing the CREATE script and every Name
            // here.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 2.50,
                Script = @"ALTER TABLE TblUsr_LoginInfo ADD [ProjectTitle] TEXT",
                Type = ScriptItemType.TableScript,
                Name = "TblUsr_LoginInfo"
            });
            
            // Like the 2.50 item, this is a plain ALTER TABLE ADD with a literal TEXT type, not an
            // AddColumnIfNotExists call.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 4.02,
                Script = @"ALTER TABLE TblUsr_LoginInfo ADD [CompanyCode] TEXT",
                Type = ScriptItemType.TableScript,
                Name = "TblUsr_LoginInfo"
            });
        }
    }
}
