/*
 * Supplies the Android SQLite connection string, placing the database file named by the inherited
 * _dbName inside the application's private files directory, opened read-write with creation and
 * pooling enabled.
 */
using LORDAVIO.Client.Database;
using System;
using System.IO;

namespace LORDAVIO.Client.Android
{
    public class AndroidSqliteManager : DBManager
    {
        public override void DropDB()
        {
            throw new NotImplementedException();
        }

        public override string GetConnectionString()
        {
            return string.Format("Data Source={0};Mode=ReadWriteCreate;Password=<DB_PASSWORD>;Pooling=True;", Path.Combine(MyApplication.Current.FilesDir.AbsolutePath, _dbName));
        }
    }
}
