/*
 * Describes one database table in code: the constructor sets its name, takes column types from the
 * column type factory of CXDatabaseApplication.Current and registers thirty-one columns through
 * the inherited AddColumn. Each returned ColumnDefinition is kept in a property that only this
 * class can set. Other code reaches columns through these properties rather than by name strings,
 * so each property and the string passed to AddColumn for it must stay paired. The columns hold an
 * Int32 key, two Int32 references, Boolean permission flags, four String list columns and two
 * Int64 timestamps.
 */
using System;
using LORDAVIO.Client.Database;
namespace LORDAVIO.Client.Core.DB.Table
{
	/// <summary>
	/// Inherits Name and AddColumn from TableBase and adds no behaviour beyond filling in its
	/// column properties once, in the constructor.
	/// </summary>
	public class TblDs_PrjDocSetting_Security : TableBase
	{
		// Set column definitions
		public ColumnDefinition ColId { get;private set; }
		public ColumnDefinition ColPrjDocSettingId { get;private set; }
		public ColumnDefinition ColPrjUserId { get;private set; }
		public ColumnDefinition ColIsViewable { get;private set; }
		public ColumnDefinition ColIsaAuthor { get;private set; }
		public ColumnDefinition ColPreAttentionList { get;private set; }
		public ColumnDefinition ColPreCCList { get;private set; }
		public ColumnDefinition ColForcedAttentionList { get;private set; }
		public ColumnDefinition ColForcedCCList { get;private set; }
		public ColumnDefinition ColLatestTimestamp { get;private set; }
		public ColumnDefinition ColEarlierTimestamp { get;private set; }
		public ColumnDefinition ColCanEditTitle { get;private set; }
		public ColumnDefinition ColCanEditDueDate { get;private set; }
		public ColumnDefinition ColCanCloseReopen { get;private set; }
		public ColumnDefinition ColCanRespondByPass { get;private set; }
		public ColumnDefinition ColCanEditTitleAuthor { get;private set; }
		public ColumnDefinition ColCanEditTitleNotAuthor { get;private set; }
		public ColumnDefinition ColCanEditDueDateAuthor { get;private set; }
		public ColumnDefinition ColCanEditDueDateNotAuthor { get;private set; }
		public ColumnDefinition ColCanCloseReopenAuthor { get;private set; }
		public ColumnDefinition ColCanCloseReopenNotAuthor { get;private set; }
		public ColumnDefinition ColIsAttCanChangeClosedStatus { get;private set; }
		public ColumnDefinition ColIsAuthorCanChangeClosedStatus { get;private set; }
		public ColumnDefinition ColIsCcCanChangeClosedStatus { get;private set; }
		public ColumnDefinition ColIsAttCanChangeNonClosedStatus { get;private set; }
		public ColumnDefinition ColIsAuthorCanChangeNonClosedStatus { get;private set; }
		public ColumnDefinition ColIsCcCanChangeNonClosedStatus { get;private set; }
		public ColumnDefinition ColIsUserChangeClosedStatus { get;private set; }
		public ColumnDefinition ColIsUserChangeNonClosedStatus { get;private set; }
		public ColumnDefinition ColIsAuthorCompanyAdminChangeClosedStatus { get;private set; }
		public ColumnDefinition ColIsAuthorCompanyAdminChangeNonClosedStatus { get;private set; }
		
		public TblDs_PrjDocSetting_Security()
		{
			Name = "TblDs_PrjDocSetting_Security";
			// The factory is read from CXDatabaseApplication.Current, so that current instance
			// must be in place before this table is constructed; the factory supplies each
			// column's type object.
			var factory = CXDatabaseApplication.Current.ColumnTypeFactory;

			// Column settings

			ColId = AddColumn("Id", factory.Int32(), false, true, true);
			// Id passes true for the last two of its three positional flags, while this and the
			// following columns pass false for all three. Because the flags are positional, their
			// meaning follows AddColumn's parameter order, and reordering or inserting an argument
			// shifts which setting each value reaches.
			ColPrjDocSettingId = AddColumn("PrjDocSettingId", factory.Int32(), false, false, false);
			ColPrjUserId = AddColumn("PrjUserId", factory.Int32(), false, false, false);
			ColIsViewable = AddColumn("IsViewable", factory.Boolean(), false, false, false);
			ColIsaAuthor = AddColumn("IsaAuthor", factory.Boolean(), false, false, false);
			// The four list columns use factory.String() with no size argument, so each list is
			// stored in a single text column.
			ColPreAttentionList = AddColumn("PreAttentionList", factory.String(), false, false, false);
			ColPreCCList = AddColumn("PreCCList", factory.String(), false, false, false);
			ColForcedAttentionList = AddColumn("ForcedAttentionList", factory.String(), false, false, false);
			ColForcedCCList = AddColumn("ForcedCCList", factory.String(), false, false, false);
			ColLatestTimestamp = AddColumn("LatestTimestamp", factory.Int64(), false, false, false);
			ColEarlierTimestamp = AddColumn("EarlierTimestamp", factory.Int64(), false, false, false);
			ColCanEditTitle = AddColumn("CanEditTitle", factory.Boolean(), false, false, false);
			ColCanEditDueDate = AddColumn("CanEditDueDate", factory.Boolean(), false, false, false);
			ColCanCloseReopen = AddColumn("CanCloseReopen", factory.Boolean(), false, false, false);
			// From here to the end, every column adds default_value: false and default_sql_value:
			// "0", stating the same off default once as a C# value and once as SQL text. When
			// changing either one, change both so they stay in agreement.
			ColCanRespondByPass = AddColumn("CanRespondByPass", factory.Boolean(), false, false, false, default_value: false, default_sql_value: "0");
			// CanEditTitle above carries no default, while this Author variant and the NotAuthor
			// variant after it both default to false.
			ColCanEditTitleAuthor = AddColumn("CanEditTitleAuthor", factory.Boolean(), false, false, false, default_value: false, default_sql_value: "0");
			ColCanEditTitleNotAuthor = AddColumn("CanEditTitleNotAuthor", factory.Boolean(), false, false, false, default_value: false, default_sql_value: "0");
			ColCanEditDueDateAuthor = AddColumn("CanEditDueDateAuthor", factory.Boolean(), false, false, false, default_value: false, default_sql_value: "0");
			ColCanEditDueDateNotAuthor = AddColumn("CanEditDueDateNotAuthor", factory.Boolean(), false, false, false, default_value: false, default_sql_value: "0");
			ColCanCloseReopenAuthor = AddColumn("CanCloseReopenAuthor", factory.Boolean(), false, false, false, default_value: false, default_sql_value: "0");
			ColCanCloseReopenNotAuthor = AddColumn("CanCloseReopenNotAuthor", factory.Boolean(), false, false, false, default_value: false, default_sql_value: "0");
			// The closed-status and non-closed-status flags come in pairs per role (Att, Author,
			// Cc, User, AuthorCompanyAdmin), and each is registered with the same Boolean type and
			// false default.
			ColIsAttCanChangeClosedStatus = AddColumn("IsAttCanChangeClosedStatus", factory.Boolean(), false, false, false, default_value: false, default_sql_value: "0");
			ColIsAuthorCanChangeClosedStatus = AddColumn("IsAuthorCanChangeClosedStatus", factory.Boolean(), false, false, false, default_value: false, default_sql_value: "0");
			ColIsCcCanChangeClosedStatus = AddColumn("IsCcCanChangeClosedStatus", factory.Boolean(), false, false, false, default_value: false, default_sql_value: "0");
			ColIsAttCanChangeNonClosedStatus = AddColumn("IsAttCanChangeNonClosedStatus", factory.Boolean(), false, false, false, default_value: false, default_sql_value: "0");
			ColIsAuthorCanChangeNonClosedStatus = AddColumn("IsAuthorCanChangeNonClosedStatus", factory.Boolean(), false, false, false, default_value: false, default_sql_value: "0");
			ColIsCcCanChangeNonClosedStatus = AddColumn("IsCcCanChangeNonClosedStatus", factory.Boolean(), false, false, false, default_value: false, default_sql_value: "0");
			ColIsUserChangeClosedStatus = AddColumn("IsUserChangeClosedStatus", factory.Boolean(), false, false, false, default_value: false, default_sql_value: "0");
			ColIsUserChangeNonClosedStatus = AddColumn("IsUserChangeNonClosedStatus", factory.Boolean(), false, false, false, default_value: false, default_sql_value: "0");
			ColIsAuthorCompanyAdminChangeClosedStatus = AddColumn("IsAuthorCompanyAdminChangeClosedStatus", factory.Boolean(), false, false, false, default_value: false, default_sql_value: "0");
			ColIsAuthorCompanyAdminChangeNonClosedStatus = AddColumn("IsAuthorCompanyAdminChangeNonClosedStatus", factory.Boolean(), false, false, false, default_value: false, default_sql_value: "0");
		}
	}
}
