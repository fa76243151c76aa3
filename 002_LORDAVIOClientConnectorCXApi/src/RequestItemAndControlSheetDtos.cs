namespace LORDAVIO.Client.Connector.CXApi {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RequestItem", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Api.DataContract")]
    public class RequestItem : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long LastSyncTimestampField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long LowSyncTimestampField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ResultLimitField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.CxSession SessionField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long LastSyncTimestamp {
            get {
                return this.LastSyncTimestampField;
            }
            set {
                if ((this.LastSyncTimestampField.Equals(value) != true)) {
                    this.LastSyncTimestampField = value;
                    this.RaisePropertyChanged("LastSyncTimestamp");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long LowSyncTimestamp {
            get {
                return this.LowSyncTimestampField;
            }
            set {
                if ((this.LowSyncTimestampField.Equals(value) != true)) {
                    this.LowSyncTimestampField = value;
                    this.RaisePropertyChanged("LowSyncTimestamp");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ResultLimit {
            get {
                return this.ResultLimitField;
            }
            set {
                if ((this.ResultLimitField.Equals(value) != true)) {
                    this.ResultLimitField = value;
                    this.RaisePropertyChanged("ResultLimit");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.CxSession Session {
            get {
                return this.SessionField;
            }
            set {
                if ((object.ReferenceEquals(this.SessionField, value) != true)) {
                    this.SessionField = value;
                    this.RaisePropertyChanged("Session");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="ControlSheetBaseDto", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects.ControlSheet" +
        "")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LORDAVIO.Client.Connector.CXApi.SalaryControlSheetDto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LORDAVIO.Client.Connector.CXApi.WageControlSheetDto))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(LORDAVIO.Client.Connector.CXApi.DelayControlSheetDto))]
    public class ControlSheetBaseDto : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PeriodDecimalDto> ActualCumulativeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PeriodDecimalDto> ActualMonthlyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ActualTotalField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ApprovedVariationsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> BudgetApprovedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> BudgetOriginalField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PeriodDecimalDto> CumulativeVarianceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ForecastBestField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ForecastBestCommentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ForecastBestOtherField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ForecastBestPerWeekField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ForecastBestQtyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PeriodDecimalDto> ForecastCumulativeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ForecastFinalCostField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ForecastFinalCostCommentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PeriodDecimalDto> ForecastMonthlyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ForecastTargetField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ForecastTargetCommentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ForecastTargetOtherField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ForecastTargetPerWeekField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ForecastTargetQtyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ForecastTotalField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ForecastWorstField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ForecastWorstCommentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ForecastWorstOtherField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ForecastWorstPerWeekField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> ForecastWorstQtyField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> GainLossField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool MeetsMinimumField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PeriodDecimalDto> MonthlyVarianceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> OneOffCostField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OneOffCostCommentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> PreviousForecastField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<decimal> PreviousVarianceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ProjectIdField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PeriodDecimalDto> ActualCumulative {
            get {
                return this.ActualCumulativeField;
            }
            set {
                if ((object.ReferenceEquals(this.ActualCumulativeField, value) != true)) {
                    this.ActualCumulativeField = value;
                    this.RaisePropertyChanged("ActualCumulative");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PeriodDecimalDto> ActualMonthly {
            get {
                return this.ActualMonthlyField;
            }
            set {
                if ((object.ReferenceEquals(this.ActualMonthlyField, value) != true)) {
                    this.ActualMonthlyField = value;
                    this.RaisePropertyChanged("ActualMonthly");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ActualTotal {
            get {
                return this.ActualTotalField;
            }
            set {
                if ((this.ActualTotalField.Equals(value) != true)) {
                    this.ActualTotalField = value;
                    this.RaisePropertyChanged("ActualTotal");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ApprovedVariations {
            get {
                return this.ApprovedVariationsField;
            }
            set {
                if ((this.ApprovedVariationsField.Equals(value) != true)) {
                    this.ApprovedVariationsField = value;
                    this.RaisePropertyChanged("ApprovedVariations");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> BudgetApproved {
            get {
                return this.BudgetApprovedField;
            }
            set {
                if ((this.BudgetApprovedField.Equals(value) != true)) {
                    this.BudgetApprovedField = value;
                    this.RaisePropertyChanged("BudgetApproved");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> BudgetOriginal {
            get {
                return this.BudgetOriginalField;
            }
            set {
                if ((this.BudgetOriginalField.Equals(value) != true)) {
                    this.BudgetOriginalField = value;
                    this.RaisePropertyChanged("BudgetOriginal");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PeriodDecimalDto> CumulativeVariance {
            get {
                return this.CumulativeVarianceField;
            }
            set {
                if ((object.ReferenceEquals(this.CumulativeVarianceField, value) != true)) {
                    this.CumulativeVarianceField = value;
                    this.RaisePropertyChanged("CumulativeVariance");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ForecastBest {
            get {
                return this.ForecastBestField;
            }
            set {
                if ((this.ForecastBestField.Equals(value) != true)) {
                    this.ForecastBestField = value;
                    this.RaisePropertyChanged("ForecastBest");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForecastBestComment {
            get {
                return this.ForecastBestCommentField;
            }
            set {
                if ((object.ReferenceEquals(this.ForecastBestCommentField, value) != true)) {
                    this.ForecastBestCommentField = value;
                    this.RaisePropertyChanged("ForecastBestComment");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ForecastBestOther {
            get {
                return this.ForecastBestOtherField;
            }
            set {
                if ((this.ForecastBestOtherField.Equals(value) != true)) {
                    this.ForecastBestOtherField = value;
                    this.RaisePropertyChanged("ForecastBestOther");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ForecastBestPerWeek {
            get {
                return this.ForecastBestPerWeekField;
            }
            set {
                if ((this.ForecastBestPerWeekField.Equals(value) != true)) {
                    this.ForecastBestPerWeekField = value;
                    this.RaisePropertyChanged("ForecastBestPerWeek");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ForecastBestQty {
            get {
                return this.ForecastBestQtyField;
            }
            set {
                if ((this.ForecastBestQtyField.Equals(value) != true)) {
                    this.ForecastBestQtyField = value;
                    this.RaisePropertyChanged("ForecastBestQty");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PeriodDecimalDto> ForecastCumulative {
            get {
                return this.ForecastCumulativeField;
            }
            set {
                if ((object.ReferenceEquals(this.ForecastCumulativeField, value) != true)) {
                    this.ForecastCumulativeField = value;
                    this.RaisePropertyChanged("ForecastCumulative");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ForecastFinalCost {
            get {
                return this.ForecastFinalCostField;
            }
            set {
                if ((this.ForecastFinalCostField.Equals(value) != true)) {
                    this.ForecastFinalCostField = value;
                    this.RaisePropertyChanged("ForecastFinalCost");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForecastFinalCostComment {
            get {
                return this.ForecastFinalCostCommentField;
            }
            set {
                if ((object.ReferenceEquals(this.ForecastFinalCostCommentField, value) != true)) {
                    this.ForecastFinalCostCommentField = value;
                    this.RaisePropertyChanged("ForecastFinalCostComment");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PeriodDecimalDto> ForecastMonthly {
            get {
                return this.ForecastMonthlyField;
            }
            set {
                if ((object.ReferenceEquals(this.ForecastMonthlyField, value) != true)) {
                    this.ForecastMonthlyField = value;
                    this.RaisePropertyChanged("ForecastMonthly");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ForecastTarget {
            get {
                return this.ForecastTargetField;
            }
            set {
                if ((this.ForecastTargetField.Equals(value) != true)) {
                    this.ForecastTargetField = value;
                    this.RaisePropertyChanged("ForecastTarget");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForecastTargetComment {
            get {
                return this.ForecastTargetCommentField;
            }
            set {
                if ((object.ReferenceEquals(this.ForecastTargetCommentField, value) != true)) {
                    this.ForecastTargetCommentField = value;
                    this.RaisePropertyChanged("ForecastTargetComment");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ForecastTargetOther {
            get {
                return this.ForecastTargetOtherField;
            }
            set {
                if ((this.ForecastTargetOtherField.Equals(value) != true)) {
                    this.ForecastTargetOtherField = value;
                    this.RaisePropertyChanged("ForecastTargetOther");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ForecastTargetPerWeek {
            get {
                return this.ForecastTargetPerWeekField;
            }
            set {
                if ((this.ForecastTargetPerWeekField.Equals(value) != true)) {
                    this.ForecastTargetPerWeekField = value;
                    this.RaisePropertyChanged("ForecastTargetPerWeek");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ForecastTargetQty {
            get {
                return this.ForecastTargetQtyField;
            }
            set {
                if ((this.ForecastTargetQtyField.Equals(value) != true)) {
                    this.ForecastTargetQtyField = value;
                    this.RaisePropertyChanged("ForecastTargetQty");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ForecastTotal {
            get {
                return this.ForecastTotalField;
            }
            set {
                if ((this.ForecastTotalField.Equals(value) != true)) {
                    this.ForecastTotalField = value;
                    this.RaisePropertyChanged("ForecastTotal");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ForecastWorst {
            get {
                return this.ForecastWorstField;
            }
            set {
                if ((this.ForecastWorstField.Equals(value) != true)) {
                    this.ForecastWorstField = value;
                    this.RaisePropertyChanged("ForecastWorst");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForecastWorstComment {
            get {
                return this.ForecastWorstCommentField;
            }
            set {
                if ((object.ReferenceEquals(this.ForecastWorstCommentField, value) != true)) {
                    this.ForecastWorstCommentField = value;
                    this.RaisePropertyChanged("ForecastWorstComment");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ForecastWorstOther {
            get {
                return this.ForecastWorstOtherField;
            }
            set {
                if ((this.ForecastWorstOtherField.Equals(value) != true)) {
                    this.ForecastWorstOtherField = value;
                    this.RaisePropertyChanged("ForecastWorstOther");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ForecastWorstPerWeek {
            get {
                return this.ForecastWorstPerWeekField;
            }
            set {
                if ((this.ForecastWorstPerWeekField.Equals(value) != true)) {
                    this.ForecastWorstPerWeekField = value;
                    this.RaisePropertyChanged("ForecastWorstPerWeek");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ForecastWorstQty {
            get {
                return this.ForecastWorstQtyField;
            }
            set {
                if ((this.ForecastWorstQtyField.Equals(value) != true)) {
                    this.ForecastWorstQtyField = value;
                    this.RaisePropertyChanged("ForecastWorstQty");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> GainLoss {
            get {
                return this.GainLossField;
            }
            set {
                if ((this.GainLossField.Equals(value) != true)) {
                    this.GainLossField = value;
                    this.RaisePropertyChanged("GainLoss");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MeetsMinimum {
            get {
                return this.MeetsMinimumField;
            }
            set {
                if ((this.MeetsMinimumField.Equals(value) != true)) {
                    this.MeetsMinimumField = value;
                    this.RaisePropertyChanged("MeetsMinimum");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PeriodDecimalDto> MonthlyVariance {
            get {
                return this.MonthlyVarianceField;
            }
            set {
                if ((object.ReferenceEquals(this.MonthlyVarianceField, value) != true)) {
                    this.MonthlyVarianceField = value;
                    this.RaisePropertyChanged("MonthlyVariance");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> OneOffCost {
            get {
                return this.OneOffCostField;
            }
            set {
                if ((this.OneOffCostField.Equals(value) != true)) {
                    this.OneOffCostField = value;
                    this.RaisePropertyChanged("OneOffCost");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OneOffCostComment {
            get {
                return this.OneOffCostCommentField;
            }
            set {
                if ((object.ReferenceEquals(this.OneOffCostCommentField, value) != true)) {
                    this.OneOffCostCommentField = value;
                    this.RaisePropertyChanged("OneOffCostComment");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PreviousForecast {
            get {
                return this.PreviousForecastField;
            }
            set {
                if ((this.PreviousForecastField.Equals(value) != true)) {
                    this.PreviousForecastField = value;
                    this.RaisePropertyChanged("PreviousForecast");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> PreviousVariance {
            get {
                return this.PreviousVarianceField;
            }
            set {
                if ((this.PreviousVarianceField.Equals(value) != true)) {
                    this.PreviousVarianceField = value;
                    this.RaisePropertyChanged("PreviousVariance");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProjectId {
            get {
                return this.ProjectIdField;
            }
            set {
                if ((this.ProjectIdField.Equals(value) != true)) {
                    this.ProjectIdField = value;
                    this.RaisePropertyChanged("ProjectId");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="SalaryControlSheetDto", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects.ControlSheet" +
        "")]
    public class SalaryControlSheetDto : LORDAVIO.Client.Connector.CXApi.ControlSheetBaseDto {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.SalaryItem> ActualItemsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.EscalationBase> EscalationsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.SalaryItem> ForecastItemsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PeriodDecimalDto> WeeksField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.SalaryItem> ActualItems {
            get {
                return this.ActualItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.ActualItemsField, value) != true)) {
                    this.ActualItemsField = value;
                    this.RaisePropertyChanged("ActualItems");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.EscalationBase> Escalations {
            get {
                return this.EscalationsField;
            }
            set {
                if ((object.ReferenceEquals(this.EscalationsField, value) != true)) {
                    this.EscalationsField = value;
                    this.RaisePropertyChanged("Escalations");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.SalaryItem> ForecastItems {
            get {
                return this.ForecastItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.ForecastItemsField, value) != true)) {
                    this.ForecastItemsField = value;
                    this.RaisePropertyChanged("ForecastItems");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PeriodDecimalDto> Weeks {
            get {
                return this.WeeksField;
            }
            set {
                if ((object.ReferenceEquals(this.WeeksField, value) != true)) {
                    this.WeeksField = value;
                    this.RaisePropertyChanged("Weeks");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WageControlSheetDto", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects.ControlSheet" +
        "")]
    public class WageControlSheetDto : LORDAVIO.Client.Connector.CXApi.ControlSheetBaseDto {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.WageItem> ActualItemsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.EscalationBase> EscalationsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.WageItem> ForecastItemsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PeriodDecimalDto> WeeksField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.WageItem> ActualItems {
            get {
                return this.ActualItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.ActualItemsField, value) != true)) {
                    this.ActualItemsField = value;
                    this.RaisePropertyChanged("ActualItems");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.EscalationBase> Escalations {
            get {
                return this.EscalationsField;
            }
            set {
                if ((object.ReferenceEquals(this.EscalationsField, value) != true)) {
                    this.EscalationsField = value;
                    this.RaisePropertyChanged("Escalations");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.WageItem> ForecastItems {
            get {
                return this.ForecastItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.ForecastItemsField, value) != true)) {
                    this.ForecastItemsField = value;
                    this.RaisePropertyChanged("ForecastItems");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PeriodDecimalDto> Weeks {
            get {
                return this.WeeksField;
            }
            set {
                if ((object.ReferenceEquals(this.WeeksField, value) != true)) {
                    this.WeeksField = value;
                    this.RaisePropertyChanged("Weeks");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DelayControlSheetDto", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects.ControlSheet" +
        "")]
    public class DelayControlSheetDto : LORDAVIO.Client.Connector.CXApi.ControlSheetBaseDto {
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.DelayItem> ActualItemsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.DelayItem> ForecastItemsField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.DelayItem> ActualItems {
            get {
                return this.ActualItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.ActualItemsField, value) != true)) {
                    this.ActualItemsField = value;
                    this.RaisePropertyChanged("ActualItems");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.DelayItem> ForecastItems {
            get {
                return this.ForecastItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.ForecastItemsField, value) != true)) {
                    this.ForecastItemsField = value;
                    this.RaisePropertyChanged("ForecastItems");
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="PeriodDecimalDto", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects.ControlSheet" +
        "")]
    public class PeriodDecimalDto : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime PeriodField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal ValueField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Period {
            get {
                return this.PeriodField;
            }
            set {
                if ((this.PeriodField.Equals(value) != true)) {
                    this.PeriodField = value;
                    this.RaisePropertyChanged("Period");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Value {
            get {
                return this.ValueField;
            }
            set {
                if ((this.ValueField.Equals(value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DelayItem", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects.ControlSheet" +
        "")]
    public class DelayItem : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.DelayItemAllocation> AllocationsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.ItemType ItemTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int OrderIndexField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.RowStatusType RowStatusField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LORDAVIO.Client.Connector.CXApi.DelayType TypeField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.DelayItemAllocation> Allocations {
            get {
                return this.AllocationsField;
            }
            set {
                if ((object.ReferenceEquals(this.AllocationsField, value) != true)) {
                    this.AllocationsField = value;
                    this.RaisePropertyChanged("Allocations");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.ItemType ItemType {
            get {
                return this.ItemTypeField;
            }
            set {
                if ((this.ItemTypeField.Equals(value) != true)) {
                    this.ItemTypeField = value;
                    this.RaisePropertyChanged("ItemType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OrderIndex {
            get {
                return this.OrderIndexField;
            }
            set {
                if ((this.OrderIndexField.Equals(value) != true)) {
                    this.OrderIndexField = value;
                    this.RaisePropertyChanged("OrderIndex");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.RowStatusType RowStatus {
            get {
                return this.RowStatusField;
            }
            set {
                if ((this.RowStatusField.Equals(value) != true)) {
                    this.RowStatusField = value;
                    this.RaisePropertyChanged("RowStatus");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public LORDAVIO.Client.Connector.CXApi.DelayType Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
