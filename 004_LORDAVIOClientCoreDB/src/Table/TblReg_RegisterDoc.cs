/*
 * Describes a table in code whose constructor registers an Int64 primary key Id, an Int64
 * DocumentId and an Int32 FolderId, the last two passing is_NN: false, and keeps each
 * ColumnDefinition in a privately set property.
 */
using System;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Table
{
	public class TblReg_RegisterDoc : TableBase
	{
		// Set column definitions
		public ColumnDefinition ColId                    { get; private set; }
		public ColumnDefinition ColDocumentId            { get; private set; }
		public ColumnDefinition ColFolderId              { get; private set; }

		// Constructor
		public TblReg_RegisterDoc()
		{
			Name 							= "TblReg_RegisterDoc";
			var factory 					= CXDatabaseApplication.Current.ColumnTypeFactory;

			// Column settings
			ColId 							= AddColumn("Id"            			, factory.Int64(), is_PK : true);
			ColDocumentId 					= AddColumn("DocumentId"   				, factory.Int64(), is_NN:false);
			ColFolderId 					= AddColumn("FolderId"    				, factory.Int32(), is_NN: false);
		}
	}
}
