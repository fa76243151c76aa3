/*
 * Static entry points that wrap a TableBase in the matching select, insert, update or delete
 * helper. Select passes null and false as the helper's other two constructor arguments.
 */
namespace LORDAVIO.Client.Database.Sqlite.OperationHelpers
{
    public class DbOperationFactory
    {
        public static SelectHelper Select(TableBase mainTable)
        {
            return new SelectHelper(mainTable, null, false);
        }

        public static InsertHelper Insert(TableBase mainTable)
        {
            return new InsertHelper(mainTable);
        }

        public static UpdateHelper Update(TableBase mainTable)
        {
            return new UpdateHelper(mainTable);
        }

        public static DeleteHelper Delete(TableBase mainTable)
        {
            return new DeleteHelper(mainTable);
        }
    }
}
