/*
 * Defines TblDs_DateUF, with an Int32 Id key, an Int32 UserFieldBaseId and a DateFormat. The
 * constructor names the table and registers these columns using the current application's column
 * type factory.
 */
using System.Diagnostics.CodeAnalysis;

namespace LORDAVIO.Client.Core.DB.Table;

[SuppressMessage ("ReSharper", "InconsistentNaming")]
public class TblDs_DateUF : LORDAVIO.Client.Database.TableBase
{
	#region Columns

	public LORDAVIO.Client.Database.ColumnDefinition ColUserFieldBaseId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColDateFormat { get; private set; }
	/// <summary>
	/// As in TblDs_ContactUF, the key handle is named Id without the Col prefix.
	/// </summary>
	public LORDAVIO.Client.Database.ColumnDefinition Id { get; private set; }
    #endregion     
    
    public TblDs_DateUF ()
    {
        Name = "TblDs_DateUF";

		var h = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

		//  ColumnDefinition:                         Name   , DataType, Nullable, PK,   Unique, AI,    DefValues
		Id =                                AddColumn( "Id",                 h.Int32(),   false,  true  );
		ColUserFieldBaseId =                AddColumn( "UserFieldBaseId",    h.Int32() );
		// DateFormat is held as unsized text, so this table does not check the format pattern in
		// any way.
		ColDateFormat =                     AddColumn( "DateFormat",         h.String() );
	}
}
