/*
 * Queues one schema item that creates TblDoc_FormWorkflowSecurity, with the SQL column types taken
 * from the current application's column type factory.
 */
using System;
using LORDAVIO.Client.Core.DB;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Core.DB.Table;

namespace LORDAVIO.Client.Core.DB.Script
{
	public class TblDoc_FormWorkflowSecurity_Script : TableScript<TblDoc_FormWorkflowSecurity>
	{

		public TblDoc_FormWorkflowSecurity_Script() : base()
		{
			Schema();
		}

		private void Schema()
		{
			var typeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
			SchemaItems.Add (new TableScriptItem () {
				Version = 5.4,
				Script = string.Format (""
					+ "CREATE TABLE TblDoc_FormWorkflowSecurity ("
					+ " [Id] {1},"
					+ "[FormWorkflowId] {1},"
					+ "[PrjUserId] {1},"
					+ "[PrjDocSettingId] {1},"
					+ "[IsViewable] {2}"
					+ ", PRIMARY KEY(Id));", 
					typeFactory.String().DbDataType, typeFactory.Int32().DbDataType, typeFactory.Boolean().DbDataType),
				Type = ScriptItemType.Schema,
				Name = this.TableName
			});
		}
	}
}
