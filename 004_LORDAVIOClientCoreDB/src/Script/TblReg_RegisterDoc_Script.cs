/*
 * Defines TblReg_RegisterDoc with a three-column version 1 CREATE and a 4.39 migration whose SQL
 * is generated rather than written out.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Script
{
    /// <summary>
    /// Script the table [TblReg_RegisterDoc]
    /// </summary>
    public class TblReg_RegisterDoc_Script : TableScript<TblReg_RegisterDoc>
    {
        public TblReg_RegisterDoc_Script()
        {
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem
            {
                Version = 1,
                Script = "CREATE TABLE TblReg_RegisterDoc ( [Id] INTEGER,[DocumentId] INTEGER,[FolderId] INTEGER, PRIMARY KEY(Id));",
                Name = "TblReg_RegisterDoc"
            });
        }

        private void Upgrade()
        {
            // The script text comes from GetRenameTableScript applied to the inherited
            // _tableDefinition when the constructor runs. The TblReg_Revision script makes the
            // same call at the same version.
            MigrationItems.Add(new TableScriptItem { Version = 4.39, Script = this.GetRenameTableScript(_tableDefinition), Name = TableName });
        }
    }
}
