/*
 * Defines TblDoc_Notification, with one row per notification for a PrjUserId about a DocumentId.
 * Each row keeps copies of document details as text, such as Reference, StatusName and
 * DocTypeDescription, alongside three dates, the attention and copy lists, a Type, a Timestamp and
 * a DocOption. The constructor names the table and registers fifteen columns using the current
 * application's column type factory. Storing these values as text means a row can be shown without
 * reading TblDoc_Document.
 */
using System.Diagnostics.CodeAnalysis;

namespace LORDAVIO.Client.Core.DB.Table;

[SuppressMessage ("ReSharper", "InconsistentNaming")]
public class TblDoc_Notification : LORDAVIO.Client.Database.TableBase
{

	#region Columns

	public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColPrjUserId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColDocumentId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColAddedDate { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColDoneDate { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColDueDate { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColDescription { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColAttnList { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColCCList { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColReference { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColStatusName { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColDocTypeDescription { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColType { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColTimestamp { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColDocOption { get; private set; }

	#endregion


	public TblDoc_Notification ()
	{
		Name = "TblDoc_Notification";

		var h = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

		//  ColumnDefinition:                Name   , Type   , Nullable, PK,   Unique, AI,    DefValue
		ColId =                       AddColumn( "Id",            h.Int32(),  false,  true );
		ColPrjUserId =                AddColumn( "PrjUserId",     h.Int32() );
		// DocumentId is Int64 to match TblDoc_Document's Id.
		ColDocumentId =               AddColumn( "DocumentId",    h.Int64() );
		// AddedDate, DoneDate and DueDate are DateTime columns that take their nullability from
		// AddColumn's default.
		ColAddedDate =                AddColumn( "AddedDate",     h.DateTime() );
		ColDoneDate =                 AddColumn( "DoneDate",      h.DateTime() );
		ColDueDate =                  AddColumn( "DueDate",       h.DateTime() );
		ColDescription =              AddColumn( "Description",      h.String() );
		// AttnList and CCList are each a single String column, so any number of entries has to be
		// packed into one text value.
		ColAttnList =                 AddColumn( "AttnList",                   h.String() );
		ColCCList =                   AddColumn( "CCList",                     h.String() );
		ColReference =                AddColumn( "Reference",                  h.String() );
		ColStatusName =               AddColumn( "StatusName",                 h.String() );
		ColDocTypeDescription = AddColumn( "DocTypeDescription",     h.String() );
		// Type and DocOption are plain Int32 codes with no mapping in this class.
		ColType =                AddColumn( "Type",                       h.Int32() );
		// Timestamp is Int64, the same type as the Timestamp column of TblDoc_Document.
		ColTimestamp =                AddColumn( "Timestamp",                  h.Int64() );
		ColDocOption =                AddColumn( "DocOption",                  h.Int32() );
	}
}
