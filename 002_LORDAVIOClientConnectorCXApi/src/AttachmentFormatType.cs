namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AttachmentFormatType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Objects")]
    public enum AttachmentFormatType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Jpg = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Png = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Gif = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Bmp = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pdf = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Doc = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Docx = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Xls = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Xlsx = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ppt = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pptx = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rtf = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Txt = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Zip = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ext = 15,
    }
}
