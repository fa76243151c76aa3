/*
 * Holds how one result column maps into an object of type T: a DbType and a setter that receives
 * the column value, with Build numbering a set of definitions by position.
 */
using System;
using System.Data;

namespace LORDAVIO.Client.Database.Sqlite
{
    public class ColumnDef<T>
    {
        public int ColumnIndex { get; set; }
        public DbType ColumnType { get; set; }
        public Action<T, Object> Setter { get; set; } 

        public ColumnDef(DbType columnType, Action<T, Object> setter)
        {
            this.ColumnType = columnType;
            this.Setter = setter;
        }

        /// <summary>
        /// Sets each definition's ColumnIndex to its position in the arguments and returns the same
        /// array, so the argument order fixes every index.
        /// </summary>
        public static ColumnDef<T>[] Build(params ColumnDef<T>[] columnDefs)
        {
            for (var i = 0; i < columnDefs.Length; ++i)
            {
                columnDefs[i].ColumnIndex = i;
            }
            return columnDefs;
        }
        
    }
}
