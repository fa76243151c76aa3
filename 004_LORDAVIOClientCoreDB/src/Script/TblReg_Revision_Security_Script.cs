/*
 * Registers only migration items for TblReg_Revision_Security, with no schema items. A version 4
 * change to IsViewable comes first, then permission columns added from 4.22 to 4.67.
 * IsOfflineAvailable (4.48) is read by the TblReg_Revision 4.68 backfill, and IsDLAnnotation
 * (4.67) is reset by the TblReg_CxAnnotation 4.72 item.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Script
{
    /// <summary>
    /// Script the table [TblReg_Revision_Security]
    /// </summary>
    public class TblReg_Revision_Security_Script : TableScript<TblReg_Revision_Security>
    {
        /// <summary>
        /// Migration runs before Upgrade, so the version 4 item comes ahead of the later ones in
        /// the list.
        /// </summary>
        public TblReg_Revision_Security_Script()
        {
            Migration();
            Upgrade();
        }

        private void Migration()
        {
            // Changes IsViewable to a BIT column that accepts NULL.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4,
                Name = "TblReg_Revision_Security",
                Script = "ALTER TABLE [dbo].[TblReg_Revision_Security] ALTER COLUMN [IsViewable] BIT NULL;"
            });
        }

        private void Upgrade()
        {
            ICXColumnTypeFactory db = CXDatabaseApplication.Current.ColumnTypeFactory;

            // IsCanEdit and RevPermission are hard-coded BIT and INTEGER additions with no
            // default, so existing rows get NULL.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.22,
                Script = "ALTER TABLE TblReg_Revision_Security ADD [IsCanEdit] BIT",
                Name = "TblReg_Revision_Security"
            });
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.23,
                Script = "ALTER TABLE TblReg_Revision_Security ADD [RevPermission] INTEGER",
                Name = "TblReg_Revision_Security"
            });

            //直接下载权限
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.48,
                Script = "ALTER TABLE TblReg_Revision_Security ADD [IsOfflineAvailable] BIT",
                Name = "TblReg_Revision_Security"
            });
            // IsDLAnnotation takes its type from the factory's Boolean mapping and gets no default
            // here.
            MigrationItems.Add(new TableScriptItem()
            {
                Version = 4.67,
                Script = $"Alter table TblReg_Revision_Security Add [IsDLAnnotation] {db.Boolean().DbDataType}",
                Name = TableName
            });
        }
    }
}
