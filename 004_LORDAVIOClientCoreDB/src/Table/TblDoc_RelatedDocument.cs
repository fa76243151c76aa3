/*
 * Defines TblDoc_RelatedDocument, with one row per pair of documents. Each row joins a DocumentId
 * to a RelatedDocumentId, both Int64, and carries a text Code. The constructor names the table and
 * registers four columns using the current application's column type factory.
 */
using System.Diagnostics.CodeAnalysis;

namespace LORDAVIO.Client.Core.DB.Table;

[SuppressMessage ("ReSharper", "InconsistentNaming")]
public class TblDoc_RelatedDocument : LORDAVIO.Client.Database.TableBase
{

	#region Columns

	public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColCode { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColDocumentId { get; private set; }
	/// <summary>
	/// This handle is named RelatedDocumentId without the Col prefix the other handles use, so
	/// callers must refer to it by that exact name.
	/// </summary>
	public LORDAVIO.Client.Database.ColumnDefinition RelatedDocumentId { get; private set; }

	#endregion


	public TblDoc_RelatedDocument ()
	{
		Name = "TblDoc_RelatedDocument";

		var h = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

		//  ColumnDefinition:                Name,   DataType, Nullable, PK,   Unique, AI,    DefValue
		ColId =                         AddColumn( "Id",          h.Int32(), false,  true );
		// Code is unsized text.
		ColCode =                       AddColumn( "Code",        h.String() );
		ColDocumentId =                 AddColumn( "DocumentId",             h.Int64() );
		RelatedDocumentId = AddColumn( "RelatedDocumentId",    h.Int64() );
	}
}
