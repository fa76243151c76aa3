/*
 * Registers a single SCHEMA item that creates TblDoc_RecentlyCreatePrjDocSetting.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Script
{
    public class TblDoc_RecentlyCreatePrjDocSetting_Script : TableScript<TblDoc_RecentlyCreatePrjDocSetting>
    {
        public TblDoc_RecentlyCreatePrjDocSetting_Script()
            : base()
        {
            Schema();

        }

        private void Schema()
        {
            // Unlike the version-1 create items elsewhere, this one is tagged 4.74.
            // PrjDocSettingIds is held in one TEXT column.
            base.SchemaItems.Add(new TableScriptItem()
            {
                Name = this.TableName,
                Version = 4.74,
                Type = ScriptItemType.SCHEMA,
                Script = "CREATE TABLE TblDoc_RecentlyCreatePrjDocSetting ("
                + "[Id] INTEGER,[PrjUserId] INTEGER,[ProjectId] INTEGER,[PrjDocSettingIds] TEXT, PRIMARY KEY(Id));"
            });

            
        }

        
    }
}
