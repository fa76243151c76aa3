/*
 * Binds TableScript to TblDoc_UserfieldAttachValue and queues no schema, migration or index items.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblDoc_UserfieldAttachValue_Script : TableScript<TblDoc_UserfieldAttachValue>
    {
        public TblDoc_UserfieldAttachValue_Script()
        {
        }
    }
}
