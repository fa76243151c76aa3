/*
 * Declares TblUsr_Session, with user, project, session key, login and expiry dates, type and login
 * info link, as index, schema and migration items on the TableScript base. The constructor
 * registers two indexes first, then the version 1.00 CREATE script, then a 4.94 column addition.
 * Each step appends to its own list: IndexItems, SchemaItems or MigrationItems.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System.Linq;
using System.Text;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblUsr_Session_Script : TableScript<TblUsr_Session>
    {
        public TblUsr_Session_Script() : base()
        {
            // Appending to IndexItems does not depend on SchemaItems or MigrationItems, so calling
            // this before Schema does not change the order of either of those lists.
            AddIndex();
            
            Schema();
            Upgrade();
        }

        private void Schema()
        {
            SchemaItems.Add(new TableScriptItem()
            {
            Version = 1.00,
            Script = @"CREATE TABLE TblUsr_Session ( [Id] INTEGER,[PrjUserId] INTEGER,[ProjectId] INTEGER,[Key] TEXT,[LoginDate] TEXT,[ExpireDate] TEXT,[Type] INTEGER,[ApiClientType] INTEGER,[IsActive] INTEGER,[LoginInfoId] INTEGER, PRIMARY KEY(Id));",
            Type = ScriptItemType.TableScript,
            Name = "TblUsr_Session"
            });
        }

        private void Migration()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(BackupTable());
            stringBuilder.Append(SchemaItems.First(t => t.Version == 2.00).Script);
            stringBuilder.Append(
                @"INSERT INTO TBLUSR_SESSION([ID],[Key],[PRJUSERID],[PROJECTID],[LOGINDATE],[EXPIREDATE],[TYPE],[APICLIENTTYPE],[ISACTIVE],[LOGININFOID])
                                  SELECT [ID],[Key],[PRJUSERID],[PROJECTID],[LOGINDATE],[EXPIREDATE],[TYPE],[APICLIENTTYPE],[ISACTIVE],[LOGININFOID]
                                  FROM TBLUSR_SESSION_OLD;");
            stringBuilder.Append(DropBackupTable());
            
            MigrationItems.Add(new TableScriptItem
            {
                Version = 2.00,
                Script = stringBuilder.ToString(),
                Type = ScriptItemType.TableScript,
                Name = "TblUsr_Session"
            });
            stringBuilder.Clear();

            stringBuilder.Append(BackupTable());
            stringBuilder.Append(SchemaItems.First(t => t.Version == 3.00).Script);
            stringBuilder.Append(
                @"INSERT INTO TBLUSR_SESSION([ID],[Key],[PRJUSERID],[PROJECTID],[LOGINDATE],[EXPIREDATE],[TYPE],[APICLIENTTYPE],[ISACTIVE],[LOGININFOID])
                                  SELECT [ID],[Key],[PRJUSERID],[PROJECTID],[LOGINDATE],[EXPIREDATE],[TYPE],[APICLIENTTYPE],[ISACTIVE],[LOGININFOID]
                                  FROM TBLUSR_SESSION_OLD;");
            stringBuilder.Append(DropBackupTable());

            MigrationItems.Add(new TableScriptItem
            {
                Version = 3.00,
                Script = stringBuilder.ToString(),
                Type = ScriptItemType.TableScript,
                Name = "TblUsr_Session"
            });
        }

        /// <summary>
        /// Adds two single-column indexes, one on PrjUserId and one on ProjectId, each under its
        /// own name.
        /// </summary>
        private void AddIndex()
        {
            // Version is set to int.MaxValue, 2147483647, which is numerically greater than every
            // schema and migration version in this file, for example 2147483647 > 4.94.
            const string tableScript = @"CREATE INDEX TblUsr_SessionIndex1 ON TblUsr_Session( [PrjUserId] )";
            IndexItems.Add(new TableScriptItem
            {
                Version = int.MaxValue,
                Script = tableScript,
                Type = ScriptItemType.IndexScript,
                Name = "TblUsr_SessionIndex1",
            });
            
            // Follows the same pattern as the first index but with its own name,
            // TblUsr_SessionIndex2. Two index items with the same name would describe the same
            // database object.
            const string tableScript2 = @"CREATE INDEX TblUsr_SessionIndex2 ON TblUsr_Session( [ProjectId])";
            IndexItems.Add(new TableScriptItem
            {
                Version = int.MaxValue,
                Script = tableScript2,
                Type = ScriptItemType.IndexScript,
                Name = "TblUsr_SessionIndex2",
            });
        }

        /// <summary>
        /// Takes the SQL type for LoginString from the column type factory, as the other string
        /// columns added in these scripts do.
        /// </summary>
        private void Upgrade()
        {
            var columnTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            
            // LoginString is appended to the end of the table at 4.94. Because the ALTER is
            // unconditional, it assumes the column does not exist yet.
            MigrationItems.Add(new TableScriptItem
            {
                Version = 4.94,
                Script = @"ALTER TABLE TblUsr_Session ADD [LoginString] " + columnTypeFactory.String().DbDataType,
                Type = ScriptItemType.TableScript,
                Name = TableName
            });
      
        }
    }
}
