/*
 * Queues a schema item at version 2312.2 that creates TblDs_UserfieldDefaultValue. Its SQL types
 * are written out directly, so it does not use the column type factory.
 */
using System;
using LORDAVIO.Client.Core.DB;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Core.DB.Table;

namespace LORDAVIO.Client.Core.DB.Script
{
	public class TblDs_UserfieldDefaultValue_Script : TableScript<TblDs_UserfieldDefaultValue>
	{
		public TblDs_UserfieldDefaultValue_Script () :base()
		{
			Schema();
		}

		private void Schema()
		{
			SchemaItems.Add (new TableScriptItem () {
				Version = 2312.2,
				Script = string.Format (""
					+ "CREATE TABLE TblDs_UserfieldDefaultValue ("
					+ "[Id] INTEGER,"
					+ "[UserfieldBaseId] INTEGER,"
					+ "[RowIndex] INTEGER,"
					+ "[DefaultValue] TEXT"
					+ ", PRIMARY KEY(Id));"
				),
				Type = ScriptItemType.Schema,
				Name = this.TableName
			});
		}
	}
}
