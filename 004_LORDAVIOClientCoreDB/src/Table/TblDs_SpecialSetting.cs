/*
 * Describes a settings table in code: the constructor sets its name, takes column types from the
 * shared column type factory and registers an Int32 primary key plus one column per setting
 * through AddColumn. Each returned ColumnDefinition is kept in a privately set property.
 * Properties are grouped by the suffixes _TRN, _MTG, _CA and _TSH, as the comments mark them, and
 * most columns pass is_NN: false.
 */
using System;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Table
{
	public class TblDs_SpecialSetting	: TableBase
	{
		// Set column definitions
		public ColumnDefinition  ColId                             { get; private set; }
		//Markup
		public ColumnDefinition  ColIsEnableMarkup_TRN             { get; private set; }

		//MTG
		public ColumnDefinition  ColIsAllowDueDateItemInPast_MTG       { get; private set; }

		//CLAIMS
		public ColumnDefinition  ColCurrency_CA                    { get; private set; }
		public ColumnDefinition  ColIsAllowClaimsOnVOA_CA          { get; private set; }
		public ColumnDefinition  ColCustomeUserForm_CA     { get; private set; }

		//TSH
		public ColumnDefinition ColHoursPerWeek_TSH                { get; private set; }
		public ColumnDefinition  ColDirectoryLevels_TSH            { get; private set; }
		public ColumnDefinition  ColCompanyEmploysYou_TSH          { get; private set; }
		public ColumnDefinition  ColWeekEndingDay_TSH              { get; private set; }
		public ColumnDefinition ColExportAttention_TSH              { get; private set; }
        public ColumnDefinition ColExportCC_TSH                     { get; private set; }

        public ColumnDefinition ColIsAllowChangeAfterClaim          { get; private set; }
        public ColumnDefinition ColIsDefaultScheduledToClaimed      { get; private set; }
		public ColumnDefinition ColIsShowVoaAsApproved { get; private set; }
		//RegistersDocList
		public ColumnDefinition ColShowCreateButton { get; private set; }

		/// <summary>
		/// This is the only column in this table registered with defaults. The constructor passes
		/// default_value: false with default_sql_value: "0", which must be changed together, along
		/// with one positional false whose meaning follows AddColumn's parameter order.
		/// </summary>
		public ColumnDefinition ColIsWorkflowRequired { get; private set; }
		// Constructor
		public TblDs_SpecialSetting()
		{
			Name = "TblDs_SpecialSetting";
			// The factory is read from CXDatabaseApplication.Current, so that instance must be set
			// before this table is built.
			var factory = CXDatabaseApplication.Current.ColumnTypeFactory;

			// Column settings
			ColId                             = AddColumn("Id"                                            , factory.Int32()  , is_PK: true);
			ColIsEnableMarkup_TRN             = AddColumn("IsEnableMarkup_TRN"                            , factory.Boolean(), is_NN: false);
			ColIsAllowDueDateItemInPast_MTG   = AddColumn("IsAllowDueDateItemInPast_MTG"                  , factory.Boolean(), is_NN: false);

			ColCurrency_CA                    = AddColumn("Currency_CA"                                   , factory.String() , is_NN: false);
			ColIsAllowClaimsOnVOA_CA          = AddColumn("IsAllowClaimsOnVOA_CA"                         , factory.Boolean(), is_NN: false);
			ColCustomeUserForm_CA = AddColumn("CustomeUserForm_CA"					, factory.String() , is_NN: false);

			// HoursPerWeek_TSH is the only Double column here, so fractional values such as 37.5
			// keep their fraction; the other numeric settings are Int32.
			ColHoursPerWeek_TSH               = AddColumn("HoursPerWeek_TSH"                              , factory.Double() , is_NN: false);
			ColDirectoryLevels_TSH            = AddColumn("DirectoryLevels_TSH"                           , factory.Int32()  , is_NN: false);
			ColCompanyEmploysYou_TSH          = AddColumn("CompanyEmploysYou_TSH"                         , factory.String() , is_NN: false);
			// WeekEndingDay_TSH is stored as an Int32, and this class gives no mapping from number
			// to day.
			ColWeekEndingDay_TSH              = AddColumn("WeekEndingDay_TSH"                             , factory.Int32()  , is_NN: false);
			ColExportAttention_TSH            = AddColumn("ExportAttention_TSH"                           , factory.String() , is_NN: false);
			ColExportCC_TSH = AddColumn("ExportCC_TSH"                                    , factory.String() , is_NN: false);

			// These later settings carry no suffix and are added the same way, with is_NN: false.
			ColIsAllowChangeAfterClaim        = AddColumn("IsAllowChangeAfterClaim",       factory.Boolean(),   is_NN: false);
			ColIsDefaultScheduledToClaimed    = AddColumn("IsDefaultScheduledToClaimed",   factory.Boolean(),   is_NN: false);
			ColIsShowVoaAsApproved			  = AddColumn("IsShowVoaAsApproved",		   factory.Boolean(), is_NN: false);
			ColShowCreateButton = AddColumn("ShowCreateButton", factory.Boolean(), is_NN: false);

			////--------------WorkNote----------------
			ColIsWorkflowRequired = AddColumn("IsWorkflowRequired", factory.Boolean(), false, default_value: false, default_sql_value: "0");
		}
	}
}
