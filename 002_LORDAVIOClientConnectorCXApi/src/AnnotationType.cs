namespace LORDAVIO.Client.Connector.CXApi {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AnnotationType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Register.Objects")]
    public enum AnnotationType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ARROW = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RECTANGLE = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ELLIPSE = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TEXT = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Polygon = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        QRCODE = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SNAP = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Attachment = SNAP,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Comment = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WordDocumentLinkedDrawStamp = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Arrow = ARROW,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rectangle = RECTANGLE,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Circle = ELLIPSE,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Text = TEXT,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FreeHand = Polygon,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        QRCode = QRCODE,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pin = Attachment,
    }
}
