namespace LORDAVIO.Client.Connector.CXApi {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WidthUnit", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.FormEdi" +
        "tor")]
    public enum WidthUnit : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pixel = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Persentage = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Auto = 2,
    }
}
