/*
 * Defines TblDs_DocumentDefaults, with one row of default texts per Int32 Id. Each row holds a
 * title name and title text, plus header, body and two footer blocks. The constructor names the
 * table and registers seven columns using the current application's column type factory.
 */
using System.Diagnostics.CodeAnalysis;

namespace LORDAVIO.Client.Core.DB.Table;

[SuppressMessage ("ReSharper", "InconsistentNaming")]
public class TblDs_DocumentDefaults : LORDAVIO.Client.Database.TableBase
{

	#region Columns

	public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColTitleName { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColTitleText { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColHeader { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColBody { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColFooter { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColFooter2 { get; private set; }

	#endregion


	public TblDs_DocumentDefaults ()
	{
		Name = "TblDs_DocumentDefaults";

		var h = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

		//  ColumnDefinition:                Name   , DataType, Nullable, PK,   Unique, AI,    DefValue
		ColId =                       AddColumn( "Id",          h.Int32(),  false,  true );
		// TitleName and TitleText use the unsized String type.
		ColTitleName =                AddColumn( "TitleName",   h.String() );
		ColTitleText =                AddColumn( "TitleText",   h.String() );
		// Header, Body, Footer and Footer2 are each declared as String(4000), giving the four
		// larger text blocks an explicit size of 4000.
		ColHeader =                   AddColumn( "Header",      h.String( 4000 ) );
		ColBody =                     AddColumn( "Body",        h.String( 4000 ) );
		ColFooter =                   AddColumn( "Footer",      h.String( 4000 ) );
		ColFooter2 =                  AddColumn( "Footer2",     h.String( 4000 ) );
	}
}
