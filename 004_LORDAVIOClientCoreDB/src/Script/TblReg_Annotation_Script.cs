/*
 * Binds TableScript to TblReg_Annotation and queues no schema, migration or index items.
 */
namespace LORDAVIO.Client.Core.DB.Script
{
    using LORDAVIO.Client.Database;
    using LORDAVIO.Client.Core.DB.Table;

    public class TblReg_Annotation_Script : TableScript<TblReg_Annotation>
    {
        public TblReg_Annotation_Script()
        {
        }
    }
}
