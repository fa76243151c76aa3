/*
 * Defines TblDoc_Document_Security, with one row per DocumentId and PrjUserId pair, carrying an
 * IsViewable flag and a ProjectId. The constructor names the table and registers five columns
 * using the current application's column type factory.
 */
using System.Diagnostics.CodeAnalysis;

namespace LORDAVIO.Client.Core.DB.Table;

[SuppressMessage ("ReSharper", "InconsistentNaming")]
public class TblDoc_Document_Security : LORDAVIO.Client.Database.TableBase
{

	#region Columns

	public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColDocumentId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColPrjUserId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColIsViewable { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColProjectId { get; private set; }

	#endregion


	public TblDoc_Document_Security ()
	{
		Name = "TblDoc_Document_Security";

		var h = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

		//  ColumnDefinition:                Name,   DataType, Nullable, PK,   Unique, AI,    DefValue
		ColId =                       AddColumn( "Id",          h.Int32(),   false, true,  true  );
		// DocumentId is Int64 to match TblDoc_Document's Id, while PrjUserId and ProjectId are
		// Int32.
		ColDocumentId = AddColumn( "DocumentId",    h.Int64() );
		ColPrjUserId = AddColumn( "PrjUserId",                h.Int32() );
		ColIsViewable = AddColumn( "IsViewable",               h.Boolean() );
		ColProjectId = AddColumn( "ProjectId",                h.Int32() );
	}
}
