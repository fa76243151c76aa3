/*
 * Registers the version-1 CREATE TABLE for TblDoc_DocumentField and one 4.39 migration built by
 * GetRenameTableScript.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDoc_DocumentField_Script : TableScript<TblDoc_DocumentField>
    {
        public TblDoc_DocumentField_Script()
            : base()
        {
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            // Value is the only column with an explicit length, nvarchar(4000). Every other column
            // is INTEGER, and Id is the primary key.
            base.SchemaItems.Add(new TableScriptItem()
            {
                Version = 1,
                Script = "CREATE TABLE TblDoc_DocumentField ( "
                + "[Id] INTEGER,"
                + "[Value] nvarchar(4000),"
                + "[DocumentId] INTEGER,"
                + "[PrjDocSettingUserFieldId] INTEGER, PRIMARY KEY(Id));",
                Type = ScriptItemType.SCHEMA,
                Name = "TblDoc_DocumentField",
            });
         

        }

        private void Upgrade()
        {

            // The migration SQL comes from GetRenameTableScript on the inherited _tableDefinition.
            base.MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.39,
                Script = this.GetRenameTableScript(_tableDefinition),
                Type = ScriptItemType.SCHEMA,
                Name = "TblDoc_Document"
            });
        }

    }
}
