/*
 * Compares approvers by PrjUserId alone, so hashing collections and LINQ set operations treat two
 * approvers with the same user id as one.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public class CompereUserID : IEqualityComparer<PrjDocSettingDocStatusApprover>
    {
        public bool Equals(PrjDocSettingDocStatusApprover x, PrjDocSettingDocStatusApprover y)
        {
            if (x == null && y == null)
                return false;
            return x.PrjUserId == y.PrjUserId;
        }

        public int GetHashCode(PrjDocSettingDocStatusApprover obj)
        {
            // Hashes the same key that Equals compares, so equal approvers land in the same
            // bucket.
            return obj.PrjUserId.GetHashCode();
        }
    }
}
