/*
 * Binds TableScript to TblDoc_UserfieldDocumentValue and queues no schema, migration or index
 * items.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblDoc_UserfieldDocumentValue_Script : TableScript<TblDoc_UserfieldDocumentValue>
    {
        public TblDoc_UserfieldDocumentValue_Script()
        {
        }
    }
}
