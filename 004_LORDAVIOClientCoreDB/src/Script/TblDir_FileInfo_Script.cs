/*
 * Registers no CREATE TABLE item for TblDir_FileInfo, only one migration at version 4.39.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDir_FileInfo_Script : TableScript<TblDir_FileInfo>
    {
        public TblDir_FileInfo_Script()
            : base()
        {
          
            Migration();
        }

      


        private void Migration()
        {

            // The SQL comes from GetRenameTableScript applied to the inherited _tableDefinition,
            // and the name comes from the base's TableName.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.39,
                Script = this.GetRenameTableScript(_tableDefinition),
                Type = ScriptItemType.SCHEMA,
                Name = TableName
            });

            
        }
    }
}
