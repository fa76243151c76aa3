namespace LORDAVIO.Client.Connector.CXApi
{
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;

    /// <summary>
    /// query normal criterion type
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "QueryNormalCriterionType", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.QueryBuilder.Objects.Common")]
    public enum QueryNormalCriterionType
    {

        /// <summary>
        ///The PCR_PROJECTS
        /// </summary>
        [EnumMemberAttribute()]
        PCR_PROJECTS = 1,

        /// <summary>
        ///The PCR_REGTYPE
        /// </summary>
        [EnumMemberAttribute()]
        PCR_REGTYPE = 2,

        /// <summary>
        ///The PCR_STATUS
        /// </summary>
        [EnumMemberAttribute()]
        PCR_STATUS = 3,

        /// <summary>
        ///The PCR_ATTENTION1
        /// </summary>
        [EnumMemberAttribute()]
        PCR_ATTENTION1 = 4,

        /// <summary>
        ///The PCR_DUE
        /// </summary>
        [EnumMemberAttribute()]
        PCR_DUE = 5,

        /// <summary>
        ///The PCR_AUTHOR
        /// </summary>
        [EnumMemberAttribute()]
        PCR_AUTHOR = 6,

        /// <summary>
        ///The PCR_RESPONSE
        /// </summary>
        [EnumMemberAttribute()]
        PCR_RESPONSE = 7,

        /// <summary>
        ///The PCR_REFERENCE
        /// </summary>
        [EnumMemberAttribute()]
        PCR_REFERENCE = 8,

        /// <summary>
        ///The PCR_ATTENTION
        /// </summary>
        [EnumMemberAttribute()]
        PCR_ATTENTION = 9,

        /// <summary>
        ///The PCR
        /// </summary>
        [EnumMemberAttribute()]
        PCR = 10,

        /// <summary>
        ///The PCR_FIRST_OPENED
        /// </summary>
        [EnumMemberAttribute()]
        PCR_FIRST_OPENED = 11,

        /// <summary>
        ///The PCR_MODIFIED
        /// </summary>
        [EnumMemberAttribute()]
        PCR_MODIFIED = 12,

        /// <summary>
        ///The PCR_CLOSED
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CLOSED = 13,

        /// <summary>
        ///The PCR_NOTATION
        /// </summary>
        [EnumMemberAttribute()]
        PCR_NOTATION = 14,

        /// <summary>
        ///The PCR_FROM
        /// </summary>
        [EnumMemberAttribute()]
        PCR_FROM = 15,

        /// <summary>
        ///The PCR_COPY
        /// </summary>
        [EnumMemberAttribute()]
        PCR_COPY = 16,

        /// <summary>
        ///The DD
        /// </summary>
        [EnumMemberAttribute()]
        DD = 17,

        /// <summary>
        ///The FTITLE
        /// </summary>
        [EnumMemberAttribute()]
        FTITLE = 18,

        /// <summary>
        ///The REV
        /// </summary>
        [EnumMemberAttribute()]
        REV = 19,

        /// <summary>
        ///The PCR_AFTER2
        /// </summary>
        [EnumMemberAttribute()]
        PCR_AFTER2 = 20,

        /// <summary>
        ///The REVTYPE
        /// </summary>
        [EnumMemberAttribute()]
        REVTYPE = 21,

        /// <summary>
        ///The REVDISCIPLINE
        /// </summary>
        [EnumMemberAttribute()]
        REVDISCIPLINE = 22,

        /// <summary>
        ///The REVSTATUS
        /// </summary>
        [EnumMemberAttribute()]
        REVSTATUS = 23,

        /// <summary>
        ///The UPLOADED_BY
        /// </summary>
        [EnumMemberAttribute()]
        UPLOADED_BY = 24,

        /// <summary>
        ///The UPLOADED
        /// </summary>
        [EnumMemberAttribute()]
        UPLOADED = 25,

        /// <summary>
        ///The CX_MODIFIED
        /// </summary>
        [EnumMemberAttribute()]
        CX_MODIFIED = 26,

        /// <summary>
        ///The FNAME
        /// </summary>
        [EnumMemberAttribute()]
        FNAME = 27,

        /// <summary>
        ///The FFORMAT
        /// </summary>
        [EnumMemberAttribute()]
        FFORMAT = 28,

        /// <summary>
        ///The PCR_TEXT
        /// </summary>
        [EnumMemberAttribute()]
        PCR_TEXT = 29,

        /// <summary>
        ///The PCR_FILES
        /// </summary>
        [EnumMemberAttribute()]
        PCR_FILES = 30,

        /// <summary>
        ///The SHARE_WITH
        /// </summary>
        [EnumMemberAttribute()]
        SHARE_WITH = 31,

        /// <summary>
        ///The FILE_SIZE
        /// </summary>
        [EnumMemberAttribute()]
        FILE_SIZE = 32,

        /// <summary>
        ///The REVISION_TYPE
        /// </summary>
        [EnumMemberAttribute()]
        REVISION_TYPE = 33,

        /// <summary>
        ///The FILE_PATH
        /// </summary>
        [EnumMemberAttribute()]
        FILE_PATH = 34,

        /// <summary>
        ///The IS_LOCKED
        /// </summary>
        [EnumMemberAttribute()]
        IS_LOCKED = 35,

        /// <summary>
        ///The DISTRIBUTION
        /// </summary>
        [EnumMemberAttribute()]
        DISTRIBUTION = 36,

        /// <summary>
        ///The DISTRIBUTED_TO
        /// </summary>
        [EnumMemberAttribute()]
        DISTRIBUTED_TO = 37,

        /// <summary>
        ///The FILE_FORMAT
        /// </summary>
        [EnumMemberAttribute()]
        FILE_FORMAT = 38,

        /// <summary>
        ///The REVISION_DISCIPLINE
        /// </summary>
        [EnumMemberAttribute()]
        REVISION_DISCIPLINE = 39,

        /// <summary>
        ///The REVISION_VALUE
        /// </summary>
        [EnumMemberAttribute()]
        REVISION_VALUE = 40,

        /// <summary>
        ///The REVISION_DATE
        /// </summary>
        [EnumMemberAttribute()]
        REVISION_DATE = 41,

        /// <summary>
        ///The REVISION_STATUS
        /// </summary>
        [EnumMemberAttribute()]
        REVISION_STATUS = 42,

        /// <summary>
        ///The SHOW_RETIRE_REV
        /// </summary>
        [EnumMemberAttribute()]
        SHOW_RETIRE_REV = 43,

        /// <summary>
        ///The REVISION_LOCKEDSTATUS
        /// </summary>
        [EnumMemberAttribute()]
        REVISION_LOCKEDSTATUS = 44,

        /// <summary>
        ///The CREATED
        /// </summary>
        [EnumMemberAttribute()]
        CREATED = 45,

        /// <summary>
        ///The DISTRIBUTED
        /// </summary>
        [EnumMemberAttribute()]
        DISTRIBUTED = 46,

        /// <summary>
        ///The NOT_DISTRIBUTED_TO
        /// </summary>
        [EnumMemberAttribute()]
        NOT_DISTRIBUTED_TO = 47,

        /// <summary>
        ///The CREATED_BY
        /// </summary>
        [EnumMemberAttribute()]
        CREATED_BY = 48,

        /// <summary>
        ///The FIRST_UPLOADED
        /// </summary>
        [EnumMemberAttribute()]
        FIRST_UPLOADED = 49,

        /// <summary>
        ///The TX_REF
        /// </summary>
        [EnumMemberAttribute()]
        TX_REF = 50,

        /// <summary>
        ///The REV_NOTES
        /// </summary>
        [EnumMemberAttribute()]
        REV_NOTES = 51,

        /// <summary>
        ///The TICKBOX
        /// </summary>
        [EnumMemberAttribute()]
        TICKBOX = 52,

        /// <summary>
        ///The DTX_REF
        /// </summary>
        [EnumMemberAttribute()]
        DTX_REF = 53,

        /// <summary>
        ///The PCR_CA_ADJUSTED_CONTRACT_SUM
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_ADJUSTED_CONTRACT_SUM = 54,

        /// <summary>
        ///The PCR_CA_ORIGINAL_CONTRACT_SUM
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_ORIGINAL_CONTRACT_SUM = 55,

        /// <summary>
        ///The PCR_CA_VARIANCE_TO_BUDGET
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_VARIANCE_TO_BUDGET = 56,

        /// <summary>
        ///The PCR_CA_FORECAST_FINAL_COST
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_FORECAST_FINAL_COST = 57,

        /// <summary>
        ///The PCR_CA_AMOUNT
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_AMOUNT = 58,

        /// <summary>
        ///The REV_VERSIONSET
        /// </summary>
        [EnumMemberAttribute()]
        REV_VERSIONSET = 59,

        /// <summary>
        ///The PCR_PRIVATEINFO
        /// </summary>
        [EnumMemberAttribute()]
        PCR_PRIVATEINFO = 60,

        /// <summary>
        ///The PCR_ISHIDDENDTX
        /// </summary>
        [EnumMemberAttribute()]
        PCR_ISHIDDENDTX = 61,

        /// <summary>
        ///The PCR_STATUS_CATEGORY
        /// </summary>
        [EnumMemberAttribute()]
        PCR_STATUS_CATEGORY = 62,

        /// <summary>
        ///The PCR_ALLPROJECT
        /// </summary>
        [EnumMemberAttribute()]
        PCR_ALLPROJECT = 63,

        /// <summary>
        ///The PCR_CA_ORIGINAL
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_ORIGINAL = 64,

        /// <summary>
        ///The PCR_CA_PROPOSED
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_PROPOSED = 65,

        /// <summary>
        ///The PCR_CA_APPROVED
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_APPROVED = 66,

        /// <summary>
        ///The PCR_CA_CURRENT
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_CURRENT = 67,

        /// <summary>
        ///The PCR_CA_GST_ON_PAYMENT
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_GST_ON_PAYMENT = 68,

        /// <summary>
        ///The PCR_CA_PAY_TOTAL
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_PAY_TOTAL = 69,

        /// <summary>
        ///The PCR_CA_AMT_APPROVED
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_AMT_APPROVED = 70,

        /// <summary>
        ///The PCR_CA_PTG_COMPLETE
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_PTG_COMPLETE = 71,

        /// <summary>
        ///The PCR_CA_VAL_COMPLETE
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_VAL_COMPLETE = 72,

        /// <summary>
        ///The PCR_CA_PREV_CERTIFIED
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_PREV_CERTIFIED = 73,

        /// <summary>
        ///The PCR_CA_THIS_CLAIM
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_THIS_CLAIM = 74,

        /// <summary>
        ///The PCR_CA_FOR_VALUE
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_FOR_VALUE = 75,

        /// <summary>
        ///The PCR_CA_BTR_VALUE
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_BTR_VALUE = 76,

        /// <summary>
        ///The PCR_CA_VARB_VALUE
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_VARB_VALUE = 77,

        /// <summary>
        ///The PCR_CA_CTR_VALUE
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_CTR_VALUE = 78,

        /// <summary>
        ///The PCR_CA_VAR_VALUE
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_VAR_VALUE = 79,

        /// <summary>
        ///The PCR_CA_ASSESSED_TOTAL
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_ASSESSED_TOTAL = 80,

        /// <summary>
        ///The Previously_DISTRIBUTED_TO
        /// </summary>
        [EnumMemberAttribute()]
        Previously_DISTRIBUTED_TO = 81,

        /// <summary>
        ///The PCR_CA_VARIANCETOESTIMATE
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_VARIANCETOESTIMATE = 82,

        /// <summary>
        ///The PCR_CA_FORECASTFINALCOST
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_FORECASTFINALCOST = 83,

        /// <summary>
        ///The PCR_CA_BGT_PERCENTAGECOMPLETED
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_BGT_PERCENTAGECOMPLETED = 84,

        /// <summary>
        ///The LINKED
        /// </summary>
        [EnumMemberAttribute()]
        LINKED = 85,

        /// <summary>
        ///The DOCLINK
        /// </summary>
        [EnumMemberAttribute()]
        DOCLINK = 86,

        /// <summary>
        ///The STATUSFROM
        /// </summary>
        [EnumMemberAttribute()]
        STATUSFROM = 87,

        /// <summary>
        ///The STATUSTO
        /// </summary>
        [EnumMemberAttribute()]
        STATUSTO = 88,

        /// <summary>
        ///The STATUSSTART
        /// </summary>
        [EnumMemberAttribute()]
        STATUSSTART = 89,

        /// <summary>
        ///The STATUSEND
        /// </summary>
        [EnumMemberAttribute()]
        STATUSEND = 90,

        /// <summary>
        ///The STATUSDURATION
        /// </summary>
        [EnumMemberAttribute()]
        STATUSDURATION = 91,

        /// <summary>
        ///The WTX_REF_LATEST_CLOSED
        /// </summary>
        [EnumMemberAttribute()]
        WTX_REF_LATEST_CLOSED = 92,

        /// <summary>
        ///The PCR_TSH_TOTALHOURS
        /// </summary>
        [EnumMemberAttribute()]
        PCR_TSH_TOTALHOURS = 93,

        /// <summary>
        ///The PCR_TSH_WEEKENDINGDATE
        /// </summary>
        [EnumMemberAttribute()]
        PCR_TSH_WEEKENDINGDATE = 94,

        /// <summary>
        ///The PCR_CA_VALUE
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_VALUE = 95,

        /// <summary>
        ///The PCR_CA_CODE
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_CODE = 96,

        /// <summary>
        ///The PCR_CA_DESCRIPTION
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_DESCRIPTION = 97,

        /// <summary>
        ///The PCR_CA_LINKEDTO
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_LINKEDTO = 98,

        /// <summary>
        ///The PCR_CA_BUDGET
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_BUDGET = 99,

        /// <summary>
        ///The PCR_CA_FROMLINE
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_FROMLINE = 100,

        /// <summary>
        ///The PCR_CA_TOLINE
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_TOLINE = 101,

        /// <summary>
        ///The PCR_RESPONSEDATE
        /// </summary>
        [EnumMemberAttribute()]
        PCR_RESPONSEDATE = 102,

        /// <summary>
        ///The FOLDER
        /// </summary>
        [EnumMemberAttribute()]
        FOLDER = 103,

        /// <summary>
        ///The PCR_CA_BGT_CONTRACTAMOUNT
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_BGT_CONTRACTAMOUNT = 104,

        /// <summary>
        ///The PCR_CA_BGT_APPROVEDVARIATIONS
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_BGT_APPROVEDVARIATIONS = 105,

        /// <summary>
        ///The PCR_CA_BGT_CONTRACT_COMMITTED_TO_DATE
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_BGT_CONTRACT_COMMITTED_TO_DATE = 106,

        /// <summary>
        ///The PCR_CA_BGT_CONTRACT_VARIATIONS_PENDING
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_BGT_CONTRACT_VARIATIONS_PENDING = 107,

        /// <summary>
        ///The PCR_CA_BGT_UNCOMMITTED_WORKS
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_BGT_UNCOMMITTED_WORKS = 108,

        /// <summary>
        ///The PCR_CA_BGT_TENDER_PACKAGES
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_BGT_TENDER_PACKAGES = 109,

        /// <summary>
        ///The PCR_CA_BGT_FORECAST_FINAL_COST
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_BGT_FORECAST_FINAL_COST = 110,

        /// <summary>
        ///The PCR_CA_BGT_VARIANCE_TO_ESTIMATE
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_BGT_VARIANCE_TO_ESTIMATE = 111,

        /// <summary>
        ///The PCR_CA_BGT_CLAIMS_PENDING
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_BGT_CLAIMS_PENDING = 112,

        /// <summary>
        ///The PCR_CA_BGT_CLAIMS_APPROVED
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_BGT_CLAIMS_APPROVED = 113,

        /// <summary>
        ///The PCR_CA_SCHEDULE_RETENTION
        /// </summary>
        [EnumMemberAttribute()]
        PCR_CA_SCHEDULE_RETENTION = 114,

        /// <summary>
        ///The RELATED_DOCLIST
        /// </summary>
        [EnumMemberAttribute()]
        RELATED_DOCLIST = 115,
    }
}
