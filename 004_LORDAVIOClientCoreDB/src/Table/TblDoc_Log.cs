/*
 * Defines TblDoc_Log, with one log row per entry. Each row holds the user code and display name, a
 * status name, attachment and view information, a note, an Int32 LogType and SecurityType, and an
 * AddedDate. Rows are tied to a document through an Int64 DocumentId. The constructor names the
 * table and registers eleven columns using the current application's column type factory.
 */
using System.Diagnostics.CodeAnalysis;

namespace LORDAVIO.Client.Core.DB.Table;

[SuppressMessage ("ReSharper", "InconsistentNaming")]
public class TblDoc_Log : LORDAVIO.Client.Database.TableBase
{

	#region Columns

	public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColPrjUserCode { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColStatusName { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColAttachmentInfo { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColViewInfo { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColNote { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColLogType { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColAddedDate { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColDocumentId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColDisplayUserName { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColSecurityType { get; private set; }

	#endregion


	public TblDoc_Log ()
	{
		Name = "TblDoc_Log";

		var h = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

		//  ColumnDefinition:             Name  , Type, Nullable, PK,   Unique, AI,    DefValue
		ColId =                    AddColumn( "Id",           h.Int32(),  false,  true  );
		// PrjUserCode is stored as text, like the AuthorPrjUserCode and IssuerPrjUserCode columns
		// of TblDoc_Document.
		ColPrjUserCode =           AddColumn( "PrjUserCode",  h.String() );
		ColStatusName =            AddColumn( "StatusName",   h.String() );
		ColAttachmentInfo =        AddColumn( "AttachmentInfo",         h.String() );
		ColViewInfo =              AddColumn( "ViewInfo",               h.String() );
		ColNote =                  AddColumn( "Note",                   h.String() );
		// LogType and SecurityType are plain Int32 columns. This class maps them to no named
		// values, so the meaning of each number lives with the code that writes and reads them.
		ColLogType =               AddColumn( "LogType",                h.Int32() );
		// AddedDate is the only DateTime column in this table.
		ColAddedDate =             AddColumn( "AddedDate",              h.DateTime() );
		// DocumentId is Int64 to match TblDoc_Document's Id.
		ColDocumentId =            AddColumn( "DocumentId",             h.Int64() );
		// DisplayUserName is kept as its own text column next to PrjUserCode, so a log row carries
		// a display name without another lookup.
		ColDisplayUserName =       AddColumn( "DisplayUserName",        h.String() );
		ColSecurityType =          AddColumn( "SecurityType",           h.Int32() );
	}
}
