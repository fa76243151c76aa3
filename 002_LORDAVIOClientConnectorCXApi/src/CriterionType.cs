namespace LORDAVIO.Client.Connector.CXApi
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CriterionType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Api.DataContract.Doc")]
    public enum CriterionType : int
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        pcr_regtype = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        pcr_timestamp = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        pcr_author = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        pcr_status = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        pcr_reference = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        pcr_attention1 = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        pcr_copy = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        pcr_before = 8,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        pcr_after = 9,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        pcr_due_before = 10,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        pcr_due_after = 11,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        pcr_modified_before = 12,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        pcr_modified_after = 13,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        pcr_text = 14,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        pcr_scope = 15,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        pcr_maxnum = 16,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        pcr_fld = 17,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        pcr_sort = 18,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        pcr_earliertimestamp = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PROJECTDOCUMENTSETTINGID = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PROJECTDOCUMENTSTATUS = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DOCUMENTSTATUS = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PRJDOCCODE = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProjectDocSettingId = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SortFolder = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SearchString = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultiState = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WorkflowState = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LogicState = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Code = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WorkflowDefinition = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LogicDefinition = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DOCUMENT_SETTING_ID = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CUSTOM = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PCR = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        START_DATE = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        END_DATE = 37,
    }
}
