/*
 * Defines the schema of the TblDs_DocumentType table: the constructor names it, gets the column
 * type factory from CXDatabaseApplication.Current and registers each column, keeping the returned
 * definitions in read-only properties.
 */
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_DocumentType : LORDAVIO.Client.Database.TableBase
        {
    
            public Database.ColumnDefinition ColId { get; private set; }
            public Database.ColumnDefinition ColCode { get; private set; }
            public Database.ColumnDefinition ColDescription { get; private set; }
            public Database.ColumnDefinition ColModuleId { get; private set; }
            public Database.ColumnDefinition ColCanCreateDocument { get; private set; }
            public Database.ColumnDefinition ColDisplayOrder { get; private set; }
            public Database.ColumnDefinition ColDefaultSearchLayoutType { get; private set; }
            public Database.ColumnDefinition ColIsUserformRequired { get; private set; }
    
            public TblDs_DocumentType() 
            {
                    Name = "TblDs_DocumentType";
                    var columnTypeFactory = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;
                    // The Int32 Id is the only primary-key column.
                    ColId = AddColumn("Id", columnTypeFactory.Int32(), false, isPrimaryKey:true);
                ColCode = AddColumn("Code", columnTypeFactory.String(), false);
                ColDescription = AddColumn("Description", columnTypeFactory.String(), false);
                // ModuleId is a plain Int32. No link to another table is declared here.
                ColModuleId = AddColumn("ModuleId", columnTypeFactory.Int32(), false);
                ColCanCreateDocument = AddColumn("CanCreateDocument", columnTypeFactory.Boolean(), false);
                ColDisplayOrder = AddColumn("DisplayOrder", columnTypeFactory.Int32(), false);
                // DefaultSearchLayoutType is stored as an Int32 code, and DisplayOrder is a plain
                // Int32 with no constraint.
                ColDefaultSearchLayoutType = AddColumn("DefaultSearchLayoutType", columnTypeFactory.Int32(), false);
                ColIsUserformRequired = AddColumn("IsUserformRequired", columnTypeFactory.Boolean(), false);
            }
        }
}
