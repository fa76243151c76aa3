/*
 * Binds TableScript to TblDs_UserfieldFormatRule; its Schema step queues no script items.
 */
using LORDAVIO.Client.Core.DB;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Core.DB.Table;

namespace LORDAVIO.Client.Core.DB.Script
{
	public class TblDs_UserfieldFormatRule_Script : TableScript<TblDs_UserfieldFormatRule>
	{
		public TblDs_UserfieldFormatRule_Script () : base ()
		{
			Schema ();
		}

		private void Schema ()
		{
		}
	}
}
