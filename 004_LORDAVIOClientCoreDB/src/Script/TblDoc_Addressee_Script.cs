/*
 * Registers three items with the TableScript base: the version-1 CREATE TABLE for
 * TblDoc_Addressee, a rename migration at 4.39, and an index on DocumentId. Schema runs before
 * Migration in the constructor.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Script
{
	public class TblDoc_Addressee_Script : TableScript<TblDoc_Addressee>
	{
		public TblDoc_Addressee_Script()
			: base()
		{
			Schema();
			Migration();
		}

		private void Schema()
		{
			base.SchemaItems.Add(new TableScriptItem()
			{
				Version = 1,
				Script = "CREATE TABLE TblDoc_Addressee ( "
				+ "[Id] INTEGER,"
				+ "[PrjUserCode] TEXT,"
				+ "[Sequence] INTEGER,"
				+ "[Code] TEXT,"
				+ "[IsNotified] BIT,"
				+ "[IsSilent] BIT,"
				+ "[Hot] TEXT,"
				+ "[IsHot] TEXT,"
				+ "[Send] INTEGER,"
				+ "[DocumentId] INTEGER, PRIMARY KEY(Id));",
				Type = ScriptItemType.SCHEMA,
				Name = "TblDoc_Addressee",
			});


		}

		private void Migration() {
			// The rename SQL is produced by the inherited GetRenameTableScript from
			// _tableDefinition.
			base.MigrationItems.Add(new TableScriptItem()
			{
				Version = 4.39,
				Script = this.GetRenameTableScript(_tableDefinition),
				Type = ScriptItemType.SCHEMA,
				Name = TableName
			});

			// Version Int32.MaxValue is larger than every decimal version in this script. Its name
			// TblDoc_AddresseeIndex1 is the index name used in the SQL.
			base.IndexItems.Add(new TableScriptItem()
			{
				Version = Int32.MaxValue,
				Script = "CREATE INDEX TblDoc_AddresseeIndex1 ON TblDoc_Addressee([DocumentId])",
				Type = ScriptItemType.INDEX,
				Name = "TblDoc_AddresseeIndex1"
			});
		}
	}
}
