/*
 * Checks the session's project user against lists of membership codes, and checks whether all of a
 * user group's members lie within allowed user codes. Codes take several forms: ALL or [ALL] in
 * any case, a leading '-' for exclusion, a plain user code, a company code ending in '-*', and a
 * group code in parentheses. A group's comma-separated members are checked recursively. Groups are
 * looked up through services resolved from Ioc for the session's project. Two per-thread sets hold
 * the groups being expanded, so a group that contains itself, directly or through others, is not
 * walked again.
 */
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Connector.CXApi;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Android.UIHelper
{
    public class PrjEntityManager
    {
        /// <summary>
        /// Groups on the current IsPrjUserInUserCodeList call chain. ThreadLocal keeps checks
        /// running on different threads from seeing each other's entries.
        /// </summary>
        private static readonly System.Threading.ThreadLocal<HashSet<string>> MemberCheckGroups = new System.Threading.ThreadLocal<HashSet<string>>(() => new HashSet<string>());
        /// <summary>
        /// Same role for the IsUserGroupVisible call chain.
        /// </summary>
        private static readonly System.Threading.ThreadLocal<HashSet<string>> VisibilityCheckGroups = new System.Threading.ThreadLocal<HashSet<string>>(() => new HashSet<string>());
        /// <summary>
        /// 是否是用户组成员
        /// </summary>
        /// <param name="codeList"></param>
        /// <returns></returns>
        public bool IsPrjUserInUserCodeList(List<string> codeList)
        {
            var projectCompanyService = Ioc.Resolve<IPrjCompanyService>();
            PrjCompany company = null;
            // Codes are read in order and each match overwrites result, so the last matching code
            // decides. With the user as U1, [ALL, -U1] gives false but [-U1, ALL] gives true. An
            // empty list gives false.
            var result = false;
            foreach (var code in codeList)
            {
                if (code.ToUpper() == "[ALL]" || code.ToUpper() == "ALL")
                {
                    result = true;
                }
                // An exclusion can only clear result, and continue stops the code from also being
                // read as a user, company or group code.
                if (code.StartsWith("-"))
                {
                    if (IsPrjUserInUserCodeList(new List<string>() { code.Substring(1) }))
                    {
                        result = false;
                    }
                    continue;
                }
                if (code == CXApplication.Current.Session.PrjUser.PrjUserCode)
                {
                    result = true;
                }
                // Company wildcard, not counting group wildcards such as (G)-*. The text before -*
                // is looked up as a company code and matched by id against the user's company.
                if (code.EndsWith("-*") && !code.EndsWith(")-*"))
                {
                    company = projectCompanyService.GetPrjCompanyByCompanyCode(CXApplication.Current.Session.ProjectId, code.Replace("-*", string.Empty));
                    if (company != null && company.Id == CXApplication.Current.Session.PrjUser.PrjCompanyId)
                    {
                        result = true;
                    }
                }
                if (code.StartsWith("(") && code.EndsWith(")"))
                {
                    var grop = Ioc.Resolve<IUserGroupService>().GetUserGroupByCode(CXApplication.Current.Session.ProjectId, code);
                    // Group members are checked recursively. A group already being checked
                    // further up the same call chain is skipped.
                    if (grop != null && MemberCheckGroups.Value.Add(code))
                    {
                        // finally takes the group off the chain even if the nested check throws,
                        // so the group can still be expanded from a sibling branch.
                        try
                        {
                            // Members are split on commas only, so any spaces around a code stay
                            // part of it.
                            if (IsPrjUserInUserCodeList(grop.MembersCode.Split(',').ToList()))
                            {
                                result = true;
                            }
                        }
                        finally
                        {
                            MemberCheckGroups.Value.Remove(code);
                        }
                    }
                }
            }
            return result;
        }

        public bool IsUserGroupVisible(List<string> canVisibleUserCode, List<string> canVisibleCompanyCode, PrjEntity userGroup)
        {
            List<string> temMembers;
            // When the group's user list is loaded, every listed user must be visible and only the
            // remaining member codes go through the loop; otherwise all member codes do.
            if (userGroup.PrjUsers != null)
            {
                //可见用户判断

                if (userGroup.PrjUsers.Select(x => x.PrjUserCode).FirstOrDefault(y => !canVisibleUserCode.Contains(y)) != null)
                {
                    return false;
                }
                //可见子用户组判断
                temMembers = userGroup.MembersCode.Split(',').Where(x => !userGroup.PrjUsers.Any(y => y.PrjUserCode == x)).ToList();
            }
            else
            {
                temMembers = userGroup.MembersCode.Split(',').ToList();
            }

            foreach (string code in temMembers)
            {
                // Plain user codes must appear in canVisibleUserCode, and so must group wildcards
                // such as (G)-*, which are not parenthesised group codes. Company wildcards and
                // group codes skip this check. An empty MembersCode yields one empty code, which
                // faces the same test.
                if (!code.EndsWith("-*") || code.EndsWith(")-*"))
                {
                    if (!code.StartsWith("(") || !code.EndsWith(")"))// [ 不是用户组code ]
                    {
                        if (!canVisibleUserCode.Contains(code))
                        {
                            return false;
                        }
                    }
                }

                if (code.StartsWith("(") && code.EndsWith(")"))
                {
                    var childGroup = Ioc.Resolve<IUserGroupService>().GetUserGroupByCode(CXApplication.Current.Session.ProjectId, code);
                    // A child group already on the chain is skipped and so counts as visible; one
                    // the service does not find is skipped too.
                    if (childGroup != null && VisibilityCheckGroups.Value.Add(code))
                    {
                        try
                        {
                            if (!IsUserGroupVisible(canVisibleUserCode, canVisibleCompanyCode, childGroup))
                            {
                                // Returning from inside try still runs finally, so the chain is
                                // unwound on a false result.
                                return false;
                            }
                        }
                        finally
                        {
                            VisibilityCheckGroups.Value.Remove(code);
                        }
                    }
                }
            }

            return true;
        }
    }
}
