/*
 * Holds one index label and the project users listed under it.
 */
using System.Collections.Generic;

using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Android
{
	public class ContactsModel
	{
		public string IndexName
		{ get; set; }

		public IList<PrjUser> Users
		{ get; set; }
	}
}
