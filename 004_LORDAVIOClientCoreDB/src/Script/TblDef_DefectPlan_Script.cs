/*
 * Binds the TableScript base to the TblDef_DefectPlan table type and adds no script items of its
 * own.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblDef_DefectPlan_Script : TableScript<TblDef_DefectPlan>
    {
        public TblDef_DefectPlan_Script()
        {
        }
    }
}
