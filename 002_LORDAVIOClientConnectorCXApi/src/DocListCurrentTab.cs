namespace LORDAVIO.Client.Connector.CXApi
{
    public enum DocListCurrentTab : int
    {

        Me = 0,

        MyCompany = 1,

        All = 2,

        Conflict = 3,
    }
}
