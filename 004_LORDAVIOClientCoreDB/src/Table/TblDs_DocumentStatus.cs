/*
 * Defines the schema of the TblDs_DocumentStatus table: the constructor names the table, takes the
 * column type factory from CXDatabaseApplication.Current and registers an Int32 primary key, a
 * status name, a set of Boolean flags, a sequence number and a group id. Each registered column is
 * exposed through a read-only ColumnDefinition property that is assigned only here.
 */
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_DocumentStatus : LORDAVIO.Client.Database.TableBase
        {
    
            public Database.ColumnDefinition ColId { get; private set; }
            public Database.ColumnDefinition ColName { get; private set; }
            public Database.ColumnDefinition ColIsDefaultForNewDocument { get; private set; }
            public Database.ColumnDefinition ColIsDraft { get; private set; }
            public Database.ColumnDefinition ColIsForApproval { get; private set; }
            public Database.ColumnDefinition ColIsIssue { get; private set; }
            public Database.ColumnDefinition ColIsOpen { get; private set; }
            public Database.ColumnDefinition ColIsPending { get; private set; }
            public Database.ColumnDefinition ColIsQuickClose { get; private set; }
            public Database.ColumnDefinition ColIsQuickCancel { get; private set; }
            public Database.ColumnDefinition ColIsFromIssueToOpen { get; private set; }
            public Database.ColumnDefinition ColIsClose { get; private set; }
            public Database.ColumnDefinition ColIsBadClose { get; private set; }
            public Database.ColumnDefinition ColSequence { get; private set; }
            public Database.ColumnDefinition ColDocumentStatusGroupId { get; private set; }
            public Database.ColumnDefinition ColIsLockResponse { get; private set; }
    
            public TblDs_DocumentStatus() 
            {
                    // The table name matches the class name.
                    Name = "TblDs_DocumentStatus";
                    var columnTypeFactory = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;
                    // The Int32 Id is the primary key.
                    ColId = AddColumn("Id", columnTypeFactory.Int32(), false, isPrimaryKey:true);
                ColName = AddColumn("Name", columnTypeFactory.String(), false);
                // Each status flag is its own Boolean column. Nothing in this schema makes them
                // exclusive, so any combination of them can be stored in one row.
                ColIsDefaultForNewDocument = AddColumn("IsDefaultForNewDocument", columnTypeFactory.Boolean(), false);
                ColIsDraft = AddColumn("IsDraft", columnTypeFactory.Boolean(), false);
                ColIsForApproval = AddColumn("IsForApproval", columnTypeFactory.Boolean(), false);
                ColIsIssue = AddColumn("IsIssue", columnTypeFactory.Boolean(), false);
                ColIsOpen = AddColumn("IsOpen", columnTypeFactory.Boolean(), false);
                ColIsPending = AddColumn("IsPending", columnTypeFactory.Boolean(), false);
                ColIsQuickClose = AddColumn("IsQuickClose", columnTypeFactory.Boolean(), false);
                ColIsQuickCancel = AddColumn("IsQuickCancel", columnTypeFactory.Boolean(), false);
                ColIsFromIssueToOpen = AddColumn("IsFromIssueToOpen", columnTypeFactory.Boolean(), false);
                ColIsClose = AddColumn("IsClose", columnTypeFactory.Boolean(), false);
                ColIsBadClose = AddColumn("IsBadClose", columnTypeFactory.Boolean(), false);
                // Sequence is a plain Int32 with no uniqueness declared here.
                ColSequence = AddColumn("Sequence", columnTypeFactory.Int32(), false);
                // DocumentStatusGroupId is an Int64, wider than the Int32 Id of this table. It
                // uses the longer AddColumn form that ends in "0".
                ColDocumentStatusGroupId = AddColumn("DocumentStatusGroupId", columnTypeFactory.Int64(), false, false, false, false, "0");
                // IsLockResponse uses the same longer AddColumn form with "0" as
                // DocumentStatusGroupId.
                ColIsLockResponse = AddColumn("IsLockResponse", columnTypeFactory.Boolean(), false, false, false, false, "0");
            }
        }
}
