/*
 * Builds one SQL script that renames a table to its backup name, recreates it from the given
 * definition, copies the rows back and drops the backup.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System.Linq;
using System.Text;

namespace LORDAVIO.Client.Core.DB
{
    public static class DBExtensions
    {
        public static string GetRenameTableScript<T>(this TableScript<T> script, TableBase tablebase) where T: TableBase
        {
            
            var s = new StringBuilder();
            s.AppendFormat("ALTER TABLE {0} RENAME  TO {1};", script.TableName, script.BackupTableName);
            s.AppendLine();
            s.Append(tablebase.GetCreateTableScript() + ";");
            s.AppendLine();

            // Every column of the new definition, e.g. [Id],[Name], serves as both the insert list
            // and the select list, so each must also exist in the backup table.
            var selectCommaList = string.Join(",", tablebase.ColumnList.Select(col => string.Format("[{0}]", col.Name)));
            s.AppendFormat("insert into {0} ({1}) select {1} from {2} ; ", script.TableName, selectCommaList, script.BackupTableName);
            s.AppendLine();

            s.Append(script.DropBackupTable());
            return s.ToString();
        }
        
    }
}
