namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    ///  Response Error Type
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "ResponseErrorType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Api.DataContract.Doc")]
    public enum ResponseErrorType
    {

        [EnumMemberAttribute()]
        Validation = 1,

        [EnumMemberAttribute()]
        Conflict = 2,

        [EnumMemberAttribute()]
        None = 3,
        
        [EnumMemberAttribute()]
        ObjectConflict = Conflict,
        
        [EnumMemberAttribute()]
        PreCheck = 4,
    }
}
