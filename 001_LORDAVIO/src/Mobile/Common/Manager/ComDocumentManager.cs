/*
 * Static helpers for the mobile document screens. They compute a due date that can skip
 * non-working days, turn attachment tokens in log comments into bracketed file names, filter
 * document statuses by author rules, look up user names in the contact cache, and handle
 * addressing. Addressing enters at SetAddressing, which sends a contact down the action or info
 * path. Those paths check the lists from GetAttnList and GetCCList and mark entries as Code "A"
 * with Sequence -1 or Code "C" with Sequence 0. They write back by assigning a new list to
 * document.Addresses, and group lookups use the IUserGroupService resolved from Ioc for the
 * session's project.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace LORDAVIO.Mobile.Common.Manager
{
    public static class ComDocumentManager
    {
        /// <summary>
        /// The name group ends in a dot and an extension class that also admits '|', so this
        /// pattern can match the image form too.
        /// </summary>
        const string REGEX_ATTACHMENT_FILE_PATTERN = @"\[attachment:([0-9]+)\|(.+?\.[a-z|0-9]+)\]";
        /// <summary>
        /// Image tokens carry a third numeric field, e.g. [attachment:12|site.jpg|300].
        /// </summary>
        const string REGEX_ATTACHMENT_IMAGE_PATTERN = @"\[attachment:([0-9]+)\|(.+?\.[a-z|0-9]+)\|([0-9]+)\]";

        /// <summary>
        /// With isExcludeWeekend, only days from weekStartDay to weekEndDay count as work days,
        /// numbered as DayOfWeek with Sunday as 0, and the skipped days are added on top.
        /// </summary>
        public static DateTime AddDelayDays(DateTime dateTime, int delayDays, bool isExcludeWeekend, int weekStartDay, int weekEndDay)
        {
            if (isExcludeWeekend)
            {
                // Zero means unset for either bound, giving Monday to Friday.
                if (weekStartDay == 0)
                {
                    weekStartDay = 1;
                }
                if (weekEndDay == 0)
                {
                    weekEndDay = 5;
                }
                // Counts both ends of the range; a range that wraps past the week end adds 8
                // instead of 1.
                int workDaysPerWeek = weekEndDay - weekStartDay + (weekEndDay < weekStartDay ? 8 : 1);
                int leaveDayPerWeek = 7 - workDaysPerWeek;
                int startWeekDayNumber = (int)dateTime.DayOfWeek;
                // Counts whole work weeks crossed, plus one more when the start day plus the
                // remainder runs past the work-day count. Example, Monday to Friday: Thursday (4)
                // plus 3 gives 3/5 = 0, but 4 + 3 > 5, so 2 leave days are added and the date
                // moves 5 days to Tuesday.
                int numberOfWeeks = delayDays / workDaysPerWeek;
                int leaveDays = 0;
                if ((startWeekDayNumber + delayDays % workDaysPerWeek) > workDaysPerWeek)
                {
                    numberOfWeeks++;
                }
                // A start day past the work days has its overshoot subtracted: Saturday (6) plus 1
                // moves 2 + 1 - 1 = 2 days, to Monday.
                if (startWeekDayNumber > workDaysPerWeek)
                {
                    leaveDays = startWeekDayNumber - workDaysPerWeek;
                }
                else if (startWeekDayNumber > weekEndDay && startWeekDayNumber <= (weekEndDay + leaveDayPerWeek))
                {
                    leaveDays = leaveDays + weekEndDay + leaveDayPerWeek - startWeekDayNumber;
                }
                DateTime newDate = dateTime.AddDays(numberOfWeeks * leaveDayPerWeek + delayDays - leaveDays);

                // Second pass: if the computed date still lands in the leave range, the loops
                // below shift it.
                leaveDays = 0;
                int newDateDayNumber = (int)newDate.DayOfWeek;
                // Sunday is renumbered 7 so it sits after a Friday or Saturday week end.
                if (newDateDayNumber == 0 && weekEndDay >= 5)
                {
                    newDateDayNumber = 7;
                }

                if (newDateDayNumber > weekEndDay && newDateDayNumber <= (weekEndDay + leaveDayPerWeek))
                {
                    // Steps back one day for each leave day up to and including the landing day,
                    // so a Saturday result under Monday to Friday becomes Friday.
                    if (weekEndDay >= 5)
                    {
                        for (var i = weekEndDay + 1; i <= newDateDayNumber; i++)
                        {
                            leaveDays--;
                        }
                    }
                    else
                    {
                        // For an earlier week end, steps forward one day for each leave day before
                        // the landing day.
                        for (var i = weekEndDay + 1; i < newDateDayNumber; i++)
                        {
                            leaveDays++;
                        }
                    }
                }

                return newDate.AddDays(leaveDays);
            }
            else
            {
                return dateTime.AddDays(delayDays);
            }
        }

        /// <summary>
        /// Null or empty input is returned unchanged. Otherwise image tokens, then file tokens,
        /// become their file name in brackets, e.g. "[attachment:12|plan.pdf]" becomes
        /// "[plan.pdf]".
        /// </summary>
        public static string ReplaceLogInfo(string comment)
        {
            if (string.IsNullOrEmpty(comment))
            {
                return comment;
            }
            string regGetFilePattern = REGEX_ATTACHMENT_FILE_PATTERN;
            string regGetImagePattern = REGEX_ATTACHMENT_IMAGE_PATTERN;

            // Images must go first, because the file pattern would also match
            // "[attachment:12|a.jpg|300]" and its inner match would keep "a.jpg|300".
            comment = Regex.Replace(comment, regGetImagePattern, m =>
            {
                var path = $"{Regex.Match(m.Value, @"\|(.+\.[a-z|0-9]+)\|").Groups[1].Value}";
                return string.Format("[{0}]", path);
            });

            comment = Regex.Replace(comment, regGetFilePattern, m =>
            {
                var path = $"{Regex.Match(m.Value, @"\|(.+\.[a-z|0-9]+)").Groups[1].Value}";
                return string.Format("[{0}]", path);
            });

            return comment;
        }

        /// <summary>
        /// Recomputes IsViewable on each status from whether the session user is the document's
        /// author, then keeps the viewable ones. With a null document the list comes back as given.
        /// </summary>
        public static IList<PrjDocSettingDocStatus> CheckAuthorSecurity(CxDocument document, IList<PrjDocSettingDocStatus> listPrjDocStatus)
        {
            if (document != null)
            {
                foreach (var prjDocStatus in listPrjDocStatus)
                {
                    if (prjDocStatus.PrjDocSettingDocStatusSecurity != null)
                    {
                        // A status is viewable when it already is, or when it is author-visible
                        // and the user is the author. It is hidden whenever CanViewNotAuthor is
                        // set and the user is the author.
                        prjDocStatus.PrjDocSettingDocStatusSecurity.IsViewable = (prjDocStatus.PrjDocSettingDocStatusSecurity.IsViewable
                            || (prjDocStatus.PrjDocSettingDocStatusSecurity.CanViewAuthor
                                && document.IsAuthor(CXApplication.Current.Session.PrjUser.PrjUserCode)))
                            && ((!prjDocStatus.PrjDocSettingDocStatusSecurity.CanViewNotAuthor)
                                || (!document.IsAuthor(CXApplication.Current.Session.PrjUser.PrjUserCode)));
                    }
                }

                // The flags are changed in place on the objects passed in. A status with null
                // security is left out, as it has no viewable flag.
                listPrjDocStatus = listPrjDocStatus.Where(x => x.PrjDocSettingDocStatusSecurity != null && x.PrjDocSettingDocStatusSecurity.IsViewable).ToList();
            }
            return listPrjDocStatus;
        }

        /// <summary>
        /// Strips every "-*" before matching PrjUserCode in ContactsCache; with no match, the
        /// original code, suffix included, is returned.
        /// </summary>
        public static string GetUserNameByUserCode(string userCode)
        {
            var prjUserCode = userCode.Replace("-*", "");
            var projUser = SessionManager.Current.ContactsCache.FirstOrDefault(x => x.PrjUserCode == prjUserCode);
            if (projUser != null)
            {
                return projUser.GlobalUser.DisplayName;
            }
            return userCode;
        }

        /// <summary>
        /// Any addressee type other than Action or Info is ignored.
        /// </summary>
        public static void SetAddressing(CxDocument document, CxAddressee item, Client.Connector.AddresseeType addresseeType)
        {
            if (addresseeType == Client.Connector.AddresseeType.Action)
            {
                CheckAndAddIfActionCanBeAdded(document, item);
            }
            else if (addresseeType == Client.Connector.AddresseeType.Info)
            {
                CheckAndAddIfInfoCanBeAdded(document, item);
            }
        }

        /// <summary>
        /// A code ending ")-*" loses all its "-*"; other "-*" codes keep it and are refused later.
        /// A contact in neither list goes to the action path, which demotes the current action
        /// unless multiple actions are allowed.
        /// </summary>
        static void CheckAndAddIfActionCanBeAdded(CxDocument document, CxAddressee item)
        {
            if (item.PrjUserCode.EndsWith(")-*"))
            {
                item.PrjUserCode = item.PrjUserCode.Replace("-*", string.Empty);
            }
            if (!document.GetAttnList().Select(x => x.PrjUserCode).Contains(item.PrjUserCode))
            {
                if (!document.GetCCList().Select(x => x.PrjUserCode).Contains(item.PrjUserCode))
                {
                    if (!document.PrjDocSetting.IsMultiActionAllowed)
                    {
                        CompleteChangeForDisplayAction(document, item);
                    }
                    else
                        CompleteChangeForAction(document, item);
                    return;
                }
            }
            SeletedContactAlreadyAdded(document, item);
        }

        static void CheckAndAddIfInfoCanBeAdded(CxDocument document, CxAddressee item)
        {
            if (item.PrjUserCode.EndsWith(")-*"))
            {
                item.PrjUserCode = item.PrjUserCode.Replace("-*", string.Empty);
            }
            if (UserForInfoCanBeAdded(document, item))
            {
                item.Code = "C";
                item.Sequence = 0;
                // Addresses is copied, extended and assigned back rather than changed in place.
                var items = document.Addresses.ToList();
                items.Add(item);
                document.Addresses = items;
            }
        }

        /// <summary>
        /// In single-action mode, the first entry from GetAttnList becomes an info entry before the
        /// new action is appended.
        /// </summary>
        static void CompleteChangeForDisplayAction(CxDocument document, CxAddressee newAction)
        {
            if (UserForActionCanBeAdded(document, newAction))
            {
                var action = document.GetAttnList().FirstOrDefault();
                if (action != null)
                {
                    action.Code = "C";
                    action.Sequence = 0;
                }
                newAction.Code = "A";
                newAction.Sequence = -1;
                var items = document.Addresses.ToList();
                items.Add(newAction);
                document.Addresses = items;
            }
        }

        static void CompleteChangeForAction(CxDocument document, CxAddressee item)
        {
            if (UserForActionCanBeAdded(document, item))
            {
                item.Code = "A";
                item.Sequence = -1;
                var items = document.Addresses.ToList();
                items.Add(item);
                document.Addresses = items;
            }
        }

        /// <summary>
        /// Only a contact already in the CC list is promoted to action; one only in the attention
        /// list is left as it is.
        /// </summary>
        static void SeletedContactAlreadyAdded(CxDocument document, CxAddressee item)
        {

            if (document.GetCCList().Select(x => x.PrjUserCode).Contains(item.PrjUserCode))
            {
                if (!document.PrjDocSetting.IsMultiActionAllowed)
                {
                    CompleteChangeForDisplayAction(document, item);
                }
                else
                    CompleteChangeForAction(document, item);
            }
        }

        /// <summary>
        /// Returns false for a contact in either list. For one in the attention list it first runs
        /// SeletedContactAlreadyAdded, which acts only if the contact is also in the CC list.
        /// </summary>
        static bool UserForInfoCanBeAdded(CxDocument document, CxAddressee item)
        {
            if (document.GetAttnList().Select(x => x.PrjUserCode).Contains(item.PrjUserCode))
            {
                SeletedContactAlreadyAdded(document, item);
                return false;
            }
            else if (document.GetCCList().Select(x => x.PrjUserCode).Contains(item.PrjUserCode))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// In single-action mode, a group with more than one member, directly or through nested
        /// groups, is refused. Any code still ending "-*" is always refused.
        /// </summary>
        static bool UserForActionCanBeAdded(CxDocument document, CxAddressee item)
        {
            if (!document.PrjDocSetting.IsMultiActionAllowed)
            {
                if (IsMultiUserInGroup(item.PrjUserCode))
                {
                    return false;
                }
            }

            if (item.PrjUserCode.EndsWith("-*"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Looks the code up as a user group in the current project; no group or no members gives
        /// false. More than one comma-separated member gives true, and a single member is checked
        /// again as a nested group.
        /// </summary>
        static bool IsMultiUserInGroup(string code)
        {
            var entity = Ioc.Resolve<IUserGroupService>().GetUserGroupByCode(CXApplication.Current.Session.ProjectId, code);
            if (entity != null && !string.IsNullOrEmpty(entity.MembersCode))
            {
                IList<string> userCodes = entity.MembersCode.Split(',').ToList();
                if (userCodes.Count() > 1)
                {
                    return true;
                }
                foreach (var userCode in userCodes)
                {
                    if (IsMultiUserInGroup(userCode))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
