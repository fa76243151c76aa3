/*
 * Binds TableScript to TblReg_RevisionType and queues no schema, migration or index items.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblReg_RevisionType_Script : TableScript<TblReg_RevisionType>
    {
        public TblReg_RevisionType_Script()
        {
        }
    }
}
