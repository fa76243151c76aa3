/*
 * Defines the schema of the TblDs_NumericUF table: an Int32 primary key, the UserFieldBaseId it
 * refers to, a count of decimal places and a separator flag, each registered through AddColumn in
 * the constructor.
 */
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_NumericUF : LORDAVIO.Client.Database.TableBase
        {
    
            public Database.ColumnDefinition ColUserFieldBaseId { get; private set; }
            public Database.ColumnDefinition ColDecimalPlaces { get; private set; }
            public Database.ColumnDefinition ColIsSeparatorUsed { get; private set; }
            /// <summary>
            /// The key property is named Id, not ColId as in the other tables here.
            /// </summary>
            public Database.ColumnDefinition Id { get; private set; }
    
            public TblDs_NumericUF() 
            {
                    Name = "TblDs_NumericUF";
                    var columnTypeFactory = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;
                    // Id is registered first even though its property is declared last.
                    Id = AddColumn("Id", columnTypeFactory.Int32(), false, isPrimaryKey:true);
                ColUserFieldBaseId = AddColumn("UserFieldBaseId", columnTypeFactory.Int32(), false);
                ColDecimalPlaces = AddColumn("DecimalPlaces", columnTypeFactory.Int32(), false);
                ColIsSeparatorUsed = AddColumn("IsSeparatorUsed", columnTypeFactory.Boolean(), false);
            }
        }
}
