/*
 * Registers one SCHEMA item with the TableScript base at version 1. The item creates
 * TblBl_ServerVersion with an Id primary key, a REAL ClientSchemaVersion and an ApiUrl text
 * column.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblBl_ServerVersion_Script : TableScript<TblBl_ServerVersion>
    {
        public TblBl_ServerVersion_Script()
            : base()
        {
            Schema();
        }

        private void Schema()
        {
            base.SchemaItems.Add(new TableScriptItem()
            {
                Version = 1,
                Script = "CREATE TABLE TblBl_ServerVersion ( "
                + "[Id] INTEGER,"
                + "[ClientSchemaVersion] REAL,"
               + "[ApiUrl] TEXT, PRIMARY KEY(Id));",
                Type = ScriptItemType.SCHEMA,
                Name = "TblBl_ServerVersion",
            });

        }
       
    }
}
