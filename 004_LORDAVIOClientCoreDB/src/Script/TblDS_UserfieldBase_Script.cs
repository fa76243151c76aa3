/*
 * Registers the version-1 CREATE TABLE script for TblDS_UserfieldBase with the TableScript base.
 * The constructor fills SchemaItems with that single item and adds no migrations or indexes.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDS_UserfieldBase_Script : TableScript<TblDS_UserfieldBase>
    {
        public TblDS_UserfieldBase_Script()
            : base()
        {
            Schema();

        }

        private void Schema()
        {
            // Most flags here are BIT and most codes are INTEGER. MinValue and MaxValue are
            // declared with the type name Float, and Timestamp is NUMERIC. Id is the primary key.
            base.SchemaItems.Add(new TableScriptItem()
            {
                Version = 1,
                Script = "CREATE TABLE TblDS_UserfieldBase ( "
                + "[Id] INTEGER,"
                + "[Type] INTEGER,"
                + "[Code] TEXT,"
                + "[Description] TEXT,"
                + "[IsCommon] BIT,"
                + "[IsDisabled] BIT,"
                + "[Prompt] TEXT,"
                + "[EditType] INTEGER,"
                + "[Height] TEXT,"
                + "[Width] TEXT,"
                + "[IsRequired] BIT,"
                + "[IsDisableOnMobile] BIT,"
                + "[DefaultValue] TEXT,"
                + "[MinValue] Float,"
                + "[MaxValue] Float,"
                + "[Status] INTEGER,"
                + "[NotCopyForSplit] BIT,"
                + "[Timestamp] NUMERIC, PRIMARY KEY(Id));",
                Type = ScriptItemType.SCHEMA,
                Name = "TblDS_UserfieldBase",
            });

        }
    }
}
