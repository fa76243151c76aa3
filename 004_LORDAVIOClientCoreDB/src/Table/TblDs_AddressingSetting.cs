/*
 * Defines TblDs_AddressingSetting, with one row per addressing setting. Each row holds an Int32
 * SortType and seven Boolean flags, one each for name, company, address, post address, phone, fax
 * and mobile. The constructor names the table and registers its columns using the current
 * application's column type factory. TblDs_DocumentSetting has an Int32 AddressingSettingId column
 * of the same type as this table's Id.
 */
using System.Diagnostics.CodeAnalysis;

namespace LORDAVIO.Client.Core.DB.Table;

[SuppressMessage ("ReSharper", "InconsistentNaming")]
public class TblDs_AddressingSetting : LORDAVIO.Client.Database.TableBase
{

	#region Columns

	public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColSortType { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColShowName { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColShowCompany { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColShowAddress { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColShowPostAddress { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColShowPhone { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColShowFax { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColShowMobile { get; private set; }

	#endregion


	public TblDs_AddressingSetting ()
	{
		Name = "TblDs_AddressingSetting";

		var h = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

		//  ColumnDefinition:                         Name   , DataType, Nullable, PK,   Unique, AI,    DefValues
		ColId =                                AddColumn( "Id",                 h.Int32(),   false,  true  );
		// SortType is a plain Int32 code, and this class maps it to no named values.
		ColSortType =                          AddColumn( "SortType",            h.Int32() );
		// ShowName, ShowCompany, ShowAddress, ShowPostAddress, ShowPhone, ShowFax and ShowMobile
		// are independent Boolean columns, one for each contact detail.
		ColShowName =                          AddColumn( "ShowName",            h.Boolean() );
		ColShowCompany =                       AddColumn( "ShowCompany",         h.Boolean() );
		ColShowAddress =                       AddColumn( "ShowAddress",         h.Boolean() );
		ColShowPostAddress =                   AddColumn( "ShowPostAddress",     h.Boolean() );
		ColShowPhone =                         AddColumn( "ShowPhone",           h.Boolean() );
		ColShowFax =                           AddColumn( "ShowFax",             h.Boolean() );
		ColShowMobile =                        AddColumn( "ShowMobile",          h.Boolean() );
	}
}
