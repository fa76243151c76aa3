namespace LORDAVIO.Client.Connector.CXApi {
    /// <summary>
    /// Style Theme Type
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StyleThemeType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.Action" +
        ".Objects.Common")]
    public enum StyleThemeType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OldGreen = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OldOrange = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OldRed = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OldLightBlue = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OldBlue = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Main = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Secondary = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Warning = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Orange = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Green = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Black = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Crimson = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Yellow = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Loden = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Turq = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Purple = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        White = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Grey = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Brown = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pink = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Gold = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Beige = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Azure = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pewter = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Lavender = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Gray = Grey,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Turquoise = Turq,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Blue = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DarkBlue = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Red = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DarkRed = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DarkOrange = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DarkGreen = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DarkTurq = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Gray3 = 33,
    }
}
