/*
 * Registers the TblDs_DocumentDefaults table. Schema adds a version 1 CREATE TABLE with six TEXT
 * columns. Migration adds four items at version 4.40 that change the types of Header, Body, Footer
 * and Footer2 to NVARCHAR(4000). Both methods are public and each call appends to the inherited
 * lists, so calling either one again after construction adds its items a second time.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDs_DocumentDefaults_Script : TableScript<TblDs_DocumentDefaults>
    {        
        public TblDs_DocumentDefaults_Script()
        {
            Schema();
            Migration();           
        }               

        public void Schema()
        {
            #region TblDs_DocumentDefaults            
            SchemaItems.Add(new TableScriptItem()
            {
                Version = 1d,
                Script = "CREATE TABLE TblDs_DocumentDefaults ( [Id] INTEGER,[TitleName] TEXT,[TitleText] TEXT,[Header] TEXT,[Body] TEXT,[Footer] TEXT,[Footer2] TEXT, PRIMARY KEY(Id));",
                Type = ScriptItemType.Table,
                Name = "TblDs_DocumentDefaults"
            });            
            #endregion
        }

        public void Migration()
        {
            // 4.40 and 4.4 are the same double, so all four items share one version. TitleName and
            // TitleText are not touched and keep their TEXT type.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.40,
                Script = "ALTER TABLE TBLDS_DocumentDefaults ALTER COLUMN [Header] NVARCHAR(4000) ;",
                Type = ScriptItemType.Table,
                Name = "TblDs_DocumentDefaults"
            });

            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.40,
                Script = "ALTER TABLE TBLDS_DocumentDefaults ALTER COLUMN [Body] NVARCHAR(4000) ;",
                Type = ScriptItemType.Table,
                Name = "TblDs_DocumentDefaults"
            });

            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.40,
                Script = "ALTER TABLE TBLDS_DocumentDefaults ALTER COLUMN [Footer] NVARCHAR(4000) ;",
                Type = ScriptItemType.Table,
                Name = "TblDs_DocumentDefaults"
            });

            // Footer2 is the last of the four columns. The ALTER COLUMN statement and the
            // NVARCHAR(4000) type are written out literally here rather than built from the column
            // type factory that other scripts use.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.40,
                Script = "ALTER TABLE TBLDS_DocumentDefaults ALTER COLUMN [Footer2] NVARCHAR(4000) ;",
                Type = ScriptItemType.Table,
                Name = "TblDs_DocumentDefaults"
            });

        }

    }
}
