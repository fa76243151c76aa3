namespace LORDAVIO.Client.Connector.CXApi {
    /// <summary>
    /// Define the type of user field
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserFieldType", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Document.Configs.UserFie" +
        "ld.Objects.Common")]
    public enum UserFieldType : int {
        
        /// <summary>
        /// Text Field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Text = 1,
        
        /// <summary>
        /// cumulative text field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CumulativeText = 2,
        
        /// <summary>
        /// number field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Number = 3,
        
        /// <summary>
        /// currency field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Currency = 4,
        
        /// <summary>
        /// date field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Date = 5,
        
        /// <summary>
        /// select field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Select = 6,
        
        /// <summary>
        /// cascading field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cascading = 7,
        
        /// <summary>
        /// radio field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RadioButtons = 8,
        
        /// <summary>
        /// checkbox field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CheckBox = 9,
        
        /// <summary>
        /// contact field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Contact = 10,
        
        /// <summary>
        /// document list field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentList = 11,
        
        /// <summary>
        /// multiple select field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultipleSelect = 12,
        
        /// <summary>
        /// attachment list field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AttList = 13,
        
        /// <summary>
        /// timesheet task field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimeSheetTask = 14,
        
        /// <summary>
        /// state field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        State = 15,
        
        /// <summary>
        /// coordinate field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Coordinate = 16,
        
        /// <summary>
        /// Budget Link field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BudgetLink = 17,
        
        /// <summary>
        /// Bidder_Contact_List field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Bidder_Contact_List = 18,
        
        /// <summary>
        /// Contact signature field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Signature = 19,
        
        /// <summary>
        /// Formula field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Calculation = 20,
        
        /// <summary>
        /// Category field
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Category = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultipleChoiceOptionList = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Label = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GroupAndUser = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultipleGroupAndUser = 25,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Attachment = 26,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Money = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserCheckList = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserList = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Organiser = 30,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CascadingOption = 31,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TreeListOption = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultipleUserList = 33,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TextSingleLine = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TextMultyLine = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Decimal = 36,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DateAndTime = 37,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Multiselect = MultipleSelect,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InternalUser = 38,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BudgetAccount = 39,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Classification = 40,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GlobalIdentity = 41,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserIdentity = 42,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AttachmentList = 43,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultipleCheckbox = 44,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultipleDropdownList = 45,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GPS = Coordinate,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Formatted_Numeric = 47,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Numeric = 48,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocList = 49,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DateTime = 50,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SIGNATURE = Signature,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ASSOCIATEDDOCUMENT = 51,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AttachFile = 52,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SingleSelection = 53,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        User = 54,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GPSLocation = 55,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Multiple = 56,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        String = 57,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SystemLocation = Coordinate,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ListControl = 59,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SystemSignature = 60,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SystemRoute = 61,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DataGrid = 62,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RelatedDocument = 63,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CurrencyField = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NumberField = 65,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DateFiled = 66,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RadioBox = 67,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        List = 68,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TranslatedText = 69,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CalculatedValue = 70,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Logo = 71,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Image = 72,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Owner = 73,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CheckLabel = 74,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RadioLabel = 75,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SelectList = 76,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ListBox = 77,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TextArea = 78,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Note = 79,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TextField = 80,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MyLocation = 81,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UFAttachmentList = 82,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UFDList = 83,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UFOptionFlow = 84,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UFStatus = 85,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Checkboxes = 86,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CreatedDate = 87,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TextBox = 88,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WYSIWYG = 89,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CreatedBy = 90,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        StatusAction = 91,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DropdownSingleSelect = 92,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Combo = 93,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Coordinates = Coordinate,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Status = 94,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SummaryTable = 95,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentToken = 96,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExternalLink = 97,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HtmlBlock = 98,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LatLng = Coordinate,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ContactMulti = 100,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Radio = 101,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NA = 102,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hyperlink = 103,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EditDouble = 104,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EditInt = 105,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EditString = 106,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EditCurrency = 107,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EditDate = 108,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Alphanumeric = 109,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Location = Coordinate,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Integer = 111,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Checkbox = CheckBox,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GPSCoordinate = 112,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Combobox = 113,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultiSelect = MultipleSelect,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Address = 114,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Combined = 115,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Compound = 116,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OpList = 117,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Document = 118,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultiLevelChkList = 119,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CURRENCY = Currency,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DIGIT = 120,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CHAR = 121,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultiCombo = 122,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TrafficLight = 123,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CascadingCombo = 124,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Boolean = 125,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Code = 126,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Company = 127,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MemberAddressbook = 128,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Memo = 129,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CustomText = 130,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CustomNumber = 131,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConnectedUser = 132,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CheckedList = 133,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserFieldDate = 134,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultiValue = 135,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocumentType = 136,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DDList = 137,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DDListMultiValue = 138,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DDUserList = 139,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        QRBarCode = 140,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TextMultiLines = 141,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ShortText = 142,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserSignature = 143,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CadObject = 144,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WhoIsWho = 145,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WorkFlow = 146,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LongText = 147,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Option = 148,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OptionByCode = 149,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CheckBoxList = 150,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RadioButton = RadioButtons,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        QuoteTemplate = 151,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultiSelectionControl = 152,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultiAttachmentControl = 153,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultiDocumentControl = 154,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PrjUser = 155,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultiLine = 156,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutoIncrement = 157,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NumericField = 158,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UFCombo = 159,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UFOption = 160,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UFCascade = 161,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UFSignature = 162,
    }
}
