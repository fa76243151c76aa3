/*
 * Declares TblUsr_SelectedDocCode as one version 1.00 schema item. Its CREATE script is built from
 * the table definition by GetCreateTableScript instead of a literal.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblUsr_SelectedDocCode_Script : TableScript<TblUsr_SelectedDocCode>
    {
        public TblUsr_SelectedDocCode_Script() : base()
        {
            
            Schema();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
            Version = 1.00,
            Script = _tableDefinition.GetCreateTableScript(),
            Type = ScriptItemType.TableScript,
            Name = "TblUsr_SelectedDocCode"
            });
        }
    }
}
