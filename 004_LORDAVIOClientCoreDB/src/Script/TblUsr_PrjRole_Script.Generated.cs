/*
 * Declares TblUsr_PrjRole, a project role with code, name, timestamp, status, project and entity
 * columns, as a version 1.00 CREATE script plus a 4.10 migration. Schema is called before
 * Migration in the constructor.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblUsr_PrjRole_Script : TableScript<TblUsr_PrjRole>
    {
        public TblUsr_PrjRole_Script() : base()
        {
            
            Schema();
            Migration();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
            Version = 1.00,
            Script = @"CREATE TABLE TblUsr_PrjRole ( [Id] INTEGER,[Code] TEXT,[Name] TEXT,[Timestamp] NUMERIC,[Status] INTEGER,[ProjectId] INTEGER,[PrjEntityId] INTEGER, PRIMARY KEY(Id));",
            Type = ScriptItemType.TableScript,
            Name = "TblUsr_PrjRole"
            });
        }

        private void Migration()
        {
            
            // Registered with a literal Name rather than TableName, and with the same 4.10
            // PrjEntityId ALTER used for PrjCompany and PrjUser.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 4.10,
                Script = @"ALTER TABLE TblUsr_PrjRole ADD [PrjEntityId] INTEGER",
                Type = ScriptItemType.TableScript,
                Name = "TblUsr_PrjRole"
            });
        }
    }
}
