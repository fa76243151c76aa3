/*
 * Defines TblDs_DocumentSetting, with one row per document setting. Each row holds a code, a title
 * and short title, an icon, flags, an Int32 list-controls type and a Version. It also holds Int32
 * ids that share a type with the Id columns of TblDs_DocumentDefaults and TblDs_AddressingSetting,
 * and other Int32 ids for the document type, details and special setting. The constructor names
 * the table and registers fourteen columns using the current application's column type factory.
 */
using System.Diagnostics.CodeAnalysis;

namespace LORDAVIO.Client.Core.DB.Table;

[SuppressMessage ("ReSharper", "InconsistentNaming")]
public class TblDs_DocumentSetting : LORDAVIO.Client.Database.TableBase
{

	#region Columns

	public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColCode { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColTitle { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColShortTitle { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColIcon { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColIsPublic { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColDocumentTypeId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColDocumentDefaultsId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColDocumentSettingDetailsId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColAddressingSettingId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColSpecialSettingID { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColAllowCreateByNew { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColCanUseListControlsType { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColVersion { get; private set; }

	#endregion


	public TblDs_DocumentSetting ()
	{
		Name = "TblDs_DocumentSetting";

		var h = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

		//  ColumnDefinition:                Name   , DataType, Nullable, PK,   Unique, AI,    DefValue
		ColId =                       AddColumn( "Id",                    h.Int32(),   false,  true );
		ColCode =                     AddColumn( "Code",                  h.String() );
		ColTitle =                    AddColumn( "Title",                 h.String() );
		ColShortTitle =               AddColumn( "ShortTitle",            h.String() );
		ColIcon =                     AddColumn( "Icon",                  h.String() );
		ColIsPublic =                 AddColumn( "IsPublic",              h.Boolean() );
		ColDocumentTypeId =           AddColumn( "DocumentTypeId",        h.Int32() );
		// DocumentDefaultsId is Int32, the same type as the Id of TblDs_DocumentDefaults.
		ColDocumentDefaultsId =       AddColumn( "DocumentDefaultsId",    h.Int32() );
		ColDocumentSettingDetailsId = AddColumn( "DocumentSettingDetailsId", h.Int32() );
		// AddressingSettingId is Int32, the same type as the Id of TblDs_AddressingSetting.
		ColAddressingSettingId =      AddColumn( "AddressingSettingId",     h.Int32() );
		// Both the handle and the column name spell ID in capitals here, unlike the Id spelling
		// elsewhere, so any code that looks this column up by name must use that spelling.
		ColSpecialSettingID =         AddColumn( "SpecialSettingID",        h.Int32() );
		ColAllowCreateByNew =         AddColumn( "AllowCreateByNew",        h.Boolean() );
		// CanUseListControlsType is an Int32 code, not a Boolean, even though its name reads like
		// a flag.
		ColCanUseListControlsType = AddColumn( "CanUseListControlsType",    h.Int32() );
		// Version is a plain Int32 stored with each setting row.
		ColVersion =                  AddColumn( "Version",                 h.Int32() );
	}
}
