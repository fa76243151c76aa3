/*
 * Defines TblDoc_DocumentField, whose rows each hold one text value. A row is tied to an Int64
 * DocumentId and an Int32 PrjDocSettingUserFieldId. The constructor sets the name and registers
 * the four columns with types from the current application's column type factory.
 */
using System.Diagnostics.CodeAnalysis;

namespace LORDAVIO.Client.Core.DB.Table;

[SuppressMessage ("ReSharper", "InconsistentNaming")]
public class TblDoc_DocumentField : LORDAVIO.Client.Database.TableBase
{

	#region Columns

	public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColValue { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColDocumentId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColPrjDocSettingUserFieldId { get; private set; }

	#endregion


	public TblDoc_DocumentField ()
	{
		Name = "TblDoc_DocumentField";

		var h = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

		//  ColumnDefinition:                Name  , DataType, Nullable, PK,   Unique, AI,    DefValue
		ColId =                            AddColumn( "Id",       h.Int32(),  false, true );
		// Value is the only column in this table given an explicit size, 4000, through
		// String(4000).
		ColValue =                         AddColumn( "Value",    h.String( 4000 ) );
		// DocumentId is Int64 to match the Id column of TblDoc_Document.
		ColDocumentId =                    AddColumn( "DocumentId",             h.Int64() );
		ColPrjDocSettingUserFieldId = AddColumn( "PrjDocSettingUserFieldId",    h.Int32() );
	}
}
