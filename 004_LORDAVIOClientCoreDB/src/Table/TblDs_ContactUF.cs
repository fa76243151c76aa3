/*
 * Defines TblDs_ContactUF, with four columns: an Int32 Id key, an Int32 UserFieldBaseId, an
 * IsMultipleAllowed flag and an Int16 ContactDisplayType. The constructor names the table and
 * registers the columns using the current application's column type factory.
 */
using System.Diagnostics.CodeAnalysis;

namespace LORDAVIO.Client.Core.DB.Table;

[SuppressMessage ("ReSharper", "InconsistentNaming")]
public class TblDs_ContactUF : LORDAVIO.Client.Database.TableBase
{
	#region Columns

	public LORDAVIO.Client.Database.ColumnDefinition ColUserFieldBaseId { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColIsMultipleAllowed { get; private set; }
	public LORDAVIO.Client.Database.ColumnDefinition ColContactDisplayType { get; private set; }
	/// <summary>
	/// The key handle is named Id rather than ColId. It is declared last in this region but added
	/// first in the constructor.
	/// </summary>
	public LORDAVIO.Client.Database.ColumnDefinition Id { get; private set; }
    #endregion     
    
	public TblDs_ContactUF ()
    {
        Name = "TblDs_ContactUF";

		var h = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

		//  ColumnDefinition:                         Name   , DataType, Nullable, PK,   Unique, AI,    DefValues
		Id =                                AddColumn( "Id",                 h.Int32(),   false,  true  );
		ColUserFieldBaseId =                AddColumn( "UserFieldBaseId",    h.Int32() );
		ColIsMultipleAllowed =              AddColumn( "IsMultipleAllowed",  h.Boolean() );
		// ContactDisplayType is Int16, the only column in this group typed that narrow.
		ColContactDisplayType =             AddColumn( "ContactDisplayType", h.Int16() );
	}
}
