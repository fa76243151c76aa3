/*
 * Declares TblUsr_PrjCompany, which links a project, a global company and a contact and carries
 * role, status and timestamp fields, as a version 1.00 CREATE script plus one migration at 4.10.
 * The constructor calls Schema and then Migration.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblUsr_PrjCompany_Script : TableScript<TblUsr_PrjCompany>
    {
        public TblUsr_PrjCompany_Script() : base()
        {
            
            Schema();
            Migration();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
            Version = 1.00,
            Script = @"CREATE TABLE TblUsr_PrjCompany ( [Id] INTEGER,[PrjCompanyCode] TEXT,[CompanyRole] TEXT,[Timestamp] NUMERIC,[Status] INTEGER,[ProjectId] INTEGER,[GlobalCompanyId] INTEGER,[ContactId] INTEGER,[HasLetterHead] INTEGER,[PrjEntityId] INTEGER, PRIMARY KEY(Id));",
            Type = ScriptItemType.TableScript,
            Name = "TblUsr_PrjCompany"
            });
        }

        private void Migration()
        {
            
            // Adds PrjEntityId as INTEGER at version 4.10. The same step, with the same version,
            // appears in the PrjRole and PrjUser scripts.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 4.10,
                Script = @"ALTER TABLE TblUsr_PrjCompany ADD [PrjEntityId] INTEGER",
                Type = ScriptItemType.TableScript,
                Name = "TblUsr_PrjCompany"
            });
        }
    }
}
