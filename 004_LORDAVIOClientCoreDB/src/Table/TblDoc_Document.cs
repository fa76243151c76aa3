/*
 * Defines the client database table TblDoc_Document, the widest table in this group with
 * twenty-nine columns. The constructor sets the table name, then registers each column through
 * AddColumn and keeps the returned ColumnDefinition in a matching property. Column types come from
 * the column type factory of CXDatabaseApplication.Current, so that object must be reachable
 * before any table here is built. Id is Int64, the same width as the DocumentId columns of the
 * other TblDoc_ tables, so their values can carry this table's Id.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace LORDAVIO.Client.Core.DB.Table;

[SuppressMessage ("ReSharper", "InconsistentNaming")]
public class TblDoc_Document : LORDAVIO.Client.Database.TableBase
{

	#region Columns

	/// <summary>
	/// Each column handle has a private setter, so only this class assigns it. All of them are set
	/// once in the constructor, and callers can refer to a column through its property instead of
	/// repeating the name string.
	/// </summary>
	public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColReference { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColTitle { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColTimeStamp { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColMRel { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColAuthorPrjUserCode { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColIssuerPrjUserCode { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColCreatedDate { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColLastModifiedDate { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColLastChangedDate { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColClosedDate { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColDueDate { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColIssuedDate { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColActionChangedDate { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColOpenedDate { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColPrjDocSettingId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColPrjDocSettingDocStatusId { get; private set; }
	/// <summary>
	/// OriginalDocumentId is Int64, the same width as Id, so it can hold the Id of another row in
	/// this table.
	/// </summary>
	public LORDAVIO.Client.Database.ColumnDefinition ColOriginalDocumentId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColIsConflict { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColErrorMessage { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColIsUpdated { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColDeleteAttachments { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColPostCode { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColLocationAddress { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColIsGetLocation { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColLastClosedDate { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColFormWorkflowId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColSplitFromDocumentId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColUpdAttachmentIds { get; private set; }

	#endregion


	/// <summary>
	/// Builds the table definition entirely through side effects: every AddColumn call both
	/// registers a column and returns the handle stored in its property.
	/// </summary>
	public TblDoc_Document ()
	{
		// The table name is a literal that happens to equal the class name. Renaming the class
		// does not rename the table, so the two must be kept in step by hand.
		Name = "TblDoc_Document";

		// If Current returned null, this member access would throw NullReferenceException and the
		// table would not be built.
		var h = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

		//  ColumnDefinition:                Name  ,       DataType, Nullable, PK,   Unique, AI,    DefValue
		ColId =                      AddColumn( "Id",          h.Int64(),  false,  true );
		// Reference, Title, Timestamp and MRel are the only columns that spell out the Nullable
		// and PK flags, as false and false. Read against the layout comment above, that makes them
		// required and not keys. The later calls pass just a name and a type, so their flags come
		// from whatever AddColumn uses when these arguments are left out.
		ColReference =               AddColumn( "Reference",   h.String(), false,  false );
		ColTitle =                   AddColumn( "Title",       h.String(), false,  false );
		// Timestamp is stored as an Int64 number, not as a DateTime like the date columns that
		// follow.
		ColTimeStamp =               AddColumn( "Timestamp",   h.Int64(),  false,  false );
		ColMRel =                    AddColumn( "MRel",        h.String(), false,  false );
		ColAuthorPrjUserCode =       AddColumn( "AuthorPrjUserCode",          h.String() );
		ColIssuerPrjUserCode =       AddColumn( "IssuerPrjUserCode",          h.String() );
		ColCreatedDate =             AddColumn( "CreatedDate",                h.DateTime() );
		ColLastModifiedDate =        AddColumn( "LastModifiedDate",           h.DateTime() );
		ColLastChangedDate =         AddColumn( "LastChangedDate",            h.DateTime() );
		ColClosedDate =              AddColumn( "ClosedDate",                 h.DateTime() );
		ColDueDate =                 AddColumn( "DueDate",                    h.DateTime() );
		ColIssuedDate =              AddColumn( "IssuedDate",                 h.DateTime() );
		ColActionChangedDate =       AddColumn( "ActionChangedDate",          h.DateTime() );
		ColOpenedDate =              AddColumn( "OpenedDate",                 h.DateTime() );
		ColPrjDocSettingId =         AddColumn( "PrjDocSettingId",            h.Int32() );
		ColPrjDocSettingDocStatusId = AddColumn( "PrjDocSettingDocStatusId", h.Int32() );
		ColOriginalDocumentId =      AddColumn( "OriginalDocumentId",         h.Int64() );
		ColIsConflict =              AddColumn( "IsConflict",                 h.Boolean() );
		ColErrorMessage =            AddColumn( "ErrorMessage",               h.String() );
		ColIsUpdated =               AddColumn( "IsUpdated",                  h.Boolean() );
		ColDeleteAttachments =       AddColumn( "DeleteAttachments",          h.String() );
		ColPostCode =                AddColumn( "PostCode",                   h.String() );
		ColLocationAddress =         AddColumn( "LocationAddress",            h.String() );
		// ReSharper disable once StringLiteralTypo
		ColIsGetLocation =           AddColumn( "IsGetLocation",              h.Boolean() );
		ColLastClosedDate =          AddColumn( "LastClosedDate",             h.DateTime() );
		// FormWorkflowId and SplitFromDocumentId are the only columns here that pass all four
		// flags and a default. The default is given as the text "0", so each column is declared
		// both non-nullable and defaulted to zero rather than left empty.
		ColFormWorkflowId =          AddColumn( "FormWorkflowId",             h.Int32(), false, false, false, false, "0" );
		// SplitFromDocumentId is Int64 to match Id, with "0" standing for no value instead of
		// null.
		ColSplitFromDocumentId =     AddColumn( "SplitFromDocumentId",        h.Int64(), false, false, false, false, "0" );
		// UpdAttachmentIds uses the unsized String type, unlike the String(4000) columns in some
		// other tables of this group.
		ColUpdAttachmentIds =        AddColumn( "UpdAttachmentIds",           h.String() );
	}
}
