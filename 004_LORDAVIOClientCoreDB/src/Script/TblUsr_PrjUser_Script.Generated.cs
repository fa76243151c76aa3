/*
 * Declares TblUsr_PrjUser, a project user with status flags, dates, timestamp and links to global
 * user, contact, email, company, project and entity, as a version 1.00 CREATE script plus two
 * migrations. IsOnlyOutstanding is added at 2.10 and PrjEntityId at 4.10.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblUsr_PrjUser_Script : TableScript<TblUsr_PrjUser>
    {
        public TblUsr_PrjUser_Script() : base()
        {
            
            Schema();
            Migration();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
            Version = 1.00,
            Script = @"CREATE TABLE TblUsr_PrjUser ( [Id] INTEGER,[PrjUserCode] TEXT,[HasImage] INTEGER,[IsRestricted] INTEGER,[IsEnabledInMobile] INTEGER,[IsEnabledInAPI] INTEGER,[UserRole] INTEGER,[Title] TEXT,[DateStart] TEXT,[DateEnd] TEXT,[EmployeNo] TEXT,[Status] INTEGER,[Timestamp] NUMERIC,[Description] TEXT,[GlobalUserId] INTEGER,[ContactId] INTEGER,[UserEmailId] INTEGER,[PrjCompanyId] INTEGER,[ProjectId] INTEGER,[PrjEntityId] INTEGER, PRIMARY KEY(Id));",
            Type = ScriptItemType.TableScript,
            Name = "TblUsr_PrjUser"
            });
        }

        private void Migration()
        {
            
            // The column is a BIT with DEFAULT 1, so inserts that omit it store 1.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 2.10,
                Script = @"ALTER TABLE TblUsr_PrjUser ADD [IsOnlyOutstanding] BIT DEFAULT 1",
                Type = ScriptItemType.TableScript,
                Name = "TblUsr_PrjUser"
            });
            
            // The 4.10 PrjEntityId ALTER shared with the PrjCompany and PrjRole scripts.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 4.10,
                Script = @"ALTER TABLE TblUsr_PrjUser ADD [PrjEntityId] INTEGER",
                Type = ScriptItemType.TableScript,
                Name = "TblUsr_PrjUser"
            });
        }
    }
}
