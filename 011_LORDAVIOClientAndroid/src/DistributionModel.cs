/*
 * Holds one index label and the distributions listed under it.
 */
using System.Collections.Generic;

using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Android
{
	public class DistributionModel
	{
		public string IndexName
		{ get; set; }

		public IList<Distribution> Distributions
		{ get; set; }
	}
}
