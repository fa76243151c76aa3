namespace LORDAVIO.Client.Connector
{
    /// <summary>
    /// Which list of a document an addressee belongs to: action (To, code "A") or information
    /// (Cc, code "C").
    /// </summary>
    public enum AddresseeType
    {
        To = 1,
        Cc = 2,
        Other = 3,
        Attention = To,
        Attn = To,
        Ato = To,
        Action = To,
        MyAction = To,
        Orginator = To,
        CC = Cc,
        Info = Cc,
        Information = Cc,
        CcFrom = Cc,
        MyInfo = Cc,
        Recipient = Cc,
    }
}
