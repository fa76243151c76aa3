/*
 * Binds TblReg_RevisionStatus to the table-script base class without adding any schema or
 * migration items of its own.
 */
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Script
{
    /// <summary>
    /// Script the table [TblReg_RevisionStatus]
    /// </summary>
    public class TblReg_RevisionStatus_Script : TableScript<TblReg_RevisionStatus>
    {
        public TblReg_RevisionStatus_Script()
        {
        }
    }
}
