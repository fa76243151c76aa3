/*
 * Declares TblUsr_ContactInfo, a table of address, phone, fax, mobile, messaging and web text
 * fields keyed by Id, as one version 1.00 CREATE script with no migrations.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblUsr_ContactInfo_Script : TableScript<TblUsr_ContactInfo>
    {
        public TblUsr_ContactInfo_Script() : base()
        {
            
            Schema();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
            Version = 1.00,
            Script = @"CREATE TABLE TblUsr_ContactInfo ( [Id] INTEGER,[Address] TEXT,[PostAddress] TEXT,[Phone] TEXT,[Fax] TEXT,[Mobile] TEXT,[SkypeName] TEXT,[WebAddress] TEXT, PRIMARY KEY(Id));",
            Type = ScriptItemType.TableScript,
            Name = "TblUsr_ContactInfo"
            });
        }

    }
}
