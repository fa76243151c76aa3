using System;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Table
{
	/// <summary>
	/// Local table for a selectable user field, with its display, sort and required-level settings.
	/// </summary>
	public class TblDs_SelectableUF : TableBase
	{
		// Set column definitions
		public ColumnDefinition ColUserFieldBaseId { get;private set; }
		public ColumnDefinition ColIsMultipleAllowed { get;private set; }
		public ColumnDefinition ColSeparator { get;private set; }
		public ColumnDefinition ColSortBy { get;private set; }
		//NOTE: this is not for UserFieldValue stored in DB, this is use to save the original UserFields.DisplayType for showing
		//Because this value is Display Type, we DO NOT have to check this field while saving related UserFieldValue
		public ColumnDefinition ColDisplayType { get; private set; }
		public ColumnDefinition ColRequiredLevelType { get; private set; }
		public ColumnDefinition ColRequiredLevelValue { get; private set; }
		/// <summary>
		/// This key property is named Id, unlike the Col prefix of the rest, so callers must use
		/// that name.
		/// </summary>
		public ColumnDefinition Id { get; private set; }
		public ColumnDefinition ColMultipleMode { get; private set; }

		// Constructor
		public TblDs_SelectableUF()
		{
			Name = "TblDs_SelectableUF";
			var factory = CXDatabaseApplication.Current.ColumnTypeFactory;

			// Column settings
			Id = AddColumn("Id", factory.Int32(), is_PK: true);
			ColUserFieldBaseId = AddColumn("UserFieldBaseId", factory.Int32(), is_NN: false);
			ColIsMultipleAllowed = AddColumn("IsMultipleAllowed", factory.Boolean(), is_NN: false);
			ColSeparator = AddColumn("Separator", factory.String(), is_NN: false);
			ColSortBy = AddColumn("SortBy", factory.Int32(), is_NN: false);
			ColDisplayType = AddColumn("DisplayType", factory.Int16(), is_NN: false);
			ColRequiredLevelType = AddColumn("RequiredLevelType", factory.Int32(), is_NN: false);
			ColRequiredLevelValue = AddColumn("RequiredLevelValue", factory.Int32(), is_NN: false);

			ColMultipleMode = AddColumn("MultipleMode", factory.Int32(), is_NN: false);
		}
	}
}
