/*
 * Numeric tab identifiers for a document list, where several names share the value of another
 * member.
 */
namespace LORDAVIO.Client.Connector.CXApi
{
    public enum DocListCurrentTab : int
    {

        Me = 0,

        MyCompany = 1,

        All = 2,

        Conflict = 3,

        /// <summary>
        /// Aliases share values with Me, MyCompany or All, so turning such a value back into a name
        /// may give either alias.
        /// </summary>
        MyDocs = Me,

        ForActionMe = Me,

        ForActionCompany = MyCompany,

        MyUnitList = MyCompany,

        AllList = All,

        OtherCompanyDocs = 4,

        Document = 5,

        DocList = 6,

        RequestList = 7,

        CC = 8,
    }
}
